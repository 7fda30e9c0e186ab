/*
 * Colours the button from GlobalInfo settings and, when the button is pressed, asks
 * GameLoop.persistant to switch to the game state given through SetID.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonSwipe : MonoBehaviour, IPointerDownHandler {

    //this class is for button swipes

    int stateID;

    void Start() {
        GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
        GetComponent<Button>().colors = GlobalInfo.buttonStandard;

        var a = this.gameObject.GetComponent<Button>();
        if(a != null) {
            a.onClick.AddListener(() => user_click_button(stateID));
        }
    }

    /// <summary>
    /// The state changes on pointer down, so it happens at the press rather than on release.
    /// stateID is 0 until SetID runs.
    /// </summary>
    public void OnPointerDown(PointerEventData eventData) {
        GameLoop.persistant.ChangeCurrentGameState(stateID);
    }

    public void SetID(int id) {
        stateID = id;
    }

    void user_click_button(int state) {
        //do nothing
    }
}
