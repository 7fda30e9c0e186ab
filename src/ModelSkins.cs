using System.Collections.Generic;
using UnityEngine;

public class ModelSkins : MonoBehaviour {
    #region Class References and Variables
    private ModelData modelData;

    /// <summary>
    /// The body part skinned renderers that are using the skin material list.
    /// </summary>
    public List<SkinnedMeshRenderer> skin1BodyParts = new List<SkinnedMeshRenderer>();
    public List<SkinnedMeshRenderer> skin2BodyParts = new List<SkinnedMeshRenderer>();
    public List<SkinnedMeshRenderer> skin3BodyParts = new List<SkinnedMeshRenderer>();

    /// <summary>
    /// Buttons used to change the skins (populated at runtime)
    /// </summary>
    private List<GameObject> skin1Button = new List<GameObject>();
    private List<GameObject> skin2Button = new List<GameObject>();
    private List<GameObject> skin3Button = new List<GameObject>();

    /// <summary>
    /// Skins that are locked on the buttons
    /// </summary>
    private List<bool> skin1ButtonIsLocked = new List<bool>();
    private List<bool> skin2ButtonIsLocked = new List<bool>();
    private List<bool> skin3ButtonIsLocked = new List<bool>();

    /// <summary>
    /// Last body part
    /// </summary>
    private string last_bodypart = "";

    /// <summary>
    /// Current body part
    /// </summary>
    private string current_bodypart = "";

    /// <summary>
    /// The index for matching material count with unity object since they can have more than one material
    /// </summary>
    private int apply_to_next_material;


    private int previousIndexCount;

    /// <summary>
    /// Temporary URL for loading skins on the device (not asset bundle)
    /// </summary>
    private string tempUrl;

    /// <summary>
    /// Button index used to determine current button during load
    /// </summary>
    private int buttonIndex;

    /// <summary>
    /// Skin 1
    /// </summary>
    private Material[] skin1Mats;
    private Material[] skin2Mats;
    private Material[] skin3Mats;

    /// <summary>
    /// Used for asset bundles
    /// </summary>
    private Material[] skin1MatBundle;
    private Material[] skin2MatBundle;
    private Material[] skin3MatBundle;

    /// <summary>
    /// Slug for loading up the materials needed
    /// </summary>
    private string[,] skin1Slug;
    private string[,] skin2Slug;
    private string[,] skin3Slug;

    /// <summary>
    /// Name from loaded skin to go onto buttons (in menu)
    /// </summary>
    private string[] skin1Name;
    private string[] skin2Name;
    private string[] skin3Name;

    /// <summary>
    /// Prefix for skin set 1 (to load up sprites from res folder)
    /// </summary>
    private string skin1ThumbPrefix = "";
    private string skin2ThumbPrefix = "";
    private string skin3ThumbPrefix = "";

    /// <summary>
    /// Prefix for materials (to load up materials for skins)
    /// </summary>
    private string skin1MatPrefix = "";
    private string skin2MatPrefix = "";
    private string skin3MatPrefix = "";

    /// <summary>
    /// Current ID in the skin object lists for each skin (set skin option)
    /// </summary>
    private int currentSkin1ID = 1;
    private int currentSkin2ID = 1;
    private int currentSkin3ID = 1;

    /// <summary>
    /// Counter for loading
    /// </summary>
    private int loadIndex = 0;

    /// <summary>
    /// If we're loading skin by using asset bundles
    /// </summary>
    private bool loadByAssetBundle = false;

    /// <summary>
    /// Used for temporary storage as I add new skins
    /// </summary>
    private string tempMatLocation;
    private string tempThumbLocation;

    /// <summary>
    /// How many of the skins are considered to be in the default version
    /// </summary>
    private int numberOfDefaultSkins = 2;

    /// <summary>
    /// Used to enable and disable skins
    /// </summary>
    private bool usesSkin1 = false;
    private bool usesSkin2 = false;
    private bool usesSkin3 = false;

    /// <summary>
    /// Skin names varibles
    /// </summary>   
    private string skin1LabelName = "Skin";
    private string skin2LabelName = "Skin";
    private string skin3LabelName = "Skin";

    /// <summary>
    /// Which object are we loading the skin for
    /// </summary>
    private int SkinObjectIndex = 0;


    /// <summary>
    /// Whether each skin selection menu is open.
    /// </summary>
    private bool skin1MenuIsOpen = false;
    private bool skin2MenuIsOpen = false;
    private bool skin3MenuIsOpen = false;

    #endregion

    #region Call Board

    public int GetSkinOption1ID()
    {
        return currentSkin1ID;
    }

    public int GetSkinOption2ID()
    {
        return currentSkin2ID;
    }

    public int GetSkinOption3ID()
    {
        return currentSkin3ID;
    }

    /// <summary>
    /// Returns whether the given skin option is in use.
    /// </summary>
    /// <param name="_option"></param>
    public bool GetUsesSkinOption(int _option)
    {
        // Option numbers start at 1. Any other value reports the option as unused.
        switch (_option)
        {
            case 1:
                return usesSkin1;
            case 2:
                return usesSkin2;
            case 3:
                return usesSkin3;
            default:
                return false;
        }
    }

    #endregion
    #region Setup

    /// <summary>
    /// References
    /// </summary>
    public void SetReferences(ModelData _mdata) {
        modelData = _mdata;
    }

    #endregion
    #region Logic API
    /// <summary>
    /// Turns off receive shadows on the main uv mapping of the main skin
    /// </summary>
    public void TurnOffRecieveShadowns() {
        // This requires at least one body part in skin1BodyParts and affects only the first one.
        skin1BodyParts[0].receiveShadows = false;
    }

    /// <summary>
    /// Changes current skins set list
    /// </summary>
    /// <param name="_skin1">_skin1.</param>
    /// <param name="_skin2">_skin2.</param>
    /// <param name="_skin3">_skin3.</param>
    public void SetSkins(int _skin1, int _skin2, int _skin3) {
        currentSkin1ID = _skin1;
        currentSkin2ID = _skin2;
        currentSkin3ID = _skin3;
    }

    /// <summary>
    /// Updates the skin object instance and resets the count
    /// </summary>
    public void NewSkinObject()
    {
        // This moves to the next row of the slug arrays. It must be called once between the skin
        // lists of consecutive body parts, and never more often than the number of objects minus
        // one, or the row index runs out of bounds.
        SkinObjectIndex += 1;
        loadIndex = 0;
    }
    #endregion
    #region Skin Label Name API
    public string Getskin1LabelName() {
        return skin1LabelName;
    }

    public string Getskin2LabelName() {
        return skin2LabelName;
    }

    public string Getskin3LabelName() {
        return skin3LabelName;
    }
    #endregion
    #region Initialize First Skin
    /// <summary>
	/// Prepares skins for loading based on the order they're called
    /// </summary>
    public void InitializeSkin1Creation(string skinTitle, string _matPrefix,string _prefix, int _numberOfObjects, int _numberOfMaterials) {
        // This resets the counters shared by all three options. All AddSkin1 calls for this option
        // must come after this call and before the next Initialize call.
        SkinObjectIndex = 0;
        loadIndex = 0;
        buttonIndex = 0;

        // Used to enable skin 1
        usesSkin1 = true;
        // Set prefix string
        skin1ThumbPrefix = _prefix;
        skin1MatPrefix = _matPrefix;
        skin1LabelName = skinTitle;
        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_skin_option_1,skinTitle);
        // Creates lists needed for skins
        skin1Button = new List<GameObject>();
        // The first size is the number of objects, or body parts. The second is the number of
        // skins, even though the parameter is named for materials.
        skin1Slug = new string[_numberOfObjects, _numberOfMaterials];
        // There is one display name per skin column, filled only while SkinObjectIndex is 0.
        skin1Name = new string[_numberOfMaterials];
        // There is one cached material per body part row, which is overwritten on every skin
        // change.
        skin1Mats = new Material[_numberOfObjects];
        // Used only for asset bundle skins
        skin1MatBundle = new Material[_numberOfObjects];
    }
    #endregion
    #region Initialize Second Skin
    /// <summary>
    /// Prepares skins for loading based on the order they're called
    /// </summary>
    public void InitializeSkin2Creation(string skinTitle, string _matPrefix, string _prefix, int _numberOfObjects, int _numberOfMaterials) {
        SkinObjectIndex = 0;
        loadIndex = 0;
        buttonIndex = 0;

        // Used to enable skin 2
        usesSkin2 = true;
        // Set prefix string
        skin2ThumbPrefix = _prefix;
        skin2MatPrefix = _matPrefix;
        skin2LabelName = skinTitle;
        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_skin_option_2, skinTitle);
        // Creates lists needed for skins
        skin2Button = new List<GameObject>();
        skin2Slug = new string[_numberOfObjects, _numberOfMaterials];
        skin2Name = new string[_numberOfMaterials];
        skin2Mats = new Material[_numberOfObjects];
        // Used only for asset bundle skins
        skin2MatBundle = new Material[_numberOfObjects];
    }
    #endregion
    #region Initialize Third Skin
    /// <summary>
    /// Prepares skins for loading based on the order they're called
    /// </summary>
    public void InitializeSkin3Creation(string skinTitle, string _matPrefix, string _prefix, int _numberOfObjects, int _numberOfMaterials) {
        SkinObjectIndex = 0;
        loadIndex = 0;
        buttonIndex = 0;

        // Used to enable skin 3
        usesSkin3 = true;
        // Set prefix string
        skin3ThumbPrefix = _prefix;
        skin3MatPrefix = _matPrefix;
        skin3LabelName = skinTitle;
        GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_skin_option_3, skinTitle);
        // Creates lists needed for skins
        skin3Button = new List<GameObject>();
        skin3Slug = new string[_numberOfObjects, _numberOfMaterials];
        skin3Name = new string[_numberOfMaterials];
        skin3Mats = new Material[_numberOfObjects];
        // Used only for asset bundle skins
        skin3MatBundle = new Material[_numberOfObjects];
    }
    #endregion
    #region Number of Detailed/Demo/Default Version Skins
    /// <summary>
    /// Gets the number of detailed skins (demo version skins)
    /// </summary>
    public int GetnumberOfDetailedVersionSkins()
    {
        return numberOfDefaultSkins;
    }
    #endregion
    #region Add Skin 1 Shortcut
    /// <summary>
    /// Adds the skin.
    /// </summary>
    /// <param name="_skinSlug">Skin slug.</param>
    public void AddSkin1(string _skinSlug)
    {
        AddSkin1(_skinSlug, GetCommonSkinLabelName(_skinSlug));
    }
    #endregion
    #region Add Skin 2 Shortcut
    /// <summary>
    /// Adds the skin.
    /// </summary>
    /// <param name="_skinSlug">Skin slug.</param>
    public void AddSkin2(string _skinSlug)
    {
        AddSkin2(_skinSlug, GetCommonSkinLabelName(_skinSlug));
    }
    #endregion
    #region Add Skin 3 Shortcut
    /// <summary>
    /// Adds the skin.
    /// </summary>
    /// <param name="_skinSlug">Skin slug.</param>
    public void AddSkin3(string _skinSlug)
    {
        AddSkin3(_skinSlug, GetCommonSkinLabelName(_skinSlug));
    }
    #endregion
    #region Skin Naming
    /// <summary>
    /// Returns the common shader name based on the key.
    /// </summary>
    /// <returns>The common skin label name.</returns>
    /// <param name="_skinSlug">Skin slug.</param>
    public string GetCommonSkinLabelName(string _skinSlug) {
        if (_skinSlug == "common_smooth") {
            return "Smooth";
        } else if (_skinSlug == "mannequin") {
            // The "Detailed" label is what AddSkin1 uses to count the default skins.
            return "Detailed";
        } else if (_skinSlug == "metallic") {
            return "Metallic";
        } else if (_skinSlug == "gold") {
            return "Gold";
        } else if (_skinSlug == "blackandwhite") {
            return "Black & White";
        } else if (_skinSlug == "common_silhouette") {
            return "Silhouette";
        } else if (_skinSlug.Contains("common_toon")) {
            // Any slug containing "common_toon" gets the same label, whatever its number.
            return "Toon";
        } else {
            // Any slug not listed here is labelled "Color".
            return "Color";
        }
    }
    #endregion
    #region Add Skin 1
    /// <summary>
    /// Adds the skin.
    /// </summary>
    /// <param name="_skinSlug">Skin slug.</param>
    /// <param name="_skinName">Skin name.</param>
    public void AddSkin1(string _skinSlug, string _skinName) {
        // Detailed = also called demo mode
        if (SkinObjectIndex == 0 && _skinName == "Detailed") {
            // Only the first object row sets this, so the skin count for the free version is the
            // Detailed skin's column plus one. For example, if "Detailed" is the second skin added
            // (loadIndex 1), skins 0 and 1 count as default and UnlockMannequinSkins_Default
            // leaves them unlocked.
            numberOfDefaultSkins = loadIndex + 1;
        }

        // If we're using an all mannequins skin like the silhouette skin, set up the links for it. All common skins needs to be included in here.
        if (_skinSlug.Contains("common_")) {
            /// Common materials can't use asset bundles because support could look for the material core shader included in the drag and drop package
            /// Insteaad we just check for it on the path and return that as the crucial bit of information from this if
            CheckForCommonSkins(_skinSlug);
        }
        else if (modelData.GetUsesAssetBundle())
        {
            // Asset bundles store only by the URL of the material
            tempMatLocation = skin1MatPrefix + _skinSlug;
        }
        else {
            // Resources store by the URL of the model, a material path, then the URL of the material
            tempMatLocation = "Mannequins/" + modelData.GetFolderOfMannequinName() + "AssetBundle/Materials/" + skin1MatPrefix + _skinSlug;
        }
        // Add link to our list
        skin1Slug[SkinObjectIndex, loadIndex] = tempMatLocation;

        // Add the name into our skin option (but only do it once since this is the same for all skins using this option).
        if (SkinObjectIndex == 0) {
            // Set the name to the array for detection of storage
            skin1Name[loadIndex] = _skinName;

            // Only create our skin buttons once since this is the same for every model.

            // Set the url for thumb button and then set it up
            if (modelData.GetUsesAssetBundle()) {
                // Thumbnails are named by skin position, not by slug. For example, prefix "thumb_"
                // with loadIndex 2 looks up "thumb_2".
                tempThumbLocation = skin1ThumbPrefix + loadIndex;
            }
            else {
                tempThumbLocation = "Mannequins/" + modelData.GetFolderOfMannequinName() + "AssetBundle/Thumbs/" + skin1ThumbPrefix + loadIndex;
            }
            AddSkin1Button(tempThumbLocation, _skinName);
        }

        // Update count for accepting the next skin
		loadIndex++;
	}	
    #endregion
    #region Add Skin 2
    /// <summary>
    /// Adds the skin.
    /// </summary>
    /// <param name="_skinSlug">Skin slug.</param>
    /// <param name="_skinName">Skin name.</param>
    public void AddSkin2(string _skinSlug, string _skinName) {
        // If we're using an all mannequins skin like the silhouette skin, set up the links for it. All common skins needs to be included in here.
        if (_skinSlug.Contains("common_")) {
            /// Common materials can't use asset bundles because support could look for the material core shader included in the drag and drop package
            /// Insteaad we just check for it on the path and return that as the crucial bit of information from this if
            CheckForCommonSkins(_skinSlug);
        }
        else if (modelData.GetUsesAssetBundle())
        {
            // Asset bundles store only by the URL of the material
            tempMatLocation = skin2MatPrefix + _skinSlug;
        }
        else {
            // Resources store by the URL of the model, a material path, then the URL of the material
            tempMatLocation = "Mannequins/" + modelData.GetFolderOfMannequinName() + "AssetBundle/Materials/" + skin2MatPrefix + _skinSlug;
        }
        // Add link to our list
        skin2Slug[SkinObjectIndex, loadIndex] = tempMatLocation;

        // Add the name into our skin option (but only do it once since this is the same for all skins using this option).
        if (SkinObjectIndex == 0) {
            skin2Name[loadIndex] = _skinName;

            // Set the url for thumb button and then set it up
            if (modelData.GetUsesAssetBundle()) {
                tempThumbLocation = skin2ThumbPrefix + loadIndex;
            }
            else {
                tempThumbLocation = "Mannequins/" + modelData.GetFolderOfMannequinName() + "AssetBundle/Thumbs/" + skin2ThumbPrefix + loadIndex;
            }
            AddSkin2Button(tempThumbLocation, _skinName);
        }

        // Update count for accepting the next skin
		loadIndex++;
	}	
    #endregion
    #region Add Skin 3
    /// <summary>
    /// Adds the skin.
    /// </summary>
    /// <param name="_skinSlug">Skin slug.</param>
    /// <param name="_skinName">Skin name.</param>
    public void AddSkin3(string _skinSlug, string _skinName) {
        // If we're using an all mannequins skin like the silhouette skin, set up the links for it. All common skins needs to be included in here.
        if (_skinSlug.Contains("common_")) {
            /// Common materials can't use asset bundles because support could look for the material core shader included in the drag and drop package
            /// Insteaad we just check for it on the path and return that as the crucial bit of information from this if
            CheckForCommonSkins(_skinSlug);
        }
        else if (modelData.GetUsesAssetBundle())
        {
            // Asset bundles store only by the URL of the material
            tempMatLocation = skin3MatPrefix + _skinSlug;
        }
        else {
            // Resources store by the URL of the model, a material path, then the URL of the material
            tempMatLocation = "Mannequins/" + modelData.GetFolderOfMannequinName() + "AssetBundle/Materials/" + skin3MatPrefix + _skinSlug;

        }
        // Add link to our list
        skin3Slug[SkinObjectIndex, loadIndex] = tempMatLocation;

        // Add the name into our skin option (but only do it once since this is the same for all skins using this option).
        if (SkinObjectIndex == 0) {
            skin3Name[loadIndex] = _skinName;

            // Set the url for thumb button and then set it up
            if (modelData.GetUsesAssetBundle()) {
                tempThumbLocation = skin3ThumbPrefix + loadIndex;
            }
            else {
                tempThumbLocation = "Mannequins/" + modelData.GetFolderOfMannequinName() + "AssetBundle/Thumbs/" + skin3ThumbPrefix + loadIndex;
            }
            AddSkin3Button(tempThumbLocation, _skinName);
        }

        // Update count for accepting the next skin
		loadIndex++;
	}	
    #endregion
    #region Check For Common Skins
    /// <summary>
    /// This method checks for a common skin and when it finds it sets the material location that a skin expects to have.
    /// </summary>
    /// <param name="_sslug">Skin slug.</param>
    public void CheckForCommonSkins(string _sslug) {
        // Gets the material location of the common skin - values like smooth, metallic, or silhouette

        if (_sslug == "common_silhouette") {
            // Common materials come from one shared Resources folder for all mannequins rather
            // than from the model's own folder.
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_silhouette";
        }
        else if (_sslug == "common_smooth") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_smooth";
        }
        else if (_sslug == "common_transparent") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_transparent";
        }
        else if (_sslug == "common_metallic") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_metallic";
        }
        else if (_sslug == "common_gold") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_gold";
        }
        else if (_sslug == "common_toon_0") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_0";
        }
        else if (_sslug == "common_toon_1") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_1";
        }
        else if (_sslug == "common_toon_2") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_2";
        }
        else if (_sslug == "common_toon_3") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_3";
        }
        else if (_sslug == "common_toon_4") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_4";
        }
        else if (_sslug == "common_toon_5") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_5";
        }
        else if (_sslug == "common_toon_9") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_9";
        }
        else if (_sslug == "common_toon_10") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_10";
        }
        else if (_sslug == "common_toon_20") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_20";
        }
        else if (_sslug == "common_toon_35") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_35";
        }
        else if (_sslug == "common_toon_60") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_60";
        }
        else if (_sslug == "common_toon_120") {
            tempMatLocation = "Mannequins/AllMannequins/Materials/mat_common_toon_120";
        }
        else
        {
            // The location is not updated on an unknown slug, so the caller stores the previous
            // path.
            Debug.LogError("Warning: common skin slug unnaccounted for!");
        }
    }
    #endregion
    #region Add Skin 1 Button
    public void AddSkin1Button(string _thumbURL, string _skinName) {
        // Instantiate new button and add to list
        GameObject skinButton = Instantiate(GameLoop.persistant.guiManager.prefabSkinButton);
        // Indexing by buttonIndex below relies on buttonIndex always equalling this list's count
        // before the Add. Both are reset together in InitializeSkin1Creation.
        skin1Button.Add(skinButton);

        // Every new button starts locked until one of the unlock methods runs.
        skin1ButtonIsLocked.Add(true);

        // Set buttons id values
        skin1Button[buttonIndex].GetComponent<SelectSkin>().SetID(0, buttonIndex);

        // Parent the button object on creation
        skin1Button[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.grid_skin1_list.transform);
        // SetParent keeps world space by default, which can rescale the button under the canvas.
        // The scale is reset to 1 here.
        skin1Button[buttonIndex].transform.localScale = new Vector3(1, 1, 1);

        // Name the button object
        skin1Button[buttonIndex].name = "btn_skin1_" + buttonIndex;
        // Child 0 holds the thumbnail image and child 1 holds the lock overlay. The unlock and
        // lock methods also rely on this order.
        skin1Button[buttonIndex].transform.GetChild(0).name = "spr_skin1_" + buttonIndex;
        skin1Button[buttonIndex].transform.GetChild(1).name = "img_skin1_lock_" + buttonIndex;

        // Load and set thumb image
		if (modelData.GetUsesAssetBundle()) {
			skin1Button[buttonIndex].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = AppData.appData.assetBundles[modelData.mannequinAssetBundleIndex].LoadAsset<Sprite>(_thumbURL);
		} else {
			skin1Button[buttonIndex].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(_thumbURL);
		}

        // Lock button
        skin1Button[buttonIndex].transform.GetChild(1).gameObject.SetActive(true);

        // Update button index 
        buttonIndex++;
    }
    #endregion
    #region Add Skin 2 Button
    public void AddSkin2Button(string _thumbURL, string _skinName) {
        // Instantiate new button and add to list
        GameObject skinButton = Instantiate(GameLoop.persistant.guiManager.prefabSkinButton);
        skin2Button.Add(skinButton);

        skin2ButtonIsLocked.Add(true);

        // Set buttons id values
        skin2Button[buttonIndex].GetComponent<SelectSkin>().SetID(1, buttonIndex);

        // Parent the button object on creation
        skin2Button[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.grid_skin2_list.transform);
        skin2Button[buttonIndex].transform.localScale = new Vector3(1, 1, 1);

        // Name the button object
        skin2Button[buttonIndex].name = "btn_skin1_" + buttonIndex;
        skin2Button[buttonIndex].transform.GetChild(0).name = "spr_skin1_" + buttonIndex;
        skin2Button[buttonIndex].transform.GetChild(1).name = "img_skin1_lock_" + buttonIndex;

        // Load and set thumb image
		if (modelData.GetUsesAssetBundle()) {
			skin2Button[buttonIndex].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = AppData.appData.assetBundles[modelData.mannequinAssetBundleIndex].LoadAsset<Sprite>(_thumbURL);
		} else {
			skin2Button[buttonIndex].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(_thumbURL);
		}

        // Lock button
        skin2Button[buttonIndex].transform.GetChild(1).gameObject.SetActive(true);

        // Update button index 
        buttonIndex++;
    }
    #endregion
    #region Add Skin 3 Button
    public void AddSkin3Button(string _thumbURL, string _skinName) {
        // Instantiate new button and add to list
        GameObject skinButton = Instantiate(GameLoop.persistant.guiManager.prefabSkinButton);
        skin3Button.Add(skinButton);

        skin3ButtonIsLocked.Add(true);

        // Set buttons id values
        skin3Button[buttonIndex].GetComponent<SelectSkin>().SetID(2, buttonIndex);

        // Parent the button object on creation
        skin3Button[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.grid_skin3_list.transform);
        skin3Button[buttonIndex].transform.localScale = new Vector3(1, 1, 1);

        // Name the button object
        skin3Button[buttonIndex].name = "btn_skin1_" + buttonIndex;
        skin3Button[buttonIndex].transform.GetChild(0).name = "spr_skin1_" + buttonIndex;
        skin3Button[buttonIndex].transform.GetChild(1).name = "img_skin1_lock_" + buttonIndex;

        // Load and set thumb image
		if (modelData.GetUsesAssetBundle()) {
			skin3Button[buttonIndex].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = AppData.appData.assetBundles[modelData.mannequinAssetBundleIndex].LoadAsset<Sprite>(_thumbURL);
		} else {
			skin3Button[buttonIndex].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>(_thumbURL);
		}

        // Lock button
        skin3Button[buttonIndex].transform.GetChild(1).gameObject.SetActive(true);

        // Update button index 
        buttonIndex++;
    }
    #endregion
    #region Open Skin 1 Buttons
    public void OpenSkin1Buttons()
    {
    }
    #endregion
    #region Close Skin 1 Buttons
    public void CloseSkin1Buttons()
    {
    }
    #endregion
    #region Logic
    #region Set All Buttons Active
    /// <summary>
    /// Changes whether the skin_buton_list child items are active.
    /// </summary>
    /// <param name="_setActive">If set to <c>true</c> set active.</param>
    public void SetAllSkinButtonsActive(bool _setActive) {
        // Options that were never initialized keep empty button lists and are skipped.
        if (usesSkin1) {
            for(int i = 0; i < skin1Button.Count; i++) {
                skin1Button[i].SetActive(_setActive);
            }
        }

        if (usesSkin2)
        {
            for (int i = 0; i < skin2Button.Count; i++)
            {
                skin2Button[i].SetActive(_setActive);
            }
        }

        if (usesSkin3)
        {
            for (int i = 0; i < skin3Button.Count; i++)
            {
                skin3Button[i].SetActive(_setActive);
            }
        }
    }
    #endregion
    #region Return From Purchase Screen
    /// <summary>
    /// Handles returning from purchase screen
    /// </summary>
    public void ReturnFromPurchaseScreen() {
        // Update locked states
        modelData.UpdateMannequinLockStatus();

        // Reload skin for headgear and clothing option
        LoadSkin1();

        // Reload skin for headgear and clothing option
        LoadSkin2();

        // Reload skin for headgear and clothing option
        LoadSkin3();
    }
    #endregion
    #region Unlock Mannequin Skins

    /// <summary>
    /// Unlock mannequin skins.
    /// </summary>
    public void UnlockMannequinSkins_Full() {
        // Loops through skin buttons for all skin options used
        if (usesSkin1) {
            // This clears the lock overlay and the lock flag together, so the visual state and the
            // flag agree.
            for(int i = 0; i < skin1Button.Count; i++) {
                skin1Button[i].transform.GetChild(1).gameObject.SetActive(false);
                skin1ButtonIsLocked[i] = false;
            }
        }

        // Loops through skin buttons for all skin options used
        if (usesSkin2)
        {
            for (int i = 0; i < skin2Button.Count; i++)
            {
                skin2Button[i].transform.GetChild(1).gameObject.SetActive(false);
                skin2ButtonIsLocked[i] = false;
            }
        }

        // Loops through skin buttons for all skin options used
        if (usesSkin3)
        {
            for (int i = 0; i < skin3Button.Count; i++)
            {
                skin3Button[i].transform.GetChild(1).gameObject.SetActive(false);
                skin3ButtonIsLocked[i] = false;
            }
        }
    }

    /// <summary>
    /// Unlock mannequin skins.
    /// </summary>
    public void UnlockMannequinSkins_Default() {
        // Loops through skin buttons for all skin options used
        if (usesSkin1) {
            // This is to account for any extra skin options the model developer chose to include in all versions
            for(int i = 0; i < numberOfDefaultSkins; i++) {
                skin1Button[i].transform.GetChild(1).gameObject.SetActive(false);
                skin1ButtonIsLocked[i] = false;
            }

            // Locks the rest of the skins that are only in full versions
            for (int i = numberOfDefaultSkins; i < skin1Button.Count; i++)
            {
                skin1Button[i].transform.GetChild(1).gameObject.SetActive(true);
                skin1ButtonIsLocked[i] = true;
            }
        }

        // Loops through skin buttons for all skin options used
        if (usesSkin2)
        {
            // This is to account for any extra skin options the model developer chose to include in all versions
            for (int i = 0; i < numberOfDefaultSkins; i++)
            {
                skin2Button[i].transform.GetChild(1).gameObject.SetActive(false);
                skin2ButtonIsLocked[i] = false;
            }

            // Locks the rest of the skins that are only in full versions
            for (int i = numberOfDefaultSkins; i < skin2Button.Count; i++)
            {
                skin2Button[i].transform.GetChild(1).gameObject.SetActive(true);
                skin2ButtonIsLocked[i] = true;
            }
        }

        // Loops through skin buttons for all skin options used
        if (usesSkin3)
        {
            // This is to account for any extra skin options the model developer chose to include in all versions
            for (int i = 0; i < numberOfDefaultSkins; i++)
            {
                skin3Button[i].transform.GetChild(1).gameObject.SetActive(false);
                skin3ButtonIsLocked[i] = false;
            }

            // Locks the rest of the skins that are only in full versions
            for (int i = numberOfDefaultSkins; i < skin3Button.Count; i++)
            {
                skin3Button[i].transform.GetChild(1).gameObject.SetActive(true);
                skin3ButtonIsLocked[i] = true;
            }
        }
    }
    #endregion
    #endregion
    #region Menu Button Size API
    /// <summary>
    /// Sets the skin1 menu to be open or closed.
    /// </summary>
    /// <param name="_open">If set to <c>true</c> open.</param>
    private void SetSkin1MenuIsOpen (bool _open) {
        skin1MenuIsOpen = _open;
    }

    /// <summary>
    /// Sets the skin2 menu to be open or closed.
    /// </summary>
    /// <param name="_open">If set to <c>true</c> open.</param>
    private void SetSkin2MenuIsOpen(bool _open)
    {
        skin2MenuIsOpen = _open;
    }

    /// <summary>
    /// Sets the skin3 menu to be open or closed.
    /// </summary>
    /// <param name="_open">If set to <c>true</c> open.</param>
    private void SetSkin3MenuIsOpen(bool _open)
    {
        skin3MenuIsOpen = _open;
    }
    #endregion
    #region Menu Skin Selection Getters
    /// <summary>
    /// Gets wether the skin1 menu is open.
    /// </summary>
    /// <returns><c>true</c>, if skin1 menu is open was gotten, <c>false</c> otherwise.</returns>
    private bool GetSkin1MenuIsOpen () {
        return skin1MenuIsOpen;
    }

    /// <summary>
    /// Gets wether the skin2 menu is open.
    /// </summary>
    /// <returns><c>true</c>, if skin2 menu is open was gotten, <c>false</c> otherwise.</returns>
    private bool GetSkin2MenuIsOpen()
    {
        return skin2MenuIsOpen;
    }

    /// <summary>
    /// Gets wether the skin3 menu is open.
    /// </summary>
    /// <returns><c>true</c>, if skin3 menu is open was gotten, <c>false</c> otherwise.</returns>
    private bool GetSkin3MenuIsOpen()
    {
        return skin3MenuIsOpen;
    }
    #endregion
    #region Locked Apply
    /// <summary>
	/// Changes the skin.
	/// </summary>
	/// <param name="_skinID">Skin id.</param>
	public void AttemptToChangeSkin1(int _skinID, bool userPressed) {
        // A locked choice is still remembered as current but is not applied. LoadSkin1 after a
        // purchase can then apply it, or fall back if the skin is still locked.
        if (skin1ButtonIsLocked[_skinID]) {
            currentSkin1ID = _skinID;
            GameLoop.persistant.UserHit_LockedItem();
        } else {
            ChangeSkin1(_skinID);

            if(userPressed) {
                // Show on ui
                GameLoop.persistant.SetSelectionInfoMessage("Skin: " + skin1Name[_skinID], true, true);
            }
        }
    }

    /// <summary>
	/// Changes the skin.
	/// </summary>
	/// <param name="_skinID">Skin id.</param>
	public void AttemptToChangeSkin2(int _skinID, bool userPressed) {
        // A locked choice is remembered but not applied until LoadSkin2 runs again.
        if(skin2ButtonIsLocked[_skinID]) {
            currentSkin2ID = _skinID;
            GameLoop.persistant.UserHit_LockedItem();
        } else {
            ChangeSkin2(_skinID);

            if(userPressed) {
                // Show on ui
                GameLoop.persistant.SetSelectionInfoMessage("Skin: " + skin2Name[_skinID], true, true);
            }
        }
    }

    /// <summary>
	/// Changes the skin.
	/// </summary>
	/// <param name="_skinID">Skin id.</param>
	public void AttemptToChangeSkin3(int _skinID, bool userPressed) {
        // A locked choice is remembered but not applied until LoadSkin3 runs again.
        if(skin3ButtonIsLocked[_skinID]) {
            currentSkin3ID = _skinID;
            GameLoop.persistant.UserHit_LockedItem();
        } else {
            ChangeSkin3(_skinID);

            if(userPressed) {
                // Show on ui
                GameLoop.persistant.SetSelectionInfoMessage("Skin: " + skin3Name[_skinID], true, true);
            }
        }
    }
    #endregion
    #region Load Skins
    /// <summary>
    /// The current ID must index an existing lock entry. It starts at 1, so at least two skins must
    /// have been added before this runs.
    /// </summary>
    public void LoadSkin1() {
        if (usesSkin1) {
			// This walks forward from skin 0 and stops at the first locked button, so the current
			// ID becomes the last unlocked skin before it. If skin 0 itself is locked, the ID is
			// left unchanged and the locked skin is applied anyway.
			if (skin1ButtonIsLocked[currentSkin1ID]) {
				for (int i = 0; i < skin1Button.Count; i++) {
					if (skin1ButtonIsLocked[i]) {
						break;
					}
					currentSkin1ID = i;
				}
			}
			ChangeSkin1(currentSkin1ID);
        }
        
    }

    public void LoadSkin2() {
        if (usesSkin2) {
			// This uses the same fallback as LoadSkin1: the current ID becomes the last unlocked
			// skin before the first locked one.
			if (skin2ButtonIsLocked[currentSkin2ID]) {
				for (int i = 0; i < skin2Button.Count; i++) {
					if (skin2ButtonIsLocked[i]) {
						break;
					}
					currentSkin2ID = i;
				}
			}
			ChangeSkin2(currentSkin2ID);
        }
    }

    public void LoadSkin3() {
        if (usesSkin3) {
			// This uses the same fallback as LoadSkin1: the current ID becomes the last unlocked
			// skin before the first locked one.
			if (skin3ButtonIsLocked[currentSkin3ID]) {
				for (int i = 0; i < skin3Button.Count; i++) {
					if (skin3ButtonIsLocked[i]) {
						break;
					}
					currentSkin3ID = i;
				}
			}
			ChangeSkin3(currentSkin3ID);
        }
    }
    #endregion
    #region Logic (Rendering Model)
    #region Set Model Renderer
/// <summary>
/// Options that were never initialized are skipped, so their renderers keep their current enabled
/// state.
/// </summary>
public void SetModelRendererOn(bool _isOn) {
        // Turn on the skin renderers
        if (_isOn) {
            // Renderers of body parts for skin
            if (usesSkin1) {
                for (int i = 0; i < skin1BodyParts.Count; i++) {
                    skin1BodyParts[i].enabled = true;
                }
            }
            
            if (usesSkin2) {
                for (int i = 0; i < skin2BodyParts.Count; i++) {
                    skin2BodyParts[i].enabled = true;
                }
            }
            
            if (usesSkin3) {
                for(int i = 0; i < skin3BodyParts.Count; i++) {
                    skin3BodyParts[i].enabled = true;
                }
            }
        } else {
            // Turn off the skin renderers
            if (usesSkin1) {
                // Renderers of body parts for skin
                for (int i = 0; i < skin1BodyParts.Count; i++) {
                    skin1BodyParts[i].enabled = false;
                }
            }

            if (usesSkin2) {
                for (int i = 0; i < skin2BodyParts.Count; i++) {
                    skin2BodyParts[i].enabled = false;
                }
            }

            if (usesSkin3) {
                for (int i = 0; i < skin3BodyParts.Count; i++) {
                    skin3BodyParts[i].enabled = false;
                }
            }
        }
    }

		public void enable_or_disable_model_renderer() {

		    	// Turn on the skin renderers
		    	if (GameLoop.persistant.modelEditMode || GameLoop.taking_a_screenshot) {

        // Renderers of body parts for skin
        if ( usesSkin1 ) {
            for ( int i = 0; i < skin1BodyParts.Count; i++ ) {
                skin1BodyParts[i].enabled = true;
            }
        }
        
        if ( usesSkin2 ) {
            for ( int i = 0; i < skin2BodyParts.Count; i++ ) {
                skin2BodyParts[i].enabled = true;
            }
        }
        
        if ( usesSkin3 ) {
            for ( int i = 0; i < skin3BodyParts.Count; i++ ) {
                skin3BodyParts[i].enabled = true;
            }
        }
        } else {
    // Turn off the skin renderers
    if ( usesSkin1 ) {
        // Renderers of body parts for skin
        for ( int i = 0; i < skin1BodyParts.Count; i++ ) {
            skin1BodyParts[i].enabled = false;
        }
    }

    if ( usesSkin2 ) {
        for ( int i = 0; i < skin2BodyParts.Count; i++ ) {
            skin2BodyParts[i].enabled = false;
        }
    }

    if ( usesSkin3 ) {
        for ( int i = 0; i < skin3BodyParts.Count; i++ ) {
            skin3BodyParts[i].enabled = false;
        }
    }}
    }
    #endregion
    #endregion
    #region Methods (Change Skin)

    /// <summary>
	/// Changes the skin.
	/// </summary>
	/// <param name="skin_index">Skin_index.</param>
	public void ChangeSkin1(int skin_index) {
		// Update the index
		currentSkin1ID = skin_index;
		Debug.Log("Changed Skin Option 1 " + currentSkin1ID);
		// set to 0 for each new skin
		apply_to_next_material = 0;

		// set to blank for each new skin. 
		last_bodypart = "";

		// Try/Catch is used to detect a broken material and load back to default material. 
		for (int i = 0; i < skin1BodyParts.Count; i++) {
			//get the current body part name
			current_bodypart = skin1BodyParts[i].name;

			Debug.Log (skin1BodyParts[i].name);
			// check if the body part name is the same as the last loop. 
			// If it is its because our body part has 2 materials. We have to increment the next skin and assignment.
			if (last_bodypart == current_bodypart) {
				apply_to_next_material++;
			} else {
				// reset to 0 because we are now using a new body part.
				apply_to_next_material = 0;
			}

			// set the last body part as the current body part for next loop
			last_bodypart = skin1BodyParts [i].name;

			//check if our skin model needs this material. If model has less materials some skins will have "None" 
			// in the correct position for that material. Which is fine.
			if (skin1Slug[i,skin_index] == "None") {
			} else {
					//Try to apply. At very least the default material will appear
					try {
						// Check if we're using Unity Native prefab mannequin or an asset bundle mannequin

						// Use resource manager to load the material as it contains slug path within that.

						if (skin1Slug[i, skin_index].Contains("Mannequins/")) {
							skin1Mats[i] = Resources.Load(skin1Slug[i, skin_index], typeof(Material)) as Material;
						} else {
							skin1Mats[i] = AppData.appData.assetBundles[modelData.mannequinAssetBundleIndex].LoadAsset<Material>(skin1Slug[i, skin_index]);
						}

						if (skin1Mats[i] != null) {

							// gets the material on current body part
							Debug.Log("Applying first material"+apply_to_next_material);skin1MatBundle = skin1BodyParts[i].materials;

							// set the material to the array based on how many materials the body part has
							skin1MatBundle [apply_to_next_material] = skin1Mats [i];

							//apply the material to the body part
							skin1BodyParts [i].materials = skin1MatBundle;

						}
					} catch (System.Exception) {
						// pull the default material into a variable
						skin1MatBundle = skin1BodyParts[i].materials;

						// assign the default material to the index unless it has another material 
						skin1MatBundle [apply_to_next_material] = GameLoop.persistant.defaultMaterial;

						// apply the material to the body part
						skin1BodyParts [i].materials = skin1MatBundle;

					}
			} 
		}
                // Clean up materials
                Resources.UnloadUnusedAssets();
}

    public void ChangeSkin2(int skinIndex) {
        // Update the index
        currentSkin2ID = skinIndex;

        // set to 0 for each new skin
        apply_to_next_material = 0;
        // set to blank for each new skin. 
        last_bodypart = "";

        // Try/Catch is used to detect a broken material and load back to default material. 
        for (int i = 0; i < skin2BodyParts.Count; i++) {
            //get the current body part name
            current_bodypart = skin2BodyParts[i].name;

            Debug.Log(skin2BodyParts[i].name);

            // check if the body part name is the same as the last loop. 
            // If it is its because our body part has 2 materials. We have to increment the next skin and assignment.
            if (last_bodypart == current_bodypart) {
                apply_to_next_material++;
            } else {
                // reset to 0 because we are now using a new body part.
                apply_to_next_material = 0;
            }

            // set the last body part as the current body part for next loop
            last_bodypart = skin2BodyParts[i].name;

            //check if our skin model needs this material. If model has less materials some skins will have "None" 
            // in the correct position for that material. Which is fine.
            if (skin2Slug[i, skinIndex] == "None") {
            } else {
					//Try to apply. At very least the default material will appear
					try {
						// Use resource manager to load the material as it contains slug path within that.
						if (skin2Slug[i, skinIndex].Contains("Mannequins/")) {
							skin2Mats[i] = Resources.Load(skin2Slug[i, skinIndex], typeof(Material)) as Material;
						} else {
							skin2Mats[i] = AppData.appData.assetBundles[modelData.mannequinAssetBundleIndex].LoadAsset<Material>(skin2Slug[i, skinIndex]);
						}

						if (skin2Mats[i] != null) {
							// gets the material on current body part
							Debug.Log("Applying Second material");
							// This is a copy of the renderer's array and must be written back for
							// the change to take effect.
							skin2MatBundle = skin2BodyParts[i].materials;

							// set the material to the array based on how many materials the body part has
							skin2MatBundle[apply_to_next_material] = skin2Mats[i];

							//apply the material to the body part
							skin2BodyParts[i].materials = skin2MatBundle;
						}
					} catch (System.Exception) {
						// pull the default material into a variable
						skin2MatBundle = skin2BodyParts[i].materials;

						// assign the default material to the index unless it has another material 
						skin2MatBundle[apply_to_next_material] = GameLoop.persistant.defaultMaterial;

						// apply the material to the body part
						skin2BodyParts[i].materials = skin2MatBundle;
					}
				}
		}
            // Clean up materials
            Resources.UnloadUnusedAssets();
        }

    public void ChangeSkin3(int skinIndex) {
        // Update the index
        currentSkin3ID = skinIndex;

        // set to 0 for each new skin
        apply_to_next_material = 0;
        // set to blank for each new skin. 
        last_bodypart = "";

        // Try/Catch is used to detect a broken material and load back to default material. 
        for (int i = 0; i < skin3BodyParts.Count; i++) {
            //get the current body part name
            current_bodypart = skin3BodyParts[i].name;

            Debug.Log(skin3BodyParts[i].name);

            // check if the body part name is the same as the last loop. 
            // If it is its because our body part has 2 materials. We have to increment the next skin and assignment.
            if (last_bodypart == current_bodypart) {
                apply_to_next_material++;
            } else {
                // reset to 0 because we are now using a new body part.
                apply_to_next_material = 0;
            }

            // set the last body part as the current body part for next loop
            last_bodypart = skin3BodyParts[i].name;

            //check if our skin model needs this material. If model has less materials some skins will have "None" 
            // in the correct position for that material. Which is fine.
            if (skin3Slug[i, skinIndex] == "None") {
            } else {
					//Try to apply. At very least the default material will appear
					try {
						// Use resource manager to load the material as it contains slug path within that.
						if (skin3Slug[i, skinIndex].Contains("Mannequins/")) {
							skin3Mats[i] = Resources.Load(skin3Slug[i, skinIndex], typeof(Material)) as Material;
						} else {
							skin3Mats[i] = AppData.appData.assetBundles[modelData.mannequinAssetBundleIndex].LoadAsset<Material>(skin3Slug[i, skinIndex]);
						}

						if (skin3Mats[i] != null) {

						// gets the material on current body part
						Debug.Log("Applying Third material");
						// This is a copy of the renderer's array and must be written back for the
						// change to take effect.
						skin3MatBundle = skin3BodyParts[i].materials;

						// set the material to the array based on how many materials the body part has
						skin3MatBundle[apply_to_next_material] = skin3Mats[i];

						//apply the material to the body part
						skin3BodyParts[i].materials = skin3MatBundle;
						}
				} catch (System.Exception) {
					// pull the default material into a variable
					skin3MatBundle = skin3BodyParts[i].materials;

					// assign the default material to the index unless it has another material 
					skin3MatBundle[apply_to_next_material] = GameLoop.persistant.defaultMaterial;

					// apply the material to the body part
					skin3BodyParts[i].materials = skin3MatBundle;
				}
			}
		}
            // Clean up materials
            Resources.UnloadUnusedAssets();
        }
    #endregion
}
