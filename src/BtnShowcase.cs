/*
 * Forwards showcase UI actions to the shared GameLoop instance and reports every pointer press as
 * a button hit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class BtnShowcase : MonoBehaviour, IPointerDownHandler
{

    public void OnPointerDown(PointerEventData eventData)
    {
        GameLoop.persistant.Userhitabutton(true);
    }

    public void user_click_view_showcase_animations()
    {
        GameLoop.persistant.OpenShowcaseAnimations();
    }

    public void user_click_view_showcase_skins()
    {
        GameLoop.persistant.OpenShowcaseSkins();
    }

    public void user_click_minimize_showcase_scene()
    {
        // Menu state 4 is set before OpenPurchaseMenu runs, so it is already in place during that
        // call.
        GameLoop.currentMenuState = 4;
        GameLoop.persistant.OpenPurchaseMenu();
    }
}
