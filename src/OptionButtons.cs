/*
 * Handles the options menu's button clicks and resets its widget scales. Every handler forwards to
 * shared singletons: mainly GameLoop.persistant, plus AdsMaster.adsMaster for consent choices and
 * Application.OpenURL for external links. The class keeps no state of its own beyond its
 * Inspector-assigned widget references. Its only logic is the tutorial toggle, which flips a
 * static flag, writes it to PlayerPrefs and then asks GameLoop to refresh the button label.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionButtons : MonoBehaviour
{
    [Header("Center")]
    public Button btn_OptionsNoAds;
    public Button btn_OptionsUpgrade;
    public Button btn_OptionsWatchAd;
    public Text lbl_OptionsTutorial;
    public Text lbl_OptionsBatterySaverStats;
    public Text lbl_OptionsBatterySaver;

    [Header("Right")]
    public Button btn_OptionsRelevantAds;
    public Image img_OptionsRelevantAdsCheckmark;

    /// <summary>
    /// Sets the panel and each listed widget back to unit local scale; a widget not named here
    /// keeps whatever scale it already had.
    /// </summary>
    public void InitializeMenu()
    {
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_OptionsRelevantAds.transform.localScale = new Vector3(1f, 1f, 1f);
        img_OptionsRelevantAdsCheckmark.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_OptionsNoAds.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_OptionsBatterySaverStats.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_OptionsBatterySaver.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_OptionsTutorial.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_OptionsWatchAd.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    public void UpdateMenu()
    {

    }

    public void Button_UseCoins()
    {
        GameLoop.persistant.OpenMenu_UseCoins("Use Coins");
    }

    public void Button_WatchAd()
    {
        // The numeric menu IDs passed to OpenMenu here and in the handlers below are interpreted
        // by GameLoop; these handlers only pass them on.
        GameLoop.persistant.OpenMenu(12);
    }

    public void Clicked_SaveState()
    {
        // SaveScene takes a numeric mode: this handler passes 0 and Clicked_SaveAndExit passes 2,
        // so the two buttons differ only in that argument.
        GameLoop.persistant.gameManager.SaveScene(0);
    }

    public void Clicked_SaveSuccessOKBACK()
    {
        GameLoop.persistant.OpenMenu(9);
    }

    public void Clicked_LoadSavedState()
    {
        GameLoop.persistant.OpenMenu(1);
    }

    public void Clicked_Newsletter()
    {
        Application.OpenURL(GlobalInfo.appNewsletter);
    }

    public void Clicked_NoAds()
    {
        GameLoop.persistant.OpenMenu(11);
    }

    public void Clicked_SaveAndExit()
    {
        GameLoop.persistant.gameManager.SaveScene(2);
    }

    public void Clicked_ExitToMainMenu()
    {
        GameLoop.persistant.gameManager.GoBackToMainMenu();
    }

    public void Clicked_BatterySaverOptions()
    {
        GameLoop.persistant.OpenBatterySaverMenu();
    }

    public void Clicked_GDPRConsent()
    {
        GameLoop.persistant.OpenOptionsMenuGDPRConsent();
    }

    public void Clicked_GDPRMenu_Relevant()
    {
        // The consent choice goes straight to AdsMaster: true from the relevant-ads button and
        // false from the random-ads button. Clicked_GDPRMenu_Affirm only goes back and records
        // nothing itself.
        AdsMaster.adsMaster.UserChangedGDPRConsent(true);
    }

    public void Clicked_GDPRMenu_Random()
    {
        AdsMaster.adsMaster.UserChangedGDPRConsent(false);
    }

    public void Clicked_GDPRMenu_Affirm()
    {
        GameLoop.persistant.BackButton();
    }

    public void Clicked_Upgrade()
    {
        // The product choice is assigned before OpenPurchaseMenu is called, so the default
        // recommended product is already set when the purchase menu opens.
        GameLoop.persistant.productIAPChoice = GlobalInfo.appDefaultRecommendedProduct;
        GameLoop.persistant.OpenPurchaseMenu();
    }

    public void Clicked_Tutorial()
    {
        // tap a button, toggle between on and off
        Tutorial.tutorial_is_on = !Tutorial.tutorial_is_on;

        // The stored value mirrors the new flag, 1 for on and 0 for off. Save is called at once so
        // the choice is written out immediately rather than later.
        if (Tutorial.tutorial_is_on)
        {
            PlayerPrefs.SetInt("tutorial_is_on", 1);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("tutorial_is_on", 0);
            PlayerPrefs.Save();
        }

        // The label refresh comes last, so it reads the already toggled flag.
        GameLoop.persistant.update_tutorial_button_label();
    }

    public void Clicked_LoadStateGo()
    {
        GameLoop.persistant.LoadStateGo();
    }

    public void Clicked_LoadStateDelete()
    {
        GameLoop.persistant.DeleteLoadState();
    }

    public void Clicked_Credits()
    {
        GameLoop.persistant.UserHit_Credits();
    }

    public void Clicked_RateApp()
    {
        Application.OpenURL(GlobalInfo.appRate);
    }

    public void Clicked_PrivacyPolicy()
    {
        Application.OpenURL(GlobalInfo.appPrivacyPolicy);
    }

    public void Clicked_LoadStateBack()
    {
        // Clicked_LoadStateBack, Clicked_OptionsMenuBack and Clicked_GDPRMenu_Affirm all call the
        // same BackButton, so it makes no difference which of them a button is wired to.
        GameLoop.persistant.BackButton();
    }

    public void Clicked_OptionsMenuBack()
    {
        GameLoop.persistant.BackButton();
    }
}
