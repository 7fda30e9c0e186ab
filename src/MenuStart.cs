/*
 * Runs the start screen: it shows the app title, loads the thumbnail of the most recent save into
 * the Load Recent button, and on that button checks every mannequin in the recent save before
 * switching to scene level1. Other buttons open menus through MainMenuGUIManager or open links
 * held in GlobalInfo. OpenMenu resets the Load Recent label, clearing any error left by a failed
 * load.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuStart : MonoBehaviour
{
    [Header("Script References")]
    public MainMenuGUIManager mmGuiManager;
    public TransitionLRTB transitionLRTB;

    [Header("References")]
    public GameObject btn_StartMenu_LoadSaved;
    public GameObject btn_StartMenu_LoadRecent;
    public Text lbl_StartMenu_LoadRecent;
    public GameObject pnl_StartMenu_LoadRecent;
    public Image img_StartMenu_LoadRecent;
    public Text lbl_StartMenu_Title;
    public Text lbl_StartMenu_SubTitle;

    /// <summary>
    /// Buffers for the thumbnail, replaced by new objects on each LoadRecentImage call that finds
    /// the file.
    /// </summary>
    private byte[] bytes;
    private Texture2D texture;
    private Sprite sprite;
    private bool loadRecentOK;

    public void SetReferences()
    {
        transitionLRTB.SetStartLocation();
    }

    public void SetTitleInfo()
    {
        lbl_StartMenu_Title.text = AppData.appData.appTitle;
        lbl_StartMenu_SubTitle.text = AppData.appData.appSubTitle;
    }

    public void Button_StartNew()
    {
        mmGuiManager.OpenMenu(1);
    }

    /// <summary>
    /// If the thumbnail file under persistentDataPath exists it is decoded into a new texture and
    /// sprite; otherwise the image is scaled to zero and its panel's Image is disabled, hiding the
    /// button art.
    /// </summary>
    public void LoadRecentImage()
    {
        if (File.Exists(Application.persistentDataPath + "/Thumbnails/" + "LoadRecentThumb.jpg")) {
            bytes = File.ReadAllBytes(Application.persistentDataPath + "/Thumbnails/" + "LoadRecentThumb.jpg");
            Debug.Log(Application.persistentDataPath + "/Thumbnails/" + "LoadRecentThumb.jpg");
            // LoadImage resizes the texture to the decoded image, so the Rect below uses the
            // file's own width and height, not 200 by 100.
            texture = new Texture2D(200, 100);
            texture.filterMode = FilterMode.Trilinear;
            texture.LoadImage(bytes);
            sprite = Sprite.Create(texture, new Rect(0.0f, 0.0f, texture.width, texture.height), new Vector2(0.5f, 0.5f), 1.0f);
            // The fitter's aspect ratio is set to 1 whatever the thumbnail's proportions.
            img_StartMenu_LoadRecent.GetComponent<AspectRatioFitter>().aspectRatio = 1f;
            img_StartMenu_LoadRecent.sprite = sprite;
        } else {
            img_StartMenu_LoadRecent.transform.localScale = Vector3.zero;
            pnl_StartMenu_LoadRecent.GetComponent<Image>().enabled = false;
        }
    }

    /// <summary>
    /// Loads the recent save and stops at the first model whose mannequin is unknown or whose
    /// package is not ready, writing the reason on the button. With an empty model list the flag
    /// stays true and the scene loads.
    /// </summary>
    public void Button_LoadRecent()
    {
        Debug.Log("Button_LoadRecent()");
        loadRecentOK = true;
        SaveLoad.LoadRecentState();
        for (int i = 0; i < SaveLoad.recentGame.models.Count; i++)
        {
            if (MainMenuManager.mmManager.MannequinSlugIsInList(SaveLoad.recentGame.models[i].mannequinSlug)) {
                if (!MainMenuManager.mmManager.MannequinPackageIsReadyToGo(SaveLoad.recentGame.models[i].mannequinSlug)) {
                    loadRecentOK = false;
                    lbl_StartMenu_LoadRecent.text = "Download Required Mannequins to Load";
                    break;
                }
            } else {
                loadRecentOK = false;
                lbl_StartMenu_LoadRecent.text = "Discontinued Mannequin";
                break;
            }
        }
        if (loadRecentOK) {
            // Game.current receives the recent game before the scene switch.
            Game.current = SaveLoad.recentGame;
            lbl_StartMenu_LoadRecent.text = "Loading...";
            SceneManager.LoadScene("level1");
        }
    }

    /// <summary>
    /// Opens menu 4, then asks MainMenuGUIManager to fill the load-saved list.
    /// </summary>
    public void Button_LoadSaved() {
        mmGuiManager.OpenMenu(4);
        mmGuiManager.OpenLoadSavedMenu();
    }

    public void Button_Info()
    {
        mmGuiManager.OpenMenu(5);
    }

    public void Button_Newsletter() {
        Application.OpenURL(GlobalInfo.appNewsletter);
	}
    public void Button_Website() {
        Application.OpenURL(GlobalInfo.appCreatorWebsite);
    }

    public void Button_RateApp() {
        Application.OpenURL(GlobalInfo.appRate);
    }

    public void Button_PrivacyPolicy() {
        Application.OpenURL(GlobalInfo.appPrivacyPolicy);
    }

    ///////////////////////////////////////////////////////////////
    /// TRANSITIONS
    ///////////////////////////////////////////////////////////////
    public void OpenMenu(int direction)
    {
        transitionLRTB.OpenTransition(direction, 1f);
        lbl_StartMenu_LoadRecent.text = "Load Recent";
    }
    public void CloseMenu(int direction)
    {
        transitionLRTB.CloseTransition(direction, 1f);
    }
    public void SetAside()
    {
        transitionLRTB.SetAside();
    }
    public void SetOpen()
    {
        transitionLRTB.SetOpen();
    }
}
