/*
 * Lets the user turn relevant ads on or off. Each toggle button reports its choice straight to
 * AdsMaster, Affirm and Back both just escape, and the panel moves through TransitionLRTB.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuGDPRConsent : MonoBehaviour {

	public MainMenuGUIManager mmGuiManager;
	public TransitionLRTB transitionLRTB;

	public Image img_RelevantAdsOnCheckmark;
	public Image img_RelevantAdsOffCheckmark;

	public Button btn_GDPRConsent_Affirm;
	public Text lbl_GDPRConsent_Affirm;

	public void SetReferences(){
		transitionLRTB.SetStartLocation();
	}

	public void Button_RelevantAdsOn(){
		AdsMaster.adsMaster.UserChangedGDPRConsent(true);
	}

	public void Button_RelevantAdsOff(){
		AdsMaster.adsMaster.UserChangedGDPRConsent(false);
	}

	/// <summary>
	/// Sends nothing itself, since each toggle already passed the consent on when it was pressed.
	/// </summary>
	public void Button_Affirm(){
		mmGuiManager.Escape();
	}

	public void Button_Back(){
		mmGuiManager.Escape();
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
