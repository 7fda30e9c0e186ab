/*
 * Registers a scene's selectable ground surfaces and a water plane, then lets the user switch,
 * move, tilt and credit them. A scene Load method calls SetStartingGround and AddPlatform, which
 * fill parallel lists of types, names and slugs. CreatePlatformButtons then builds the GUI buttons
 * and the slug list that SetPlatform0 uses to load materials. Taps go through UserHit_Platform to
 * SetPlatform0 or SetWater, which record the current selection, and UpdatePlatformControls
 * rebuilds the panel from it. Adjust methods move the platform or water and, while the link flag
 * is on, every model in GameLoop.persistant.modelData too.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlatformControl : MonoBehaviour
{
    /// <summary>
    /// Water plane that SetWater shows or hides, AdjustWaterDepth moves and GetWaterPosition
    /// reports.
    /// </summary>
    public GameObject platformWater;
    /// <summary>
    /// Surface object shown or hidden by SetPlatformIsActive; SetPlatform0 swaps the material on
    /// its MeshRenderer.
    /// </summary>
    public GameObject platformObj;
    /// <summary>
    /// Transform that all platform height, angle and roll changes act on, and whose position is the
    /// pivot linked models rotate around.
    /// </summary>
    public GameObject platform_object_origin;
    /// <summary>
    /// Fallback material applied when loading a surface material throws.
    /// </summary>
    public Material defaultMaterial;
    /// <summary>
    /// Last result of Resources.Load in SetPlatform0; it is null when the resource was not found.
    /// </summary>
    public Material platformMaterial;
    /// <summary>
    /// platType, platformName and platformCreditSlug are parallel lists filled only by AddPlatform,
    /// with one entry per distinct slug in add order, water included; after LoadTypicalPlatforms,
    /// index 0 is water.
    /// </summary>
    List<int> platType = new List<int>();
    /// <summary>
    /// Holds only type-0 slugs, appended by CreatePlatformButtons, so its index is a type-0 button
    /// ID and not a parallel-list index: with water first, grass is index 1 in platformName but
    /// index 0 here.
    /// </summary>
    List<string> platformSlug = new List<string>();
    List<string> platformCreditSlug = new List<string>();
    List<string> platformName = new List<string>();
    /// <summary>
    /// Thumbnail resource path rebuilt for each entry in CreatePlatformButtons.
    /// </summary>
    private string tempUrl;
    /// <summary>
    /// p0Index and p1Index number type-0 and type-1 buttons separately; pNameIndex counts every
    /// entry, so it equals the entry's position in platformName.
    /// </summary>
    private int p0Index;
    private int p1Index;
    private int pNameIndex;
    /// <summary>
    /// Button ID last passed to SetPlatform0; -1 means none yet, which sends the next call down the
    /// material-loading branch.
    /// </summary>
    private int currentPlatform0ID = -1;
    /// <summary>
    /// Only SetWater assigns this, and only the value 1, so the first SetWater call always turns
    /// water on and later calls toggle it.
    /// </summary>
    private int currentPlatformType;
    /// <summary>
    /// platformIsActive and waterIsActive mirror the active state of platformObj and platformWater;
    /// the setters below change each flag together with SetActive.
    /// </summary>
    private bool platformIsActive = true;
    private bool waterIsActive;
    /// <summary>
    /// Start state stored by SetStartingGround and applied later by ApplyPlatformSettings.
    /// </summary>
    private bool startPlatformIsOn;
    private bool startWaterIsOn;
    private int startPlatformType;
    private int startPlatformID;
    /// <summary>
    /// Scratch flag for the duplicate-slug scan in AddPlatform.
    /// </summary>
    private bool slugIsInList;
    private int numberOfType0;
    /// <summary>
    /// When true, platform and water adjustments also move and rotate every model;
    /// UpdatePlatformControls overwrites it each time a surface or water is selected.
    /// </summary>
    private bool link_model_to_platform_is_on;
    /// <summary>
    /// Selection the controls are built for: -1 nothing, 0 surface platform, 1 water.
    /// </summary>
    private int currentlySelectedPlatformType;
    /// <summary>
    /// tempCreditName and tempCreditIndex carry the current entry from AddCreditButtons into
    /// credit_add, because PlatformCredit receives only the slug.
    /// </summary>
    private string tempCreditSlug;
    private string tempCreditName;
    private int tempCreditIndex;

    /// <summary>
    /// Stores the start state without touching any object; resetting currentPlatform0ID to -1 makes
    /// the later SetPlatform0 from ApplyPlatformSettings load a material instead of toggling.
    /// </summary>
    public void SetStartingGround(bool _platformIsOn, int _platform0ID, bool _waterIsOn)
    {
        currentPlatform0ID = -1;
        startPlatformIsOn = _platformIsOn;
        startPlatformID = _platform0ID;
        startWaterIsOn = _waterIsOn;
    }

    public void SetGroundPlatform()
    {
    }

    /// <summary>
    /// Positions are world space, the same space GetWaterPosition and GetPlatformPosition read
    /// back.
    /// </summary>
    public void SetWaterPosition(Vector3 _waterPos)
    {
        platformWater.transform.position = _waterPos;
    }

    public void SetPlatformPosition(Vector3 _pos)
    {
        platform_object_origin.transform.position = _pos;
    }

    /// <summary>
    /// Takes a Quaternion, whereas GetPlatformRotation returns Euler angles in degrees, so a caller
    /// restoring from that array has to convert.
    /// </summary>
    public void SetPlatformRotation(Quaternion _rot)
    {
        platform_object_origin.transform.rotation = _rot;
    }

    /// <summary>
    /// SetPlatform0 indexes platformSlug, which CreatePlatformButtons fills; if that has not run
    /// yet, the lookup throws and the catch applies defaultMaterial.
    /// </summary>
    public void ApplyPlatformSettings()
    {
        SetPlatformIsActive(startPlatformIsOn);
        SetWaterIsActive(startWaterIsOn);

        if (startPlatformIsOn)
        {
            // The stored ID is passed as both button and name index; with messages off, the name
            // index is never read.
            SetPlatform0(startPlatformID, startPlatformID, false);
        }
    }

    /// <summary>
    /// Registers one option. The GlobalInfo flags are set before the duplicate check and are not
    /// cleared here, and a slug already in platformCreditSlug is ignored whole, so its type and
    /// name are not updated.
    /// </summary>
    public void AddPlatform(int pType, string pSlug, string pName)
    {
        GlobalInfo.uses_platform_options = true;

        if (pType == 1)
        {
            GlobalInfo.uses_water = true;
        }
        slugIsInList = false;
        for (int a = 0; a < platformCreditSlug.Count; a++)
        {
            if (platformCreditSlug[a] == pSlug)
            {
                slugIsInList = true;
                break;
            }
        }

        // Calling the same Load method twice adds nothing the second time, because every slug is
        // already in the list.
        if (!slugIsInList)
        {
            platformName.Add(pName);
            platType.Add(pType);
            if (pType == 0)
            {
                numberOfType0++;
            }
            platformCreditSlug.Add(pSlug);
        }
    }

    /// <summary>
    /// Walks the entries in add order and passes the GUI a per-type index plus an overall name
    /// index: after LoadTypicalPlatforms, water gets (type 1, index 0, name 0), grass gets (0, 0,
    /// 1) and dirt gets (0, 1, 2).
    /// </summary>
    public void CreatePlatformButtons()
    {
        GameLoop.persistant.guiManager.InitializePlatform();
        for (int i = 0; i < platformCreditSlug.Count; i++)
        {
            // Thumbnails follow Platforms/<slug>/thumb_platform_<slug>, the same folder
            // SetPlatform0 loads the material from.
            tempUrl = "Platforms/" + platformCreditSlug[i] + "/thumb_platform_" + platformCreditSlug[i];

            //check if it is a platform 0 type object and not a water object
            if (platType[i] == 0)
            {
                // Appending here, in step with p0Index, keeps platformSlug[buttonID] matched to
                // the ID the button reports.
                platformSlug.Add(platformCreditSlug[i]);
                GameLoop.persistant.guiManager.AddPlatformButton(platType[i], p0Index, pNameIndex, tempUrl);
                p0Index++;
            }

            if (platType[i] == 1)
            {
                GameLoop.persistant.guiManager.AddPlatformButton(platType[i], p1Index, pNameIndex, tempUrl);
                p1Index++;
            }

            // Advances for every entry, including types other than 0 and 1, which get no button
            // but still use up a name index.
            pNameIndex++;
        }
    }

    /// <summary>
    /// SetPlatformIsActive and SetWaterIsActive change the object and its flag together; they leave
    /// currentlySelectedPlatformType unchanged.
    /// </summary>
    public void SetPlatformIsActive(bool _activate)
    {
        platformObj.SetActive(_activate);
        platformIsActive = _activate;
    }

    public void SetWaterIsActive(bool _activate)
    {
        platformWater.SetActive(_activate);
        waterIsActive = _activate;
    }

    public bool GetPlatformIsActive()
    {
        return platformIsActive;
    }

    public int GetCurrentPlatform0ID()
    {
        return currentPlatform0ID;
    }

    public bool GetWaterIsActive()
    {
        return waterIsActive;
    }

    /// <summary>
    /// Returns a new three-element array of world x, y and z for saving; the platform position and
    /// rotation getters use the same layout.
    /// </summary>
    public float[] GetWaterPosition()
    {
        float[] waterPos = new float[3];
        waterPos[0] = platformWater.transform.position.x;
        waterPos[1] = platformWater.transform.position.y;
        waterPos[2] = platformWater.transform.position.z;

        return waterPos;
    }

    public float[] GetPlatformPosition()
    {
        float[] platformPos = new float[3];
        platformPos[0] = platform_object_origin.transform.position.x;
        platformPos[1] = platform_object_origin.transform.position.y;
        platformPos[2] = platform_object_origin.transform.position.z;

        return platformPos;
    }

    public float[] GetPlatformRotation()
    {
        float[] platformRot = new float[3];
        // Unity reports Euler angles as 0 to 360 degrees, so a tilt of -10 reads back as 350.
        platformRot[0] = platform_object_origin.transform.eulerAngles.x;
        platformRot[1] = platform_object_origin.transform.eulerAngles.y;
        platformRot[2] = platform_object_origin.transform.eulerAngles.z;

        return platformRot;
    }

    /// <summary>
    /// Same effect as SetWaterIsActive(true) or (false); none of these update the selection or the
    /// controls.
    /// </summary>
    public void enable_water()
    {

        platformWater.SetActive(true);
        waterIsActive = true;
    }

    public void disable_water()
    {
        platformWater.SetActive(false);
        waterIsActive = false;
    }

    public void SetLinkModelToPlatformIsOn(bool _isOn)
    {
        link_model_to_platform_is_on = _isOn;
    }

    public bool GetLinkModelToPlatformIsOn()
    {
        return link_model_to_platform_is_on;
    }

    public int GetCurrentlySelectedPlatformType()
    {
        return currentlySelectedPlatformType;
    }

    /// <summary>
    /// Entry point for platform buttons: it dispatches on the type and then rebuilds the controls,
    /// so any other type only rebuilds them. The platType parameter hides the list field of the
    /// same name.
    /// </summary>
    public void UserHit_Platform(int platType, int buttonID, int _nameID, bool _showInfoMessage)
    {
        if (platType == 0)
        {
            SetPlatform0(buttonID, _nameID, _showInfoMessage);
        }

        if (platType == 1)
        {
            SetWater(_showInfoMessage);
        }

        UpdatePlatformControls();
    }

    /// <summary>
    /// Pressing the current button toggles the surface; any other ID turns it on and loads its
    /// material. The ID is recorded in both cases.
    /// </summary>
    public void SetPlatform0(int buttonID, int _nameID, bool _showInfoMessage)
    {
        if (currentPlatform0ID == buttonID)
        {
            if (platformIsActive)
            {
                SetPlatformIsActive(false);
                // After the surface is hidden, the selection falls back to water if water is still
                // on, and otherwise to nothing.
                if (waterIsActive)
                {
                    currentlySelectedPlatformType = 1;
                }
                else
                {
                    currentlySelectedPlatformType = -1;
                }

                //Only show message if requested
                if (_showInfoMessage)
                {
                    GameLoop.persistant.SetSelectionInfoMessage("Platform: Off", true, true);
                }
            }
            else
            {
                SetPlatformIsActive(true);
                currentlySelectedPlatformType = 0;
                //Only show message if requested
                if (_showInfoMessage)
                {
                    GameLoop.persistant.SetSelectionInfoMessage("Platform: " + platformName[_nameID] +
                    ", Tap again to disable platform.", true, true);
                }
            }
        }
        else
        {
            SetPlatformIsActive(true);
            currentlySelectedPlatformType = 0;
            // The material path is Platforms/<slug>/mat_platform_<slug>; an ID outside
            // platformSlug, or a name index outside platformName, throws inside this try and ends
            // in the catch.
            try
            {
                platformMaterial = Resources.Load("Platforms/" + platformSlug[buttonID] + "/mat_platform_"
                + platformSlug[buttonID], typeof(Material)) as Material;

                if (platformMaterial != null)
                {
                    platformObj.GetComponent<MeshRenderer>().sharedMaterial = platformMaterial;

                    //Only show message if requested
                    if (_showInfoMessage)
                    {
                        GameLoop.persistant.SetSelectionInfoMessage("Platform: " + platformName[_nameID] +
                        ", Tap again to disable platform.", true, true);
                    }
                }
                else
                {
                    // A missing resource leaves the previous material on the renderer.
                    Debug.Log("WARNING: Unable to load Platform " + buttonID + ": " + platformSlug[buttonID]);
                }
            }
            catch
            {
                //load default material if the custom material fails to load
                platformObj.GetComponent<MeshRenderer>().sharedMaterial = defaultMaterial;
            }
            // Releases assets that nothing references any longer, such as a material just replaced
            // on the renderer.
            Resources.UnloadUnusedAssets();
        }
        // Recorded even when loading failed, so pressing the same ID again toggles instead of
        // retrying the load.
        currentPlatform0ID = buttonID;
    }

    /// <summary>
    /// Tutorial steps advance only when a message is shown.
    /// </summary>
    public void SetWater(bool _showInfoMessage)
    {
        if(currentPlatformType == 1)
        {
            if(waterIsActive)
            {
                SetWaterIsActive(false);

                // After water is hidden, the selection falls back to the surface if it is still
                // on, and otherwise to nothing.
                if (platformIsActive)
                {
                    currentlySelectedPlatformType = 0;
                }
                else
                {
                    currentlySelectedPlatformType = -1;
                }

                //Only show message if requested
                if (_showInfoMessage)
                {
                    GameLoop.persistant.SetSelectionInfoMessage("Water: Off", true, true);

                    GameLoop.persistant.tutorial_state_update(Tutorial.TutorialState_appearance_platform_water_deactivate);
                }
            }
            else
            {
                SetWaterIsActive(true);

                currentlySelectedPlatformType = 1;

                //Only show message if requested
                if (_showInfoMessage)
                {
                    GameLoop.persistant.SetSelectionInfoMessage("Water: On", true, true);

                    GameLoop.persistant.tutorial_state_update(Tutorial.TutorialState_appearance_platform_water_activate);
                }
            }
        }
        else
        {
            SetWaterIsActive(true);

            currentlySelectedPlatformType = 1;

            //Only show message if requested
            if (_showInfoMessage)
            {
                GameLoop.persistant.SetSelectionInfoMessage("Water: On", true, true);

                GameLoop.persistant.tutorial_state_update(Tutorial.TutorialState_appearance_platform_water_activate);
            }
        }
        currentPlatformType = 1;
    }

    /// <summary>
    /// Closes the adjust buttons and the background and skin panels, opens and selects the platform
    /// menu and button, then adds controls for the current selection.
    /// </summary>
    public void UpdatePlatformControls()
    {
        GameLoop.persistant.guiManager.CloseAllAdjustSelectedButtons();

        GameLoop.persistant.deactivate_all_background_and_skin_panels();

        
        GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.pnl_platform);

        GameLoop.persistant.guiManager.OpenButton(GameLoop.persistant.guiManager.btn_platform);

        GameLoop.persistant.guiManager.SelectButton(GameLoop.persistant.guiManager.btn_platform, true);

        GameLoop.persistant.show_deselect(true);

        //place skins menu on top if uses skins and no platform or water is selected
        if(currentlySelectedPlatformType == -1)
        {
            GameLoop.persistant.DisplaySkinButtonsIfUses();
            GameLoop.persistant.guiManager.OpenButton(GameLoop.persistant.guiManager.btn_background);
        }

        //Turn on all specific controls based on selected type
        if (currentlySelectedPlatformType == 0)
        {
            //activate platform adjust buttons
            link_model_to_platform_is_on = true;            
            // Selecting the surface always sets the link flag to on before this call, so an
            // earlier unlink does not carry over.
            activate_platform_adjust_buttons();

            //then update platform link button to show it is on
            update_link_model_to_platform_status();
        }

        // Water gets the universal adjust button labelled Water, plus the link toggle, and starts
        // unlinked each time it is selected.
        if (currentlySelectedPlatformType == 1)
        {
            GameLoop.persistant.guiManager.OpenButton(GameLoop.persistant.guiManager.btn_AdjustSelectedUniversal);
            GameLoop.persistant.guiManager.OpenImage(GameLoop.persistant.guiManager.img_AdjustSelectedUniversal_Water);
            GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_Adjust_Selected, "Water");

            GameLoop.persistant.guiManager.OpenButton(GameLoop.persistant.guiManager.btn_link_model_to_platform_on_off);
            
            link_model_to_platform_is_on = false;
            update_link_model_to_platform_status();
        }
    }

    public void activate_platform_adjust_buttons()
    {
        GameLoop.persistant.guiManager.ActivatePlatformAdjustButtons();      
    }

    /// <summary>
    /// Shows exactly one of the link-on and link-off images, matching the flag.
    /// </summary>
    public void update_link_model_to_platform_status()
    {
        if (link_model_to_platform_is_on)
        {
            GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.img_link_link_on);
            GameLoop.persistant.guiManager.CloseMenu(GameLoop.persistant.guiManager.img_link_link_off);
        }
        else
        {
            GameLoop.persistant.guiManager.CloseMenu(GameLoop.persistant.guiManager.img_link_link_on);
            GameLoop.persistant.guiManager.OpenMenu(GameLoop.persistant.guiManager.img_link_link_off);
        }

    }

    /// <summary>
    /// The message names water only while water is selected; with the surface or nothing selected
    /// it names the platform.
    /// </summary>
    public void ToggleLinkModelToPlatform()
    {
        link_model_to_platform_is_on = !link_model_to_platform_is_on;

        if (currentlySelectedPlatformType == 1)
        {
            if (link_model_to_platform_is_on)
            {
                GameLoop.persistant.SetSelectionInfoMessage("Body Linked To Water.", true, true);
            }
            else
            {
                GameLoop.persistant.SetSelectionInfoMessage("Body Unlinked To Water.", true, true);
            }
        }
        else
        {
            if (link_model_to_platform_is_on)
            {
                GameLoop.persistant.SetSelectionInfoMessage("Body Linked To Platform.", true, true);
            }
            else
            {
                GameLoop.persistant.SetSelectionInfoMessage("Body Unlinked To Platform.", true, true);
            }
        }
        update_link_model_to_platform_status();
    }

    /// <summary>
    /// Moves the water along its own up axis by -_yChange/100: _yChange 50 lowers it 0.5 units and
    /// -50 raises it. Linked models move by the same amount along their own up axes.
    /// </summary>
    public void AdjustWaterDepth(float _yChange, bool _initialPress)
    {
        platformWater.transform.Translate(Vector3.up * (-_yChange / 100));

        if (link_model_to_platform_is_on)
        {
            for (int i = 0; i < GameLoop.persistant.modelData.Count; i++)
            {
                GameLoop.persistant.modelData[i].transform.Translate(Vector3.up * (-_yChange / 100));
            }

            //Show message that Model is linked to the platform
            GameLoop.persistant.SetSelectionInfoMessage("Water + Body Height\n" + "Swipe Button Up or Down.", true, _initialPress);
        }
        else
        {
            GameLoop.persistant.SetSelectionInfoMessage("Water Depth\n" + "Swipe Button Up or Down.", true, _initialPress);

            // The tutorial step advances only when the water moves unlinked.
            GameLoop.persistant.tutorial_state_update(Tutorial.TutorialState_appearance_platform_water_height);
        }
    }

    /// <summary>
    /// Tilts about the world right and forward axes through the platform's own position by
    /// change/20 degrees, so _xChange 40 gives 2 degrees. Linked models turn about that same point,
    /// so they keep their place relative to the surface.
    /// </summary>
    public void AdjustPlatformAngle(float _xChange, float _yChange, bool _initialPress)
    {
        platform_object_origin.transform.RotateAround(platform_object_origin.transform.position, Vector3.right, _xChange / 20);
        platform_object_origin.transform.RotateAround(platform_object_origin.transform.position, Vector3.forward, _yChange / 20);

        if (link_model_to_platform_is_on)
        {
            for (int i = 0; i < GameLoop.persistant.modelData.Count; i++)
            {
                GameLoop.persistant.modelData[i].transform.RotateAround(platform_object_origin.transform.position, Vector3.right, _xChange / 20);
                GameLoop.persistant.modelData[i].transform.RotateAround(platform_object_origin.transform.position, Vector3.forward, _yChange / 20);
            }
            //Show message that Model is linked to the platform
            GameLoop.persistant.SetSelectionInfoMessage("Platform + Body Angle\n" + "Swipe Button in any Direction.", true, _initialPress);
        }
        else
        {
            GameLoop.persistant.SetSelectionInfoMessage("Plaform Angle\n" + "Swipe Button in any Direction.", true, _initialPress);
        }
        
        // Runs in both branches, unlike in the height and depth adjusters.
        GameLoop.persistant.tutorial_state_update(Tutorial.TutorialState_appearance_PlatformAngle);
    }

    /// <summary>
    /// Uses the same step as AdjustWaterDepth, applied to platform_object_origin, and advances no
    /// tutorial step.
    /// </summary>
    public void AdjustPlatformHeight(float _yChange, bool _initialPress)
    {
        platform_object_origin.transform.Translate(Vector3.up * (-_yChange / 100));

        if (link_model_to_platform_is_on)
        {
            for (int i = 0; i < GameLoop.persistant.modelData.Count; i++)
            {
                GameLoop.persistant.modelData[i].transform.Translate(Vector3.up * (-_yChange / 100));
            }
            //Show message that Model is linked to the platform
            GameLoop.persistant.SetSelectionInfoMessage("Platform + Body Height\n" + "Swipe Button Up or Down.", true, _initialPress);
        }
        else
        {
            GameLoop.persistant.SetSelectionInfoMessage("Platform Height\n" + "Swipe Button Up or Down.", true, _initialPress);
        }
        
    }

    /// <summary>
    /// Rolls about the platform's local up axis by _xChange/5 degrees, so _xChange 10 turns it 2
    /// degrees. Linked models use the same pivot and axis, and both branches show the same message.
    /// </summary>
    public void AdjustPlatformRotation(float _xChange, bool _initialPress)
    {
        platform_object_origin.transform.RotateAround(platform_object_origin.transform.position, platform_object_origin.transform.up, _xChange / 5);

        if (link_model_to_platform_is_on)
        {
            for (int i = 0; i < GameLoop.persistant.modelData.Count; i++)
            {
                GameLoop.persistant.modelData[i].transform.RotateAround(platform_object_origin.transform.position, platform_object_origin.transform.up, _xChange / 5);
            }
            //Show message that Model is linked to the platform
            GameLoop.persistant.SetSelectionInfoMessage("Platform Roll\n" + "Swipe Button in any Direction.", true, _initialPress);
        }
        else
        {
            GameLoop.persistant.SetSelectionInfoMessage("Platform Roll\n" + "Swipe Button in any Direction.", true, _initialPress);
        }
        
        GameLoop.persistant.tutorial_state_update(Tutorial.TutorialState_appearance_PlatformRotate);
    }

    /// <summary>
    /// Loops over every entry in platformName and platformCreditSlug, which include the water, so
    /// the water entry and all surfaces are credited.
    /// </summary>
    public void AddCreditButtons()
    {
        for (int i = 0; i < platformCreditSlug.Count; i++)
        {
            // Name and index are set before PlatformCredit because credit_add reads them; the
            // index counts water too, so it matches the position in platformName.
            tempCreditName = platformName[i];
            tempCreditIndex = i;
            PlatformCredit(platformCreditSlug[i]);
        }
    }

    /// <summary>
    /// Sends credit type 2 with the current entry's name and index; the two branches differ only in
    /// the fourth argument, which equals _customDescription.
    /// </summary>
    public void credit_add(bool _customDescription, string _creator, string _linkURL)
    {
        if (_customDescription)
        {
            GameLoop.persistant.guiManager.AddCreditButton(2, tempCreditName, true, _creator, _linkURL, tempCreditIndex);
        }
        else
        {
            GameLoop.persistant.guiManager.AddCreditButton(2, tempCreditName, false, _creator, _linkURL, tempCreditIndex);
        }
    }

    /// <summary>
    /// Maps a slug to its credit. Slugs with no case, such as hardwood, carpet, sand, cliff,
    /// sandyellow and sandred, add no credit button.
    /// </summary>
    public void PlatformCredit(string _platslug)
    {
        switch (_platslug)
        {
            case "grass":
                credit_add(false, "LowlyPoly", "https://www.assetstore.unity3d.com/#!/content/78552?aid=AFFILIATE_ID");
                break;
            case "mud":
                credit_add(false, "Artificial Creations", "https://www.assetstore.unity3d.com/#!/content/32868?aid=AFFILIATE_ID");
                break;
            case "crackedearth":
                credit_add(false, "Artificial Creations", "https://www.assetstore.unity3d.com/#!/content/32868?aid=AFFILIATE_ID");
                break;
            case "tile":
                credit_add(false, "Mixaill", "https://www.assetstore.unity3d.com/#!/content/71671?aid=AFFILIATE_ID");
                break;
            case "dirt":
                credit_add(false, "MalberS Animations", "https://www.assetstore.unity3d.com/#!/content/79902?aid=AFFILIATE_ID");
                break;
            case "sandwhite":
                credit_add(false, "Example Texture Artist", "https://assetstore.unity.com/packages/2d/textures-materials/floors/sea-beach-vol-3-materials-photoscanned-94883?aid=AFFILIATE_ID");
                break;
            case "sandorange":
                credit_add(false, "Example Texture Artist", "https://assetstore.unity.com/packages/2d/textures-materials/floors/sea-beach-vol-3-materials-photoscanned-94883?aid=AFFILIATE_ID");
                break;
            case "roots":
                credit_add(false, "Artificial Creations", "https://www.assetstore.unity3d.com/#!/content/29432?aid=AFFILIATE_ID");
                break;
            case "ice":
                credit_add(false, "Nature Manufacture", "https://assetstore.unity.com/packages/vfx/shaders/ice-world-83543?aid=AFFILIATE_ID");
                break;
            case "snow":
                credit_add(false, "Nature Manufacture", "https://assetstore.unity.com/packages/2d/textures-materials/floors/winter-ground-pack-54301?aid=AFFILIATE_ID");
                break;
            case "icebergs":
                credit_add(false, "Nature Manufacture", "https://assetstore.unity.com/packages/vfx/shaders/ice-world-83543?aid=AFFILIATE_ID");
                break;
            case "greyrocks":
                credit_add(false, "Artificial Creations", "https://www.assetstore.unity3d.com/#!/content/32868?aid=AFFILIATE_ID");
                break;
            case "rocky":
                credit_add(false, "Artificial Creations", "https://www.assetstore.unity3d.com/#!/content/32868?aid=AFFILIATE_ID");
                break;
            case "leafy":
                // Entries that pass true give a full sentence of credit text where the other
                // entries give a creator name.
                credit_add(true, "Repeating texture created from " + "'" + "Two Green Leaves" + "'" + " from " +
                    "http://www.photos-public-domain.com", "http://www.photos-public-domain.com/2012/04/26/two-green-leaves/");
                break;
            case "deadleaves":
                credit_add(true, "Repeating texture created from " + "'" + "Dead Leaves Texture" + "'" + " from " +
                    "http://www.photos-public-domain.com", "http://www.photos-public-domain.com/2017/05/04/dead-leaves-texture/");
                break;
            case "bark":
                credit_add(true, "Repeating texture created from " + "'" + "Bark Texture" +
                    "'" + " from " + "http://www.photos-public-domain.com", "http://www.photos-public-domain.com/2012/03/05/bark-texture/");
                break;
            case "ferngrass":
                credit_add(false, "Animation Wizard", "https://assetstore.unity.com/packages/3d/characters/creatures/dinosaur-allosaurus-high-quality-animated-32836?aid=AFFILIATE_ID");
                break;
            case "water":
                credit_add(true, "Created by Elix Inc.", "https://assetstore.unity.com/packages/vfx/shaders/water-utils-83674?aid=AFFILIATE_ID");
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Common set that every scene Load method starts with; water is added first, so it sits at
    /// index 0 of the parallel lists and gets type-1 button 0.
    /// </summary>
    public void LoadTypicalPlatforms()
    {
        //Surface Platform --------------------------------
        AddPlatform(1, "water", "Water");
        AddPlatform(0, "grass", "Grass");
        AddPlatform(0, "dirt", "Dirt");
        AddPlatform(0, "hardwood", "Desktop");
        AddPlatform(0, "tile", "Tile");
    }

    public void LoadDinosaur()
    {
        // Start state is surface on with ID 5 and water off; nothing changes in the scene until
        // ApplyPlatformSettings runs.
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "ferngrass", "Fern Grass");
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "rocky", "Rocky");
        AddPlatform(0, "greyrocks", "Grey Rocks");
        AddPlatform(0, "roots", "Roots");
        // A slug without a credit case, such as cliff, still gets a button but no credit entry.
        AddPlatform(0, "cliff", "Cliff");
    }

    public void LoadPet()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "carpet", "Carpet");
    }

    public void LoadEagle()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
    }

    public void LoadHuman()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "sand", "Sand");
    }

    public void LoadCrocodile()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "mud", "Mud");
        AddPlatform(0, "rocky", "Rocky");
    }

    public void LoadPark()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "sandwhite", "White Sand");
        AddPlatform(0, "roots", "Roots");
    }

    public void LoadJungle()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
    }

    public void LoadHorse()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "mud", "Mud");
        AddPlatform(0, "roots", "Roots");
    }

    public void LoadAfrica()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "mud", "Mud");
    }

    public void LoadForest()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "rocky", "Rocky");
        AddPlatform(0, "mud", "Mud");
        AddPlatform(0, "roots", "Roots");
    }

    public void LoadDesert()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "sandwhite", "White Sand");
        AddPlatform(0, "sandyellow", "Yellow Sand");
        AddPlatform(0, "sandorange", "Orange Sand");
        AddPlatform(0, "sandred", "Red Sand");
    }

    public void LoadGecko()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "leafy", "Leafy");
        AddPlatform(0, "deadleaves", "Dead Leaves");
        AddPlatform(0, "bark", "Bark");
    }

    public void LoadTurtle()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "mud", "Mud");
        AddPlatform(0, "rocky", "Rocky");
        AddPlatform(0, "sand", "Sand");
    }

    public void LoadTortoise()
    {
        // LoadTurtle already sets the same start state, so repeating SetStartingGround afterwards
        // changes nothing, and this scene gets the Turtle surfaces.
        LoadTurtle();
        SetStartingGround(true, 5, false);
    }

    public void LoadOcean()
    {
        SetStartingGround(true, 5, false);
        LoadTypicalPlatforms();
        AddPlatform(0, "crackedearth", "Cracked Earth");
        AddPlatform(0, "sand", "Sand");
        AddPlatform(0, "snow", "Snow");
        AddPlatform(0, "ice", "ice");
    }

    
}
