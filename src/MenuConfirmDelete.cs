/*
 * Asks the user to confirm deleting a package. UpdateConfirmDeleteMenu fills the question and
 * picture and stores the package id, Button_Delete passes that id to the main menu manager, and
 * Return and Back both just escape.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuConfirmDelete : MonoBehaviour {

	public MainMenuGUIManager mmGuiManager;
	public TransitionLRTB transitionLRTB;

	public Text lbl_ConfirmDelete_AreYouSure;
	public Image img_ConfirmDelete_Mannequin;

	int selectedPackageID;

	public void SetReferences(){
		transitionLRTB.SetStartLocation();
	}

	public void UpdateConfirmDeleteMenu(int _id, string _mannequinName, Sprite _mannequinSprite){
		lbl_ConfirmDelete_AreYouSure.text = "Are you sure you want to delete " + _mannequinName + "?";

		img_ConfirmDelete_Mannequin.sprite = _mannequinSprite;

		selectedPackageID = _id;
	}

	public void Button_Return(){
		mmGuiManager.Escape();
	}

	/// <summary>
	/// Uses the id from the last UpdateConfirmDeleteMenu call, so that call must come before this
	/// button is pressed.
	/// </summary>
	public void Button_Delete(){
		mmGuiManager.mmManager.Button_ConfirmDelete(selectedPackageID);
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
