/*
 * Drives the package menu: tag sort buttons, the delete, buy, download and go buttons, and the
 * pick of one or two mannequins. Most button handlers forward to MainMenuManager, while the
 * Set*Button methods let callers set each action's label and whether it can be pressed.
 * SetReferences should run first, since it fills packageMenu, which CreateCategoryTagButtons hands
 * to each sort button. Which mannequin slot is highlighted follows
 * mmManager.multipleMannequinSelectionID, and the add and remove buttons switch the second slot on
 * and off.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuPackage :  MonoBehaviour {

	public MainMenuManager mmManager;
	public MainMenuGUIManager mmGuiManager;
	/// <summary>
	/// Filled in SetReferences with this same component.
	/// </summary>
	public MenuPackage packageMenu;
	public TransitionLRTB transitionLRTB;

	List<ButtonSelectable> btnSortTags = new List<ButtonSelectable>();

	public GameObject pnl_Sort_Layout;
	public GameObject prefab_SortButton;
	public GameObject pnl_mannequin_grid;
	public GameObject prefab_mannequin_select;

	public Button btn_PackageMenu_Delete;
	public Button btn_PackageMenu_Buy;
	public Button btn_PackageMenu_Download;
	public Button btn_PackageMenu_Go;
	public Button btn_PackageMenu_WatchRewardedAd;
	public Text lbl_PackageMenu_Delete;
	public Text lbl_PackageMenu_Buy;
	public Text lbl_PackageMenu_Download;
	public Text lbl_PackageMenu_Go;

	public ButtonSelectable btn_PackageMenu_SelectFirstMannequin;
	public Button btn_PackageMenu_SecondMannequinAdd;
	public ButtonSelectable btn_PackageMenu_SelectSecondMannequin;
	public Button btn_PackageMenu_SecondMannequinRemove;
	public Text lbl_PackageMenu_SelectFirstMannequin;
	public Text lbl_PackageMenu_SelectSecondMannequin;
	public Image img_PackageMenu_SelectFirstMannequin;
	public Image img_PackageMenu_SelectSecondMannequin;

	public void SetReferences(){
		packageMenu = gameObject.GetComponent<MenuPackage>();

		// Each listed element is reset to unit scale before the transition records its start
		// location.
		btn_PackageMenu_Delete.transform.localScale = new Vector3(1, 1, 1);
		btn_PackageMenu_Buy.transform.localScale = new Vector3(1, 1, 1) ;
		btn_PackageMenu_Download.transform.localScale = new Vector3(1, 1, 1);
		btn_PackageMenu_Go.transform.localScale = new Vector3(1, 1, 1);
		btn_PackageMenu_WatchRewardedAd.transform.localScale = new Vector3(1, 1, 1);
		lbl_PackageMenu_Delete.transform.localScale = new Vector3(1, 1, 1);
		lbl_PackageMenu_Buy.transform.localScale = new Vector3(1, 1, 1);
		lbl_PackageMenu_Download.transform.localScale = new Vector3(1, 1, 1);
		lbl_PackageMenu_Go.transform.localScale = new Vector3(1, 1, 1);

		btn_PackageMenu_SelectFirstMannequin.transform.localScale = new Vector3(1, 1, 1);
		lbl_PackageMenu_SelectFirstMannequin.transform.localScale = new Vector3(1, 1, 1);
		img_PackageMenu_SelectFirstMannequin.transform.localScale = new Vector3(1, 1, 1);
		btn_PackageMenu_SecondMannequinAdd.transform.localScale = new Vector3(1, 1, 1);
		btn_PackageMenu_SelectSecondMannequin.transform.localScale = new Vector3(1, 1, 1);
		lbl_PackageMenu_SelectSecondMannequin.transform.localScale = new Vector3(1, 1, 1);
		img_PackageMenu_SelectSecondMannequin.transform.localScale = new Vector3(1, 1, 1);
		btn_PackageMenu_SecondMannequinRemove.transform.localScale = new Vector3(1, 1, 1);

		pnl_Sort_Layout.transform.localScale = new Vector3(1, 1, 1);
		transform.localScale = new Vector3(1, 1, 1);

		transitionLRTB.SetStartLocation();
	}

	public void SetStartDefaults(){
		// Zeroes the grid's lower-left offset; both selection images stay hidden until a sprite is
		// set for them.
		pnl_mannequin_grid.GetComponent<RectTransform>().offsetMin = new Vector2(0f, 0f);
		img_PackageMenu_SelectFirstMannequin.gameObject.SetActive(false);
		img_PackageMenu_SelectSecondMannequin.gameObject.SetActive(false);
		DisableUnusedButtons();
	}
		
	/// <summary>
	/// Expects btnSortTags to be empty on entry, since each new button is read back by index i, and
	/// tagNames needs at least as many entries as tagSlugs. Without tags no buttons are made and
	/// the grid gets a left padding of 100 instead.
	/// </summary>
	public void CreateCategoryTagButtons(){
		if(AppData.appData.appContainsTags){
			for(int i = 0; i < AppData.appData.tagSlugs.Count; i++){
				GameObject newSortFilter = Instantiate(prefab_SortButton) as GameObject;
				btnSortTags.Add(newSortFilter.GetComponent<ButtonSelectable>());
				btnSortTags[i].GetComponent<SortButtons>().SetTag(packageMenu, AppData.appData.tagNames[i], AppData.appData.tagSlugs[i]);
				btnSortTags[i].transform.SetParent(pnl_Sort_Layout.transform);
				btnSortTags[i].transform.localScale = new Vector3(1, 1, 1);	
			}
		}else{
			pnl_mannequin_grid.GetComponent<GridLayoutGroup>().padding.left = 100;
		}
	}

	/// <summary>
	/// Only hides the download button when the app has no asset bundles; nothing here turns it back
	/// on.
	/// </summary>
	public void DisableUnusedButtons(){
		// Asset Bundles in File Structure?
		if(!AppData.appData.appContains_AssetBundles){
			btn_PackageMenu_Download.gameObject.SetActive(false);
		}
	}
		
	// Menu General Commands
	public void OpenMenu(int direction){
		transitionLRTB.OpenTransition(direction, 1f);
		// Each opening hides the remove button, while the add and second-select buttons keep their
		// previous state.
		btn_PackageMenu_SecondMannequinRemove.gameObject.SetActive(false);
	}

	public void CloseMenu(int direction){
		transitionLRTB.CloseTransition(direction, 1f);
	}

	public void SetAside(){
		transitionLRTB.SetAside();
	}

	public void SetDeleteButton(string label, bool interactable){
		btn_PackageMenu_Delete.interactable = interactable;
		lbl_PackageMenu_Delete.text = label;
	}

	public void SetBuyButton(string label, bool interactable){
		btn_PackageMenu_Buy.interactable = interactable;
		lbl_PackageMenu_Buy.text = label;
	}

	public void SetDownloadButton(string label, bool interactable){
		btn_PackageMenu_Download.interactable = interactable;
		lbl_PackageMenu_Download.text = label;
	}

	public void SetPlayButton(string label, bool interactable){
		btn_PackageMenu_Go.interactable = interactable;
		lbl_PackageMenu_Go.text = label;
	}

	public void SortMannequins(string _sortby){
		mmManager.SortPackagesByTag(_sortby);

	}

	/// <summary>
	/// Clears the highlight on every tag sort button.
	/// </summary>
	public void DeselectAllSortButtons(){
		for(int i = 0; i < btnSortTags.Count; i++){
			btnSortTags[i].SelectButton(false);
		}
	}

	// Button Handling
	public void Button_Back(){
		// Back is ignored while the transition reports the menu as not ready.
		if(GetMenuIsReady()){
			mmGuiManager.ButtonBack();
		}
	}

	public void Button_Delete(){
		mmManager.BtnPackageMenu_Delete();
	}

	public void Button_Buy(){
		mmManager.BtnPackageMenu_Buy();
	}

	public void Button_Download(){
		mmManager.BtnPackageMenu_Download();
	}

	public void Button_Go(){
		mmManager.BtnPackageMenu_Go();
	}

	public void Button_WatchRewardedAd(){
		// Open Rewarded Ads Menu
		mmGuiManager.OpenRewardedAdsMenu();
		// Update Rewarded Ads Menu
		mmManager.OpeningRewardedAdsMenu_UpdateMenu();
	}

	/// <summary>
	/// Shown only when rewarded ads are on and AdsMaster is in the package-menu state; every other
	/// case hides it.
	/// </summary>
	public void DisplayWatchRewardedAdButton(){
		if(AppData.appData.appFeatureIsOn_RewardedAds){
			if(AdsMaster.adsMaster.GetRewardedAdsState() == (int)Defs.RewardedAdsState.packageMenu){
				btn_PackageMenu_WatchRewardedAd.gameObject.SetActive(true);
			}else{
				btn_PackageMenu_WatchRewardedAd.gameObject.SetActive(false);
			}
		}else{
			btn_PackageMenu_WatchRewardedAd.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Only relabels the Go button; whether it can be pressed is left unchanged.
	/// </summary>
	public void StartLoading(){
		lbl_PackageMenu_Go.text = "Loading...";
	}

	// Select Mannequin(s) -
	public void Button_SelectFirstMannequin(){
		mmManager.SetSelectionToFirstMannequin();
		UpdateSelectedMannequinButton();
	}

	public void Button_SelectSecondMannequin(){
		mmManager.SetSelectionToSecondMannequin();
		UpdateSelectedMannequinButton();
	}

	public void Button_SecondMannequin_Add(){
		// 1. Change multiple selection bool
		// 2. Copy first selection to second selection
		// 3. Change Selection to Second Mannequin
		// 4. Change View First+Second Buttons
		// 5. Change Buttons - Add Button to Remove Button + Second Mannequin Button

		mmManager.usesSecondMannequin = true;
		// The flag is set and the copy made before the selection moves to the second slot, and the
		// buttons are redrawn last.
		mmManager.CopyFirstSelectionToSecondSelection();
		mmManager.SetSelectionToSecondMannequin();
		btn_PackageMenu_SecondMannequinAdd.gameObject.SetActive(false);
		btn_PackageMenu_SecondMannequinRemove.gameObject.SetActive(true);
		btn_PackageMenu_SelectSecondMannequin.gameObject.SetActive (true);
		UpdateSelectedMannequinButton();
	}

	public void Button_SecondMannequin_Remove(){
		// 1. Change multiple selection bool
		// 2. Copy second selection to first selection
		// 3. Change Selection to First Mannequin
		// 4. Change View First+Second Buttons
		// 5. Change Buttons - Remove Button to Add Button + Second Mannequin Button
		mmManager.usesSecondMannequin = false;
		mmManager.TransferSecondSelectionToFirstSelection();
		mmManager.SetSelectionToFirstMannequin();
		btn_PackageMenu_SecondMannequinAdd.gameObject.SetActive(true);
		btn_PackageMenu_SecondMannequinRemove.gameObject.SetActive(false);
		btn_PackageMenu_SelectSecondMannequin.gameObject.SetActive(false);
		UpdateSelectedMannequinButton();
	}

	/// <summary>
	/// Deselects all packages, then highlights the slot button that matches
	/// multipleMannequinSelectionID: 0 is the first slot, any other value the second.
	/// </summary>
	public void UpdateSelectedMannequinButton(){
		mmManager.DeselectAllPackages();
		if(mmManager.multipleMannequinSelectionID == 0){
			btn_PackageMenu_SelectFirstMannequin.SelectButton(true);
			btn_PackageMenu_SelectSecondMannequin.SelectButton(false);
		}else{
			btn_PackageMenu_SelectFirstMannequin.SelectButton(false);
			btn_PackageMenu_SelectSecondMannequin.SelectButton(true);
		}
	}

	/// <summary>
	/// Once a sprite is set, the slot shows the image in place of its label.
	/// </summary>
	public void SetFirstSelectedMannequinSprite(Sprite _spr){
		lbl_PackageMenu_SelectFirstMannequin.gameObject.SetActive(false);
		img_PackageMenu_SelectFirstMannequin.gameObject.SetActive(true);
		img_PackageMenu_SelectFirstMannequin.sprite = _spr;
	}

	public void SetSecondSelectedMannequinSprite(Sprite _spr){
		lbl_PackageMenu_SelectSecondMannequin.gameObject.SetActive(false);
		img_PackageMenu_SelectSecondMannequin.gameObject.SetActive(true);
		img_PackageMenu_SelectSecondMannequin.sprite = _spr;
	}

	/// <summary>
	/// Just returns what TransitionLRTB.GetMenuIsReady reports.
	/// </summary>
	public bool GetMenuIsReady(){
		bool ready = false;
		if(transitionLRTB.GetMenuIsReady()){
			ready = true;
		}
		return ready;
	}
}
