/*
 * Info panel with a back button and a rate-app button that opens the URL held in
 * GlobalInfo.appRate; opening, closing and parking the panel are handed to TransitionLRTB.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuInfo : MonoBehaviour {

	public MainMenuGUIManager mmGuiManager;
	public TransitionLRTB transitionLRTB;

	public void SetReferences(){
		transitionLRTB.SetStartLocation();
	}

	public void Button_Back(){
		mmGuiManager.Escape();
	}

	public void Button_RateApp(){
		Application.OpenURL(GlobalInfo.appRate);
	}

	public void OpenMenu(int direction){
		transitionLRTB.OpenTransition(direction, 1f);
	}

	public void CloseMenu(int direction){
		transitionLRTB.CloseTransition(direction, 1f);
	}

	public void SetAside(){
		transitionLRTB.SetAside();
	}

	public void SetOpen(){
		transitionLRTB.SetOpen();
	}
}
