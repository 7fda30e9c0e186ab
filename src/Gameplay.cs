/*
 * Builds and restores the mannequin posing scene on its first frame, and writes it back into the
 * shared Game.current record when saved. On startup it instantiates one mannequin per saved
 * character, either from an asset bundle on disk or from Resources. It then loads either the saved
 * state (transforms, skins, animation, bones, camera, lights, background, platform, grid) or fixed
 * defaults, and hands control to GameLoop. Saving first rebuilds Game.current from the live
 * models, copies scene state into it and starts a coroutine that captures a 128x128 thumbnail.
 * When the thumbnail is done, the coroutine resumes the GUI according to an integer save type.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

//###################################################################################

public class Gameplay : MonoBehaviour
{
    //********* Declarations and Definitions *********

    //Character List
    List<ModelData> model = new List<ModelData>();
    /// <summary>
    /// Filled by SetStartingPositions and read by index i in LoadSceneData, so there must be at
    /// least one entry per character in Game.current.models.
    /// </summary>
    List<Vector3> startPosition = new List<Vector3>();
    List<Quaternion> startRotation = new List<Quaternion>();
    
    //Player Prefab
    public GameObject player;


    //Game State Controller
    public GameLoop gameLoop;
    


    //Lights
    public LightControl directionalLight0;
    /// <summary>
    /// Both directional and point lights map in order to Game.current.light_0 through light_3 in
    /// every load and save method below.
    /// </summary>
    public LightControl directionalLight1;
    public LightPointControl pointLight0;
    public LightPointControl pointLight1;

    /// <summary>
    /// Cached in Update from GameLoop.persistant rather than assigned in the inspector, so they are
    /// null until the first Update has run.
    /// </summary>
    private GridControl gridControl;
    private PlatformControl platformControl;
    private BackgroundControl backgroundControl;

    public int current_model_type;
    
    //Temp variables for saving
    private float GetTempV() { return temp_v; }
    /// <summary>
    /// Output targets for Color.RGBToHSV in SaveLights; the hue and saturation are copied into the
    /// save, and the value is not kept.
    /// </summary>
    private float temp_h;
    private float temp_s;
    private float temp_v;
    /// <summary>
    /// Appended to each save timestamp and cycled through 0..9, so saves made within the same
    /// second get different names.
    /// </summary>
    private int saveStateCounter = 0;

    //Screenshot Capture 
    private Texture2D temporary_screenshot;
    /// <summary>
    /// Overwritten on every capture; the thumbnail texture created by the latest capture is also
    /// the one turned into thumbSprite for saveType 0.
    /// </summary>
    private Texture2D thumbnail_texture;
    private string test_path;
    private int thumbnail_width;
    private int thumbnail_height;
    //----------

    //Initial Load Check
    bool startUp = false;

    //Reloading State
    bool reloadingScene = false;
    
    /// <summary>
    /// Holds the path of the latest bundle file loaded, in the form
    /// persistentDataPath/slug_assetbundle.
    /// </summary>
    private string tempFile;
    /// <summary>
    /// Index into AppData.appData.assetBundles, passed on to each ModelData; it is set to -1 once
    /// before the model loop.
    /// </summary>
    private int assetBundleIndex = 0;
    private bool loadNewAssetBundle;

    public string currentMannequinSlug;
    
    /// <summary>
    /// Not read or written by the code shown here.
    /// </summary>
    private int mannequinIndex = 0;
    
    /// <summary>
    /// Side of the largest centered square that fits the screen, plus its lower-left corner, used
    /// to crop the thumbnail.
    /// </summary>
    private int smallestScreenDimension;
    private int screenshotStartingPointX;
    private int screenshotStartingPointY;

    /// <summary>
    /// Screen pixels per thumbnail pixel along each axis.
    /// </summary>
    private float smallestScreenDimensionMultiplyer;
    Sprite thumbSprite;

    void Start()
    {
        // Registers GameLoop's persistent instance; the real setup waits for the first Update,
        // which reads GameLoop.persistant.
        gameLoop.SetPersistant();
        
        startUp = true;
    }

    void Update()
    {
        // One-shot guard: the flag is cleared at once, so this block runs only on the first Update
        // after Start.
        if (startUp == true)
        {
            startUp = false;

            // These controllers live on GameLoop.persistant, so SetPersistant in Start must
            // already have run.
            gridControl = GameLoop.persistant.gridControl;
            platformControl = GameLoop.persistant.platformControl;
            backgroundControl = GameLoop.persistant.backgroundControl;

            gridControl.SetDefaults();

            GameLoop.persistant.guiManager.SetReferences();
            GameLoop.persistant.guiManager.DeactivateUnusedButtons();

            Debug.Log("Step 1");
            AdsMaster.adsMaster.StartCheckIfHaveCoins();
            // Empties the model list before LoadSceneData adds one ModelData per character, so
            // model[i] lines up with Game.current.models[i].
            model.Clear();
            
            Debug.Log("Step 2");
            // Positions must exist before LoadSceneData, which reads startPosition[i] and
            // startRotation[i] for each instantiated mannequin.
            SetStartingPositions();
            Debug.Log("Step 3");
            LoadSceneData();
            Debug.Log("Step 4");
        }
    }

    //Used from the ModelLoad.cs script, referenced by function in GameLoop called ReStartScene
    public void ReLoadScene()
    {
        Debug.Log("Reloading Scene and Loading saved");
        // With this flag set, LoadSceneData skips instantiation and reuses the ModelData already
        // held in the model list, so that list must still match Game.current.models.
        reloadingScene = true;
        LoadSceneData();
    }

    private void LoadSceneData()
    {
        // Only a fresh start instantiates mannequins and builds platform and background buttons;
        // both paths then run the load or default branch below.
        if (reloadingScene == false)
        {
            //Instantiate player at start positions
            assetBundleIndex = -1;
            
            // One mannequin per saved character, in order; the ModelData added for index i is
            // addressed as model[i] by every later loop.
            for(int i = 0; i < Game.current.models.Count; ++i)
            {
                currentMannequinSlug = Game.current.models[i].mannequinSlug;
                // needed for player.GetComponent<ModelData>().SetReferences(assetBundleSlug) below
                AppData.appData.GetMainInfo(currentMannequinSlug); 
                
                
                //Mannequin assetBundleSlug is assigned in the AppData here
                if (GlobalInfo.mannequinUsesAssetBundle == true)
                {
                    loadNewAssetBundle = true;

                    // The search has no early exit, so if a slug appears more than once the last
                    // matching index is kept.
                    for (int j = 0; j < AppData.appData.assetBundleSlug.Count; ++j)
                    {
                        if (GlobalInfo.mannequinSlug == AppData.appData.assetBundleSlug[j])
                        {
                            assetBundleIndex = j;
                            loadNewAssetBundle = false;
                        }
                    }
                    
                    if (loadNewAssetBundle == true)
                    {
                        // A slug with no bundle yet gets its bundle appended, and the index is
                        // set to point at that new entry, which lands at the current end of the
                        // bundle list.
                        assetBundleIndex = AppData.appData.assetBundles.Count;
                        
                        //Loading the mannequin's asset bundle from the persistent data path
                        tempFile = Application.persistentDataPath + "/" + GlobalInfo.mannequinSlug + "_assetbundle";
                        
                        AppData.appData.assetBundles.Add(AssetBundle.LoadFromFile(tempFile));
                        AppData.appData.assetBundleSlug.Add(GlobalInfo.mannequinSlug);
                    }
                    
                    // Loads the prefab from the chosen bundle by its prefab slug, then replaces
                    // the player reference with the scene instance.
                    player = AppData.appData.assetBundles[assetBundleIndex].LoadAsset<GameObject>(GlobalInfo.mannequinPrefabSlug);
                    
                    // Example: with two characters, i = 1 places this one at (0, 0, -1) facing a Y
                    // rotation of -90 degrees.
                    player = Instantiate(player, startPosition[i], startRotation[i]);
                }
                else
                {
                    // Non-bundle mannequins come from Resources at Mannequins/<folder
                    // name>AssetBundle/Prefab/<prefab slug>.
                    player = Instantiate(Resources.Load("Mannequins/" + GlobalInfo.folderMannequinName + "AssetBundle/Prefab/"+GlobalInfo.mannequinPrefabSlug), startPosition[i], startRotation[i]) as GameObject;
                }
                
                // The instantiated prefab must carry a ModelData component, as every model[i] call
                // below relies on it.
                model.Add(player.GetComponent<ModelData>());
                
                // Gives the model its own index, the bundle index and this Gameplay, so the model
                // can call back into this component.
                model[i].SetReferences(i, assetBundleIndex, GetComponent<Gameplay>());
                model[i].name = "model_" + currentMannequinSlug;
                model[i].GatherMainInfo();
                
                AppData.appData.SetAllReferences_LoadAllData(model[i].gameObject);
                
                //Assiging controllers for each mannequin instantiated
                GameLoop.persistant.SetModelReferences(model[i]); 
                
                //Hide all the colliders so they don't get in the way
                model[i].modelMove.HideAllColliders();
            }

            // Runs after the loop, once every model has been registered with GameLoop through
            // SetModelReferences.
            GameLoop.persistant.SetStartingValues();
            
            //Platform Buttons
            platformControl.CreatePlatformButtons();
            backgroundControl.CreateBackgroundButtons();
        }

        //Load Save data
        if (Game.current.hasBeenSaved == true)
        {
            //Character
            LoadModelData_Version3();

            // The saved branch: lock status, then skins, then an animation coroutine, followed by
            // camera, lights, background, platform and grid data read from Game.current.
            UpdateInAppPurchaseStatus();
            ApplyLoadedModelPositionAndSkin();
            // The coroutine's bone loading runs at the end of the frame, after the rest of this
            // method has finished.
            StartCoroutine(LoadModelAnimationThenBoneRotations());
            
            // Lights, camera, background, platform and grid values are pushed into their
            // controllers before the Apply calls below use them.
            LoadGameCurrent_Version3();

            //Setting the background settings
            backgroundControl.ApplyBackgroundSettings();

            // The fresh-scene branch has no ApplySavedSize call; it is used only when a save
            // exists.
            backgroundControl.ApplySavedSize();
            
                
            //Setting Platform settings
            platformControl.ApplyPlatformSettings();

            //Grid
            gridControl.ApplyGridValues();
        }
        else 
        {
            UpdateInAppPurchaseStatus();
            ApplyLoadedModelPositionAndSkin();
            // New scenes only pose the animation's current frame; no bone data is loaded.
            StartCoroutine(SetStartingAnimationFrame());
            
            
            // Sets light intensities and the grid from constants; the camera was already placed by
            // SetStartingPositions.
            LoadGameCurrent_Version3Defaults();
            
            //Setting the background settings
            backgroundControl.ApplyBackgroundSettings();
        
            
            //Setting Platform settings
            platformControl.ApplyPlatformSettings();

            //Grid
            gridControl.ApplyGridValues();
        }

        //need next to take care of iap
        GameLoop.persistant.StartNewEditScene();
    }
    
    //Versions 0 and 1 have no purpose anymore
    //Version 2 has no purpose anymore, other than character data and controller, grid and canera data and lights
    //Version 3 is latest and includes animation bone rotations
    //Versions can be easily removed
    
     void LoadModelData_Version3()
     {
         //Include Adjustable bone scales
         for (int index = 0; index < Game.current.models.Count; index ++)
         {
             // A save with versionNumber 2 or lower skips all of these per-model fields, so those
             // models keep their spawn transform and prefab defaults here.
             if (Game.current.versionNumber > 2) 
             {
                 model[index].transform.position = new Vector3(Game.current.models[index].characterPos[0], Game.current.models[index].characterPos[1], Game.current.models[index].characterPos[2]);
                 model[index].transform.rotation = Quaternion.Euler(new Vector3(Game.current.models[index].characterRot[0], Game.current.models[index].characterRot[1], Game.current.models[index].characterRot[2]));
                 model[index].transform.localScale = new Vector3(Game.current.models[index].characterScale[0], Game.current.models[index].characterScale[1], Game.current.models[index].characterScale[2]);

                 // Skin IDs and animation frame and clip are stored on the model components here;
                 // ApplyLoadedModelPositionAndSkin and the animation coroutine later act on them.
                 model[index].modelSkins.SetSkins(Game.current.models[index].skin1ID, Game.current.models[index].skin2ID, Game.current.models[index].skin3ID);
                 model[index].modelAnim.SetAnimationFrame(Game.current.models[index].animationFrame);
                 model[index].modelAnim.SetAnimationCurrentClip(Game.current.models[index].animationCurrentClip);
                 model[index].modelAdjFeat.load_adjustable_features(Game.current.models[index].adjustableFeatureValues);
             }
         }
     }
     
     
     void LoadModelData_Version4()
     {
         for (int index = 0; index < Game.current.models.Count; index ++)
         {
             if (Game.current.versionNumber > 2) 
             {
                 
             }
         }
     }
    
    
    /// <summary>
    /// Runs in both paths. The skins are applied in both; each figure's own start offset only in fresh
    /// scenes, because a saved transform already holds it.
    /// </summary>
    void ApplyLoadedModelPositionAndSkin()
     {
         for (int index = 0; index < Game.current.models.Count; index ++)
         {
             // Saved scenes skip this because LoadModelData_Version3 already wrote the saved world
             // transform.
             if (!Game.current.hasBeenSaved)
             {
                 model[index].ApplyModelPositionRotation();
             }
             
             model[index].modelSkins.LoadSkin1();
             model[index].modelSkins.LoadSkin2();
             model[index].modelSkins.LoadSkin3();
         }
     }

     /// <summary>
     /// Runs in both branches before skins load, and loops over Game.current.models.Count, which
     /// must not exceed the model list.
     /// </summary>
     void UpdateInAppPurchaseStatus()
     {
         for (int i = 0; i < Game.current.models.Count; ++i)
         {
             model[i].UpdateMannequinLockStatus();
         }
     }
    
    
    //LoadGameCurrent_Version3
    void LoadGameCurrent_Version3()
    {
        // Each loader reads one part of Game.current; they only set values, and the controllers'
        // Apply methods are called later by LoadSceneData.
        LoadCamera();
        LoadLights();
        LoadBackground();
        LoadPlatform();
        LoadGrid();
    }
    
    void LoadCamera()
    {
        //Camera
        Camera.main.transform.position = new Vector3(Game.current.cam.camPos[0], Game.current.cam.camPos[1], Game.current.cam.camPos[2]);
        // Rotation is rebuilt from the saved Euler angles that SaveCamera took from eulerAngles.
        Camera.main.transform.rotation = Quaternion.Euler(new Vector3(Game.current.cam.camRot[0], Game.current.cam.camRot[1], Game.current.cam.camRot[2]));
        
        Camera.main.fieldOfView = Game.current.cam.fFieldofView;
    }

    void LoadLights()
    {
        //Load Lighting
        directionalLight0.transform.position = new Vector3(Game.current.light_0.lightPos[0], Game.current.light_0.lightPos[1], Game.current.light_0.lightPos[2]);
        directionalLight1.transform.position = new Vector3(Game.current.light_1.lightPos[0], Game.current.light_1.lightPos[1], Game.current.light_1.lightPos[2]);
        pointLight0.transform.position = new Vector3(Game.current.light_2.lightPos[0], Game.current.light_2.lightPos[1], Game.current.light_2.lightPos[2]);
        pointLight1.transform.position = new Vector3(Game.current.light_3.lightPos[0], Game.current.light_3.lightPos[1], Game.current.light_3.lightPos[2]);
        
        directionalLight0.transform.rotation = Quaternion.Euler(new Vector3(Game.current.light_0.lightRot[0], Game.current.light_0.lightRot[1], Game.current.light_0.lightRot[2]));
        directionalLight1.transform.rotation = Quaternion.Euler(new Vector3(Game.current.light_1.lightRot[0], Game.current.light_1.lightRot[1], Game.current.light_1.lightRot[2]));
        pointLight0.transform.rotation = Quaternion.Euler(new Vector3(Game.current.light_2.lightRot[0], Game.current.light_2.lightRot[1], Game.current.light_2.lightRot[2]));
        pointLight1.transform.rotation = Quaternion.Euler(new Vector3(Game.current.light_3.lightRot[0], Game.current.light_3.lightRot[1], Game.current.light_3.lightRot[2]));
        
        // Brightness is fixed at 1 in HSV; how bright the light is comes only from the separate
        // intensity field.
        directionalLight0.lightness.color = Color.HSVToRGB(Game.current.light_0.light_h, Game.current.light_0.light_s, 1f);
        directionalLight1.lightness.color = Color.HSVToRGB(Game.current.light_1.light_h, Game.current.light_1.light_s, 1f);
        pointLight0.lightness.color = Color.HSVToRGB(Game.current.light_2.light_h, Game.current.light_2.light_s, 1f);
        pointLight1.lightness.color = Color.HSVToRGB(Game.current.light_3.light_h, Game.current.light_3.light_s, 1f);

        directionalLight0.lightness.intensity = Game.current.light_0.light_intensity;
        directionalLight1.lightness.intensity = Game.current.light_1.light_intensity;
        pointLight0.lightness.intensity = Game.current.light_2.light_intensity;
        pointLight1.lightness.intensity = Game.current.light_3.light_intensity;
    }

    void LoadBackground()
    {
        //Grabbing saved custom background URL, or loading default from API
        backgroundControl.LoadSavedCustomBackgroundURL(Game.current.backgroundCustomImageURL);
        
        // The offsets are set before the type and ID, whose load can also load a saved custom
        // image.
        backgroundControl.LoadSavedBackgroundImageOffset(Game.current.backgroundImageOffsetMinX, Game.current.backgroundImageOffsetMinY, Game.current.backgroundImageOffsetMaxX, Game.current.backgroundImageOffsetMaxY);

        //Loading saved background, which also loads saved image if background is custom background
        backgroundControl.LoadSavedBackgroundTypeID(Game.current.backgroundType, Game.current.backgroundID);
        
        //Color
        backgroundControl.backgroundSolidColor = Color.HSVToRGB(Game.current.backgroundSolidColorH, Game.current.backgroundSolidColorS, Game.current.backgroundSolidColorV);
        // Each colour is rebuilt from its saved H, S and V, matching the RGBToHSV split done in
        // SaveBackground.
        backgroundControl.backgroundSkyColor = Color.HSVToRGB(Game.current.backgroundSkyH, Game.current.backgroundSkyS, Game.current.backgroundSkyV);
        backgroundControl.backgroundGroundColor = Color.HSVToRGB(Game.current.backgroundGroundH, Game.current.backgroundGroundS, Game.current.backgroundGroundV);
    }

    void LoadPlatform()
    {
        Debug.Log("Game.current.platformIsOn: " + Game.current.platformIsOn);
        // On/off state and platform ID are given before positions, so the platform exists when
        // SetPlatformPosition and SetWaterPosition run.
        platformControl.SetStartingGround(Game.current.platformIsOn, Game.current.platformID, Game.current.waterIsOn);
        platformControl.SetPlatformPosition(new Vector3(Game.current.platformPos[0], Game.current.platformPos[1], Game.current.platformPos[2]));
        platformControl.SetPlatformRotation(Quaternion.Euler(new Vector3(Game.current.platformRot[0], Game.current.platformRot[1], Game.current.platformRot[2])));
        platformControl.SetWaterPosition(new Vector3(Game.current.waterPos[0], Game.current.waterPos[1], Game.current.waterPos[2]));
    }

    void LoadGrid()
    {
        //Grid Settings
        gridControl.SetGridValues(Game.current.gridIsOn, Game.current.gridTiling, Game.current.gridOffsetX, Game.current.gridOffsetY);
    }


    //Loading All default values in fresh scene (defaults), (no model will be loaded).
    void LoadGameCurrent_Version3Defaults()
    {
        //Lights
        pointLight0.transform.position = new Vector3(-1.076f, 1.149f, 2.018f);
        // Only the two point lights get a fixed default position; the directional lights keep
        // their scene transforms.
        pointLight1.transform.position = new Vector3(-2.32f, 0.939f, -0.376f);
        
        // Each light takes its default intensity from GlobalInfo, refreshes its colour, then has
        // show(false) called on it.
        directionalLight0.lightness.intensity = GlobalInfo.default_light_0_intensity;
        directionalLight0.update_light_color();
        directionalLight0.show(false);
        
        directionalLight1.lightness.intensity = GlobalInfo.default_light_1_intensity;
        directionalLight1.update_light_color();
        directionalLight1.show(false);
        
        pointLight0.lightness.intensity = GlobalInfo.default_light_2_intensity;
        pointLight0.update_light_color();
        pointLight0.show(false);
        
        pointLight1.lightness.intensity = GlobalInfo.default_light_3_intensity;
        pointLight1.update_light_color();
        pointLight1.show(false);
        
        //Grid
        gridControl.SetGridValues(false, 8f, 0f, 0f);
    }

    IEnumerator LoadModelAnimationThenBoneRotations()
    {
        // Starting playback lets the animator pose each skeleton to the clip and frame stored
        // earlier by SetAnimationFrame and SetAnimationCurrentClip.
        for (int indexModel = 0; indexModel < Game.current.models.Count; indexModel ++)
        {
            model[indexModel].modelAnim.PlayCurrentAnimation();
        }
        
        // Waiting until the end of the frame gives the animator one update to write its pose
        // before it is turned off.
        yield return new WaitForEndOfFrame();

        for (int indexModel = 0; indexModel < Game.current.models.Count; indexModel ++)
        {
            // Disabling the animator first keeps it from driving the bones after the saved scales,
            // rotations and positions are written below.
            model[indexModel].modelAnim.SetAnimatorIsEnabled(false);

            model[indexModel].modelMove.LoadBoneScales(Game.current.models[indexModel].characterBoneScales);
            model[indexModel].modelMove.LoadBoneRotations(Game.current.models[indexModel].characterBoneRotations);
            model[indexModel].modelMove.LoadBonePositions(Game.current.models[indexModel].characterBonePositions);
        }

        //Used if older version save file and it needs to update to new boneRotation bit.
        if (Game.current.versionNumber < 3)
        {
            // For saves older than version 3, Game.current is rebuilt from the live models once
            // everything has been applied, so the next save writes version 3 data.
            Debug.Log("Re-initializing Game() after loading everything into scene.");
            InitializeNewGame();
        }

    }

    /// <summary>
    /// Same two-step pattern as the saved path: play for one frame to pose the models, then disable
    /// the animator, so the pose stays fixed for editing.
    /// </summary>
    IEnumerator SetStartingAnimationFrame()
    {
        for (int index = 0; index < Game.current.models.Count; index ++)
        {
            model[index].modelAnim.PlayCurrentAnimation();
        }
        
        yield return new WaitForEndOfFrame();
        
        for (int index = 0; index < Game.current.models.Count; index ++)
        {
            model[index].modelAnim.SetAnimatorIsEnabled(false);
        }
    }

    public void SaveAllGameData()
    {
        // Must run on a Game.current built by InitializeNewGame, because SaveModelData writes into
        // models[index], one per entry in the model list.
        SaveNameAndVersionNumber();
        SaveModelData();

        SaveCamera();
        SaveLights();
        SaveBackground();
        SavePlatform();
        SaveGrid();
    }

    public void SaveNameAndVersionNumber()
    {
        Game.current.hasBeenSaved = true;
        // Marks the record as version 3, which is the threshold
        // LoadModelAnimationThenBoneRotations checks; LoadModelData_Version3 reads any version
        // above 2.
        Game.current.versionNumber = 3;
        
        //Not used..
        Game.current.saveName = Game.current.models[0].mannequinSlug + System.DateTime.Now.ToString(" MM/dd/yy");
        
        //Actually saves a new time each second naming it
        Game.current.saveTimeStamp = "Save" + System.DateTime.Now.ToString("_yyyy-MM-dd_") + System.DateTime.Now.ToString("hh-mm-ss") + "-" + saveStateCounter;

        // Example: successive saves get suffixes 0, 1, ... 9, then 0 again.
        saveStateCounter++;

        if (saveStateCounter > 9)
        {
            saveStateCounter = 0;
        }
    }

    public void SaveModelData()
    {
        Debug.Log("SaveModelData() Game.current.models.Count: " + Game.current.models.Count);
        
        //Saves position and rotation of all characters
        for (int index = 0; index < Game.current.models.Count; index ++)
        {
            // Each character's bone arrays are sized from the model's bone count before the three
            // SaveAll helpers fill rows 0 to count minus 1.
            Game.current.models[index].mannequinSlug = model[index].GetmannequinSlug();
            Game.current.models[index].initialize_bones(model[index].modelMove.bone.Count);
            Game.current.models[index].skin1ID = model[index].modelSkins.GetSkinOption1ID();
            Game.current.models[index].skin2ID = model[index].modelSkins.GetSkinOption2ID();
            Game.current.models[index].skin3ID = model[index].modelSkins.GetSkinOption3ID();
            
            Game.current.models[index].characterPos = new float[] {model[index].transform.position.x, model[index].transform.position.y, model[index].transform.position.z};
            Game.current.models[index].characterRot = new float[] {model[index].transform.eulerAngles.x, model[index].transform.eulerAngles.y, model[index].transform.eulerAngles.z};
            Game.current.models[index].characterScale = new float[] {model[index].transform.localScale.x, model[index].transform.localScale.y, model[index].transform.localScale.z};
            
            //saves array of size variables for the function below.
            if (model[index].modelAdjFeat.GetUsesAdjustableFeatures())
            {
                // The adjustable feature array is written only for models that use them; otherwise
                // the Character keeps what its constructor set.
                Game.current.models[index].adjustableFeatureValues = model[index].modelAdjFeat.adjFeatureValues.ToArray();
            }

            Game.current.models[index].animationFrame = model[index].modelAnim.GetAnimationFrame();
            Game.current.models[index].animationCurrentClip = model[index].modelAnim.GetAnimationCurrentClip();

            // Rotations, positions and scales come from modelMove as Vector3 arrays, indexed by
            // bone to match modelMove.bone.
            SaveAllBoneRotations(index, model[index].modelMove.GetBoneRotations());
            SaveAllBonePositions(index, model[index].modelMove.GetBonePositions());
            SaveAllBoneScale(index, model[index].modelMove.GetBoneScales());
        }
    }
    
    
    public void SaveCamera()
    {
        //Save Camera Data
        Game.current.cam.camPos = new float[] {Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z};
        // Rotation is stored as Euler angles, which LoadCamera turns back with Quaternion.Euler.
        Game.current.cam.camRot = new float[] {Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y, Camera.main.transform.eulerAngles.z};
        Game.current.cam.fFieldofView = Camera.main.fieldOfView;
    }

    public void SaveLights()
    {
        //Save Lighting
        Game.current.light_0.lightPos = new float[] {directionalLight0.transform.position.x, directionalLight0.transform.position.y, directionalLight0.transform.position.z};
        Game.current.light_1.lightPos = new float[] {directionalLight1.transform.position.x, directionalLight1.transform.position.y, directionalLight1.transform.position.z};
        Game.current.light_2.lightPos = new float[] {pointLight0.transform.position.x, pointLight0.transform.position.y, pointLight0.transform.position.z};
        Game.current.light_3.lightPos = new float[] {pointLight1.transform.position.x, pointLight1.transform.position.y, pointLight1.transform.position.z};
        
        Game.current.light_0.lightRot = new float[] {directionalLight0.transform.eulerAngles.x, directionalLight0.transform.eulerAngles.y, directionalLight0.transform.eulerAngles.z};
        Game.current.light_1.lightRot = new float[] {directionalLight1.transform.eulerAngles.x, directionalLight1.transform.eulerAngles.y, directionalLight1.transform.eulerAngles.z};
        Game.current.light_2.lightRot = new float[] {pointLight0.transform.eulerAngles.x, pointLight0.transform.eulerAngles.y, pointLight0.transform.eulerAngles.z};
        Game.current.light_3.lightRot = new float[] {pointLight1.transform.eulerAngles.x, pointLight1.transform.eulerAngles.y, pointLight1.transform.eulerAngles.z};

        Game.current.light_0.light_intensity = directionalLight0.lightness.intensity;
        // Only hue and saturation are stored; the value part from RGBToHSV is dropped, and
        // LoadLights uses 1 for it.
        Color.RGBToHSV(directionalLight0.lightness.color, out temp_h, out temp_s, out temp_v);
        Game.current.light_0.light_h = temp_h;
        Game.current.light_0.light_s = temp_s;
        temp_v = 1f;

        Game.current.light_1.light_intensity = directionalLight1.lightness.intensity;
        Color.RGBToHSV(directionalLight1.lightness.color, out temp_h, out temp_s, out temp_v);
        Game.current.light_1.light_h = temp_h;
        Game.current.light_1.light_s = temp_s;
        temp_v = 1f;

        Game.current.light_2.light_intensity = pointLight0.lightness.intensity;
        Color.RGBToHSV(pointLight0.lightness.color, out temp_h, out temp_s, out temp_v);
        Game.current.light_2.light_h = temp_h;
        Game.current.light_2.light_s = temp_s;
        temp_v = 1f;

        Game.current.light_3.light_intensity = pointLight1.lightness.intensity;
        Color.RGBToHSV(pointLight1.lightness.color, out temp_h, out temp_s, out temp_v);
        Game.current.light_3.light_h = temp_h;
        Game.current.light_3.light_s = temp_s;
        temp_v = 1f;
    }

    public void SaveBackground()
    {
        // The ID, type and custom URL are the inputs LoadBackground replays through
        // LoadSavedCustomBackgroundURL and LoadSavedBackgroundTypeID.
        Game.current.backgroundID = backgroundControl.GetCurrentBackgroundID();
        Game.current.backgroundType = backgroundControl.GetCurrentBackgroundType();
        Game.current.backgroundCustomImageURL = backgroundControl.GetCustomImageURL();

        // The rectangle's offsetMin and offsetMax are stored as four floats that
        // LoadSavedBackgroundImageOffset takes back in the same order.
        Game.current.backgroundImageOffsetMinX = backgroundControl.GetRectangle().offsetMin.x;
        Game.current.backgroundImageOffsetMinY = backgroundControl.GetRectangle().offsetMin.y;
        Game.current.backgroundImageOffsetMaxX = backgroundControl.GetRectangle().offsetMax.x;
        Game.current.backgroundImageOffsetMaxY = backgroundControl.GetRectangle().offsetMax.y;
        
        //Color
        Color.RGBToHSV(backgroundControl.backgroundSolidColor, out Game.current.backgroundSolidColorH, out Game.current.backgroundSolidColorS, out Game.current.backgroundSolidColorV);
        // RGBToHSV writes straight into the Game.current fields through out parameters.
        Color.RGBToHSV(backgroundControl.backgroundSkyColor, out Game.current.backgroundSkyH, out Game.current.backgroundSkyS, out Game.current.backgroundSkyV);
        Color.RGBToHSV(backgroundControl.backgroundGroundColor, out Game.current.backgroundGroundH, out Game.current.backgroundGroundS, out Game.current.backgroundGroundV);
    }

    public void SavePlatform()
    {
        // Position and rotation arrays come straight from the controller's getters and are
        // restored through SetPlatformPosition and SetPlatformRotation.
        Game.current.platformIsOn = platformControl.GetPlatformIsActive();
        Game.current.platformID = platformControl.GetCurrentPlatform0ID();

        Game.current.platformPos = platformControl.GetPlatformPosition();
        Game.current.platformRot = platformControl.GetPlatformRotation();

        Game.current.waterIsOn = platformControl.GetWaterIsActive();
        Game.current.waterPos = platformControl.GetWaterPosition();
    }

    public void SaveGrid()
    {
        Game.current.gridIsOn = gridControl.GetGridIsOn();
        Game.current.gridTiling = gridControl.GetGridTiling();
        Game.current.gridOffsetX = gridControl.GetGridOffsetX();
        Game.current.gridOffsetY = gridControl.GetGridOffsetY();
    }

    
    //###############################################################################################################
    
    private void SetStartingPositions()
    {
        //1 character or more new scene
        if (Game.current.models.Count == 1)
        {
            // A lone mannequin stands at the origin; every spawn faces -90 degrees about Y.
            startPosition.Add(new Vector3(0, 0, 0));
            startRotation.Add(Quaternion.Euler(new Vector3(0, -90, 0)));
            
            //Initial camera position and rotation
            Camera.main.transform.position = new Vector3(-6.391f, 1.537f, 3.916f);
            Camera.main.transform.rotation = Quaternion.Euler(new Vector3(4.720f, 123.706f, 0));
            Camera.main.fieldOfView = 26.5f;
        
        }
        else
        {
            //Initial camera position and rotation
            Camera.main.transform.position = new Vector3(-6.391f, 1.537f, 3.916f);
            Camera.main.transform.rotation = Quaternion.Euler(new Vector3(4.720f, 123.706f, 0));
            Camera.main.fieldOfView = 26.5f;
        
            // With two or more characters the first two flank the origin at z = +1 and z = -1.
            startPosition.Add(new Vector3(0, 0, 1));
            startRotation.Add(Quaternion.Euler(new Vector3(0, -90, 0)));
        
            startPosition.Add(new Vector3(0, 0, -1));
            startRotation.Add(Quaternion.Euler(new Vector3(0, -90, 0)));
            
            //start at 2 because we're adding the first 2  next door
            for (int i = 2; i < Game.current.models.Count; ++i)
            {
                // Example: the third character (i = 2) spawns at x = -10, the fourth (i = 3) at x
                // = -15.
                startPosition.Add(new Vector3(-5 * i, 0,0));
                startRotation.Add(Quaternion.Euler(new Vector3(0, -90, 0)));
            }
        }
    }
    
    public void activate_gui_after_screenshot()
    {
        // Reached after saveType 1 captures; edit mode gets its buttons and the MouseOn state
        // back, other modes get the draw buttons.
        if (GameLoop.persistant.modelEditMode)
        {
            GameLoop.persistant.activate_edit_mode_buttons();
            GameLoop.persistant.ChangeCurrentGameState(GameState.MouseOn);
        }
        else
        {
            GameLoop.persistant.activate_draw_mode_buttons();
        }
    }


    public void SaveScene(int saveType)
    {
        // Rebuilds Game.current from the live models before filling it, so the saved character
        // list always matches what is in the scene.
        InitializeNewGame ();
        SaveAllGameData ();
        
        // Set before the thumbnail coroutine starts, so GameLoop already sees it during the
        // capture.
        GameLoop.persistant.savedNewState = true;

        // The coroutine runs up to its end-of-frame wait, hides the grid, buttons and joints, then
        // returns; the JPG is written on a later step of that coroutine.
        StartCoroutine (CaptureThumbnailAtEndOfFrame (Game.current.saveTimeStamp + ".jpg", saveType));
                
        // These run in the same call, so the save data is written before the thumbnail file exists
        // on disk.
        SaveLoad.Save ();
        SaveLoad.SaveRecentAdd ();
    }

    public void ResumeAfterThumbnailCaptured(int saveType)
    {
        // saveType 1 restores renderers, limb markers, grid and GUI after the capture; saveType 0
        // does the same but opens the save success menu instead of the GUI.
        if (saveType == 1) 
        {
            for (int index = 0; index < model.Count; index ++)
            {
                model[index].modelSkins.enable_or_disable_model_renderer();
                model[index].modelMove.MarkSelectedLimb();
            }
            gridControl.enable_grid_or_screenshot_after_thumbnail();
            activate_gui_after_screenshot();
        }
        // saveType 2 leaves for the main menu, so nothing in this scene is restored.
        if (saveType == 2)
        {
            GameLoop.persistant.gameLoaded = false;
            GameLoop.persistant.ChangeCurrentGameState(GameState.MouseOn);
            SceneManager.LoadScene ("MainMenu");
        }
        if (saveType == 0)
        {
            for (int index = 0; index < model.Count; index ++)
            {
                model[index].modelSkins.enable_or_disable_model_renderer();
                model[index].modelMove.MarkSelectedLimb();
            }
            gridControl.enable_grid_or_screenshot_after_thumbnail();
            GameLoop.persistant.OpenSaveSuccessMenu(thumbSprite);
        }
    }

    public void InitializeNewGame()
    {
        Debug.Log("InitializeNewGame()");
        
        // Replaces the whole save record with a fresh one holding one Character per model, keyed
        // by the model's mannequin slug, plus new camera and light entries.
        Game.current = new Game ();
        Game.current.models = new List<Character> ();
        
        for (int i = 0; i < model.Count; ++i)
        { 
            Debug.Log("new Character " + model[i].GetmannequinSlug());
            
            Game.current.models.Add (new Character (model[i].GetmannequinSlug()));
        }
        Game.current.cam = new CameraInfo ();
        Game.current.light_0 = new SaveLight ();
        Game.current.light_1 = new SaveLight ();
        Game.current.light_2 = new SaveLight ();
        Game.current.light_3 = new SaveLight ();
    }

    public void SaveRecent()
    {
        // Same rebuild and fill as SaveScene, but the thumbnail goes only to LoadRecentThumb.jpg
        // and saveType 3 matches no branch in ResumeAfterThumbnailCaptured.
        InitializeNewGame ();
        SaveAllGameData ();
        StartCoroutine (CaptureThumbnailAtEndOfFrame ("LoadRecentThumb.jpg", 3));
        GameLoop.persistant.ChangeCurrentGameState(GameState.MouseOn);
    }

    //##########################################################################

    private void SaveAllBoneRotations(int _mIndex, Vector3[] boneRots)
    {
        // Writes one row per bone into the [bone, axis] array; the bone count here is the same one
        // given to initialize_bones in SaveModelData.
        for (int index = 0; index < model[_mIndex].modelMove.bone.Count; ++index)
        {
            Game.current.models[_mIndex].characterBoneRotations[index, 0] = boneRots[index].x;
            Game.current.models[_mIndex].characterBoneRotations[index, 1] = boneRots[index].y;
            Game.current.models[_mIndex].characterBoneRotations[index, 2] = boneRots[index].z;
        }
    }
    private void SaveAllBonePositions(int _mIndex, Vector3[] bonePots)
    {
        for (int index = 0; index < model[_mIndex].modelMove.bone.Count; ++index)
        {
            Game.current.models[_mIndex].characterBonePositions[index, 0] = bonePots[index].x;
            Game.current.models[_mIndex].characterBonePositions[index, 1] = bonePots[index].y;
            Game.current.models[_mIndex].characterBonePositions[index, 2] = bonePots[index].z;
        }
    }

    private void SaveAllBoneScale(int _mIndex, Vector3[] boneScales)
    {
        // Same layout as the rotation and position helpers: column 0 is x, 1 is y, 2 is z.
        for (int index = 0; index < model[_mIndex].modelMove.bone.Count; ++index)
        {
            Game.current.models[_mIndex].characterBoneScales[index, 0] = boneScales[index].x;
            Game.current.models[_mIndex].characterBoneScales[index, 1] = boneScales[index].y;
            Game.current.models[_mIndex].characterBoneScales[index, 2] = boneScales[index].z;
        }
    }
    
    //##########################################################################
    

    public void GoBackToMainMenu()
    {
        // Writes the recent save and starts its thumbnail coroutine, then adds the recent entry
        // and loads MainMenu.
        SaveRecent ();
        SaveLoad.SaveRecentAdd ();
        GameLoop.persistant.gameLoaded = false;
        GameLoop.persistant.ChangeCurrentGameState(GameState.MouseOn);
        SceneManager.LoadScene("MainMenu");
    }

    public void Return2Start()
    {
        // Leaves without saving; it only resets the loaded flag and game state before switching
        // scene.
        GameLoop.persistant.gameLoaded = false;
        GameLoop.persistant.ChangeCurrentGameState(GameState.MouseOn);
        SceneManager.LoadScene("MainMenu");
    }

    private IEnumerator CaptureThumbnailAtEndOfFrame(string screenshot_name, int saveType)
    {
        Debug.LogWarning("Capturing thumbnail");

        // Grid, buttons and joints are hidden and renderers forced on before the wait, so the
        // frame read below shows only the models and scene.
        gridControl.disable_grid_and_screenshot_for_screenshot();
        
        GameLoop.persistant.deactivate_all_buttons();
        GameLoop.taking_a_screenshot = true;

        for (int index = 0; index < model.Count; index ++)
        {
            model[index].modelSkins.SetModelRendererOn(true);
            model[index].modelMove.hide_joints_for_screenshot();
        }

        // Screen pixels can be read only after rendering finishes, so ReadPixels must follow this
        // wait.
        yield return new WaitForEndOfFrame();

        // The thumbnail is always 128x128, whatever the screen size.
        thumbnail_width = 128;
        thumbnail_height = 128;
        thumbnail_texture = new Texture2D(thumbnail_width, thumbnail_height);

        temporary_screenshot = new Texture2D(Screen.width, Screen.height);
        Debug.Log("ScreenWidth: " + Screen.width + "ScreenHeight: " + Screen.height);

        // Copies the whole screen into a texture of screen size, starting at its lower-left
        // corner.
        temporary_screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);

        //starting point for the thumbnail is always the middle of the screen,
        //by checking if width or height is smaller

        if (Screen.width > Screen.height)
        {
            // Example: on a 1920x1080 screen the square side is 1080 and the multiplier is 1080 /
            // 128 = 8.4375.
            smallestScreenDimension = Screen.height;
            smallestScreenDimensionMultiplyer = (float)Screen.height / (float)thumbnail_height;
        }
        else 
        {
            smallestScreenDimension = Screen.width;
            smallestScreenDimensionMultiplyer = (float)Screen.width / (float)thumbnail_width;
        }

        //finding the center of the screen
        screenshotStartingPointX = Screen.width / 2 - (smallestScreenDimension / 2);
        // Continuing the example: X start = 960 - 540 = 420 and Y start = 540 - 540 = 0, so the
        // crop is the centered 1080 x 1080 square.
        screenshotStartingPointY = Screen.height / 2 - (smallestScreenDimension / 2);

        for (int i = 0; i < thumbnail_width; i++)
        {
            for (int j = 0; j < thumbnail_height; j++)
            {
                // Nearest-pixel downscale: thumbnail pixel i reads screen column start + floor(i *
                // multiplier), so i = 127 reads 420 + 1071 = 1491 in the example.
                thumbnail_texture.SetPixel(i, j, temporary_screenshot.GetPixel(screenshotStartingPointX + Mathf.FloorToInt(i * smallestScreenDimensionMultiplyer), screenshotStartingPointY + Mathf.FloorToInt(j * smallestScreenDimensionMultiplyer)));
            }
        }

        // Apply uploads the SetPixel changes before the texture is encoded or used as a sprite.
        thumbnail_texture.Apply();

        byte[] bytes = thumbnail_texture.EncodeToJPG();

        string tempPath = Application.persistentDataPath;

        if (!Directory.Exists(Application.persistentDataPath + "/Thumbnails/")) {
            Directory.CreateDirectory(Application.persistentDataPath + "/Thumbnails/");
        }

        // Every capture overwrites LoadRecentThumb.jpg; named saves also keep their own copy,
        // named after the timestamp.
        if (screenshot_name == "LoadRecentThumb.jpg")
        {
            File.WriteAllBytes(tempPath + "/Thumbnails/LoadRecentThumb.jpg", bytes);
        }
        else
        {
            File.WriteAllBytes(tempPath + "/Thumbnails/" + screenshot_name, bytes);
            File.WriteAllBytes(tempPath + "/Thumbnails/LoadRecentThumb.jpg", bytes);
        }

        // Only saveType 0 needs a sprite, for the save success menu opened in
        // ResumeAfterThumbnailCaptured.
        if (saveType == 0)
        {
            ConvertTextureToSprite(thumbnail_texture);
        }
        // Only the full-screen texture is destroyed here; thumbnail_texture stays alive because
        // thumbSprite may use it.
        Destroy(temporary_screenshot);
        GameLoop.taking_a_screenshot = false;

        // The save type decides which parts of the GUI and scene come back after the capture.
        ResumeAfterThumbnailCaptured(saveType);
    }
    
    public void ConvertTextureToSprite(Texture2D tex)
    {
        // The sprite covers the whole texture, with its pivot at the center.
        thumbSprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
    }
    
    void OnApplicationQuit()
    {
    }
}
