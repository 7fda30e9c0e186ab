/*
 * Runs the main menu of a mannequin app: on Start it builds one selectable package button per
 * mannequin known to AppData, restores purchase state, and sets the package menu buttons. The
 * player fills one of two selection slots, chosen by multipleMannequinSelectionID, and the Buy,
 * Download, Delete and Go buttons act on the package held in that slot. Downloads run one at a
 * time in a coroutine that saves the asset bundle to disk and records its version in PlayerPrefs.
 * Purchase callbacks mark what was bought, show the success menu and refresh every package. Go
 * puts the chosen slugs in a static list, builds a fresh Game and loads the Level1 scene.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#pragma warning disable 0649

/// <summary>
/// Scene component that other scripts reach through the static mmManager. Most of its methods read
/// or change the shared selection fields, then call Update_PackageMenuButtons_BuyDownloadDelete so
/// the package menu buttons match the new state.
/// </summary>
public class MainMenuManager : MonoBehaviour
{
	// Mannequin Storage
	public List<PackageTemplate> modelPackage = new List<PackageTemplate>();
    /// <summary>
    /// Static, so it keeps its contents after SceneManager.LoadScene replaces this scene.
    /// BtnPackageMenu_Go clears and refills it with the first slot's slug and then, if used, the
    /// second slot's slug.
    /// </summary>
    public static List<string> selectedMannequinSlugs = new List<string>();

    // Other
    public static MainMenuManager mmManager;
	/// <summary>
	/// Owns the menu panels. GetActiveMenu() == 1 is treated as the package menu here, and purchase
	/// callbacks switch to menu 3 when menu 2 is open.
	/// </summary>
	public MainMenuGUIManager mmGuiManager;

	// Menu Panels with other scripts attached
	public MenuPackage pnl_PackageMenu;
	public MenuStart pnl_StartMenu;
	public MenuPurchase pnl_PurchaseMenu;
	public MenuSuccess pnl_SuccessMenu;
	public MenuLoadSaved pnl_LoadSaved;

    // First selected mannequin ID
    private int selectedPackageID;

    // Multiple Mannequin selected
    public int multipleMannequinSelectionID;

    // Download Related
    private bool hasAMannequinSelected;
	/// <summary>
	/// Product images that the GetSprite methods load from Resources on first request and then keep
	/// for later calls.
	/// </summary>
	private Sprite spriteSubscription;
    private Sprite spriteDownloadPass;
    private Sprite spriteNoAds;
    private Sprite spriteFullVersion;
    private AssetBundle cube_bundle;
    private string packageURL;
    /// <summary>
    /// Save path of the package the download coroutine is working on. It is overwritten each time
    /// CoSequenceDownload starts.
    /// </summary>
    private string tempFilePath;
    private int packageVersionNumber;

    private string tempSaveLocation;

    // Purchase Stuff
    private int purchaseMenuSelection;

    /// <summary>
    /// When false, ReadyToGo and BtnPackageMenu_Go ignore a filled second slot whenever the first
    /// slot is also filled.
    /// </summary>
    public bool usesSecondMannequin;

    /// <summary>
    /// Set by InitializePackageCreation from AppData and used as the loop bound in CreatePackages,
    /// so the two must be called in that order.
    /// </summary>
    private int totalNumberOfMannequins;

    // Load Stuff
    public int loadDistanceRight;
    /// <summary>
    /// Both limits are derived from Screen.width and recomputed in Update when the screen size
    /// changes. For a 1000 pixel wide screen: right = 1000 + 200 = 1200 and left = -200.
    /// </summary>
    public int loadDistanceLeft;

    /// <summary>
    /// Its rect size is copied into GlobalInfo at startup and again every frame in Update, so other
    /// code sees the current canvas size.
    /// </summary>
    public RectTransform canvasRect;
    /// <summary>
    /// Update moves this panel's top edge down by 150 units in portrait when a banner ad can show,
    /// leaving room for it.
    /// </summary>
    public RectTransform pnl_ScreenAdjustment;

    /// <summary>
    /// Last screen size that Update handled. These start at 0 on a new component, so the first
    /// Update always runs the resize branch.
    /// </summary>
    private int screenWidth;
    private int screenHeight;



    /// <summary>
    /// Set for the whole run of CoSequenceDownload. While true, DownloadPackage refuses to start
    /// another download and BtnPackageMenu_Go will not load the game.
    /// </summary>
    public bool currentlyDownloading;

    // new
    private bool usingSecondMannequin;
    /// <summary>
    /// Index into modelPackage. It is only meaningful while hasFirstSelection is true, and it stays
    /// 0 until a first selection is made.
    /// </summary>
    private int firstSelectedMannequinID;
    private int secondSelectedMannequinID;
    /// <summary>
    /// True once the first slot holds a package. SelectPackage sets it, and
    /// TransferSecondSelectionToFirstSelection may fill it from the second slot.
    /// </summary>
    private bool hasFirstSelection;
    private bool hasSecondSelection;
    private int updatedVersionNumber;

	// Use this for initialization
	void Start()
	{
        // Registers this instance in the static accessor before any other setup, because the
        // package templates and panels created below may reach the manager through it.
        mmManager = gameObject.GetComponent<MainMenuManager>();

        // AppData.appInitialized is static and set to true at the end of Start. So this block runs
        // only on the first menu load of an app run, and returning to the menu from a level skips
        // it.
        if (!AppData.appInitialized)
		{
            GlobalInfo.InitializeGlobalAppVariables();
            GlobalInfo.canvasWidth = canvasRect.rect.width;
            GlobalInfo.canvasHeight = canvasRect.rect.height;
            // Zeroing the stored width guarantees that the first Update sees a size change and
            // lays out the panels.
            screenWidth = 0;

            // Unity ignores Application.targetFrameRate while vSyncCount is nonzero, so vSync is
            // switched off for the 30 fps cap below to apply.
            QualitySettings.vSyncCount = 0;

            AppData.appData.GetAppInfo();
        }

        // Runs on every menu load, not only the first, so the frame cap is set again whenever the
        // scene returns.
        Application.targetFrameRate = 30;


        // Same formula as in Update, so the load limits are valid before the first frame. Example:
        // width 800 gives right = 960 and left = -160.
        loadDistanceRight = Screen.width + (Screen.width / 5);
        loadDistanceLeft = -1 * Screen.width / 5;

        // Remove any leftover lists
        for (int i = 0; i < AppData.appData.assetBundles.Count; i++)
        {
            // Unload(true) also destroys the objects loaded from each bundle, which frees bundles
            // that a previous level visit left loaded.
            AppData.appData.assetBundles[i].Unload(true);
        }

        // The bundle list and the slug list are cleared together, which keeps them in step as
        // parallel lists.
        AppData.appData.assetBundles.Clear();
        AppData.appData.assetBundleSlug.Clear();

        // The GUI manager needs its references set up before any panel call below can use them.
        mmGuiManager.SetReferences();

        mmGuiManager.pnl_StartMenu.SetTitleInfo();

        pnl_PackageMenu.CreateCategoryTagButtons();

        mmGuiManager.OpenStartPanel();

        // Clears the package list and reads the mannequin count, which CreatePackages needs before
        // it adds packages by index.
        InitializePackageCreation();

        CreatePackages();

        // Packages are created in AppData order and then reversed among the grid's children, so
        // the last mannequin appears first.
        ReversePackageOrder();

        if (!AppData.appInitialized)
        {
            // Product IDs are registered only on the first start of a run. Later menu loads rely
            // on the ones added then.
            AddMannequinProductIDs();
        }
        else
            Debug.Log("Didn't add mannequin IDs, they are already added.");

        // Runs after the mannequin product IDs are added, so the purchaser sees the full product
        // list.
        AppData.appData.purchaser.InitializePurchaseProductIDs();

        // Purchase flags are restored from PlayerPrefs before the statuses below are computed from
        // them.
        AppData.appData.CheckPlayerPrefsForPurchases();

        pnl_PurchaseMenu.DeactivateUnusedPurchaseButtons();

        UpdateAllPackageStatus();

        // Called with no selection, so Download, Buy and Delete start disabled and Start reflects
        // ReadyToGo.
        Update_PackageMenuButtons_BuyDownloadDelete(false, 0);


        //Initialize Ads
        AdsMaster.adsMaster.InitializeAdsIfUses();

        // Reordering depends on bought and ready flags, so it runs after the purchase state and
        // package statuses are settled.
        ChangeOrderBasedOnBoughtStatus();

        // Set last, so a later scene load treats this as an already initialized run.
        AppData.appInitialized = true;


    }

    public void AddMannequinProductIDs()
    {
        // Initialize the Mannequin ProductIDs
        for (int j = 0; j < modelPackage.Count; j++)
        {
            // Each package registers its own purchase IDs. Start calls this only on the first
            // initialization.
            modelPackage[j].AddMannequinPurchaseIDs();
        }
    }

    public bool MannequinSlugIsInList(string _mslug)
    {
        // Linear search that returns at the first package whose slug matches, and false for an
        // empty list.
        for (int i = 0; i < modelPackage.Count; i++)
        {
            if (modelPackage[i].GetmannequinSlug() == _mslug)
                return true;
        }

        return false;
    }

    public void InitializePackageCreation()
    {
        // Drops the package references so that CreatePackages can rebuild the list from index 0.
        modelPackage.Clear();

        totalNumberOfMannequins = AppData.appData.GetNumberOfMannequins();
    }

    public void CreatePackages()
    {
        for (int i = 0; i < totalNumberOfMannequins; i++)
        {
            // AddPackage uses i both as the list index and as the package ID, which only lines up
            // because the list starts empty and grows by one each time.
            AddPackage(AppData.appData.GetMannequinSlugByID(i), i);
        }
    }

    // UI

    public void ShowFakeBannerAd(bool _show)
    {
        // Only toggles visibility. The label text comes from UpdateFakeLabel.
        mmGuiManager.pnl_FakeAd.gameObject.SetActive(_show);
    }

    public void UpdateFakeLabel(int _aborc)
    {
        // Case 0 and any value outside 0 to 2 show the same first message. Cases 1 and 2 pick the
        // other two messages.
        switch (_aborc)
        {
            default:
                mmGuiManager.lbl_FakeAd.text = "Be sure to sign up for the Figurine Works Newsletter to be notified of new or updated apps, and promotions!";
                break;
            case 0:
                mmGuiManager.lbl_FakeAd.text = "Be sure to sign up for the Figurine Works Newsletter to be notified of new or updated apps, and promotions!";
                break;
            case 1:
                mmGuiManager.lbl_FakeAd.text = "Like this app? Let us know by giving us a rating and review on the store, we appreciate it!";
                break;
            case 2:
                mmGuiManager.lbl_FakeAd.text = "Hey, Thanks for your support! :)\n Visit figurineworks.example for more apps!";
                break;
        }

    }

    private void Update()
    {
        // Package images are refreshed every frame, but only while the package menu is open.
        if (mmGuiManager.GetActiveMenu() == 1) //package menu
        {
            for (int i = 0; i < modelPackage.Count; i++)
            {
                modelPackage[i].UpdateImage();
            }
        }

        // Kept current every frame so code reading GlobalInfo sees the canvas size after a
        // rotation or resize.
        GlobalInfo.canvasWidth = canvasRect.rect.width;
        GlobalInfo.canvasHeight = canvasRect.rect.height;

        // The layout below runs only on frames where the screen size differs from the last one
        // handled.
        if (screenWidth != Screen.width || screenHeight != Screen.height)
        {
            screenWidth = Screen.width;
            screenHeight = Screen.height;

            loadDistanceRight = Screen.width + (Screen.width / 5);
            // Same formula as in Start, recomputed for the new width.
            loadDistanceLeft = -1 * (Screen.width / 5);

            // A square screen (width equal to height) takes the portrait branch.
            if (Screen.width > Screen.height) //Landscape
            {
                pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                pnl_ScreenAdjustment.offsetMax = new Vector2(0, 0);
            }
            else //Portrait
            {
                // In portrait, a 150 unit gap is reserved whenever the app has banner ads, unless
                // it has a NoAds purchase that the player owns. Every other case gets zero
                // offsets.
                if (AppData.appData.appContains_BannerAds)
                {
                    if (AppData.appData.appContainsIAP_NoAds)
                    {
                        if (AppData.appData.iAPOwn_NoAds)
                        {
                            pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                            pnl_ScreenAdjustment.offsetMax = new Vector2(0, 0);
                        }
                        else //Portrait no ads bought
                        {
                            pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                            // A negative offsetMax.y pulls the panel's top edge 150 units below
                            // the parent's top edge.
                            pnl_ScreenAdjustment.offsetMax = new Vector2(0, -150);
                        }
                    }
                    else //Portrait Posses ads but not no ads
                    {
                        pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                        pnl_ScreenAdjustment.offsetMax = new Vector2(0, -150);
                    }
                }
                else //No ads at all
                {
                    pnl_ScreenAdjustment.offsetMin = new Vector2(0, 0);
                    pnl_ScreenAdjustment.offsetMax = new Vector2(0, 0);
                }
            }
        }

        // On Android the back button arrives as KeyCode.Escape, so it reaches the same handler as
        // the Escape key.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            mmGuiManager.Escape();
        }

    }

    public void AddPackage(string packageSlug, int _index)
    {
        // Creates a new package button from the package menu's prefab. The new object is still
        // unparented at this point.
        GameObject go = Instantiate(pnl_PackageMenu.prefab_mannequin_select);

        //add it to list
        modelPackage.Add(go.GetComponent<PackageTemplate>());

        //Set References
        modelPackage[_index].SetReferences(_index, gameObject.GetComponent<MainMenuManager>());

        //Set Package ID
        modelPackage[_index].SetPackageID(_index);

        // Loads this slug's main info into AppData. CaptureMainInfo reads that info next, so the
        // two calls must stay in this order.
        AppData.appData.GetMainInfo(packageSlug);

        modelPackage[_index].CaptureMainInfo();

        //Parent Package
        go.transform.SetParent(pnl_PackageMenu.pnl_mannequin_grid.transform);

        // SetParent keeps the world transform by default, which can change the local scale under
        // the grid, so the scale is reset to 1 afterwards.
        go.transform.localScale = new Vector3(1, 1, 1);

        //name
        go.name = "btn_MannequinPackage_" + _index;

        //Assets
        modelPackage[_index].LoadStartDefaults();
    }

    /// <summary>
    /// Moves the current first child to a position that shrinks each pass. Example with A, B, C: i
    /// = 1 moves A to index 2, giving B, C, A; i = 2 moves B to index 1, giving C, B, A.
    /// </summary>
    public void ReversePackageOrder()
    {
        for (int i = 1; i < pnl_PackageMenu.pnl_mannequin_grid.transform.childCount; i++)
        {
            pnl_PackageMenu.pnl_mannequin_grid.transform.GetChild(0).SetSiblingIndex(pnl_PackageMenu.pnl_mannequin_grid.transform.childCount - i);
        }
    }

    /// <summary>
    /// Only applies without a subscription. Each of three passes moves matching packages to the end
    /// of the grid: first the ready ones, then the free ones, then the fully bought ones. A package
    /// matched by a later pass therefore ends up after those matched only by earlier passes.
    /// </summary>
    public void ChangeOrderBasedOnBoughtStatus()
    {
        if (!AppData.appData.iAPOwn_Subscription)
        {
            for (int i = modelPackage.Count - 1; i > -1; i--)
            {
                if (modelPackage[i].GetIsReadyToGo())
                {
                    Debug.Log(modelPackage[i].GetmannequinSlug() + "Ready");
                    // SetSiblingIndex clamps an index of childCount to the last position. Because
                    // the list is walked from the end, lower-index packages in one pass finish
                    // closer to the end.
                    modelPackage[i].transform.SetSiblingIndex(pnl_PackageMenu.pnl_mannequin_grid.transform.childCount);
                }
            }

            for (int i = modelPackage.Count - 1; i > -1; i--)
            {
                if (modelPackage[i].mannequinIAP_Full_IsFree)
                {
                    Debug.Log(modelPackage[i].GetmannequinSlug() + "full is free");
                    modelPackage[i].transform.SetSiblingIndex(pnl_PackageMenu.pnl_mannequin_grid.transform.childCount);
                }
            }



            for (int i = modelPackage.Count - 1; i > -1; i--)
            {
                if (modelPackage[i].GetBoughtFullVersion())
                {
                    modelPackage[i].transform.SetSiblingIndex(pnl_PackageMenu.pnl_mannequin_grid.transform.childCount);
                }
            }
        }
    }

    public void write_version_file(string filename, int version)
    {
        // Passing false overwrites the file rather than appending to it, so the file holds only
        // the single version line written next.
        StreamWriter sw = new StreamWriter(filename, false);
        sw.WriteLine(version);
        sw.Close();
    }

    public void SelectPackage(int packageID)
    {
        // Every package's selected flag is cleared without a GUI refresh, so only the package
        // marked below stays selected.
        DeselectAllOtherPackages(packageID);

        selectedPackageID = packageID;

        hasAMannequinSelected = true;

        // Slot 0 updates the first selection and any other value updates the second. The other
        // slot's selection is left as it was.
        if (multipleMannequinSelectionID == 0)
        {
            hasFirstSelection = true;
            firstSelectedMannequinID = packageID;
        }
        else
        {
            hasSecondSelection = true;
            secondSelectedMannequinID = packageID;
        }

        // Marks the package and refreshes its own status. The package menu buttons are left to
        // other callers.
        modelPackage[packageID].SetSelectedStatus(true);

        modelPackage[packageID].UpdateMannequinPackageStatus();

    }

    public void SetSelectionToFirstMannequin()
    {
        // Switches button actions to the first slot and re-marks the stored first package. Before
        // any first selection, firstSelectedMannequinID is 0, so package 0 gets marked.
        multipleMannequinSelectionID = 0;
        selectedPackageID = firstSelectedMannequinID;
        modelPackage[selectedPackageID].SetSelectedStatus(true);
        modelPackage[selectedPackageID].UpdateMannequinPackageStatus();
    }

    public void SetSelectionToSecondMannequin()
    {
        Debug.Log("SetSelectionToSecondMannequin()");
        // Mirror of SetSelectionToFirstMannequin for slot 1. Before any second selection,
        // secondSelectedMannequinID is 0, so package 0 gets marked.
        multipleMannequinSelectionID = 1;
        selectedPackageID = secondSelectedMannequinID;
        modelPackage[selectedPackageID].SetSelectedStatus(true);
        modelPackage[selectedPackageID].UpdateMannequinPackageStatus();
    }

    public void CopyFirstSelectionToSecondSelection()
    {
        // Both the flag and the ID are copied, so an empty first slot also leaves the second slot
        // empty.
        hasSecondSelection = hasFirstSelection;
        secondSelectedMannequinID = firstSelectedMannequinID;
    }

    public void TransferSecondSelectionToFirstSelection() //if first selection is empty but second is not empty, transfer dat. Used if first one is deleted
    {
        if (!hasFirstSelection)
        {
            hasFirstSelection = hasSecondSelection;
            firstSelectedMannequinID = secondSelectedMannequinID;
        }
    }

    public void DeselectAllOtherPackages(int pid)
    {
        // Clears the selected state of every package in the list.
        for (int i = 0; i < modelPackage.Count; i++)
        {
            modelPackage[i].DeselectWithoutGUIUpdate();
        }
    }

    public void DeselectAllPackages()
    {
        // Every package gets DeselectPackage. The selected package gets extra handling only when
        // it is currently hidden.
        for (int i = 0; i < modelPackage.Count; i++)
        {
            if (hasAMannequinSelected)
            {
                if (i == selectedPackageID)
                {
                    // A hidden selected package means a filter has removed it from view, so
                    // hasAMannequinSelected is cleared and later button updates treat the menu as
                    // having no selection.
                    if (!modelPackage[i].gameObject.activeSelf) //if the selected package is set to inactive. unfortunately it is the only useable bool to determine it was selected and sorted
                    {
                        hasAMannequinSelected = false;
                        modelPackage[i].DeselectPackage();
                    }

                    modelPackage[i].DeselectPackage();
                }
                else
                {
                    modelPackage[i].DeselectPackage();

                }
            }
            else { modelPackage[i].DeselectPackage(); }
        }
    }
	
	/// <summary>
	/// Download coroutine for one package. If the bundle file is not on disk, it polls the web
	/// request and reports progress. On success it writes the file and stores the version; on
	/// failure it refunds coins if coins paid for the download.
	/// </summary>
	private IEnumerator  CoSequenceDownload(int packageID, bool _usedCoins)
	{
        currentlyDownloading = true;

        byte[] bytes = null;
		// The save path doubles as the "already downloaded" test: if a file exists there, nothing
		// is fetched.
		tempFilePath = modelPackage[packageID].GetmannequinAssetBundleSavePath();

		if(!File.Exists(tempFilePath))
		{
            Debug.Log ("Downloading Model!");

            // The downloading flag is set before the status refresh, so the package shows its
            // downloading state from the first frame.
            modelPackage[packageID].SetIsDownloading(true);
            modelPackage[packageID].UpdateMannequinPackageStatus();
            UnityWebRequest request = UnityWebRequest.Get(modelPackage[packageID].GetassetBundleURL());
			// The request is started without yielding on it. The loop below polls isDone instead,
			// so progress can be shown while it runs.
			request.SendWebRequest();
			while (!request.isDone)
			{
                // downloadProgress runs from 0 to 1, so 0.42 is stored as 42 and the button later
                // shows it rounded as "Downloading 42%".
                modelPackage[packageID].SetDownloadingProgress(request.downloadProgress * 100);

                UpdatePackageButtonsIfSelected(packageID);

                // Progress is sampled about every half second. The extra yield return null adds
                // one more frame before isDone is checked again.
                yield return new WaitForSeconds(.5f);

				yield return null;
			}

			if(request.error != null)
			{
                // The status refresh comes before the failure label, because it relabels the button.
                modelPackage[packageID].SetIsDownloading(false);
                modelPackage[packageID].UpdateMannequinPackageStatus();

                if (_usedCoins)
                {
                    Debug.Log("Download Failed. Give refund");
                    // The refund adds back exactly appCost_CoinDownload. This only runs when the
                    // download was started with coins.
                    AppData.appData.ChangeTotal_CoinDownload(AppData.appData.appCost_CoinDownload);

                    mmGuiManager.pnl_PackageMenu.lbl_PackageMenu_Download.text = "Download Failed. Refunded. Try Later.";
                }
                else
                {
                    mmGuiManager.pnl_PackageMenu.lbl_PackageMenu_Download.text = "Download Failed.";
                }
            }
            else
			{
				bytes = request.downloadHandler.data;
				// The whole response is held in memory and then written to the save path in one
				// call, replacing any file already there.
				File.WriteAllBytes(tempFilePath, bytes);
				// Records the version just downloaded under the slug plus "_version", so a later
				// version check can compare it against the package's current version.
				PlayerPrefs.SetInt(modelPackage[packageID].GetmannequinSlug() + "_version" , modelPackage[packageID].GetmannequinVersion());
				PlayerPrefs.Save();

                // Progress is forced to 100 so the display ends at 100 percent, whatever the last
                // sample was.
                modelPackage[packageID].SetDownloadingProgress(100);

                modelPackage[packageID].SetIsDownloading(false);
                modelPackage[packageID].UpdateMannequinPackageStatus();
            }
		}
		else
		{
            // The file already exists, so only the downloading flag and status are reset.
            modelPackage[packageID].SetIsDownloading(false);
            modelPackage[packageID].UpdateMannequinPackageStatus();
        } 

        // The flag is cleared before the Start button refresh, so the button reflects whether the
        // selection can now be played.
        currentlyDownloading = false;
        SetPackageMenuGoButton("Start", ReadyToGo());
    }

    public void Button_ConfirmDelete(int _packageIDtoDelete)
    {
        // The asset bundle is deleted before the menu returns to the package list. The button
        // refresh then sees the package as not downloaded.
        modelPackage[_packageIDtoDelete].DeleteAssetBundle();
        mmGuiManager.OpenPackageMenu();

        Update_PackageMenuButtons_BuyDownloadDelete(true, _packageIDtoDelete);
    }

    public void BtnPackageMenu_Delete()
	{
		// Acts on the slot chosen by multipleMannequinSelectionID. Built-in packages that use no
		// asset bundle, and empty slots, do nothing.
		if(multipleMannequinSelectionID == 0)
		{
			if(hasFirstSelection && modelPackage[firstSelectedMannequinID].GetmannequinUsesAssetBundle())
			{
                mmGuiManager.OpenConfirmDeleteMenu();
                // The confirm menu receives the package ID, so its confirm action can pass it back
                // to Button_ConfirmDelete.
                mmGuiManager.pnl_MenuConfirmDelete.UpdateConfirmDeleteMenu(firstSelectedMannequinID, modelPackage[firstSelectedMannequinID].GetmannequinName(), modelPackage[firstSelectedMannequinID].GetProductFullSprite());
            }


		}
        else
        {
            if (hasSecondSelection && modelPackage[secondSelectedMannequinID].GetmannequinUsesAssetBundle())
            {
                mmGuiManager.OpenConfirmDeleteMenu();
                mmGuiManager.pnl_MenuConfirmDelete.UpdateConfirmDeleteMenu(secondSelectedMannequinID, modelPackage[secondSelectedMannequinID].GetmannequinName(), modelPackage[secondSelectedMannequinID].GetProductFullSprite());
            }
        }
	}

	/// <summary>
	/// Decides how the slot's package may download: an available update downloads for free;
	/// otherwise a Download Pass downloads directly; otherwise the coin menu opens if the app uses
	/// coin downloads; otherwise the purchase menu opens on product 0.
	/// </summary>
	public void BtnPackageMenu_Download()
	{
		if(multipleMannequinSelectionID == 0)
		{
			if(hasFirstSelection && modelPackage[firstSelectedMannequinID].GetmannequinUsesAssetBundle())
			{
                if (modelPackage[firstSelectedMannequinID].GetIsUpdateAvailable())
                {
                    // false marks the download as not paid with coins, so a failure gives no
                    // refund.
                    DownloadPackage(firstSelectedMannequinID, false);
                }
                else
                {
                    if (AppData.appData.iAPOwn_DownloadPass)
                    {
                        DownloadPackage(firstSelectedMannequinID, false);
                    }
                    else
                    {
                        if(AppData.appData.appContains_CoinDownload)
                        {
                            OpenCoinDownloadMenuWithPackageID(firstSelectedMannequinID);
                        }
                        else
                        {
                            // Product code 0 is the Download Pass in the purchase menu's
                            // numbering.
                            OpenPurchaseMenuWithPackageID(firstSelectedMannequinID, 0);
                            //Open Download Pass Buy
                        }
                    }
                    
                }
            }
		}
        else
        {
            // Same decision order as the first slot, applied to the second selection.
            if (hasSecondSelection && modelPackage[secondSelectedMannequinID].GetmannequinUsesAssetBundle())
            {
                if (modelPackage[secondSelectedMannequinID].GetIsUpdateAvailable())
                {
                    DownloadPackage(secondSelectedMannequinID, false);
                }
                else
                {
                    if (AppData.appData.iAPOwn_DownloadPass)
                    {
                        DownloadPackage(secondSelectedMannequinID, false);
                    }
                    else
                    {
                        if (AppData.appData.appContains_CoinDownload)
                        {
                            OpenCoinDownloadMenuWithPackageID(secondSelectedMannequinID);
                        }
                        else
                        {
                            OpenPurchaseMenuWithPackageID(secondSelectedMannequinID, 0);
                            //Open Download Pass Buy
                        }
                    }
                }
            }
        }
    }

    public void OpenCoinDownloadMenuWithPackageID(int packageID)
    {
        Debug.Log("OpenCoinDownloadMenuWithPackageID, Selected " + modelPackage[packageID].GetmannequinSlug());
        mmGuiManager.OpenCoinDownloadMenu();
        // The coin menu keeps the package ID, so it can start that package's download once coins
        // are spent.
        mmGuiManager.pnl_CoinDownloadMenu.UpdateCoinDownloadMenu(packageID, modelPackage[packageID].GetmannequinName());
    }

    public void DisplayWatchRewardedAdButton()
    {
        // The panel shows its button, then the watch label is refreshed from AdsMaster.
        pnl_PackageMenu.DisplayWatchRewardedAdButton();

        RewardedAd_UpdateWatchNowButton();
    }

    public void OpeningRewardedAdsMenu_UpdateMenu()
    {
        // The Watch Now label is refreshed before the description is built.
        RewardedAd_UpdateWatchNowButton();

        if (AppData.appData.appContains_RewardedAds)
        {
            // Only app types 5 and 6 get a description, and both use the same text. Any other type
            // logs an error and keeps the label's previous text.
            switch (AppData.appData.appType)
            {
                case 5:
                    mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Description.text =
                        "Get " + AppData.appData.appCost_CoinUnlock + " x 3DM Coins to unlock the app for " + AppData.appData.appRewardAmount_MinutesUnlock + " minutes!" +
                        "\nGet " + AppData.appData.appCost_CoinDownload + " x Download Coins to download a mannequin!" +
                        "\n\nWatch an ad to get: " + AppData.appData.appRewardAmount_Coin3dm + " x 3DM Coins, " + AppData.appData.appRewardAmount_CoinDownload + " x Download Coins." +
                        "\nAn ad can be viewed every " + AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd + " minutes.";
                    break;
                case 6:
                    mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Description.text =
                        "Get " + AppData.appData.appCost_CoinUnlock + " x 3DM Coins to unlock the app for " + AppData.appData.appRewardAmount_MinutesUnlock + " minutes!" +
                        "\nGet " + AppData.appData.appCost_CoinDownload + " x Download Coins to download a mannequin!" +
                        "\n\nWatch an ad to get: " + AppData.appData.appRewardAmount_Coin3dm + " x 3DM Coins, " + AppData.appData.appRewardAmount_CoinDownload + " x Download Coins." +
                        "\nAn ad can be viewed every " + AdsMaster.adsMaster.RewardedAd_MinutesUntilNewAd + " minutes.";
                    break;
                default:
                    Debug.LogError("Warning: no contingincy for app type.");
                    break;
            }
        }

        // The success message and totals stay hidden until RewardedAd_Success shows them after a
        // reward.
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_SuccessMessage.gameObject.SetActive(false);
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Total.gameObject.SetActive(false);

        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Reward_Coin3dm.text = "+" + AppData.appData.appRewardAmount_Coin3dm;
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Reward_CoinDownload.text = "+" + AppData.appData.appRewardAmount_CoinDownload;
        // The Download Coin reward row is shown only when the app uses coin downloads.
        mmGuiManager.pnl_MenuRewardedAds.pnl_WatchRewardedAdsMenu_Reward_CoinDownload.gameObject.SetActive(AppData.appData.appContains_CoinDownload);

        //Relevant Ads Toggle
        mmGuiManager.pnl_MenuRewardedAds.btn_RelevantAds.gameObject.SetActive(true);
        // The checkmark mirrors the player's current choice about relevant ads each time the menu
        // opens.
        mmGuiManager.pnl_MenuRewardedAds.img_RelevantAdsCheckmark.gameObject.SetActive(AdsMaster.adsMaster.userConsentsToRelevantAds);
    }

    public void RewardedAd_UpdateWatchNowButton()
    {
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_WatchAdNow.text = AdsMaster.adsMaster.GetWatchAdNowLabel();
    }

    public void UpdateGDPRConsentButtons()
    {
        Debug.Log("UpdateGDPRConsentButtons");
        // The rewarded ads menu checkmark is synced here too, so both menus agree after the
        // consent changes.
        mmGuiManager.pnl_MenuRewardedAds.img_RelevantAdsCheckmark.gameObject.SetActive(AdsMaster.adsMaster.userConsentsToRelevantAds);

        // Until the player has answered, the affirm button is disabled with a prompt and neither
        // option shows a checkmark. After an answer, exactly one of the on and off checkmarks is
        // shown.
        if (AdsMaster.adsMaster.userHasGivenGDPRConsent)
        {
            mmGuiManager.pnl_MenuGDPRConsent.btn_GDPRConsent_Affirm.interactable = true;
            mmGuiManager.pnl_MenuGDPRConsent.lbl_GDPRConsent_Affirm.text = "Continue";
            mmGuiManager.pnl_MenuGDPRConsent.img_RelevantAdsOnCheckmark.gameObject.SetActive(AdsMaster.adsMaster.userConsentsToRelevantAds);
            mmGuiManager.pnl_MenuGDPRConsent.img_RelevantAdsOffCheckmark.gameObject.SetActive(!AdsMaster.adsMaster.userConsentsToRelevantAds);
        }
        else
        {
            mmGuiManager.pnl_MenuGDPRConsent.btn_GDPRConsent_Affirm.interactable = false;
            mmGuiManager.pnl_MenuGDPRConsent.lbl_GDPRConsent_Affirm.text = "Select One To Continue";
            mmGuiManager.pnl_MenuGDPRConsent.img_RelevantAdsOnCheckmark.gameObject.SetActive(false);
            mmGuiManager.pnl_MenuGDPRConsent.img_RelevantAdsOffCheckmark.gameObject.SetActive(false);
        }
    }

    public void RewardedAd_OpenGDPRConsentMenu()
    {
        // The buttons are refreshed before the menu opens, so it never shows stale consent state.
        UpdateGDPRConsentButtons();

        mmGuiManager.OpenGDPRConsentMenu();
    }

    public void RewardedAd_Success()
    {
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_SuccessMessage.gameObject.SetActive(true);
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Total.gameObject.SetActive(true);
        // The relevant ads toggle is hidden once a reward has been shown;
        // OpeningRewardedAdsMenu_UpdateMenu shows it again.
        mmGuiManager.pnl_MenuRewardedAds.btn_RelevantAds.gameObject.SetActive(false);

            RewardedAd_UpdateWatchNowButton();

        //Slightly different from reward because that will change 
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Total_Coin3dm.text = "x " + AppData.appData.appTotal_Coin3dm;
        // These labels show the player's running totals, unlike the reward labels, which show the
        // fixed per-ad amounts.
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Total_CoinDownload.text = "x " + AppData.appData.appTotal_CoinDownload;


        // The Download Coin total and its icon appear only when the app uses coin downloads.
        mmGuiManager.pnl_MenuRewardedAds.lbl_WatchRewardedAdsMenu_Total_CoinDownload.gameObject.SetActive(AppData.appData.appContains_CoinDownload);
        mmGuiManager.pnl_MenuRewardedAds.img_WatchRewardedAdsMenu_Total_CoinDownload.gameObject.SetActive(AppData.appData.appContains_CoinDownload);
    }

    public void RewardedAd_CloseMenu()
    {
        mmGuiManager.ButtonBack();
    }

    public void BtnPackageMenu_Buy()
	{
		// The recommended product is recomputed right before use, and the purchase menu opens with
		// that product already selected.
		if(multipleMannequinSelectionID == 0)
		{
			if(hasFirstSelection)
			{
                modelPackage[firstSelectedMannequinID].UpdateRecommendedProduct();
                OpenPurchaseMenuWithPackageID(firstSelectedMannequinID, modelPackage[firstSelectedMannequinID].GetRecommendedProduct());
			}
		}
        else
        {
            if (hasSecondSelection)
            {
                modelPackage[secondSelectedMannequinID].UpdateRecommendedProduct();
                OpenPurchaseMenuWithPackageID(secondSelectedMannequinID, modelPackage[secondSelectedMannequinID].GetRecommendedProduct());
            }
        }
	}

    public bool MannequinPackageIsReadyToGo(string _slug)
    {
        // Returns true at the first package with a matching slug that is ready. A matching package
        // that is not ready does not stop the search.
        for (int i = 0; i < modelPackage.Count; i++)
        {
            if (modelPackage[i].GetmannequinSlug() == _slug)
            {
                if (modelPackage[i].GetIsReadyToGo())
                {
                    Debug.Log(modelPackage[i].GetmannequinSlug());
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// Examples: first ready and second unused or empty returns true; first ready, second used and
    /// filled but not ready returns false; first empty and second filled and ready returns true,
    /// whatever usesSecondMannequin is set to.
    /// </summary>
    public bool ReadyToGo()
    {
        if(hasFirstSelection)
        {
            if (modelPackage[firstSelectedMannequinID].GetIsReadyToGo())
            {
                if (hasSecondSelection && usesSecondMannequin)
                {
                    if (modelPackage[secondSelectedMannequinID].GetIsReadyToGo())
                    {
                        return true;
                    }
                }
                else
                    return true;                
            }
        }
        else
        {
            if (hasSecondSelection)
            {
                if (modelPackage[secondSelectedMannequinID].GetIsReadyToGo())
                {
                    return true;
                }
            }
        }

        return false;
    }

	public void BtnPackageMenu_Go()
	{
		// A download in progress blocks the scene change and puts a wait message on the play
		// button instead.
		if(!currentlyDownloading)
		{
            if (ReadyToGo())
            {
                // The static list is rebuilt in slot order, first then second, so
                // Game.current.models follows the same order.
                selectedMannequinSlugs.Clear();

                if(hasFirstSelection)
                {
                    selectedMannequinSlugs.Add(modelPackage[firstSelectedMannequinID].GetmannequinSlug());
                }

                if(hasSecondSelection && usesSecondMannequin)
                {
                    selectedMannequinSlugs.Add(modelPackage[secondSelectedMannequinID].GetmannequinSlug());
                }

                Debug.Log("Starting Game With: ");

                for(int i = 0; i< selectedMannequinSlugs.Count; i++)
                {
                    Debug.Log(selectedMannequinSlugs[i]);
                }


                // A new Game replaces any previous one, with one Character per selected slug, a
                // new camera and four new lights.
                Game.current = new Game();
                Game.current.models = new List<Character>();

                for (int i = 0; i < selectedMannequinSlugs.Count; i++)
                {
                    Game.current.models.Add(new Character(selectedMannequinSlugs[i]));
                }

                Game.current.cam = new CameraInfo();
                Game.current.light_0 = new SaveLight();
                Game.current.light_1 = new SaveLight();
                Game.current.light_2 = new SaveLight();
                Game.current.light_3 = new SaveLight();

                pnl_PackageMenu.StartLoading();
                // Loading the scene ends this menu. Only static state, such as
                // selectedMannequinSlugs and Game.current, carries over.
                SceneManager.LoadScene("Level1");
            }

		}
		else
		{
            pnl_PackageMenu.SetPlayButton("Wait for download to complete...", true);
		}
	}

	public void DownloadPackage(int packageID, bool _usedCoins)
	{
		if(!currentlyDownloading)
		{
            // The package's download, version and update flags are refreshed first, so the checks
            // below see the current disk and version state.
            modelPackage[packageID].UpdateDownloadStatus_VersionNumber_and_UpdateStatus();
            if (modelPackage[packageID].IsDownloaded() == true)
			{
                //No need to download again
                if (modelPackage[packageID].IsUpdateAvailable() == true)
                {
                    Debug.Log(modelPackage[packageID].GetmannequinName() + " Updating to version " + modelPackage[packageID].GetmannequinVersion() + "!");

                    // The old bundle is deleted first because CoSequenceDownload skips the
                    // download when the file already exists.
                    modelPackage[packageID].DeleteAssetBundle();
                    StartCoroutine(CoSequenceDownload(packageID, _usedCoins));

                }
                else
                {
                    Debug.Log("We Already Have it!");
                }
			}
			else
			{
                Debug.Log(modelPackage[packageID].GetmannequinName() + " Downloading version " + modelPackage[packageID].GetmannequinVersion() + "!");

                StartCoroutine (CoSequenceDownload (packageID, _usedCoins));
			}
		}
		else
		{
            // Only one download may run at a time, because the coroutine shares tempFilePath and
            // currentlyDownloading.
            pnl_PackageMenu.SetDownloadButton("Wait for other download...", true);
        }
	}

    public void OpenPurchaseMenuWithPackageID(int packageID, int _recommendedproduct)
    {
        Debug.Log("OpenPurchaseMenuWithPackageID, Selected " + modelPackage[packageID].GetmannequinSlug());
        mmGuiManager.OpenPurchaseMenu();
        // Sets purchaseMenuSelection to the recommended product, so PurchaseMenuBuy buys it unless
        // another product button is pressed.
        OpenPurchaseMenu(packageID, _recommendedproduct);
        UpdatePurchaseMenu_PurchaseOptionButtons(packageID, _recommendedproduct);
    }

    public void PurchaseMenuDownloadPass()
    {
        // Product codes used by the purchase menu: 0 Download Pass, 2 the selected mannequin's
        // full version, 3 subscription, 6 NoAds, 7 full version. Each button stores its code and
        // then refreshes the display for selectedPackageID.
        purchaseMenuSelection = 0;

        ShowProductInfo(selectedPackageID, purchaseMenuSelection, false);

        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, purchaseMenuSelection);
    }

    public void PurchaseMenuMannequinFull()
    {
        // Code 2 is tied to selectedPackageID, so PurchaseMenuBuy later buys that package's full
        // version.
        purchaseMenuSelection = 2;

        ShowProductInfo(selectedPackageID, purchaseMenuSelection, false);

        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, purchaseMenuSelection);
    }

    public void PurchaseMenuSubscribe()
    {
        purchaseMenuSelection = 3;

        ShowProductInfo(selectedPackageID, purchaseMenuSelection, false);

        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, purchaseMenuSelection);
    }

    public void PurchaseMenuNoAds()
    {
        purchaseMenuSelection = 6;

        ShowProductInfo(selectedPackageID, purchaseMenuSelection, false);

        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, purchaseMenuSelection);
    }

    public void PurchaseMenuFullVersion()
    {
        purchaseMenuSelection = 7;

        ShowProductInfo(selectedPackageID, purchaseMenuSelection, false);

        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, purchaseMenuSelection);
    }


    public void PurchaseMenuBuy()
    {
        // Each code maps to one store product ID. Other codes, such as 4, buy nothing.
        if (purchaseMenuSelection == 0)
        {
            AppData.appData.purchaser.BuyProductByID(AppData.appData.appIAPComID_DownloadPass);
        }

        if (purchaseMenuSelection == 2)
        {
            // The only per-package product. Its ID comes from the selected package rather than
            // from AppData.
            AppData.appData.purchaser.BuyProductByID(modelPackage[selectedPackageID].GetPurchaseID_Full());
        }

        if (purchaseMenuSelection == 3)
        {
            AppData.appData.purchaser.BuyProductByID(AppData.appData.appIAPComID_Subscription);
        }

        if (purchaseMenuSelection == 6)
        {
            AppData.appData.purchaser.BuyProductByID(AppData.appData.appIAPComID_NoAds);
        }

        if (purchaseMenuSelection == 7)
        {
            AppData.appData.purchaser.BuyProductByID(AppData.appData.appIAPComID_OldFullVersion);
        }
    }


    public void OpenPurchaseMenu(int packageID, int _recommendedProduct)
    {
        // Stores the selection so PurchaseMenuBuy acts on it. Codes outside the listed cases, such
        // as 4, show the subscription image.
        purchaseMenuSelection = _recommendedProduct;

        switch (purchaseMenuSelection)
        {
            default:
                // firstTimeOpened is passed as true in every case here, unlike ShowProductInfo,
                // where the caller chooses it.
                pnl_PurchaseMenu.ShowProductInfo(purchaseMenuSelection, GetSpriteSubscription(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
                break;
            case 0:
                pnl_PurchaseMenu.ShowProductInfo(purchaseMenuSelection, GetSpriteDownloadPass(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
                break;
            case 2:
                pnl_PurchaseMenu.ShowProductInfo(purchaseMenuSelection, modelPackage[packageID].GetMannequinThumbSprite(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
                break;
            case 3:
                pnl_PurchaseMenu.ShowProductInfo(purchaseMenuSelection, GetSpriteSubscription(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
                break;
            case 6:
                pnl_PurchaseMenu.ShowProductInfo(purchaseMenuSelection, GetSpriteNoAds(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
                break;
            case 7:
                pnl_PurchaseMenu.ShowProductInfo(purchaseMenuSelection, GetSpriteFullVersion(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
                break;
        }
    }

    public void ShowProductInfo(int packageID, int productID, bool firstTimeOpened)
    {
        // Same image mapping as OpenPurchaseMenu, but it leaves purchaseMenuSelection unchanged,
        // so it can redraw product info without changing what Buy purchases.
        switch (productID)
        {
            default:
                pnl_PurchaseMenu.ShowProductInfo(productID, GetSpriteSubscription(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), firstTimeOpened);
                break;
            case 0:
                pnl_PurchaseMenu.ShowProductInfo(productID, GetSpriteDownloadPass(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), firstTimeOpened);
                break;
            case 2:
                pnl_PurchaseMenu.ShowProductInfo(productID, modelPackage[packageID].GetMannequinThumbSprite(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), firstTimeOpened);
                break;
            case 3:
                pnl_PurchaseMenu.ShowProductInfo(productID, GetSpriteSubscription(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), firstTimeOpened);
                break;
            case 6:
                pnl_PurchaseMenu.ShowProductInfo(productID, GetSpriteNoAds(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), firstTimeOpened);
                break;
            case 7:
                pnl_PurchaseMenu.ShowProductInfo(productID, GetSpriteFullVersion(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), firstTimeOpened);
                break;
        }
    }

    public void UpdatePurchaseMenu_PurchaseOptionButtons(int _packageID, int _productID)
    {
        Debug.Log("UpdatePurchaseMenu_PurchaseOptionButtons");

        // The option labels depend on whether the package's full version is owned, whichever
        // product is selected.
        pnl_PurchaseMenu.SetPurchaseOptionsLabelsBasedOnBoughtStatus(modelPackage[_packageID].GetBoughtFullVersion(), modelPackage[_packageID].GetmannequinName());

        // Update Product image/text/buy button
        pnl_PurchaseMenu.SelectProductButton(_productID);

         // Each product code sets the buy button's label and turns it off once owned. Codes
         // without a block, such as 1, leave the buy button as it was.
         if(_productID == 0)
         {
             if (AppData.appData.iAPOwn_DownloadPass)
             {
                 pnl_PurchaseMenu.SetBuyButton("Download Pass Owned", false);
             }
             else
             {
                 pnl_PurchaseMenu.SetBuyButton("Buy\nDownload Pass", true);
             }
         }

        if (_productID == 2)
        {
            if (modelPackage[_packageID].GetBoughtFullVersion())
            {
                pnl_PurchaseMenu.SetBuyButton(modelPackage[_packageID].GetmannequinName() + " Owned", false);
            }
            else
            {
                pnl_PurchaseMenu.SetBuyButton("Buy " + modelPackage[_packageID].GetmannequinName() + " Full Version", true);
            }
        }

        if(_productID == 3)
        {
            if (AppData.appData.iAPOwn_Subscription)
            {
                pnl_PurchaseMenu.SetBuyButton("Subscribed", false);
            }
            else
            {
                pnl_PurchaseMenu.SetBuyButton("Buy\nSubscription", true);
            }
        }

        if (_productID == 6)
        {
            if (AppData.appData.iAPOwn_NoAds)
            {
                pnl_PurchaseMenu.SetBuyButton("Ads Removed!", false);
            }
            else
            {
                pnl_PurchaseMenu.SetBuyButton("Buy\nNo Ads", true);
            }
        }

        if (_productID == 7)
        {
            if (AppData.appData.iAPOwn_OldFullVersion)
            {
                pnl_PurchaseMenu.SetBuyButton("Full Version Owned!", false);
            }
            else
            {
                pnl_PurchaseMenu.SetBuyButton("Buy\nFull Version", true);
            }
        }

        // Code 4 shows "Own All" either way; only whether the button can be pressed depends on the
        // subscription.
        if (_productID == 4)
        {
            if (AppData.appData.iAPOwn_Subscription)
            {
                pnl_PurchaseMenu.SetBuyButton("Own All", false);
            }
            else
            {
                pnl_PurchaseMenu.SetBuyButton("Own All", true);
            }
        }
    }

    public void UserPurchasedID_Full(string _productIDFull)
    {
        // Every package whose full-version ID matches is marked as bought, not only the first
        // match.
        for (int i = 0; i < modelPackage.Count; i++)
        {
            if (modelPackage[i].GetPurchaseID_Full() == _productIDFull)
            {
                UserPurchasedPackageID_Full(i);
            }
        }
    }

    public void UserPurchasedPackageID_Full(int packageID)
    {
        Debug.Log("Bought Full Package " + packageID);

        // The bought flag is set before the refreshes below, so every status and label reads the
        // new state.
        modelPackage[packageID].SetBoughtFullVersion(true);

        pnl_SuccessMenu.SetDescriptionLabel(modelPackage[packageID].GetmannequinName() + " Full Version");
        pnl_SuccessMenu.SetSuccessProductImage(modelPackage[packageID].GetMannequinThumbSprite());

        // The success menu, opened as menu 3, appears only if the purchase menu (menu 2) is open
        // at that moment.
        if (mmGuiManager.GetActiveMenu() == 2)
        {
            mmGuiManager.OpenMenu(3);
        }

        UpdateAllPackageStatus();
        UpdatePurchaseMenu_PurchaseOptionButtons(packageID, 2);
        pnl_PurchaseMenu.SelectProductButton(2);

        modelPackage[packageID].UpdateMannequinPackageStatus();

        // A package that recommends code 4 has its product info redrawn with the subscription
        // image.
        if (modelPackage[packageID].GetRecommendedProduct() == 4)
        {
            pnl_PurchaseMenu.ShowProductInfo(4, GetSpriteSubscription(), modelPackage[packageID].GetmannequinName(), modelPackage[packageID].GettotalNumberofAnimations(), true);
        }

        // true is passed as the selection flag, so the Buy, Download and Delete buttons are laid
        // out for this package.
        Update_PackageMenuButtons_BuyDownloadDelete(true, packageID);
    }

    public void UserPurchasedID_Subscription()
    {
        Debug.Log("Bought Subscription");

        // App-wide purchases refresh the display for selectedPackageID, whichever package the
        // purchase started from.
        pnl_SuccessMenu.SetDescriptionLabel(AppData.appData.appTitle + " Subscription");
        if (mmGuiManager.GetActiveMenu() == 2)
        {
            mmGuiManager.OpenMenu(3);
        }

        pnl_SuccessMenu.SetSuccessProductImage(GetSpriteSubscription());

        UpdateAllPackageStatus();
        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, 3);
        pnl_PurchaseMenu.SelectProductButton(3);


        modelPackage[selectedPackageID].UpdateMannequinPackageStatus();

        if (modelPackage[selectedPackageID].GetRecommendedProduct() == 4)
        {
            pnl_PurchaseMenu.ShowProductInfo(4, GetSpriteSubscription(), modelPackage[selectedPackageID].GetmannequinName(), modelPackage[selectedPackageID].GettotalNumberofAnimations(), true);
        }

        Update_PackageMenuButtons_BuyDownloadDelete(true, selectedPackageID);
    }

    public void UserPurchasedID_DownloadPass()
    {
        Debug.Log("Bought DownloadPass");

        // Same pattern as the subscription callback, with product code 0 and the Download Pass
        // image.
        pnl_SuccessMenu.SetDescriptionLabel(AppData.appData.appTitle + " Download Pass");
        if (mmGuiManager.GetActiveMenu() == 2)
        {
            mmGuiManager.OpenMenu(3);
        }

        pnl_SuccessMenu.SetSuccessProductImage(GetSpriteDownloadPass());

        UpdateAllPackageStatus();
        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, 0);
        pnl_PurchaseMenu.SelectProductButton(0);


        // The selected package is refreshed again after the full refresh, so its own status
        // reflects the new pass.
        modelPackage[selectedPackageID].UpdateMannequinPackageStatus();

        if (modelPackage[selectedPackageID].GetRecommendedProduct() == 4)
        {
            pnl_PurchaseMenu.ShowProductInfo(4, GetSpriteDownloadPass(), modelPackage[selectedPackageID].GetmannequinName(), modelPackage[selectedPackageID].GettotalNumberofAnimations(), true);
        }

        Update_PackageMenuButtons_BuyDownloadDelete(true, selectedPackageID);
    }

    public void UserPurchasedID_NoAds()
    {
        Debug.Log("Bought NoAds");

        // Same pattern with product code 6. The package's recommended product is not checked here.
        pnl_SuccessMenu.SetDescriptionLabel(AppData.appData.appTitle + " No Ads");
        if (mmGuiManager.GetActiveMenu() == 2)
        {
            mmGuiManager.OpenMenu(3);
        }

        pnl_SuccessMenu.SetSuccessProductImage(GetSpriteNoAds());

        UpdateAllPackageStatus();
        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, 6);
        pnl_PurchaseMenu.SelectProductButton(6);

        modelPackage[selectedPackageID].UpdateMannequinPackageStatus();

        Update_PackageMenuButtons_BuyDownloadDelete(true, selectedPackageID);
    }

    public void UserPurchasedID_OldFullVersion()
    {
        Debug.Log("Bought Old Full Version");

        // Same pattern with product code 7 and the full version image.
        pnl_SuccessMenu.SetDescriptionLabel(AppData.appData.appTitle + " Full Version");
        if (mmGuiManager.GetActiveMenu() == 2)
        {
            mmGuiManager.OpenMenu(3);
        }

        pnl_SuccessMenu.SetSuccessProductImage(GetSpriteFullVersion());


        UpdateAllPackageStatus();
        UpdatePurchaseMenu_PurchaseOptionButtons(selectedPackageID, 7);
        pnl_PurchaseMenu.SelectProductButton(7);

        modelPackage[selectedPackageID].UpdateMannequinPackageStatus();

        Update_PackageMenuButtons_BuyDownloadDelete(true, selectedPackageID);
    }

    public Sprite GetSpriteSubscription()
    {
        // Resources.Load returns null when no sprite exists at the path, so a missing image is
        // looked up again on the next call.
        if (spriteSubscription == null)
        {
            Debug.Log("Loaded subscription image first time");
            spriteSubscription = Resources.Load<Sprite>(GlobalInfo.productImageSubscription);
        }

        if (spriteSubscription != null)
            return spriteSubscription;
        else
            return null;
    }

    public Sprite GetSpriteDownloadPass()
    {
        // Lazily loads and caches the Download Pass image in the same way.
        if (spriteDownloadPass == null)
        {
            Debug.Log("Loaded subscription image first time");
            spriteDownloadPass = Resources.Load<Sprite>(GlobalInfo.productImageDownloadPass);
        }

        if (spriteDownloadPass != null)
            return spriteDownloadPass;
        else
            return null;
    }

    public Sprite GetSpriteNoAds()
    {
        // Lazily loads and caches the NoAds image in the same way.
        if (spriteNoAds == null)
        {
            Debug.Log("Loaded subscription image first time");
            spriteNoAds = Resources.Load<Sprite>(GlobalInfo.productImageNoAds);
        }

        if (spriteNoAds != null)
            return spriteNoAds;
        else
            return null;
    }

    public Sprite GetSpriteFullVersion()
    {
        // Lazily loads and caches the full version image in the same way.
        if (spriteFullVersion == null)
        {
            Debug.Log("Loaded subscription image first time");
            spriteFullVersion = Resources.Load<Sprite>(GlobalInfo.productImageFullVersion);
        }

        if (spriteFullVersion != null)
            return spriteFullVersion;
        else
            return null;
    }

    public void SetPackageMenuDeleteButton(string label, bool interactable)
    {
        // Thin wrapper over the package panel. The Buy, Download and Go wrappers below work the
        // same way.
        pnl_PackageMenu.SetDeleteButton(label, interactable);
    }

    public void SetPackageMenuBuyButton(string label, bool interactable)
    {
        pnl_PackageMenu.SetBuyButton(label, interactable);
    }

    public void SetPackageMenuDownloadButton(string label, bool interactable)
    {
        pnl_PackageMenu.SetDownloadButton(label, interactable);
    }

    public void SetPackageMenuGoButton(string label, bool interactable)
    {
        pnl_PackageMenu.SetPlayButton(label, interactable);
    }

    public void Update_PackageMenu_SelectedButtons()
    {
        // Updates only the active slot's preview sprite; the other slot's preview is left as it
        // was.
        if (hasAMannequinSelected)
        {
            if (multipleMannequinSelectionID == 0)
            {
                if (hasFirstSelection)
                {
                    pnl_PackageMenu.SetFirstSelectedMannequinSprite(modelPackage[firstSelectedMannequinID].GetCurrentSprite());
                }
            }
            else
            {
                if (hasSecondSelection)
                {
                    pnl_PackageMenu.SetSecondSelectedMannequinSprite(modelPackage[secondSelectedMannequinID].GetCurrentSprite());
                }
            }
        }
    }

    public void UpdatePackageButtonsIfSelected(int _packageID)
    {
        // Called on every poll of the download coroutine. The buttons are refreshed only when the
        // downloading package is the one the player has selected, so its progress label stays
        // current.
        if (hasAMannequinSelected)
        {
            if (_packageID == selectedPackageID)
            {

                Update_PackageMenuButtons_BuyDownloadDelete(hasAMannequinSelected, _packageID);
            }
        }
    }

    public void Update_PackageMenuButtons_BuyDownloadDelete(bool _hasSelection, int _packageID)
    {
        Debug.Log("Update_PackageMenu_BuyDownloadDelete_Buttons: PackageID: " + _packageID);

        // The preview sprite and Start button are refreshed even when there is no selection.
        Update_PackageMenu_SelectedButtons();
        SetPackageMenuGoButton("Start", ReadyToGo());

        if (_hasSelection)
        {
            Update_PackageMenu_Buy_Button(_packageID);

            //Download and Delete Buttons
            //Selected and file has asset bundle
            if (modelPackage[_packageID].GetmannequinUsesAssetBundle())
			{
                //Is Downloaded
                if (modelPackage[_packageID].IsDownloaded())
                {
                    // Downloaded with a newer version: while it downloads, Delete is off and the
                    // progress label stays pressable. Otherwise Delete is on and the button reads
                    // "Update".
                    if (modelPackage[_packageID].IsUpdateAvailable())//newer version is available download it
                    {
                        if (modelPackage[_packageID].IsCurrentlyDownloading()) //Is Currently downloading - showing it for selected package
                        {
                            //Disable Delete
                            SetPackageMenuDeleteButton("Delete", false);

                            SetPackageMenuDownloadButton("Downloading " + Mathf.RoundToInt(modelPackage[_packageID].GetDownloadingProgress()) + "%", true);
                        }
                        else
                        {
                            
                            //Enable Delete
                            if (modelPackage[_packageID].IsDownloaded())
                            {
                                SetPackageMenuDeleteButton("Delete", true);
                            }
                            else
                            {
                                SetPackageMenuDeleteButton("Delete", false);
                            }

                            //Enable or Disable Download
                            if (modelPackage[_packageID].IsDownloaded())
                            {
                                SetPackageMenuDownloadButton("Update", true);
                            }
                            else
                            {
                                SetPackageMenuDownloadButton("Download", true);
                            }

                        }
                    }
                    else //already have it, download unneccasry
                    {
                        //Download Disable - Ready
                        SetPackageMenuDeleteButton("Delete", true);

                        SetPackageMenuDownloadButton("Ready", false);
                    }
                   
                }
                else //Not Downloaded
                {
                    // While a new download runs, the progress label is shown with pressing off,
                    // unlike the update case above.
                    if (modelPackage[_packageID].IsCurrentlyDownloading()) //DOwnloading
                    {
                        //Disable Delete
                        SetPackageMenuDeleteButton("Delete", false);

                        //Disable Download
                        SetPackageMenuDownloadButton("Downloading " + Mathf.RoundToInt(modelPackage[_packageID].GetDownloadingProgress()) + "%", false);
                    }
                    else  //Not Downloading
                    {
                        // Both branches enable "Download". BtnPackageMenu_Download decides
                        // afterwards whether the press downloads or opens the coin or purchase
                        // menu.
                        if (AppData.appData.iAPOwn_DownloadPass) //Download Pass Check
                        {
                            //Diable Delete
                            SetPackageMenuDeleteButton("Delete", false);

                            //Enable Download or Purchase
                            SetPackageMenuDownloadButton("Download", true);
                        }
                        else  //No Download Pass
                        {
                            //Disable Delete
                            SetPackageMenuDeleteButton("Delete", false);

                            //Enable Download or Purchase
                            SetPackageMenuDownloadButton("Download", true);
                        }
                    }
                    
                }
            }
            else //No assetbundle, is free
            {
                SetPackageMenuDeleteButton("Delete", false);
                SetPackageMenuDownloadButton("Ready", false);
            }
		}
		else //Nothing Selected
		{
            // With no selection, the three package action buttons are all turned off.
            SetPackageMenuDownloadButton("Download", false);

            SetPackageMenuBuyButton("Buy", false);
            SetPackageMenuDeleteButton("Delete", false);
        }
	}

    public void Update_PackageMenu_Buy_Button(int _selectedPackageID)
    {
        // Types 0 and 5 label the button per mannequin: "Free" wins, then "Owned", then a
        // subscription label. In each of those cases the button stays pressable, which lets it
        // open the purchase menu.
        if (AppData.appData.appType == 0 || AppData.appData.appType == 5)
        {
            if(modelPackage[_selectedPackageID].GetmannequinIAP_Full_isFree())
            {
                SetPackageMenuBuyButton("Free", true);
            }
            else if (modelPackage[_selectedPackageID].GetBoughtFullVersion())
            {
                if (AppData.appData.iAPOwn_Subscription)
                {
                    SetPackageMenuBuyButton("Owned", true);
                }
                else
                {
                    SetPackageMenuBuyButton("Owned", true);
                }
            }
            else
            {
               
                if (AppData.appData.iAPOwn_Subscription)
                {
                    SetPackageMenuBuyButton("Subscribed", true);
                }
                else
                {
                    SetPackageMenuBuyButton("Buy or Subscribe", true);
                }
            }
        }
        else if (AppData.appData.appType == 1)
        {
            // Type 1 sells only NoAds. Owning either the old full version or NoAds turns the
            // button off.
            if (AppData.appData.iAPOwn_OldFullVersion)
            {
                SetPackageMenuBuyButton("Ads Disabled", false);
            }
            else
            {
                if (AppData.appData.iAPOwn_NoAds)
                {
                    SetPackageMenuBuyButton("Ads Disabled", false);
                }
                else
                {
                    SetPackageMenuBuyButton("Buy\nNo Ads", true);
                }
            }
        }
        else if (AppData.appData.appType == 4)
        {
            // Type 4 sells only the old full version.
            if (AppData.appData.iAPOwn_OldFullVersion)
            {
                SetPackageMenuBuyButton("Full Version Owned", false);
            }
            else
            {
                SetPackageMenuBuyButton("Buy\nFull Version", true);
            }

        }
        else if (AppData.appData.appType == 6)
        {
            // Type 6 sells only the subscription, and the button stays pressable after
            // subscribing.
            if (AppData.appData.iAPOwn_Subscription)
            {
                SetPackageMenuBuyButton("Subscribed", true);
            }
            else
            {
                SetPackageMenuBuyButton("Subscribe", true);
            }

        }
        else
        {
            Debug.LogError("Warning Purchase Contingency Unaccounted for");
        }

    }

    public void UpdateAllPackageStatus()
    {
        for (int i = 0; i < modelPackage.Count; i++)
        {
            // Recomputes every package's status. Purchase callbacks call this after changing
            // ownership flags.
            modelPackage[i].UpdateMannequinPackageStatus();
        }
    }

    public int GetSelectedPackageID()
    {
        return selectedPackageID;
    }

    public void SortPackagesByDownloaded()
    {
        for (int i = 0; i < modelPackage.Count; i++)
        {
            // Shows downloaded packages and hides the rest.
            if (modelPackage[i].IsDownloaded())
            {
                modelPackage[i].ShowPackage(true);
            }
            else
            {
                modelPackage[i].ShowPackage(false);
            }
        }
    }

    public void SortPackagesByUpdateAvailable()
    {
        for (int i = 0; i < modelPackage.Count; i++)
        {
            // Shows a package only when it is downloaded and an update is available.
            if (modelPackage[i].IsDownloaded())
            {
                if (modelPackage[i].IsUpdateAvailable())
                {
                    modelPackage[i].ShowPackage(true);
                }
                else
                {
                    modelPackage[i].ShowPackage(false);
                }
            }
            else
            {
                modelPackage[i].ShowPackage(false);
            }
        }
    }

    public void SortPackagesByTag(string str)
    {
        // Deselection runs first, while the previous filter's visibility is still in place.
        // DeselectAllPackages reads that visibility to tell whether the selected package was
        // hidden.
        DeselectAllPackages();

        // "All", "UpdateAvailable" and "Downloaded" are reserved filter names. Any other string is
        // matched against each package's tags, so a tag with one of those names cannot be filtered
        // on.
        if (str == "All")
        {
            for (int i = 0; i < modelPackage.Count; i++)
            {
                modelPackage[i].ShowPackage(true);
            }
        }
        else if(str == "UpdateAvailable")
        {
            SortPackagesByUpdateAvailable();
        }
        else if(str == "Downloaded")
        {
            SortPackagesByDownloaded();
        }
        else
        {

        for (int i = 0; i < modelPackage.Count; i++)
        {
            // Packages without the tag are hidden rather than removed, so a later "All" brings
            // them back.
            if (modelPackage[i].ContainsTag(str))
            {
                modelPackage[i].ShowPackage(true);
            }
            else
            {
                modelPackage[i].ShowPackage(false);
            }
        }
        }
	}
}
