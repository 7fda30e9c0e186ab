/*
 * Lists saved games as buttons, lets the user pick one, and loads or deletes it.
 * CreateLoadStateButtons reads SaveLoad.savedGames and builds one button per save in reverse
 * order, so the last save in the list comes first; each button holds an id and the save's time
 * stamp. Selecting a button records that time stamp and the button's index, and checks the save's
 * mannequins before leaving Load enabled. The time stamp is the key that links a button to its
 * save and to its thumbnail file.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;

public class MenuLoadSaved : MonoBehaviour {

	public MainMenuGUIManager mmGuiManager;
	public TransitionLRTB transitionLRTB;

	/// <summary>
	/// Lets CreateLoadSavedButtons build the list once; CreateLoadStateButtons can still be called
	/// directly to rebuild it.
	/// </summary>
	bool createdLoadSavedButtons = false;
	List<ButtonMainLoadSaved> savedState = new List<ButtonMainLoadSaved>();
	public GameObject grid_LoadSavedList;
	public GameObject prefab_LoadSavedButton;
	public Button btn_LoadSavedDelete;
	public Button btn_LoadSavedGo;
	public Text lbl_LoadSavedGo;

	bool savedNewGame = false;

	int selectedLoadState;

	byte[] bytes;
	Texture2D texture;
	Sprite sprite;
	string selectedTimeStamp;
	int selectedSaveIndex;

	public void SetReferences(){
		transform.localScale = new Vector3(1, 1, 1);
	}

	public void CreateLoadSavedButtons(){
		if(!createdLoadSavedButtons){
			createdLoadSavedButtons = true;
			CreateLoadStateButtons();
		}
	}

	public void CreateLoadStateButtons(){
		
		Debug.Log("CreateLoadStateButtons()");

		SaveLoad.LoadSavedStates();

		int _buttonID;

		// Old buttons are destroyed first so a rebuild does not stack duplicates.
		for(int i = 0; i < savedState.Count; i++){
			Destroy(savedState[i].gameObject);
		}
		savedState.Clear();

		// Reversed only while the buttons are made and put back afterwards, so button ids count
		// from the end of savedGames while the list keeps its stored order; with saves A, B, C,
		// button 0 is C and button 2 is A.
		SaveLoad.savedGames.Reverse();
		_buttonID = 0;

		for(int i = 0; i < SaveLoad.savedGames.Count; i++){
			GameObject newState = Instantiate(prefab_LoadSavedButton) as GameObject;
			savedState.Add(newState.GetComponent<ButtonMainLoadSaved>());
			savedState[_buttonID].SetReference(gameObject.GetComponent<MenuLoadSaved>());
			savedState[_buttonID].transform.SetParent(grid_LoadSavedList.transform);
			savedState[_buttonID].name = "btn_saved_scene_" + _buttonID;
			// The first grandchild of the button is its thumbnail image, which Convert2Sprite
			// fills below.
			savedState[_buttonID].transform.GetChild(0).GetChild(0).name = "image_saved_scene_" + _buttonID;
			savedState[_buttonID].transform.GetChild(0).GetChild(0).GetComponent<AspectRatioFitter>().aspectRatio = 1;
			savedState[_buttonID].transform.localScale = new Vector3(1, 1, 1);
			savedState[_buttonID].SetTimeStamp(SaveLoad.savedGames[i].saveTimeStamp);
			Convert2Sprite(SaveLoad.savedGames[i].saveTimeStamp, savedState[_buttonID].transform.GetChild(0).GetChild(0).gameObject);
			savedState[_buttonID].SetID(_buttonID);
			_buttonID++;
		}
		SaveLoad.savedGames.Reverse();

		SetSelectedLoadState(-1);

		// With no saves both action buttons stay disabled.
		if(_buttonID == 0){
			btn_LoadSavedDelete.interactable = false;
			btn_LoadSavedGo.interactable = false;
		}
	}
		
	public void UserSelectedLoadStateButton(int stateID){
		if(stateID == -1){
			btn_LoadSavedDelete.interactable = false;
			btn_LoadSavedGo.interactable = false;
		}else{
			selectedLoadState = stateID;
			btn_LoadSavedDelete.interactable = true;
			btn_LoadSavedGo.interactable = true;
			lbl_LoadSavedGo.text = "Load";

			for(int i = 0; i < savedState.Count; i++){
				if(savedState[i].GetID() == selectedLoadState){
					savedState[i].Selected(true);
					selectedTimeStamp = savedState[i].GetTimeStamp();
					selectedSaveIndex = i;
					Debug.Log(selectedTimeStamp);
				}else{
					savedState[i].Selected(false);
				}
			}

			// Matches the save by time stamp rather than index, since button order is reversed
			// against savedGames. The first mannequin whose slug is not listed, or whose package
			// is not ready, disables Load, sets a reason label and stops checking that save; a
			// ready mannequin changes nothing.
			for(int i = 0; i < savedState.Count; i++){
				if(SaveLoad.savedGames[i].saveTimeStamp == selectedTimeStamp){
					for(int j = 0; j < SaveLoad.savedGames[i].models.Count; j++){
						if(mmGuiManager.mmManager.MannequinSlugIsInList(SaveLoad.savedGames[i].models[j].mannequinSlug)){
							
							if(mmGuiManager.mmManager.MannequinPackageIsReadyToGo(SaveLoad.savedGames[i].models[j].mannequinSlug)){

							}else{
								btn_LoadSavedGo.interactable = false;
								lbl_LoadSavedGo.text = "Download Required Mannequin To Load";
								break;
							}

						}else{
							btn_LoadSavedGo.interactable = false;
							lbl_LoadSavedGo.text = "Discontinued Mannequin";
							break;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Loads the thumbnail named after the time stamp from the persistent Thumbnails folder; with
	/// no such file the image is left as it was.
	/// </summary>
	public void Convert2Sprite(string gameName, GameObject spriteboard){
		if(File.Exists(Application.persistentDataPath + "/Thumbnails/" + gameName + ".jpg")){
			bytes = File.ReadAllBytes(Application.persistentDataPath + "/Thumbnails/" + gameName + ".jpg");
			texture = new Texture2D(2,2); //create a temporary Texture2d. Size does not matter since LoadImage will replace with the incoming image size
			texture.filterMode = FilterMode.Trilinear;
			texture.LoadImage(bytes);
			// The sprite covers the whole texture, pivots at its center and uses 1 pixel per unit.
			sprite = Sprite.Create(texture, new Rect(0,0,texture.width,texture.height), new Vector2(0.5f, 0.5f), 1);
			sprite.name = "sprite_" + gameName;
			spriteboard.GetComponent<Image>().sprite = sprite;

		}
	}

	/// <summary>
	/// Only -1 has an effect: both action buttons are disabled and the Go label goes back to
	/// "Load".
	/// </summary>
	public void SetSelectedLoadState(int stateID){
		if(stateID == -1){
			btn_LoadSavedDelete.interactable = false;
			btn_LoadSavedGo.interactable = false;	
			lbl_LoadSavedGo.text = "Load";
		}
	}

	bool CheckSavedGames(){
		if(SaveLoad.savedGames.Count == 0){
			return false;
		}else{
			return true;
		}
	}
		
	/// <summary>
	/// Sets Game.current to the save whose time stamp matches the selection, then loads scene
	/// level1.
	/// </summary>
	public void Button_LoadSaved(){
		Debug.Log("Button_LoadSaved()... Loading Scene: " + selectedLoadState);

		for(int i = 0; i < savedState.Count; i++){
			if(SaveLoad.savedGames[i].saveTimeStamp == selectedTimeStamp){
				Game.current = SaveLoad.savedGames[i];
				lbl_LoadSavedGo.text = "Loading...";
				SceneManager.LoadScene("level1");
				break;
			}
		}
	}

	public void Button_DeleteSaved(){
		Debug.Log("Button_DeleteSaved()");
		Debug.Log("Deleting Scene: " + selectedLoadState);

		// Removes the button at the index recorded at selection, then the save with the matching
		// time stamp and its thumbnail; an IOException while deleting the thumbnail is ignored.
		Destroy(savedState[selectedSaveIndex].transform.gameObject);
		savedState.Remove(savedState[selectedSaveIndex]);

		for(int i = 0; i < SaveLoad.savedGames.Count; i++){
			if(SaveLoad.savedGames[i].saveTimeStamp == selectedTimeStamp){
				FileInfo fi = new FileInfo(Application.persistentDataPath + "/Thumbnails/" + selectedTimeStamp + ".jpg");

				try{
					fi.Delete();
				}catch (IOException) {
				}

				SaveLoad.savedGames.Remove(SaveLoad.savedGames[i]); 				
				SetSelectedLoadState(-1);
				break;
			}
		}
		SetSelectedLoadState(-1);
		// Persists the list after the removal.
		SaveLoad.SaveAfterDelete();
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
}
