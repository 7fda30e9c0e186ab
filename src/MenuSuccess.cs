/*
 * Drives a purchase-confirmation panel: SetReferences prepares it once by resetting widget scales,
 * writing the default texts and parking it through its TransitionLRTB, and callers then fill in
 * the product title and sprite and move it with OpenMenu and CloseMenu. Every movement and the
 * readiness check go through the same transitionLRTB, so the OK button does nothing while that
 * transition reports not ready and otherwise asks mmGuiManager to open menu 2.
 */
using UnityEngine;
using UnityEngine.UI;


public class MenuSuccess : MonoBehaviour
{

    public MainMenuGUIManager mmGuiManager;

    public Text lbl_SuccessMenuTitle;
    public Image img_SuccessMenuProductImage;
    public Text lbl_SuccessMenuDescriptionA;
    public Text lbl_SuccessMenuDescriptionB;
    public Text lbl_SuccessMenuDescriptionC;
    public Text lbl_SuccessOK;

    public TransitionLRTB transitionLRTB;

    public void SetReferences() {

        transitionLRTB.SetStartLocation();

        // Each widget is forced to unit scale, so any scale it held at setup time is discarded.
        lbl_SuccessMenuTitle.transform.localScale = new Vector3(1f, 1f, 1f);
        img_SuccessMenuProductImage.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_SuccessMenuDescriptionA.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_SuccessMenuDescriptionB.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_SuccessMenuDescriptionC.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_SuccessOK.transform.localScale = new Vector3(1f, 1f, 1f);

        SetDefaultLabels();

        transitionLRTB.SetAside();


    }

    public void SetDefaultLabels() {
        lbl_SuccessMenuTitle.fontStyle = FontStyle.Bold;
        lbl_SuccessMenuTitle.text = "Purchase Successful";
        lbl_SuccessMenuDescriptionA.text = "Your purchase of:";
        // The bold middle line defaults to the app title from AppData; SetDescriptionLabel later
        // replaces its text with a product title but leaves the bold style as set here.
        lbl_SuccessMenuDescriptionB.text = AppData.appData.appTitle;
        lbl_SuccessMenuDescriptionB.fontStyle = FontStyle.Bold;
        lbl_SuccessMenuDescriptionC.text = "was a success!";
        lbl_SuccessOK.text = "OK";
    }

    public void SetDescriptionLabel(string title) {
        lbl_SuccessMenuDescriptionA.text = "Your purchase of:";
        lbl_SuccessMenuDescriptionB.text = title;
        lbl_SuccessMenuDescriptionC.text = "was a success!";

    }

    public void SetSuccessProductImage(Sprite product_img) {
        img_SuccessMenuProductImage.sprite = product_img;
    }



    public void ButtonOK() {
        if (GetMenuIsReady()) {
            mmGuiManager.OpenMenu(2);
        }
    }



    public void CloseMenu(int direction) {
        transitionLRTB.CloseTransition(direction, 1.0f);
    }

    public void OpenMenu(int direction) {
        transitionLRTB.OpenTransition(direction, 1.0f);
    }

    public void SetAside() {
        transitionLRTB.SetAside();
    }



    public bool GetMenuIsReady() {
        return transitionLRTB.GetMenuIsReady();
    }
}
