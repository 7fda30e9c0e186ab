using UnityEngine;
using UnityEngine.UI;
using System.IO;

/// <summary>
/// Keeps one index for the current panel. Every transition must go through OpenMenu(int) so that
/// the previous panel gets closed. Indexes: 0 start, 1 package, 2 purchase, 3 success, 4 load
/// saved, 5 info, 6 coin download, 7 rewarded ads, 8 consent, 9 confirm delete.
/// </summary>
public class MainMenuGUIManager : MonoBehaviour
{
	public MainMenuManager mmManager;
	
	public MenuStart pnl_StartMenu;
	public MenuPackage pnl_PackageMenu;
	public MenuPurchase pnl_PurchaseMenu;
	public MenuSuccess pnl_SuccessMenu;
	public MenuLoadSaved pnl_LoadSavedMenu;
	public MenuInfo pnl_InfoMenu;
	public MenuCoinDownload pnl_CoinDownloadMenu;
	public MenuRewardedAds pnl_MenuRewardedAds;
	public MenuGDPRConsent pnl_MenuGDPRConsent;
	public MenuConfirmDelete pnl_MenuConfirmDelete;

	//Banner Ad
	[Header ("Ads")]
	public GameObject pnl_FakeAd;
	public Text lbl_FakeAd;
	
	private int closeStyle;
	private int currentMenu;
	private int previouslyActiveMenu;


	/// <summary>
	/// Panels are reset to unit scale before their own SetReferences runs.
	/// </summary>
	public void SetReferences()
	{
		pnl_StartMenu.transform.localScale = new Vector3 (1f, 1f, 1f);
		pnl_PackageMenu.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_PurchaseMenu.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_SuccessMenu.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_LoadSavedMenu.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_InfoMenu.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_CoinDownloadMenu.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_MenuRewardedAds.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_MenuGDPRConsent.transform.localScale = new Vector3 (1f,1f,1f);
		pnl_MenuConfirmDelete.transform.localScale = new Vector3 (1f,1f,1f);

		pnl_FakeAd.transform.localScale = new Vector3 (1f,1f,1f);
		lbl_FakeAd.text = "Be sure to sign up for the 3D Mannequins Newsletter to be notified of new or updated apps, and promotions!";
		
		pnl_StartMenu.SetReferences();
		pnl_PackageMenu.SetReferences();
		pnl_PurchaseMenu.SetReferences();
		pnl_SuccessMenu.SetReferences();
		pnl_LoadSavedMenu.SetReferences();
		pnl_InfoMenu.SetReferences();
		pnl_CoinDownloadMenu.SetReferences();
		pnl_MenuRewardedAds.SetReferences();
		pnl_MenuGDPRConsent.SetReferences();
		pnl_MenuConfirmDelete.SetReferences();
	}

	public void CloseMenu(GameObject obj)
	{
		obj.SetActive(false);
	}

	public void OpenMenu(GameObject obj)
	{
		obj.SetActive(true);
	}

	/// <summary>
	/// Sets currentMenu directly without closing anything, because every panel has already been set
	/// aside.
	/// </summary>
	public void OpenStartPanel()
	{
		//Reset Package Menu.
		pnl_PurchaseMenu.SetStartLocation();
		pnl_PackageMenu.SetStartDefaults();
		
		//Go to start screen.
		SetAsideAllMenus();
		currentMenu = 0;
		pnl_StartMenu.SetOpen();
		
		//Check to see if we should keep Load Saved/Retrieve buttons disabled.
		SavedStatesExist();
	}

	public void SetAsideAllMenus()
	{
		pnl_StartMenu.SetAside();
		pnl_LoadSavedMenu.SetAside();
		pnl_PurchaseMenu.SetAside();
		pnl_PackageMenu.SetAside();
		pnl_SuccessMenu.SetAside();
		pnl_InfoMenu.SetAside();
		pnl_CoinDownloadMenu.SetAside();
		pnl_MenuRewardedAds.SetAside();
		pnl_MenuGDPRConsent.SetAside();
		pnl_MenuConfirmDelete.SetAside();
	}
	
	public void SavedStatesExist()
	{
		// With no save file the Load Saved button stays disabled. Nothing here turns it back on,
		// so it stays off until a later call elsewhere enables it.
		if (!File.Exists(Application.persistentDataPath + "/SavedGames.gd"))
		{
			pnl_StartMenu.btn_StartMenu_LoadSaved.GetComponent<Button>().interactable = false;
		}

		if (File.Exists(Application.persistentDataPath + "/SaveRecent.gd"))
		{
			// The recent image loads whether or not SaveRecent.gd exists; only the button state
			// depends on the file.
			pnl_StartMenu.LoadRecentImage();
		}
		else
		{
			pnl_StartMenu.LoadRecentImage();
			pnl_StartMenu.btn_StartMenu_LoadRecent.GetComponent<Button>().interactable = false;
		}

		// Makes sure the thumbnail folder exists before anything writes into it.
		if (!Directory.Exists(Application.persistentDataPath + "/Thumbnails/"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/Thumbnails/");
		}
	}

	//Universal function to close current menu and open a new menu.
	public void OpenMenu(int menuweareopening)
	{
		// The previous index is saved before currentMenu changes, so the close switch below acts
		// on the panel being left.
		previouslyActiveMenu = currentMenu;
		currentMenu = menuweareopening;
		
		//Determine which menu we are opening.
		switch (currentMenu)
		{
		case 0: //Open Start Menu
			switch (previouslyActiveMenu)
			{
			case 1: //Package Menu
				// closeStyle is set in every branch that opens a panel, and the second switch
				// passes it to the panel being closed. For example, going from package (1) to
				// start (0) closes the package panel with style 1 and opens start with style 3.
				closeStyle = 1; //Slide to right for Start Menu.
				pnl_StartMenu.OpenMenu(3); //Slide from right for Start Menu.
				break;
			case 4: //Load Saved Menu
				closeStyle = 3; //Slide to left for Start Menu.
				pnl_StartMenu.OpenMenu(1); //Slide from left for Start Menu.
				break;
			case 5: //Info Menu
				closeStyle = 2; //Slide down for Start Menu.
				pnl_StartMenu.OpenMenu(0); //Slide down for Start Menu.
				break;
			default: //Fade for no specific location.
				closeStyle = 2; //Slide down for Start Menu.
				pnl_StartMenu.OpenMenu(0); //Slide down for Start Menu.
				break;
			}
			break;
		case 1: //Open Package Menu.
			// Only the package panel is activated here before its OpenMenu runs.
			pnl_PackageMenu.gameObject.SetActive(true);
			switch (previouslyActiveMenu)
			{
			case 2: //Purchase Menu
				closeStyle = 2;
				pnl_PackageMenu.OpenMenu(-1);
				break;
			case 0: //Start Menu
				closeStyle = 3;
				pnl_PackageMenu.OpenMenu(1);
				break;
			case 6: //Coin Download Menu
				closeStyle = 0;
				pnl_PackageMenu.OpenMenu(2);
				break;
			default: //Fade for no specific location.
				closeStyle = 0;
				pnl_PackageMenu.OpenMenu(2);
				break;
			}
			break;
		case 2: //Open Purchase Menu
			switch (previouslyActiveMenu)
			{
			case 3: //Success Menu
				closeStyle = 0;
				pnl_PurchaseMenu.OpenMenu(-1);
				break;
			case 1: //Package Menu
				closeStyle = -1;
				pnl_PurchaseMenu.OpenMenu(2);
				break;
			case 6: //Coin Download Menu
				closeStyle = 0;
				pnl_PurchaseMenu.OpenMenu(2);
				break;
			default: //Fade for no specific location.
				closeStyle = 0;
				pnl_PurchaseMenu.OpenMenu(2);
				break;
			}
			break;
		case 3: //Open Success Menu
			closeStyle = -2;
			pnl_SuccessMenu.OpenMenu(0);
			break;
		case 4: //Open Load Saved Menu
			closeStyle = 1;
			pnl_LoadSavedMenu.OpenMenu(3);
			break;
		case 5: //Open Info Menu
			closeStyle = 0;
			pnl_InfoMenu.OpenMenu(2);
			break;
		case 6: //Open Coin Download Menu
			closeStyle = 2;
			pnl_CoinDownloadMenu.OpenMenu(0);
			break;
		case 7: //Open Rewarded Ads Menu
			closeStyle = 2;
			pnl_MenuRewardedAds.OpenMenu(0);
			break;
		case 8: //Open GDPR Consent Menu
			closeStyle = 2;
			pnl_MenuGDPRConsent.OpenMenu(0);
			break;
		case 9: //Open Confirm Delete Menu
			closeStyle = 2;
			pnl_MenuConfirmDelete.OpenMenu(0);
			break;
		// An unknown index still becomes currentMenu. closeStyle keeps its last value, and the
		// previous panel is still closed with it.
		default:
			Debug.Log ("WARNING: NO CASE FOR ESCAPE.");
			break;
		}
		
		//Determine which menu we are closing.
		switch (previouslyActiveMenu)
		{
		case 0: //Start
			pnl_StartMenu.CloseMenu (closeStyle);
			break;
		case 1: //Package
			pnl_PackageMenu.CloseMenu (closeStyle);
			break;
		case 2: //Purchase
			pnl_PurchaseMenu.CloseMenu (closeStyle);
			break;
		case 3: //Success
			pnl_SuccessMenu.CloseMenu (closeStyle);
			break;
		case 4: //Load Saved
			pnl_LoadSavedMenu.CloseMenu (closeStyle);
			break;
		case 5: //Info Menu
			pnl_InfoMenu.CloseMenu (closeStyle);
			break;
		case 6: //Coin Download Menu
			pnl_CoinDownloadMenu.CloseMenu (closeStyle);
			break;
		case 7: //Rewarded Ads Menu
			pnl_MenuRewardedAds.CloseMenu (closeStyle);
			break;
		case 8: //Gdpr Consent Menu
			pnl_MenuGDPRConsent.CloseMenu (closeStyle);
			break;
		case 9: //Confirm Delete Menu
			pnl_MenuConfirmDelete.CloseMenu (closeStyle);
			break;
		}
	}

	public int GetActiveMenu(){
		return currentMenu;
	}

	/// <summary>
	/// Back navigation: each panel has a fixed parent panel, and pressing back on the start panel
	/// (0) quits the app. For example, back from consent (8) goes to rewarded ads (7).
	/// </summary>
	public void Escape()
	{
		//Determine which menu we are closing.
		switch (currentMenu)
		{
		case 0:
			Debug.Log ("Application Quit");
			Application.Quit();
			break;
		case 1:
			OpenMenu (0);
			break;
		case 2:
			OpenMenu (1);
			break;
		case 3:
			OpenMenu (2);
			break;
		case 4:
			OpenMenu (0);
			break;
		case 5:
			OpenMenu (0);
			break;
		case 6:
			OpenMenu (1);
			break;
		case 7:
			OpenMenu (1);
			break;
		case 8:
			OpenMenu (7);
			break;
		case 9:
			OpenMenu (1);
			break;
		// An unknown currentMenu also quits the app.
		default:
			Debug.Log ("WARNING: NO CASE FOR ESCAPE.");
			Application.Quit();
			break;
		}
	}

	public void ButtonBack()
	{
		Escape();
	}
	
	public void OpenMainMenu() {OpenMenu (0);}
	
	public void OpenPackageMenu()
	{
		OpenMenu (1);
	}
	
	public void OpenPurchaseMenu() {OpenMenu (2);}
	
	/// <summary>
	/// Unlike the other openers this does not call OpenMenu(4) itself; it only asks the load saved
	/// panel to build its buttons.
	/// </summary>
	public void OpenLoadSavedMenu()
	{
		pnl_LoadSavedMenu.CreateLoadSavedButtons();
	}
	
	public void OpenCoinDownloadMenu()
	{
		OpenMenu (6);
	}

	public void OpenRewardedAdsMenu()
	{
		OpenMenu (7);
	}

	public void OpenGDPRConsentMenu()
	{
		OpenMenu (8);
	}

	public void OpenConfirmDeleteMenu()
	{
		OpenMenu (9);
	}
}
