/*
 * Holds one mannequin's catalog data, showcase camera and pose settings and purchase state, and
 * passes unlock decisions on to the model's sibling components. SetReferences finds ModelMove,
 * ModelAnimator, ModelSkins and ModelAdjustableFeatures on the same GameObject and hands each of
 * them this ModelData. GatherMainInfo then copies the selected mannequin's values from
 * GlobalInfo's static fields, builds the purchase ID and reads the saved purchase flag.
 * UpdateMannequinLockStatus uses the app type, subscription, coin and per-mannequin ownership to
 * choose Full or Default unlocks. SaveOriginalPosition and LoadOriginalPosition form a one-slot
 * store of transform, bones and animation clip, so a pose can be changed and later restored.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class ModelData : MonoBehaviour
{
    
    /// ==== DATABASE INFORMATION ====
    // Changed When GlobalInfo OnSelect Exclusivtly

    private int mannequinVersion;
    private string mannequinName; // Yellow Ph.D. Man
    private string mannequinSlug; // phdman
    private string mannequinPrefabSlug;  // phDManSK2
    private bool mannequinUsesAssetBundle; // If using an asset bundle
    private string mannequinAssetBundleSlug; //a Prefab if using an asset bundle


    // @ Feature: Bundle Features
    //  Bundle of purchases throughout the app like desk.
    // @ Value: [-1 is off] [0 - n is the list of app features related to model]
    public int mannequinAssetBundleIndex; 

    // @ Feature: Credits for created 3D Model
    private string mannequinCreditCreatedBy;
    private string mannequinCreditLink;


    //List All info Here
    private string folderMannequinName;

    /// <summary>
    /// Stored by SetDefaultLightIntensity and returned by the matching getters. They stay 0 until
    /// that setter runs.
    /// </summary>
    private float default_light_0_intensity;
    private float default_light_1_intensity;
    private float default_light_2_intensity;
    private float default_light_3_intensity;

    // Internal Scripts
    public Gameplay gamePlay;

    /// <summary>
    /// These are assigned by SetReferences through GetComponent. Until then they are null, so
    /// unlock, save or showcase calls made earlier throw a NullReferenceException.
    /// </summary>
    public ModelMove modelMove;
    public ModelAnimator modelAnim;
    public ModelSkins modelSkins;
    public ModelAdjustableFeatures modelAdjFeat;

    // Origin for the Default Sizing [Set From GlobalInfo]
    public GameObject modelOrigin;

    
    public int modelIndex;// Local Reference in Models To Avoid Strings

    //spawncategory
    public const int Free = 0; // 0
    public const int Lever = 1; // 1
    public const int Distance = 2; // 2

    // Static Show Case Default
    private Vector3 mannequinDefaultPosition;
    private Quaternion mannequinDefaultRotation;
    /// <summary>
    /// Normalised frame position passed to ModelAnimator.SetAnimationFrame by
    /// SetShowcaseAnimationFrame.
    /// </summary>
    private float mannequinShowcaseFrame = 0.5f;
    private Vector3 mannequinShowcasePosition = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// SetPositionRotationToShowcase applies these as absolute world values: the model goes to the
    /// world origin, turned -90 degrees about Y.
    /// </summary>
    private Quaternion mannequinShowcaseRotation = Quaternion.Euler(new Vector3(0f, (-90.0f), 0f));

    // Standard Mannequin Animation
    private int mannequinShowcaseClip;

    // AnimEnd
    private string showcaseSalescopyAnimations_Full;
    private string showcaseSalescopySkins_Full;

    // Default Background
    private int defaultBackgroundType = 0; //material, environment
    /// <summary>
    /// Both background values are replaced by SetDefaultBackground and read back only through their
    /// getters.
    /// </summary>
    private int defaultBackgroundID = 0; // 0 is standard 

    // Camera Showcases [Main] Menu
    private Vector3 cameraShowcaseMain_Position = new Vector3(-16.41f, 5.15f, 9.09f);// standard position
    /// <summary>
    /// No setter in this class writes the main-menu camera values, so their getters always return
    /// these initial values.
    /// </summary>
    private Quaternion cameraShowcaseMain_Rotation = Quaternion.Euler(new Vector3(12.73f, 123.400f, 0f));
    private float cameraShowcaseMain_FOV = 11.1f;

    //Camera Animation Showcase
    private Vector3 camera_showcase_animations_position = new Vector3(-49.7f, 13.6f, 31.2f);
    /// <summary>
    /// These animation-showcase defaults apply until SetCameraShowcaseAnimations replaces them. The
    /// skins values below work the same way with SetCameraShowcaseSkins.
    /// </summary>
    private Quaternion camera_showcase_animations_rotation = Quaternion.Euler(new Vector3(12.467f, 121.812f, 0f));
    private float camera_showcase_animations_fov = 3.5f;

    //Camera Skins Showcase
    private Vector3 camera_showcase_skins_position = new Vector3(-49.7f, 13.6f, 31.2f);
    private Quaternion camera_showcase_skins_rotation = Quaternion.Euler(new Vector3(12.485f, 122.094f, 0f));
    private float camera_showcase_skins_fov = 1.9f;


    //IAP Mannequin Full
    private string purchaseID_Full;
    //Database Availability
    private bool iAP_mannequinOwns_Full = false;
    /// <summary>
    /// Copied from GlobalInfo by GatherMainInfo. When it is true, CheckMannequinIAPStatus_Full
    /// counts the mannequin as owned without looking at PlayerPrefs.
    /// </summary>
    private bool iAP_mannequinIAP_Full_IsFree = false;
    private string mannequinImage_Full;
    

    public void SetShowcaseAnimationClip()
    {
        modelAnim.SetAnimationCurrentClip(mannequinShowcaseClip);
    }

    public void SetShowcaseAnimationFrame()
    {
        modelAnim.SetAnimationFrame(mannequinShowcaseFrame);
    }

    public bool GetiAP_mannequinOwns_Full()
    {
        return iAP_mannequinOwns_Full;
    }

    public bool GetiAP_mannequinIAP_Full_IsFree()
    {

        return iAP_mannequinIAP_Full_IsFree;
    }

    /// ==== IMAGE ASSETS ====

    // img_skin_[modelSlug]_[skinoption1ID]
    public string GetSkinThumbName()
    {
        // Example: with slug "phdman" and skin option 1 ID 3, the result is "img_skin_phdman_3".
        return "img_skin_" + mannequinSlug + "_" + modelSkins.GetSkinOption1ID();
    }

    /// <summary>
    /// img_modelslug_(basic)_(img_)[DATETIME] 
    /// </summary>
    public string GetMannequinThumbnailName()
    {
        // A skin option 1 ID of exactly 1 selects "_basic", and every other ID selects "_full".
        // The date format adds its own leading underscore after the "_" separator, so the name
        // reads "img_phdman_basic__" followed by year-month-day, "_" and a 12-hour hh-mm-ss time.
        if (modelSkins.GetSkinOption1ID() == 1)
        {
            return "img_" + mannequinSlug + "_basic" + "_" + DateTime.Now.ToString("_yyyy-MM-dd_") + DateTime.Now.ToString("hh-mm-ss");
        }

        return "img_" + mannequinSlug + "_full" + "_" + DateTime.Now.ToString("_yyyy-MM-dd_") + DateTime.Now.ToString("hh-mm-ss");
    }

    /// <summary>
    /// img_modelslug_basic
    /// </summary>
    public string GetFinalMannequinThumbnailName()
    {
        // Same basic/full choice as GetMannequinThumbnailName but without a timestamp, so repeated
        // calls for the same slug and skin return the same name.
        if (modelSkins.GetSkinOption1ID() == 1)
        {
            return "img_" + mannequinSlug + "_basic";
        }

        return "img_" + mannequinSlug + "_full";
    }

    /// <summary>
    /// mannequinName_option1alpha_[2018-01-10_20-52-18][4]
    /// </summary>
    public string GetSkinThumbnailName()
    {
        // The counter is incremented before use, so the first name ends in 1. It is appended
        // straight after the seconds with no separator: seconds "18" and counter 4 give "...-184".
        // A space comes before the date part, e.g. "Yellow Ph.D. Man_3 _" followed by the date.
        saveThumbnailCounter++;
        return mannequinName + "_" + modelSkins.GetSkinOption1ID() + " " + DateTime.Now.ToString("_yyyy-MM-dd_") + DateTime.Now.ToString("hh-mm-ss") + saveThumbnailCounter;
    }


    #region Unlocks
    /// <summary>
    /// Each app type resolves to one of three outcomes: Full unlocks on all three components,
    /// Default unlocks, or the per-mannequin purchase check. In the two rewarded-ads subscription
    /// types, coins and subscription are tested in opposite order, but either flag alone leads to
    /// Full. An app type not listed here only logs an error and leaves every lock as it was.
    /// </summary>
    public void UpdateMannequinLockStatus()
    {
        Debug.Log("Updating Mannequin Lock Status");
        
        // A subscription unlocks everything. Without one, this mannequin's own full purchase
        // decides.
        if (AppData.appData.appType == Constants.AppType_MannequinFull_DLC_SUB) // can lock
        {
            if (AppData.appData.iAPOwn_Subscription)
            {
                modelSkins.UnlockMannequinSkins_Full();
                modelAnim.UnlockAnimationButtons_Full();
                modelAdjFeat.UnlockAdjustableFeatures_Full();
            }
            else
            {
                CheckMannequinSpecificInAppPurchases();
            }
            
        }
        else if (AppData.appData.appType == Constants.AppType_MannequinFull_DLC_SUB_RewardedAds) // can lock
        {
            // Coin use takes priority here. The subscription is checked only when coins are not in
            // use.
            if (AdsMaster.adsMaster.GetUserIsUsingCoins())
            {
                modelSkins.UnlockMannequinSkins_Full();
                modelAnim.UnlockAnimationButtons_Full();
                modelAdjFeat.UnlockAdjustableFeatures_Full();

            }
            else
            {
                if (AppData.appData.iAPOwn_Subscription)
                {
                    modelSkins.UnlockMannequinSkins_Full();
                    modelAnim.UnlockAnimationButtons_Full();
                    modelAdjFeat.UnlockAdjustableFeatures_Full();
                }
                else
                {
                    CheckMannequinSpecificInAppPurchases();
                }
            }
            
        }
        else if (AppData.appData.appType == Constants.AppType_Free_With_ADS) // cant lock
        {
            // App types that cannot lock content always unlock Full, whatever the purchase flags
            // say.
            modelSkins.UnlockMannequinSkins_Full();
            modelAnim.UnlockAnimationButtons_Full();
            modelAdjFeat.UnlockAdjustableFeatures_Full();
        }
        else if (AppData.appData.appType == Constants.AppType_NewAggregate_NoSubscription) // cant lock
        {
            modelSkins.UnlockMannequinSkins_Full();
            modelAnim.UnlockAnimationButtons_Full();
            modelAdjFeat.UnlockAdjustableFeatures_Full();

        }
        else if (AppData.appData.appType == Constants.AppType_OldFullVersion_RewardedAds) // can lock
        {

            if (AdsMaster.adsMaster.GetUserIsUsingCoins())
            {
                modelSkins.UnlockMannequinSkins_Full();
                modelAnim.UnlockAnimationButtons_Full();
                modelAdjFeat.UnlockAdjustableFeatures_Full();
            }
            else
            {
                // This type checks only the old full-version purchase, never this mannequin's own
                // iAP_mannequinOwns_Full flag.
                if (AppData.appData.iAPOwn_OldFullVersion)
                {
                    modelSkins.UnlockMannequinSkins_Full();
                    modelAnim.UnlockAnimationButtons_Full();
                    modelAdjFeat.UnlockAdjustableFeatures_Full();
                }
                else
                {
                    modelSkins.UnlockMannequinSkins_Default();
                    modelAnim.UnlockAnimationButtons_Default();
                    modelAdjFeat.UnlockAdjustableFeatures_Default();
                }
            }
        }
        else if (AppData.appData.appType == Constants.AppType_Subscription_DLC_RewardedAds) // can lock
        {
            // The same outcome as the coins-first branch above, with the subscription tested
            // first.
            if (AppData.appData.iAPOwn_Subscription)
            {
                modelSkins.UnlockMannequinSkins_Full();
                modelAnim.UnlockAnimationButtons_Full();
                modelAdjFeat.UnlockAdjustableFeatures_Full();
            }
            else
            {
                if (AdsMaster.adsMaster.GetUserIsUsingCoins())
                {
                    modelSkins.UnlockMannequinSkins_Full();
                    modelAnim.UnlockAnimationButtons_Full();
                    modelAdjFeat.UnlockAdjustableFeatures_Full();
                }
                else
                {
                    modelSkins.UnlockMannequinSkins_Default();
                    modelAnim.UnlockAnimationButtons_Default();
                    modelAdjFeat.UnlockAdjustableFeatures_Default();
                }
            }
        }
        else
        {
            // Leaves the skins, animations and adjustable features in whatever lock state they
            // already had.
            Debug.LogError("Warning Purchase Contingency Unaccounted for");
        }
    }


    /// <summary>
    /// Reads the flag set by CheckMannequinIAPStatus_Full or UserPurchasedFull. If GatherMainInfo
    /// has not run, the flag is still false and Default unlocks are applied.
    /// </summary>
    public void CheckMannequinSpecificInAppPurchases()
    {
        if (iAP_mannequinOwns_Full)
        {
            modelSkins.UnlockMannequinSkins_Full();
            modelAnim.UnlockAnimationButtons_Full();
            modelAdjFeat.UnlockAdjustableFeatures_Full();
        }
        else
        {
            modelSkins.UnlockMannequinSkins_Default();
            modelAnim.UnlockAnimationButtons_Default();
            modelAdjFeat.UnlockAdjustableFeatures_Default();
        }
    }
    
    #endregion


    /// ==== SET VALUES FROM GLOBAL INFO ====

    public void SetOrigin(GameObject _origin)
    {
        modelOrigin = _origin;
    }

    /// <summary>
    /// Must run before GatherMainInfo's callers, SetDefaultValues and any unlock or save method,
    /// because those use the components found here. If a component is missing, GetComponent returns
    /// null and SetModelData then throws.
    /// </summary>
    public void SetReferences(int _modelIndex, int _assetBundleIndex, Gameplay _gPlay)
    {
        modelIndex = _modelIndex;
        mannequinAssetBundleIndex = _assetBundleIndex;
        gamePlay = _gPlay;

        modelMove = gameObject.GetComponent<ModelMove>();
        modelAnim = gameObject.GetComponent<ModelAnimator>();
        modelSkins = gameObject.GetComponent<ModelSkins>();
        modelAdjFeat = gameObject.GetComponent<ModelAdjustableFeatures>();

        // GetComponent on the own GameObject returns the first ModelData there, which is normally
        // this instance. Each sibling therefore receives a reference back to this component.
        SetModelData(gameObject.GetComponent<ModelData>());
    }

    public void SetModelData(ModelData _mdata)
    {
        modelMove.SetReferences(_mdata);
        modelAnim.SetReferences(_mdata);
        modelSkins.SetReferences(_mdata);
        modelAdjFeat.SetReferences(_mdata);
    }


    public void SetDefaultValues()
    {
        // Needs modelAnim from SetReferences and mannequinName from GatherMainInfo. A null name
        // concatenates as empty text. Example: 12 animations for "Yellow Ph.D. Man" ends "Viewing
        // all 12 animations for Yellow Ph.D. Man."
        showcaseSalescopyAnimations_Full = "Use a list of natural movements and actions that will help you get the pose you want to draw fast. " +
            "\n\n" +
            "Viewing all " + modelAnim.GetNumberOfAnimations() + " animations for " + mannequinName + ".";

        showcaseSalescopySkins_Full = "Use Skins to achieve a greater level of detail, accuracy, and realism. " +
            "\n\n" +
            "Viewing all skins for " + mannequinName + ".";
    }

    public string GetshowcaseSalescopyAnimations_Full()
    {
        return showcaseSalescopyAnimations_Full;
    }
    public string GetSalesCopyForSkin_Full()
    {
        return showcaseSalescopySkins_Full;
    }



   
    /// <summary>
    /// Only stores the offset. The rotation arguments are Euler degrees. Nothing moves until
    /// ApplyModelPositionRotation runs.
    /// </summary>
    public void SetRelativeStartPosition(float _position_x = 0, float _posy = 0, float _posz = 0, bool _separator = false, float _rotation_x = 0, float _roty = 0, float _rotz = 0)
    {
        startPosition = new Vector3(_position_x, _posy, _posz);
        startRotation = Quaternion.Euler(new Vector3(_rotation_x, _roty, _rotz));
    }

    private Vector3 startPosition;
    private Quaternion startRotation;

    public void ApplyModelPositionRotation()
    {
        // The position offset is added in world space. Multiplying the rotation on the right turns
        // the model about its own current axes. Each call applies the offset again: with start
        // offset (0,2,0), a model at (1,0,0) moves to (1,2,0) and then to (1,4,0).
        transform.position += startPosition;
        transform.rotation *= startRotation;
    }


    /// <summary>
    /// Incremented only by GetSkinThumbnailName and never reset in this class, so it counts names
    /// for as long as this component exists.
    /// </summary>
    public int saveThumbnailCounter = 0;
    


    /// <summary>
    /// Must run while GlobalInfo holds this mannequin's selection, because every value is copied
    /// from its static fields at call time.
    /// </summary>
    public void GatherMainInfo()
    {
        
        mannequinVersion = GlobalInfo.mannequinVersion;
        mannequinName = GlobalInfo.mannequinName;
        mannequinSlug = GlobalInfo.mannequinSlug;
        folderMannequinName = GlobalInfo.folderMannequinName;
        mannequinPrefabSlug = GlobalInfo.mannequinPrefabSlug;
        mannequinUsesAssetBundle = GlobalInfo.mannequinUsesAssetBundle;
        mannequinAssetBundleSlug = GlobalInfo.mannequinAssetBundleSlug;
        

        // Example: with slug "phdman", the ID is the app's IAP prefix followed by "phdman_full".
        // The same string is the PlayerPrefs key read in CheckMannequinIAPStatus_Full.
        purchaseID_Full = (AppData.appData.appIAPComCompanyAppName + mannequinSlug + "_full");
        iAP_mannequinIAP_Full_IsFree = GlobalInfo.mannequinIAP_Full_IsFree;

        mannequinCreditCreatedBy = GlobalInfo.mannequinCreditCreatedBy;
        mannequinCreditLink = GlobalInfo.mannequinCreditLink;

        mannequinImage_Full = GlobalInfo.mannequinImage_Full;
       
        // Runs last because the check reads purchaseID_Full and iAP_mannequinIAP_Full_IsFree,
        // which are set above.
        CheckPlayerPrefsForIAPStatus();
    }

    public string GetPurchaseID_Full()
    {
        return purchaseID_Full;
    }

    public string GetmannequinCreditCreatedBy()
    {
        return mannequinCreditCreatedBy;
    }

    public string GetmannequinCreditLink()
    {
        return mannequinCreditLink;
    }

    public string GetmannequinImage_Full()
    {
        return mannequinImage_Full;
    }

    

    /// <summary>
    /// //Purchasing 
    /// </summary>
    public void CheckPlayerPrefsForIAPStatus()
    {
        CheckMannequinIAPStatus_Full();
    }

    /// <summary>
    /// Can only set the owned flag to true, never clear it. A missing key reads as 0, and only the
    /// stored value 1 counts as a purchase. Apps without the full-mannequin IAP treat every
    /// mannequin as owned.
    /// </summary>
    public void CheckMannequinIAPStatus_Full() //PlayerPrefs
    {
        if (AppData.appData.appContainsIAP_MannequinFull)
        {
            if (iAP_mannequinIAP_Full_IsFree)
            {
                iAP_mannequinOwns_Full = true;
            }
            else if (PlayerPrefs.GetInt(purchaseID_Full, 0) == 1)
            {
                iAP_mannequinOwns_Full = true;
            }
        }
        else
        {
            iAP_mannequinOwns_Full = true;
        }
    }

    /// <summary>
    /// Sets the in-memory flag and recomputes locks at once. Nothing is written to PlayerPrefs
    /// here, so the PlayerPrefs check alone will not carry this over to a fresh component.
    /// </summary>
    public void UserPurchasedFull()
    {
        iAP_mannequinOwns_Full = true;
        UpdateMannequinLockStatus();
    }

    /// <summary>
    /// Unlocks Full on all three components with no app-type or purchase check.
    /// </summary>
    public void Unlock_Full()
    {
        modelSkins.UnlockMannequinSkins_Full();
        modelAnim.UnlockAnimationButtons_Full();
        modelAdjFeat.UnlockAdjustableFeatures_Full();
    }
    /// int default_background_id, int default_background_type //FOR SOME THINGS THE BACKGROUND SHOULD MATCH THE MANNEQUIN IN SOME WAYS
    public void SetDefaultBackground(int _backgroundtype, int _backgroundID)
    {
        defaultBackgroundType = _backgroundtype;
        defaultBackgroundID = _backgroundID;

    }

    public void SetDefaultLightIntensity(float light0, float light1,float light2,float light3)
    {
        default_light_0_intensity = light0;
        default_light_1_intensity = light1;
        default_light_2_intensity = light2;
        default_light_3_intensity = light3;
    }

    /// <summary>
    /// Replaces the defaults used by the animation showcase getters. The rotation is built from
    /// Euler degrees.
    /// </summary>
    public void SetCameraShowcaseAnimations(float _posx, float _posy, float _posz, bool _nextisrotation, float _rotx, float _roty, float _rotz, bool _nextisfov, float _fov)
    {

        //Apply Position
        camera_showcase_animations_position = new Vector3(_posx, _posy, _posz);
        //Apply Rotation
        camera_showcase_animations_rotation = Quaternion.Euler(new Vector3(_rotx, _roty, _rotz));
        //Apply FOV
        camera_showcase_animations_fov = _fov;
    }

    public void SetCameraShowcaseSkins(float _posx, float _posy, float _posz, bool _nextisrotation, float _rotx, float _roty, float _rotz, bool _nextisfov, float _fov)
    {
        //Apply Position
        camera_showcase_skins_position = new Vector3(_posx, _posy, _posz);
        //Apply Rotation
        camera_showcase_skins_rotation = Quaternion.Euler(new Vector3(_rotx, _roty, _rotz));
        //Apply FOV
        camera_showcase_skins_fov = _fov;



    }

    



    /// <summary>
    /// Bones are saved through ModelMove and the current clip and frame through ModelAnimator, so
    /// LoadOriginalPosition can restore the full pose as well as the transform.
    /// </summary>
    public void SaveOriginalPosition()
    {
        // Only the first save is kept. Later calls do nothing until LoadOriginalPosition or
        // ClearOriginalPosition clears the flag.
        if (!savedOriginalPosition)
        {
            //save original pos and rot
            savedPosition = gameObject.transform.position;
            savedRotation = gameObject.transform.rotation;
            //save bones and clips
            modelMove.TempSaveBones();
            modelAnim.TempSaveClipAndFrame();

            // Set only after every part is stored, which makes later calls skip the save.
            savedOriginalPosition = true;
        }
    }


    /// <summary>
    /// Guards the one-slot store. While it is true, the saved data is kept and the load methods
    /// have something to restore.
    /// </summary>
    bool savedOriginalPosition = false;
    Vector3 savedPosition;
    Quaternion savedRotation;

    /// <summary>
    /// Restores only the transform and keeps the flag, so it can run repeatedly and a later
    /// LoadOriginalPosition still restores bones and clip.
    /// </summary>
    public void LoadPositionOnly()
    {
        if (savedOriginalPosition)
        {
            gameObject.transform.position = savedPosition;
            gameObject.transform.rotation = savedRotation;
        }
        
    }


    /// <summary>
    /// Restores transform, bones and clip, then clears the flag. A second call does nothing until
    /// SaveOriginalPosition stores a new pose.
    /// </summary>
    public void LoadOriginalPosition()
    {
        if (savedOriginalPosition)
        {
            gameObject.transform.position = savedPosition;
            gameObject.transform.rotation = savedRotation;

            modelMove.TempLoadBones();
            modelAnim.TempLoadClipAndFrame();

            savedOriginalPosition = false;
        }
        
    }

    // Ends the save without restoring it, so the next SaveOriginalPosition stores the pose of that moment.
    public void ClearOriginalPosition()
    {
        savedOriginalPosition = false;
    }

    public void SetPositionRotationToShowcase()
    {
        // Absolute world placement. It ignores modelOrigin and any start offset applied earlier.
        gameObject.transform.position = mannequinShowcasePosition;
        gameObject.transform.rotation = mannequinShowcaseRotation;
    }

    public int GetDefaultBackgroundType()
    {
        return defaultBackgroundType;
    }

    public int GetDefaultBackgroundID()
    {
        return defaultBackgroundID;
    }
    
    public bool GetUsesAssetBundle()
    {
        return mannequinUsesAssetBundle;
    }

    public string GetAssetBundleSlug()
    {
        return mannequinAssetBundleSlug;
    }

    public string GetPrefabSlug()
    {
        return mannequinPrefabSlug;
    }

    public int GetMannequinVersion()
    {
        return mannequinVersion;
    }

    /// <summary>
    /// These return the initial values, because nothing in this class changes the main-menu camera.
    /// </summary>
    public Vector3 GetShowcaseMainPosition()
    {
        return cameraShowcaseMain_Position;
    }

    public Quaternion GetShowcaseMainRotation()
    {
        return cameraShowcaseMain_Rotation;
    }

    public float GetShowcaseMainFOV()
    {
        return cameraShowcaseMain_FOV;
    }


    public Vector3 GetShowcaseAnimationPosition()
    {
        return camera_showcase_animations_position;
    }

    public Quaternion GetShowcaseAnimationRotation()
    {
        return camera_showcase_animations_rotation;
    }

    public float GetShowcaseAnimationFOV()
    {
        return camera_showcase_animations_fov;
    }

    
    public Vector3 GetShowcaseSkinPosition()
    {
        return camera_showcase_skins_position;
    }

    public float GetShowcaseSkinFOV()
    {
        return camera_showcase_skins_fov;
    }

    public Quaternion GetShowcaseSkinRotation()
    {
        return camera_showcase_skins_rotation;
    }


    /// ==== RETREIVE INFORMAITON ====
    public string GetmannequinName()
    {
        return mannequinName;
    }

    public string GetmannequinSlug()
    {
        return mannequinSlug;
    }

    public string GetFolderOfMannequinName()
    {
        return folderMannequinName;
    }

    /// <summary>
    /// Each light getter returns 0 until SetDefaultLightIntensity has run.
    /// </summary>
    public float GetDefaultLight0Intensity()
    {
        return default_light_0_intensity;
    }

    public float GetDefaultLight1Intensity()
    {
        return default_light_1_intensity;
    }

    public float GetDefaultLight2Intensity()
    {
        return default_light_2_intensity;
    }

    public float GetDefaultLight3Intensity()
    {
        return default_light_3_intensity;
    }
}
