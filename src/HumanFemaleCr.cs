/*
 * Configures one humanoid mannequin for the surrounding app by pushing hard-coded tables of bones,
 * facial morphs, animations and skins into components on the model. SetAllReferences must run
 * before GetAllData, because it caches the components that every load step calls into. GetAllData
 * then runs each table as one Initialize call followed by its Add calls, loads the human platform
 * and background, and sets the light level and start offset. GetMainInfo and LoadTitleInfo stand
 * apart from that sequence and only write static app-wide data. Apart from the cached component
 * references, the class keeps no state.
 */
using UnityEngine;


/// <summary>
/// There are no Unity callbacks such as Awake or Start, so each public method runs only when
/// another script calls it.
/// </summary>
public class HumanFemaleCr : MonoBehaviour
{
    //----------------------------
    // Model Assets(meshes/materials) must be altered to work with this asset!
    //-----------------------------

    private ModelMove mMove;
    /// <summary>
    /// These four fields and mData stay null until SetAllReferences fills them. Any load step run
    /// before that throws NullReferenceException.
    /// </summary>
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private ModelAdjustableFeatures mAdjf;

    /// <summary>
    /// Unlike the model fields, these two come from the main camera and not from the mannequin
    /// object.
    /// </summary>
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;


    //Called by GlobalInfo Script, mannequin select script
    public void GetMainInfo()
    {
        // GetMainInfo touches only static GlobalInfo members and none of the cached fields, so it
        // can run before SetAllReferences.
        GlobalInfo.LoadMannequinInfo(1, "Female Mannequin", "humanfemalecr", "HumanFemaleCr/");

        GlobalInfo.mannequinTags = new string[] { "", "" };  // here go the characters info for searching inside the store

        GlobalInfo.iap_full_version = "com.mivomex.femalemannequin.fullversion";

		// This can be left alone!
		GlobalInfo.CreditInfo ("CREATOR", 
			"https://assetstore.unity.com/packages/3d/characters/humanoids/britney-human-female-58766?aid=AFFILIATE_ID");

    }

    //Called by MannequinController script.
    public void GetAllData()
    {
        // Each Load step calls only its own component, so nothing in this class makes one step
        // depend on another. All of them need the references from SetAllReferences.
        LoadBones();

        LoadAdjustableFeatures();

        LoadAnimations();

        LoadSkins();


        //We Must Also Load Necessary Objects...
        // Platform, Background and Enviornment Objects...
        mPlatform.LoadHuman();
        // If the main camera lacks a PlatformControl or BackgroundControl, the field holds null
        // and this step throws here rather than in SetAllReferences.
        mBackground.LoadHuman();

        //Light Intensity of the Scene
        GlobalInfo.DefaultLightIntensity(1.3F);  // some models when we play with Light Intensity looks bad.. so use this and illuminate a bit more

        
        // Special effect when mannequin starts-up... mannequin levitates at atart  a little bit..
        mData.SetRelativeStartPosition(0f, 0.07f, 0f, true);

    }



    // to load Tittles, specifically for the intro screen.  (the title of the app!)
    public void LoadTitleInfo() {
        // These writes go through the static AppData.appData instance, so it must already exist
        // when LoadTitleInfo runs, or the first assignment throws.
        AppData.appData.appTitle = "Female Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Female Model for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Mannequin!";
    }



    //Set References to All of the Scripts...
    public void SetAllReferences(GameObject mann)
    {
        // GetComponent returns null for a missing component without throwing, so a mannequin
        // missing one of these scripts only fails later, when GetAllData first uses that field.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        mAdjf = mann.GetComponent<ModelAdjustableFeatures>();
        
        // Camera.main is the camera tagged MainCamera. If no such camera exists it is null, and
        // this line throws before either field is set.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }



    //Load Joint Controllers to the Script...
    private void LoadAdjustableFeatures()
    {
        // This runs before any AddAdjF, the same Initialize-then-Add order that the skin,
        // animation and bone tables follow.
        mAdjf.InitializeAdjFeatureCreation();

        //Add Adjustable features, first is the FeatureName, then the order it appears on the array. 
        // WARNING: if you modify original FBX (new facial adjectable morphs), need to set all the morphs/index correctly 

        mAdjf.AddAdjF("Surprised", 15);
        // With the Surprised entry, the nineteen calls use each index from 0 to 18 exactly once,
        // but in a different order than the indices. For example, Brow Up Left is index 0 yet is
        // added twelfth. A newly added morph would take index 19, and each name must sit beside
        // the index of its morph.
        mAdjf.AddAdjF("Ecstatic", 16);
        mAdjf.AddAdjF("Angry", 13);
        mAdjf.AddAdjF("Smile", 12);
        mAdjf.AddAdjF("Mouth Smile", 10);
        mAdjf.AddAdjF("Curious", 18);
        mAdjf.AddAdjF("Eyes Closed", 11);
        mAdjf.AddAdjF("Eyes Squint", 6);
        mAdjf.AddAdjF("Squint Left Eye", 4);
        mAdjf.AddAdjF("Squint Right Eye", 5);
        mAdjf.AddAdjF("Brows Up", 9);
        mAdjf.AddAdjF("Brow Up Left", 0);
        mAdjf.AddAdjF("Brow Up Right", 1);
        mAdjf.AddAdjF("Brows Frown", 7);
        mAdjf.AddAdjF("Mouth Sides Inward", 2);
        mAdjf.AddAdjF("Mouth Frown", 3);
        mAdjf.AddAdjF("Mouth Angry", 8);
        mAdjf.AddAdjF("Scared", 17);
        mAdjf.AddAdjF("Frown", 14);
    }




    //Load Skins to the Script...
    private void LoadSkins()
    {
        // This sets up the skin list under the label Skin before any AddSkin1 call. The two prefix
        // strings differ only in their leading part, one starting with mat_ and the other with
        // img_.
        mSkins.InitializeSkin1Creation("Skin", "mat_britney_body_", "img_skin_britney_body_", 1, 14);
		mSkins.AddSkin1 ("common_smooth");  // Means default skin
        mSkins.AddSkin1("mannequin");
        // Only this call passes a second string. Every other skin uses the one-argument form.
        mSkins.AddSkin1("00000000", "000000000");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }



    //Load Animations to the Script...
    private void LoadAnimations()
    {
        // This must come before the AddAnimation calls. Each of the 107 calls that follow pairs an
        // asset-side name first with a readable label second.
        mAnims.InitializeAnimationCreation(0, 0.17f);
        // Asset names keep the exact case and spelling of the assets, so a label can be changed
        // freely but the first string has to be left as written.
        mAnims.AddAnimation("M_walk", "Walk");
        mAnims.AddAnimation("RM_walk_turn_left_90", "Walk Left");
        mAnims.AddAnimation("RM_walk_turn_right_90", "Walk Right");
        mAnims.AddAnimation("M_Strife_leftt", "Walk Strafe Left");
        mAnims.AddAnimation("M_Strife_right", "Walk Strafe Right");
        mAnims.AddAnimation("M_Walking_back_A", "Walk Back 1");
        mAnims.AddAnimation("M_Walking_back_B", "Walk Back 2");
        mAnims.AddAnimation("M_Walking_With_Tourch", "Walk with Torch");
        mAnims.AddAnimation("S_Hurray", "Cheer");
        mAnims.AddAnimation("S_Greeting", "Wave");
        mAnims.AddAnimation("S_Talking_A", "Talk 1");
        mAnims.AddAnimation("S_Talking_B", "Talk 2");
        mAnims.AddAnimation("S_salute_A", "Salute 1");
        mAnims.AddAnimation("S_salute_B", "Salute 2");
        mAnims.AddAnimation("S_Bowing", "Bow");
        mAnims.AddAnimation("S_Explanation", "Explain");
        mAnims.AddAnimation("S_yawn", "Yawn");
        mAnims.AddAnimation("S_Reject", "Reject");
        mAnims.AddAnimation("S_anger", "Anger");
        mAnims.AddAnimation("M_Combat_general_mode", "Fight Ready");
        mAnims.AddAnimation("S_Say_No", "Say No");
        mAnims.AddAnimation("S_Thinking", "Thinking");
        mAnims.AddAnimation("S_Shrugs", "Shrug");
        mAnims.AddAnimation("S_warning", "Warn");
        mAnims.AddAnimation("S_waving", "Dismiss");
        mAnims.AddAnimation("S_Kiss", "Blow Kiss");
        mAnims.AddAnimation("S_arm_kick_right", "Punch");
        mAnims.AddAnimation("S_Prayer", "Pray 1");
        mAnims.AddAnimation("S_Pray_A", "Pray 2");
        mAnims.AddAnimation("S_Desperation", "Desperation");
        mAnims.AddAnimation("S_Disappoined", "Disappointed");
        mAnims.AddAnimation("S_boring", "Bored");
        // From here on the running, jumping, rolling, climbing, flying and swimming clips are
        // grouped together. The listing order is simply the call order, not alphabetical.
        mAnims.AddAnimation("M_Run", "Run");
        mAnims.AddAnimation("RM_Run_Turn_Left_90", "Run Turn Left");
        mAnims.AddAnimation("RM_Run_Turn_Right_90", "Run Turn Right");
        mAnims.AddAnimation("M_strafe_run_left", "Run Strafe Left");
        mAnims.AddAnimation("M_strafe_run_right", "Run Strafe Right");
        mAnims.AddAnimation("S_IDLE", "Stand Idle");
        mAnims.AddAnimation("S_IDLE_A", "Cross Arms");
        mAnims.AddAnimation("S_IDLE_B", "Hands on Hip");
        mAnims.AddAnimation("S_IDLE_C", "Stand Guard");
        mAnims.AddAnimation("S_IDLE_D", "Hands Together");
        mAnims.AddAnimation("S_Turn_Left_90t", "Turn Left");
        mAnims.AddAnimation("S_Turn_Right_90t", "Turn Right");
        mAnims.AddAnimation("S_Looking_around", "Look Around");
        mAnims.AddAnimation("S_pointing_A", "Pointing");
        mAnims.AddAnimation("S_Eating", "Eat");
        mAnims.AddAnimation("S_Drinking", "Drink");
        mAnims.AddAnimation("S_Jump_standing", "Standing Jump");
        mAnims.AddAnimation("M_Jump_Walking", "Walking Jump");
        mAnims.AddAnimation("M_Dodge_Jump_Right_2X", "Dodge Right");
        mAnims.AddAnimation("M_Dodge_Jump_Left_2X", "Dodge Left");
        mAnims.AddAnimation("M_Backflip", "Backflip");
        mAnims.AddAnimation("M_Jump_down", "Jump Down");
        mAnims.AddAnimation("M_Jump_runing_a", "Running Jump 1");
        mAnims.AddAnimation("M_Run_Jump", "Running Jump 2");
        mAnims.AddAnimation("M_Jumping-jack", "Jumping Jack");
        mAnims.AddAnimation("S_push_up_01", "Push Ups");
        mAnims.AddAnimation("M_Push_Object", "Push Object");
        mAnims.AddAnimation("S_Digging_A", "Swing Axe");
        mAnims.AddAnimation("S_Digging_B", "Shoveling");
        // Several actions come as a sequence of separate entries, such as Crouch Down then Crouch,
        // or Go to Sleep, Sleeping and Wake Up further down. Each piece is added as its own entry.
        mAnims.AddAnimation("S_From_Idle_To_Crouch", "Crouch Down");
        mAnims.AddAnimation("S_Crouching", "Crouch");
        mAnims.AddAnimation("M_Sneaking", "Sneak");
        mAnims.AddAnimation("M_Crawling", "Crawl");
        mAnims.AddAnimation("M_passing_under_obstacles", "Run Under Obstacle");
        mAnims.AddAnimation("M_Roll_forward", "Roll Forward");
        mAnims.AddAnimation("M_Roll_left", "Roll Left");
        mAnims.AddAnimation("M_Roll_right", "Roll Right");
        mAnims.AddAnimation("M_Roll_back", "Roll Back");
        mAnims.AddAnimation("M_Climbing_wall", "Climb Wall");
        mAnims.AddAnimation("M_Climbing_abyss_idle", "Climb Hang");
        mAnims.AddAnimation("M_Climbing_abyss_left", "Climb Left");
        mAnims.AddAnimation("M_Climbing_abyss_right", "Climb Right");
        mAnims.AddAnimation("M_Climbing_ladder_down", "Climb Ladder Down");
        mAnims.AddAnimation("M_Climbing_ladder_up", "Climb Ladder Up");
        mAnims.AddAnimation("RM_Climbing_Leader_Finish", "Climb Finish");
        mAnims.AddAnimation("M_Climbing_rope", "Climb Rope");
        mAnims.AddAnimation("M_falling_down", "Fall");
        mAnims.AddAnimation("M_fly_forward", "Fly");
        mAnims.AddAnimation("M_fly_left", "Fly Left");
        mAnims.AddAnimation("M_fly_right", "Fly Right");
        mAnims.AddAnimation("M_Swimming_Crawl", "Swim");
        mAnims.AddAnimation("M_Swiming_OnPlace", "Swim Idle");
        mAnims.AddAnimation("M_Swiming_Left", "Swim Left");
        mAnims.AddAnimation("M_Swiming_right", "Swim Right");
        mAnims.AddAnimation("M_Swiming_Back", "Swim Back");
        mAnims.AddAnimation("M_Swiming_Breaststroke", "Swim Breaststroke");
        mAnims.AddAnimation("S_Use_object", "Pick Item");
        mAnims.AddAnimation("S_making_item", "Using Item");
        mAnims.AddAnimation("S_Panhandle", "Recieve Item");
        mAnims.AddAnimation("S_Tracking", "Looking for Item");
        mAnims.AddAnimation("S_Pick_object", "Pick up Item");
        mAnims.AddAnimation("S_Throwing", "Throw Item");
        mAnims.AddAnimation("S_sit_down", "Sit Down");
        mAnims.AddAnimation("S_Sitting", "Sit");
        mAnims.AddAnimation("S_Sitinhg_Talking_A", "Sit and Talk");
        mAnims.AddAnimation("S_Stretching", "Stretch");
        mAnims.AddAnimation("S_Going_asleep", "Go to Sleep");
        mAnims.AddAnimation("S_Sleeping", "Sleeping");
        mAnims.AddAnimation("S_Waking_up", "Wake Up");
        // These labels name the way the body moves, not where the hit comes from. So the clip for
        // a hit from the back is shown as Pushed Forward.
        mAnims.AddAnimation("S_Hit_from_front", "Pushed");
        mAnims.AddAnimation("S_Hit_from_left", "Pushed Left");
        mAnims.AddAnimation("S_Hit_from_righ", "Pushed Right");
        mAnims.AddAnimation("S_Hit_from_back", "Pushed Forward");
        mAnims.AddAnimation("S_Dying_A", "Death 1");
        mAnims.AddAnimation("S_Dying_B", "Death 2");
    }


    //Load Bones to the Script...
    private void LoadBones()
    {
        // InitializeBonesOriginIndexIs has to precede the AddBone calls, as with the other tables.
        // The bones are added trunk first, then head, legs, and left and right arms.
        mMove.InitializeBonesOriginIndexIs(2);
        // The first integer is 1 for the jaw, knees, toes, elbows and every finger joint, and 0
        // for all other bones. A new joint should copy the values of the most similar existing
        // bone.
        mMove.AddBone(0, 0, "Root_M", "Pelvis", 1, 3, 2);
        mMove.AddBone(0, 0, "Spine1_M", "Lower Back", 1, 3, 2);
        mMove.AddBone(0, 0, "Chest_M", "Mid Back", 1, 3, 2);
        // Most bones pass a permutation of 1, 2 and 3 as their last three values. The breasts use
        // 3, 1, 2, and the jaw and ankles use 2, 3, 1.
        mMove.AddBone(0, 0, "Breast_L", "Left Breast", 3, 1, 2);
        mMove.AddBone(0, 0, "Breast_R", "Right Breast", 3, 1, 2);
        mMove.AddBone(0, 0, "Neck_M", "Neck", 1, 3, 2);
        mMove.AddBone(0, 0, "Head_M", "Head", 1, 3, 2);
        mMove.AddBone(1, 0, "Jaw_M", "Jaw", 2, 3, 1);
        mMove.AddBone(0, 0, "Ponytail", "Ponytail", 2, 1, 3);
        mMove.AddBone(0, 0, "Eye_L", "Left Eye", 1, 3, 2);
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 1, 3, 2);
        mMove.AddBone(0, 0, "Hip_L", "Left Hip", 1, 3, 2);
        mMove.AddBone(1, 0, "Knee_L", "Left Knee", 1, 3, 2);
        mMove.AddBone(0, 0, "Ankle_L", "Left Ankle", 2, 3, 1);
        mMove.AddBone(1, 0, "Toes_L", "Left Toes", 1, 3, 2);
        mMove.AddBone(0, 0, "Hip_R", "Right Hip", 1, 3, 2);
        mMove.AddBone(1, 0, "Knee_R", "Right Knee", 1, 3, 2);
        mMove.AddBone(0, 0, "Ankle_R", "Right Ankle", 2, 3, 1);
        mMove.AddBone(1, 0, "Toes_R", "Right Toes", 1, 3, 2);
        mMove.AddBone(0, 0, "Scapula_L", "Left Clavicle", 2, 1, 3);
        // Only the two shoulders break the permutation pattern, with 0, 1, 1 as their last three
        // values.
        mMove.AddBone(0, 0, "Shoulder_L", "Left Shoulder", 0, 1, 1);        
        mMove.AddBone(1, 0, "Elbow_L", "Left Elbow", 1, 3, 2);
        mMove.AddBone(0, 0, "Wrist_L", "Left Wrist", 1, 2, 3);
        // Each finger gets three calls, knuckle, mid and tip, in that order, so one hand adds
        // fifteen finger joints.
        mMove.AddBone(1, 0, "ThumbFinger1_L", "Thumb Knuckle", 1, 2, 3);  
        mMove.AddBone(1, 0, "ThumbFinger2_L", "Thumb Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "ThumbFinger3_L", "Thumb Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "IndexFinger1_L", "Index Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "IndexFinger2_L", "Index Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "IndexFinger3_L", "Index Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "MiddleFinger1_L", "Middle Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "MiddleFinger2_L", "Middle Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "MiddleFinger3_L", "Middle Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "RingFinger1_L", "Ring Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "RingFinger2_L", "Ring Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "RingFinger3_L", "Ring Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "PinkyFinger1_L", "Small Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "PinkyFinger2_L", "Small Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "PinkyFinger3_L", "Small Tip", 1, 2, 3);
        // The right side repeats the left side call for call, with only the _L and _R suffix and
        // the side word in the label changed.
        mMove.AddBone(0, 0, "Scapula_R", "Right Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "Shoulder_R", "Right Shoulder", 0, 1, 1);
        mMove.AddBone(1, 0, "Elbow_R", "Right Elbow", 1, 3, 2, 2);  //this one is the default start pose when we enter in edit mode!
        mMove.AddBone(0, 0, "Wrist_R", "Right Wrist", 1, 2, 3);
        // Finger labels carry no side, so both hands share the same readable names. Only the first
        // string tells a left joint from a right one.
        mMove.AddBone(1, 0, "ThumbFinger1_R", "Thumb Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "ThumbFinger2_R", "Thumb Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "ThumbFinger3_R", "Thumb Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "IndexFinger1_R", "Index Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "IndexFinger2_R", "Index Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "IndexFinger3_R", "Index Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "MiddleFinger1_R", "Middle Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "MiddleFinger2_R", "Middle Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "MiddleFinger3_R", "Middle Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "RingFinger1_R", "Ring Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "RingFinger2_R", "Ring Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "RingFinger3_R", "Ring Tip", 1, 2, 3);
        mMove.AddBone(1, 0, "PinkyFinger1_R", "Small Knuckle", 1, 2, 3);
        mMove.AddBone(1, 0, "PinkyFinger2_R", "Small Mid", 1, 2, 3);
        mMove.AddBone(1, 0, "PinkyFinger3_R", "Small Tip", 1, 2, 3);
    }


}
