/*
 * Handlers for the coins-depleted menu buttons. Each forwards to GameLoop.persistant to watch an
 * ad, open the recommended purchase, or go back.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsDepletedMenu : MonoBehaviour {

    public void Button_CoinsDepletedMenu_WatchAd() {

        GameLoop.persistant.UserHit_CoinsDepletedMenu_WatchAd();

    }

    public void Button_CoinsDepletedMenu_Upgrade() {

        GameLoop.persistant.OpenMenu_PurchaseMenuWithRecommendedProduct();

    }

    public void Button_CoinsDepletedMenu_Back() {

        GameLoop.persistant.BackButton();

    }
}
