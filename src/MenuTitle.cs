/*
 * Gives the title screen its start action, which asks the stored MainMenuGUIManager to open menu
 * 1, and forwards open, close and set-aside calls to a TransitionLRTB that must sit on the same
 * GameObject.
 */
using UnityEngine;

/*
 * MenuTitle manages when to display the Tile (Enter button) 
 * */
public class MenuTitle : MonoBehaviour {

    private MainMenuGUIManager mmGuiManager;

    /// <summary>
    /// Must run before Button_Start, which dereferences the stored manager.
    /// </summary>
    public void SetReferences(MainMenuGUIManager _mmGM) {
        mmGuiManager = _mmGM;
        this.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
    }

    public void Button_Start() {
        mmGuiManager.OpenMenu(1);
    } 

    public void Button_Website() {
    }

    public void OpenMenu(int direction) {
        GetComponent<TransitionLRTB>().OpenTransition(direction, 1.0f);
    }

    public void CloseMenu(int direction) {
        GetComponent<TransitionLRTB>().CloseTransition(direction, 1.0f);
    }

    public void SetAside() {
        GetComponent<TransitionLRTB>().SetAside();
    }

}
