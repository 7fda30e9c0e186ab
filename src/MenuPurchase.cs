/*
 * Drives the in-app purchase screen of the main menu: it resets widget scales, fills the option
 * labels from ownership flags in AppData, highlights the chosen product button and slides the
 * matching description panel and Buy panel in. Product IDs 0, 2, 3, 6 and 7 each map to one option
 * button and one description panel, and ID 4 maps to the everything-owned panel.
 * previouslyOpenProductInfo remembers the product on screen so later ShowProductInfo calls can
 * swap panels. Button handlers forward to MainMenuManager and act only while the menu's own
 * transitionLRTB reports ready.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPurchase : MonoBehaviour
{
    [Header("References - SCRIPT")]
    public MainMenuManager mmManager;
    public MainMenuGUIManager mmGuiManager;
    public TransitionLRTB transitionLRTB;

    [Header("References - MENU")]
    public Text lbl_PurchaseMenu_Title;
    /// <summary>
    /// Transition for the whole product area; SetStartLocation parks it aside and the first
    /// ShowProductInfo call activates and opens it.
    /// </summary>
    public TransitionLRTB lrtb_PurchaseMenu_Product;
    public Image img_PurchaseMenu_Product;
    /// <summary>
    /// The five option buttons are toggled through SelectButton; SelectProductButton clears all of
    /// them first, so at most one stays highlighted.
    /// </summary>
    public ButtonPurchaseOptions btn_PurchaseMenu_DownloadPass;
    public ButtonPurchaseOptions btn_PurchaseMenu_MannequinFull;
    public ButtonPurchaseOptions btn_PurchaseMenu_Subscription;
    public ButtonPurchaseOptions btn_PurchaseMenu_NoAds;
    public ButtonPurchaseOptions btn_PurchaseMenu_FullVersion;
    public Text lbl_PurchaseMenu_DownloadPass;
    public Text lbl_PurchaseMenu_MannequinFull;
    public Text lbl_PurchaseMenu_Subscription;
    public Text lbl_PurchaseMenu_NoAds;
    public Text lbl_PurchaseMenu_FullVersion;
    /// <summary>
    /// One transition per product description; ShowProductInfo opens only the one for the current
    /// product and sets the others aside.
    /// </summary>
    public TransitionLRTB lrtb_PurchaseMenu_InfoDownloadPass;
    public TransitionLRTB lrtb_PurchaseMenu_InfoMannequinFull;
    public TransitionLRTB lrtb_PurchaseMenu_InfoSubscription;
    public TransitionLRTB lrtb_PurchaseMenu_InfoNoAds;
    public TransitionLRTB lrtb_PurchaseMenu_InfoFullVersion;
    public Text lbl_PurchaseMenu_InfoDownloadPassTitle;
    public Text lbl_PurchaseMenu_InfoMannequinFullTitle;
    public Text lbl_PurchaseMenu_InfoSubscriptionTitle;
    public Text lbl_PurchaseMenu_InfoNoAdsTitle;
    public Text lbl_PurchaseMenu_InfoFullVersionTitle;
    public Text lbl_PurchaseMenu_InfoDownloadPass;
    public Text lbl_PurchaseMenu_InfoMannequinFull;
    public Text lbl_PurchaseMenu_InfoSubscription;
    public Text lbl_PurchaseMenu_InfoNoAds;
    public Text lbl_PurchaseMenu_InfoFullVersion;
    /// <summary>
    /// Panel opened for product ID 4; its title is the app title followed by " Owned".
    /// </summary>
    public TransitionLRTB lrtb_PurchaseMenu_InfoOwnAll;
    public Text lbl_PurchaseMenu_InfoOwnAll;
    public Text lbl_PurchaseMenu_InfoOwnAllTitle;
    /// <summary>
    /// The Buy panel opens together with every description; its button state and label are set
    /// through SetBuyButton.
    /// </summary>
    public TransitionLRTB lrtb_PurchaseMenu_Buy;
    public Button btn_PurchaseMenu_Buy;
    public Text lbl_PurchaseMenu_Buy;

    // PRIVATE
    int previouslyOpenProductInfo;

    /// <summary>
    /// Resets every referenced widget to a scale of 1; the references are touched one by one, so a
    /// missing one throws before the lines after it run.
    /// </summary>
    public void SetReferences()
    {
        lbl_PurchaseMenu_Title.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_Product.transform.localScale = new Vector3(1f,1f,1f);
        img_PurchaseMenu_Product.transform.localScale = new Vector3(1f,1f,1f);
        btn_PurchaseMenu_DownloadPass.transform.localScale = new Vector3(1f,1f,1f);
        btn_PurchaseMenu_MannequinFull.transform.localScale = new Vector3(1f,1f,1f);
        btn_PurchaseMenu_Subscription.transform.localScale = new Vector3(1f,1f,1f);
        btn_PurchaseMenu_NoAds.transform.localScale = new Vector3(1f,1f,1f);
        btn_PurchaseMenu_FullVersion.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_DownloadPass.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_MannequinFull.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_Subscription.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_NoAds.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_FullVersion.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_InfoDownloadPass.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_InfoMannequinFull.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_InfoSubscription.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_InfoNoAds.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_InfoFullVersion.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoDownloadPassTitle.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoMannequinFullTitle.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoSubscriptionTitle.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoNoAdsTitle.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoFullVersionTitle.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoDownloadPass.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoMannequinFull.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoSubscription.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoNoAds.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoFullVersion.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_InfoOwnAll.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoOwnAllTitle.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_InfoOwnAll.transform.localScale = new Vector3(1f,1f,1f);
        lrtb_PurchaseMenu_Buy.transform.localScale = new Vector3(1f,1f,1f);
        btn_PurchaseMenu_Buy.transform.localScale = new Vector3(1f,1f,1f);
        lbl_PurchaseMenu_Buy.transform.localScale = new Vector3(1f,1f,1f);

        // The menu root is reset last, after all its children.
        transform.localScale = new Vector3(1f,1f,1f);
    }

    /// <summary>
    /// Fills the fixed description texts, then places every transition at its start location; the
    /// product area and the whole menu are also set aside, so the menu starts hidden until OpenMenu
    /// runs.
    /// </summary>
    public void SetStartLocation()
    {
        lbl_PurchaseMenu_InfoDownloadPass.text = "Lets you download all Mannequins.\n\n  Great Value!";
        lbl_PurchaseMenu_InfoMannequinFull.text = "Unlocks this Mannequin with\nAll its Skins, and All Animations.\n\nGives you more realism, detail, and more natural movements.";
        lbl_PurchaseMenu_InfoSubscription.text = "Subscribing unlocks:\n     - All Mannequins\n     - All Skins\n     - All Animations\n\n  Best Value!";
        // When appType is 6 the subscription text assigned just above is overwritten with a
        // variant that lists mannequin downloads.
        if (AppData.appData.appType == 6)
            lbl_PurchaseMenu_InfoSubscription.text = "Subscribing unlocks:\n     - All Mannequin Downloads\n     - All Skins\n     - All Animations\n\n Great Value!";
        lbl_PurchaseMenu_InfoNoAds.text = "Removes all ads from the app.";
        lbl_PurchaseMenu_InfoFullVersion.text = "Full Version unlocks:\n     - All Mannequins\n     - All Skins\n     - All Animations\n\n  Best Value!";
        lbl_PurchaseMenu_InfoOwnAll.text = "You have purchased everything for this mannequin.\n\nThanks for your Support!";

        // Each description panel and the Buy panel get their start location here, so later
        // OpenTransition calls in ShowProductInfo begin from it.
        lrtb_PurchaseMenu_InfoDownloadPass.SetStartLocation();
        lrtb_PurchaseMenu_InfoMannequinFull.SetStartLocation();
        lrtb_PurchaseMenu_InfoSubscription.SetStartLocation();
        lrtb_PurchaseMenu_InfoNoAds.SetStartLocation();
        lrtb_PurchaseMenu_InfoFullVersion.SetStartLocation();
        lrtb_PurchaseMenu_InfoOwnAll.SetStartLocation();
        lrtb_PurchaseMenu_Buy.SetStartLocation();

        // The product area is placed and then set aside at once, so the first-open path of
        // ShowProductInfo opens it from hidden.
        lrtb_PurchaseMenu_Product.SetStartLocation();
        lrtb_PurchaseMenu_Product.SetAside();

        transitionLRTB.SetStartLocation();
        SetAside();
    }

    /// <summary>
    /// Swaps only the product sprite; ShowProductInfo also sets this image on every call.
    /// </summary>
    public void SetProductImage( Sprite product_img ) {
        img_PurchaseMenu_Product.sprite = product_img;
    }

    /// <summary>
    /// Rewrites each option label from ownership: the four app-wide products read flags from
    /// AppData, while the mannequin option uses the passed _full and _name. Example: _full false
    /// with _name "Alpha" gives "Alpha Full Version", _full true gives "Alpha Owned".
    /// </summary>
    public void SetPurchaseOptionsLabelsBasedOnBoughtStatus(bool _full, string _name)
    {
        if (AppData.appData.iAPOwn_DownloadPass)
            lbl_PurchaseMenu_DownloadPass.text = "Download Pass Owned";
        else
            lbl_PurchaseMenu_DownloadPass.text = "Download Pass";

        if (_full)
            lbl_PurchaseMenu_MannequinFull.text = _name + " Owned";
        else
            lbl_PurchaseMenu_MannequinFull.text = _name + " Full Version";

        if (AppData.appData.iAPOwn_Subscription)
            lbl_PurchaseMenu_Subscription.text = "Subscription Active";
        else
            lbl_PurchaseMenu_Subscription.text = "Subscription";

        if (AppData.appData.iAPOwn_NoAds)
            lbl_PurchaseMenu_NoAds.text = "Ads Removed";
        else
            lbl_PurchaseMenu_NoAds.text = "No Ads";

        if (AppData.appData.iAPOwn_OldFullVersion)
            lbl_PurchaseMenu_FullVersion.text = "Full Version Owned";
        else
            lbl_PurchaseMenu_FullVersion.text = "Full Version";
    }

    /// <summary>
    /// Clears all highlights, then highlights the button for buttonID: 0 DownloadPass, 2
    /// MannequinFull, 3 Subscription, 6 NoAds, 7 FullVersion. Any other ID, including 4, leaves
    /// every button unhighlighted.
    /// </summary>
    public void SelectProductButton(int buttonID)
    {
        DeselectButtons();
        switch (buttonID)
        {
            case 0:
                btn_PurchaseMenu_DownloadPass.SelectButton(true);
                break;
            case 2:
                btn_PurchaseMenu_MannequinFull.SelectButton(true);
                break;
            case 3:
                btn_PurchaseMenu_Subscription.SelectButton(true);
                break;
            case 6:
                btn_PurchaseMenu_NoAds.SelectButton(true);
                break;
            case 7:
                btn_PurchaseMenu_FullVersion.SelectButton(true);
                break;
        }
    }

    /// <summary>
    /// Turns the highlight off on all five option buttons; SelectProductButton calls it first so
    /// highlights never stack.
    /// </summary>
    public void DeselectButtons()
    {
        btn_PurchaseMenu_DownloadPass.SelectButton(false);
        btn_PurchaseMenu_MannequinFull.SelectButton(false);
        btn_PurchaseMenu_Subscription.SelectButton(false);
        btn_PurchaseMenu_NoAds.SelectButton(false);
        btn_PurchaseMenu_FullVersion.SelectButton(false);
    }

    /// <summary>
    /// Hides the option buttons for purchases the app does not offer, per the appContainsIAP flags
    /// in AppData; nothing in this class reactivates a button hidden here.
    /// </summary>
    public void DeactivateUnusedPurchaseButtons()
    {
        if (!AppData.appData.appContainsIAP_NoAds)
            btn_PurchaseMenu_NoAds.gameObject.SetActive(false);
        if (!AppData.appData.appContainsIAP_Subscription)
            btn_PurchaseMenu_Subscription.gameObject.SetActive(false);
        if (!AppData.appData.appContainsIAP_DownloadPass)
            btn_PurchaseMenu_DownloadPass.gameObject.SetActive(false);
        if (!AppData.appData.appContainsIAP_MannequinFull)
            btn_PurchaseMenu_MannequinFull.gameObject.SetActive(false);
        if (!AppData.appData.appContainsIAP_OldFullVersion)
            btn_PurchaseMenu_FullVersion.gameObject.SetActive(false);
    }

    /// <summary>
    /// Sets every description panel aside, including the owned-all panel, so only the one opened
    /// afterwards is showing.
    /// </summary>
    public void SetAllProductDescriptionsAside()
    {
        lrtb_PurchaseMenu_InfoMannequinFull.SetAside();
        lrtb_PurchaseMenu_InfoSubscription.SetAside();
        lrtb_PurchaseMenu_InfoOwnAll.SetAside();
        lrtb_PurchaseMenu_InfoNoAds.SetAside();
        lrtb_PurchaseMenu_InfoDownloadPass.SetAside();
        lrtb_PurchaseMenu_InfoFullVersion.SetAside();
    }

    /// <summary>
    /// On first open it records the product, highlights its button, opens the product area with
    /// arguments 2 and 0.5f, clears all descriptions and opens the chosen description and the Buy
    /// panel with arguments 2 and 1f. On later calls it acts only when the product differs from
    /// previouslyOpenProductInfo: the product area reopens with 3 and 0.5f, only the old panel is
    /// set aside, and the new one opens with 1 and 0.5f. Later calls never highlight buttons; the
    /// button handlers do that themselves.
    /// </summary>
    public void ShowProductInfo(int product, Sprite productimage, string mannequin_title, int numberOfAnimationsTotal, bool openForFirstTime)
    {
        // The image is replaced on every call, even when the product is unchanged and nothing else
        // happens.
        img_PurchaseMenu_Product.sprite = productimage;
        if (openForFirstTime) {
            Debug.Log("Opening Product " + product + "Menu FIRST TIME For " + mannequin_title);
            // Recorded before any panel opens, so the next non-first call compares against this
            // product.
            previouslyOpenProductInfo = product;
            SelectProductButton(product); // Highlight Button When OPENING FIRST for Mannequin
            lrtb_PurchaseMenu_Product.gameObject.SetActive(true);
            lrtb_PurchaseMenu_Product.OpenTransition(2,0.5f);
            // Each branch sets the same page title, fills its own panel title, clears all
            // descriptions and opens its panel plus the Buy panel; an ID outside 0, 2, 3, 4, 6 and
            // 7 opens the product area but no description.
            if (product == 0)
            {
                lbl_PurchaseMenu_Title.text = mannequin_title;
                lbl_PurchaseMenu_InfoDownloadPassTitle.text = "Download Pass";
                SetAllProductDescriptionsAside();
                lrtb_PurchaseMenu_InfoDownloadPass.OpenTransition(2, 1f);
                lrtb_PurchaseMenu_Buy.OpenTransition(2, 1f);
            }
            if (product == 2)
            {
                lbl_PurchaseMenu_Title.text = mannequin_title;
                lbl_PurchaseMenu_InfoMannequinFullTitle.text = mannequin_title + " Full Version";
                SetAllProductDescriptionsAside();
                lrtb_PurchaseMenu_InfoMannequinFull.OpenTransition(2, 1f);
                lrtb_PurchaseMenu_Buy.OpenTransition(2, 1f);
            }
            if (product == 3)
            {
                lbl_PurchaseMenu_Title.text = mannequin_title;
                // The subscription title puts the app title on its own line above "Monthly
                // Subscription".
                lbl_PurchaseMenu_InfoSubscriptionTitle.text = AppData.appData.appTitle + " \nMonthly Subscription";
                SetAllProductDescriptionsAside();
                lrtb_PurchaseMenu_InfoSubscription.OpenTransition(2, 1f);
                lrtb_PurchaseMenu_Buy.OpenTransition(2, 1f);
            }
            if (product == 6)
            {
                lbl_PurchaseMenu_Title.text = mannequin_title;
                lbl_PurchaseMenu_InfoNoAdsTitle.text = AppData.appData.appTitle + " No Ads";
                SetAllProductDescriptionsAside();
                lrtb_PurchaseMenu_InfoNoAds.OpenTransition(2, 1f);
                lrtb_PurchaseMenu_Buy.OpenTransition(2, 1f);
            }
            if (product == 7)
            {
                lbl_PurchaseMenu_Title.text = mannequin_title;
                lbl_PurchaseMenu_InfoFullVersionTitle.text = AppData.appData.appTitle + " Full Version";
                SetAllProductDescriptionsAside();
                lrtb_PurchaseMenu_InfoFullVersion.OpenTransition(2, 1f);
                lrtb_PurchaseMenu_Buy.OpenTransition(2, 1f);
            }
            // ID 4 opens the owned-all panel with the Buy panel, while SelectProductButton above
            // highlights no button for it.
            if (product == 4)
            {
                lbl_PurchaseMenu_Title.text = mannequin_title;
                lbl_PurchaseMenu_InfoOwnAllTitle.text = AppData.appData.appTitle + " Owned";
                SetAllProductDescriptionsAside();
                lrtb_PurchaseMenu_InfoOwnAll.OpenTransition(2, 1f);
                lrtb_PurchaseMenu_Buy.OpenTransition(2, 1f);
            }
        }
        else
        {
            // With the same product nothing below runs, so clicking the option already shown does
            // not restart any transition.
            if (product != previouslyOpenProductInfo) // Checking if product changed
            {
                Debug.Log("Product Menu CHANGED For " + mannequin_title);
                lrtb_PurchaseMenu_Product.OpenTransition(3, 0.5f);
                // Only the previous product's panel is set aside, not all of them, so this depends
                // on previouslyOpenProductInfo matching what is on screen.
                if (previouslyOpenProductInfo == 0)
                    lrtb_PurchaseMenu_InfoDownloadPass.SetAside();
                if (previouslyOpenProductInfo == 2)
                    lrtb_PurchaseMenu_InfoMannequinFull.SetAside();
                if (previouslyOpenProductInfo == 3)
                    lrtb_PurchaseMenu_InfoSubscription.SetAside();
                if (previouslyOpenProductInfo == 6)
                    lrtb_PurchaseMenu_InfoNoAds.SetAside();
                if (previouslyOpenProductInfo == 7)
                    lrtb_PurchaseMenu_InfoFullVersion.SetAside();
                if (previouslyOpenProductInfo == 4)
                    lrtb_PurchaseMenu_InfoOwnAll.SetAside();

                // Same product-to-panel mapping as the first-open branch, but opened with
                // arguments 1 and 0.5f and without clearing every panel.
                if (product == 0)
                {
                    lbl_PurchaseMenu_Title.text = mannequin_title;
                    lbl_PurchaseMenu_InfoDownloadPassTitle.text = "Download Pass";
                    lrtb_PurchaseMenu_InfoDownloadPass.OpenTransition(1, 0.5f);
                    lrtb_PurchaseMenu_Buy.OpenTransition(1, 0.5f);
                }
                if (product == 2)
                {
                    lbl_PurchaseMenu_Title.text = mannequin_title;
                    lbl_PurchaseMenu_InfoMannequinFullTitle.text = mannequin_title + " Full Version";
                    lrtb_PurchaseMenu_InfoMannequinFull.OpenTransition(1, 0.5f);
                    lrtb_PurchaseMenu_Buy.OpenTransition(1, 0.5f);
                }   
                if (product == 3)
                {
                    lbl_PurchaseMenu_Title.text = mannequin_title;
                    lbl_PurchaseMenu_InfoSubscriptionTitle.text = AppData.appData.appTitle + " \nMonthly Subscription";
                    lrtb_PurchaseMenu_InfoSubscription.OpenTransition(1, 0.5f);
                    lrtb_PurchaseMenu_Buy.OpenTransition(1, 0.5f);
                }
                if (product == 6)
                {
                    lbl_PurchaseMenu_Title.text = mannequin_title;
                    lbl_PurchaseMenu_InfoNoAdsTitle.text = AppData.appData.appTitle + " No Ads";
                    lrtb_PurchaseMenu_InfoNoAds.OpenTransition(1, 0.5f);
                    lrtb_PurchaseMenu_Buy.OpenTransition(1, 0.5f);
                }
                if (product == 7)
                {
                    lbl_PurchaseMenu_Title.text = mannequin_title;
                    lbl_PurchaseMenu_InfoFullVersionTitle.text = AppData.appData.appTitle + " Full Version";
                    lrtb_PurchaseMenu_InfoFullVersion.OpenTransition(1, 0.5f);
                    lrtb_PurchaseMenu_Buy.OpenTransition(1, 0.5f);
                }
                // Updated only after a change, so the next change sets this product's panel aside.
                previouslyOpenProductInfo = product;
            }
        }
    }

    /// <summary>
    /// Sets the Buy button's clickability and its text in one call; GetComponent&lt;Button&gt;
    /// reads the Button component on the same object as btn_PurchaseMenu_Buy.
    /// </summary>
    public void SetBuyButton(string label, bool interactable)
    {
        btn_PurchaseMenu_Buy.GetComponent<Button>().interactable = interactable;
        lbl_PurchaseMenu_Buy.text = label;
    }

    ///////////////////////////////////////////////////////////////
	/// BUTTON FUNCTIONS
	///////////////////////////////////////////////////////////////	
    public void PurchaseMenuDownloadPass()
    {
        // Each option handler lets MainMenuManager act for that product, then highlights the
        // button with the matching ID; while the transition is not ready the click is ignored
        // entirely.
        if (GetMenuIsReady())
        {
            mmManager.PurchaseMenuDownloadPass();
            SelectProductButton(0);
        }
    }

    public void PurchaseMenuMannequinFull()
    {
        if (GetMenuIsReady())
        {
            mmManager.PurchaseMenuMannequinFull();
            SelectProductButton(2);
        }
    }

    public void PurchaseMenuSubscribe()
    {
        if (GetMenuIsReady())
        {
            mmManager.PurchaseMenuSubscribe();
            SelectProductButton(3);
        }
    }

    public void PurchaseMenuNoAds()
    {
        if (GetMenuIsReady())
        {
            mmManager.PurchaseMenuNoAds();
            SelectProductButton(6);
        }
    }

    public void PurchaseMenuFullVersion()
    {
        if (GetMenuIsReady())
        {
            mmManager.PurchaseMenuFullVersion();
            SelectProductButton(7);
        }
    }

    public void PurchaseMenuBuy()
    {
        // Buy only forwards to MainMenuManager; no purchase logic runs in this class.
        if (GetMenuIsReady())
            mmManager.PurchaseMenuBuy();
    }

    public void PurchaseMenuBack()
    {
        if (GetMenuIsReady())
        {
            // Back opens menu 1 through MainMenuGUIManager, the same menu
            // MenuStart.Button_StartNew opens.
            mmGuiManager.OpenMenu(1);
        }
    }

    ///////////////////////////////////////////////////////////////
    /// TRANSITIONS
    ///////////////////////////////////////////////////////////////
    public void CloseMenu(int direction)
    {
        // Open and close take the direction from the caller and always pass 1f as the second
        // argument.
        transitionLRTB.CloseTransition(direction, 1f);
    }
    public void OpenMenu(int direction)
    {
        transitionLRTB.OpenTransition(direction, 1f);
    }
    public void SetAside()
    {
        transitionLRTB.SetAside();
    }
    /// <summary>
    /// Readiness is that of the menu's transitionLRTB; every button handler in this class checks it
    /// before acting.
    /// </summary>
    public bool GetMenuIsReady()
    {
        return transitionLRTB.GetMenuIsReady();
    }
}
