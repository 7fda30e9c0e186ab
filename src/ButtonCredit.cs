/*
 * Opens a web page when its button is clicked, choosing the page from the button's GameObject name
 * in Start or from SetCreditURL.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonCredit : MonoBehaviour {

    //this class is for buttons that drive to webpages

    private string creditURL;

    void Start() {
        // The listener reads creditURL when the click happens, so the name checks below and any
        // later SetCreditURL call still take effect. A name that matches none of the checks leaves
        // the field null unless SetCreditURL sets it.
        this.gameObject.GetComponent<Button>().onClick.AddListener(() => user_click_button(creditURL));

        var a = this.gameObject.GetComponent<Button>();
        if(a.name == "btn_CreditButton_CreditUnity") {
            creditURL = "https://store.unity.com/?aid=YOUR_AFFILIATE_ID";
        }
        if(a.name == "btn_CreditButton_CreditProducedBy") {
            creditURL = GlobalInfo.appCreatorWebsite;
        }
        if(a.name == "btn_CreditButton_Rate") {
            creditURL = GlobalInfo.appRate;
        }
        if(a.name == "btn_CreditButton_Contact") {
            creditURL = GlobalInfo.appContact;
        }
    }

    public void SetCreditURL(string _url) {
        creditURL = _url;
    }

    void user_click_button(string _url) {
        Application.OpenURL(_url);
    }
}
