/*
 * Forwards the no-ads purchase menu's buy and back buttons to GameLoop's handlers.
 */
using UnityEngine;

public class PurchaseNoAdsMenu : MonoBehaviour
{
    public void Button_PurchaseNoAdsMenu_Buy()
    {
        GameLoop.persistant.UserHit_PurchaseNoAdsMenu_Buy();
    }

    public void Button_PurchaseNoAdsMenu_Back()
    {
        GameLoop.persistant.BackButton();
    }
}
