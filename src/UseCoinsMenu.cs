/*
 * Runs the coin-unlock panel. UpdateMenu fills the labels from the AppData cost, unlock minutes
 * and coin total and resets the panel, then UsedCoinsSuccess or NotEnoughCoins rewrites it for the
 * outcome. UpdateMenu is the only place that hides the bottom message and clears the not-enough
 * flag, so it should run each time the panel is shown again.
 */
using UnityEngine;
using UnityEngine.UI;

public class UseCoinsMenu : MonoBehaviour {

	public Text lbl_UseCoins_CustomTitle;
	public Text lbl_UseCoins_Description;
	public Text lbl_UseCoins_CoinCost;
	public Text lbl_UseCoins_UnlockTime;
	public Text lbl_UseCoins_CoinTotal;
	public Text lbl_UseCoins_UseCoins;
	public Text lbl_UseCoins_BottomMessage;

	/// <summary>
	/// Becomes true only in NotEnoughCoins. While it is true, the main button opens menu 12 instead
	/// of spending coins, until UpdateMenu clears it.
	/// </summary>
	bool showingNotEnoughCoins = false;
	
	public void InitializeMenu() {

		// Sets the panel and every label to unit scale; no text is changed.
		gameObject.transform.localScale = new Vector3(1, 1, 1);
		
		lbl_UseCoins_CustomTitle.transform.localScale = new Vector3(1,1,1);
		lbl_UseCoins_Description.transform.localScale = new Vector3(1,1,1);
		lbl_UseCoins_CoinCost.transform.localScale = new Vector3(1,1,1);
		lbl_UseCoins_UnlockTime.transform.localScale = new Vector3(1,1,1);
		lbl_UseCoins_CoinTotal.transform.localScale = new Vector3(1,1,1);
		lbl_UseCoins_UseCoins.transform.localScale = new Vector3(1,1,1);
		lbl_UseCoins_BottomMessage.transform.localScale = new Vector3(1,1,1);
		
	}
	
	public void UpdateMenu(string _initialTitle) {

		lbl_UseCoins_CustomTitle.text = _initialTitle;

		lbl_UseCoins_Description.text = "Use " + AppData.appData.appCost_CoinUnlock + " x 3DM Coins to unlock the game for " + AppData.appData.appRewardAmount_MinutesUnlock + " minutes!";
		lbl_UseCoins_CoinCost.text = "x " + AppData.appData.appCost_CoinUnlock;
		lbl_UseCoins_UseCoins.text = "Use " + AppData.appData.appCost_CoinUnlock + " x 3DM Coins";
		// Numbers are joined straight into the text; with a cost of 5 and 30 minutes, the cost
		// label reads "x 5" and the time label "30 minutes".
		lbl_UseCoins_UnlockTime.text = "" + AppData.appData.appRewardAmount_MinutesUnlock + " minutes";
		lbl_UseCoins_CoinTotal.text = "x " + AppData.appData.appTotal_Coin3dm;
		
		lbl_UseCoins_BottomMessage.gameObject.SetActive(false);
		showingNotEnoughCoins = false;
		
	}
	
	public void UsedCoinsSuccess () {

		lbl_UseCoins_CustomTitle.text = "Success!";
		
		lbl_UseCoins_BottomMessage.gameObject.SetActive(true);
		lbl_UseCoins_BottomMessage.text = "App unlocked! Time will not countdown in menus!";
		// The coin total is read again from AppData, so it shows whatever balance AppData holds
		// when this runs.
		lbl_UseCoins_CoinTotal.text = "x " + AppData.appData.appTotal_Coin3dm;
		lbl_UseCoins_UseCoins.text = "Return";
	}
	
	public void NotEnoughCoins () {
		lbl_UseCoins_BottomMessage.gameObject.SetActive(true);
		lbl_UseCoins_BottomMessage.text = "Not enough coins, watch more ads or upgrade!";
		showingNotEnoughCoins = true;
		lbl_UseCoins_UseCoins.text = "Watch Ad";
	}
	
	public void Button_UseCoins () {

		if(showingNotEnoughCoins) {
			GameLoop.persistant.OpenMenu(12);
		}
		else {
			AdsMaster.adsMaster.Button_UseCoinsToUnlock();
		}
		
	}

	public void Button_Upgrade () {
		GameLoop.persistant.OpenMenu_PurchaseMenuWithRecommendedProduct();
	}

	public void Button_Back () {
		GameLoop.persistant.BackButton();
	}

}
