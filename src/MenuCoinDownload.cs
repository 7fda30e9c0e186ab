/*
 * Shows the coin-download menu for one package and spends download coins on it.
 * UpdateCoinDownloadMenu must run before the buttons are used: it fills the labels from AppData,
 * clears the not-enough-coins state and stores the package id that the buy and download buttons
 * later read. When the balance is short, Button_Download acts in two presses: the first only shows
 * a warning and relabels the button, and the second opens the rewarded-ads menu. Opening, closing
 * and parking the panel are handed to TransitionLRTB.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuCoinDownload : MonoBehaviour {

	public MainMenuGUIManager mmGuiManager;
	public TransitionLRTB transitionLRTB;

	public Text lbl_CoinDownload_CoinTotalBalance;
	public Text lbl_CoinDownload_CoinCost;
	public Text lbl_CoinDownload_Download;

	public Text lbl_CoinDownload_DescriptionB;
	public Text lbl_CoinDownload_Buy;
	public Text lbl_CoinDownload_NotEnoughCoins;
	/// <summary>
	/// Set by the first short-balance press of Button_Download and cleared only when
	/// UpdateCoinDownloadMenu runs again.
	/// </summary>
	bool notEnoughCoins;

	int selectedPackageID;

	public void SetReferences(){
		transitionLRTB.SetStartLocation();
	}

	public void UpdateCoinDownloadMenu(int _id, string _mannequinName){
		lbl_CoinDownload_DescriptionB.text = "Get Download Coins by watching ads. \nUse " + AppData.appData.appCost_CoinDownload.ToString() + " Coins to download.";
		lbl_CoinDownload_CoinTotalBalance.text = "x " + AppData.appData.appTotal_CoinDownload.ToString();
		lbl_CoinDownload_CoinCost.text = "x " + AppData.appData.appCost_CoinDownload.ToString();
		lbl_CoinDownload_Download.text = "Use " + AppData.appData.appCost_CoinDownload.ToString() + " Coins to Download " + _mannequinName;

		lbl_CoinDownload_NotEnoughCoins.gameObject.SetActive(false);
		notEnoughCoins = false;

		// The buy label follows which purchases the app offers; without a download pass it offers
		// subscribing only.
		if(AppData.appData.appContainsIAP_DownloadPass){
			if(AppData.appData.appContainsIAP_Subscription){
				lbl_CoinDownload_Buy.text = "Buy\nDownload Pass or Subscribe";
			}else{
				lbl_CoinDownload_Buy.text = "Buy\nDownload Pass";
			}
		}else{
			lbl_CoinDownload_Buy.text = "Subscribe";
		}
		selectedPackageID = _id;
	}

	public void Button_BuyDownloadPass(){
		// Passes the stored package id and a store starter type, chosen by whether subscriptions
		// exist, to the purchase menu.
		if(AppData.appData.appContainsIAP_Subscription){
			MainMenuManager.mmManager.OpenPurchaseMenuWithPackageID(selectedPackageID, (int)Defs.StoreStarterType.downloadPass_orSubscription);
		}else{
			MainMenuManager.mmManager.OpenPurchaseMenuWithPackageID(selectedPackageID, (int)Defs.StoreStarterType.downloadPass);		
		}
	}

	/// <summary>
	/// A balance equal to the cost is enough: with a cost of 5 and a balance of 5, 5 is deducted,
	/// leaving 0, and the download starts.
	/// </summary>
	public void Button_Download(){
		// Check if currency total is enough
		if(AppData.appData.appTotal_CoinDownload >= AppData.appData.appCost_CoinDownload){
			// Deduct coins
			AppData.appData.ChangeTotal_CoinDownload(-AppData.appData.appCost_CoinDownload);
			// Download
			MainMenuManager.mmManager.DownloadPackage(selectedPackageID, true);
			// Back 
			mmGuiManager.OpenPackageMenu();
		}else{
			// Alert Insufficient Funds
			if(notEnoughCoins){
				// Get Rewarded Ad
				AdsMaster.adsMaster.RewardedAd_OpeningMenu();
				// Open/Update Rewarded Ad Menu
				mmGuiManager.OpenRewardedAdsMenu();
				MainMenuManager.mmManager.OpeningRewardedAdsMenu_UpdateMenu();
			}else{
				// First short press: the flag makes the next press open the ads menu instead of
				// repeating this warning.
				notEnoughCoins = true;
				lbl_CoinDownload_Download.text = "Watch Ad";
				lbl_CoinDownload_NotEnoughCoins.gameObject.SetActive(true);
			}
		}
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
