/*
 * Sets up a male human mannequin in the same way as the crocodile class, but with a human platform
 * and background. It registers three groups of skins, 107 animation clips and 56 bones.
 * LoadTitleInfo adds app title strings to AppData.appData. The call order is the same:
 * SetAllReferences fills the component fields, and GetAllData must come after it. GetMainInfo and
 * LoadTitleInfo touch only shared static data, so neither needs the references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class HumanMaleCr : MonoBehaviour
{
    /// <summary>
    /// Like the crocodile class, these cache components found on the mannequin object. mPlatform
    /// and mBackground below come from the main camera instead.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;

    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Every value written here is a shared static, so whichever mannequin class runs this last
    /// decides what GlobalInfo holds.
    /// </summary>
    public void GetMainInfo()
    {
        //Mannequin ID, Mannequin Name, Prefab Name, FolderName
        GlobalInfo.LoadMannequinInfo(1, "Male Mannequin", "humanmalecr", "HumanMaleCr/");
        //The Mannequin body type or association
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        //Full version in-app purchase package name, as set up in the store's developer console.
        GlobalInfo.iap_full_version = "com.mivomex.malemannequin.fullversion";

        // Records an author name and a store page link as the model's credit.
        GlobalInfo.CreditInfo("CREATOR", "https://assetstore.unity.com/packages/3d/animations/hero-general-animation-collection-5988?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Registration order matches the crocodile class: bones, animations, skins, human platform and
    /// background, light intensity 1.3, then the start position. Any field still null at this point
    /// throws a NullReferenceException.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadHuman();
        mBackground.LoadHuman();
        GlobalInfo.DefaultLightIntensity(1.3f);
        mData.SetRelativeStartPosition();
    }

    /// <summary>
    /// Writes three display strings into the shared AppData.appData instance. Nothing in this class
    /// calls it, so it runs only if outside code does.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Male Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Male Model for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Mannequin!";
    }

    void LoadSkins()
    {
        // The final arguments, 3 and 10, match the layout below: three groups of ten AddSkin1
        // calls. NewSkinObject is called between groups but not after the last one.
        mSkins.InitializeSkin1Creation("Skin", "mat_adam_", "img_skin_adam_body_", 3, 10);
        // In each group the shared entries keep the same positions: "common_smooth" and
        // "mannequin" first, "blackandwhite", "gold", "common_toon_3" and "common_silhouette"
        // last. The four labelled entries sit between them.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("body_light", "Light");
        mSkins.AddSkin1("body_tanned", "Tan");
        mSkins.AddSkin1("body_black", "Dark");
        mSkins.AddSkin1("body_metallic", "Metallic");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
        // Closes the first group, so the next ten AddSkin1 calls go into a separate group rather
        // than extending this one.
        mSkins.NewSkinObject();

        // The second group repeats the first one's layout and labels, with head_ names in place of
        // body_ names.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("head_light", "Light");
        mSkins.AddSkin1("head_tanned", "Tan");
        mSkins.AddSkin1("head_black", "Dark");
        mSkins.AddSkin1("head_metallic", "Metallic");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
        // The second and last separator. Adding a fourth group would take another NewSkinObject
        // call, and the 3 passed to InitializeSkin1Creation would no longer match.
        mSkins.NewSkinObject();

        // The third group keeps the same four labels, Light, Tan, Dark and Metallic. The first
        // three use eyes_ names, and the Metallic entry uses the head_metallic name.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("eyes_light", "Light");
        mSkins.AddSkin1("eyes_tanned", "Tan");
        mSkins.AddSkin1("eyes_black", "Dark");
        mSkins.AddSkin1("head_metallic", "Metallic");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // Each call pairs a clip name with a readable label, and the clip names are passed through
        // exactly as they stand. The second argument differs from the crocodile's 0.5f.
        mAnims.InitializeAnimationCreation(0, 0.031f);
        // From here to "Bored", the clips are gestures and emotes, nearly all with S_ names.
        mAnims.AddAnimation("S_Hurray", "Cheer");
        mAnims.AddAnimation("S_Greeting", "Wave");
        mAnims.AddAnimation("S_Kiss", "Blow Kiss");
        mAnims.AddAnimation("S_Talking_A", "Talk 1");
        mAnims.AddAnimation("S_Talking_B", "Talk 2");
        mAnims.AddAnimation("S_salute_A", "Salute 1");
        mAnims.AddAnimation("S_salute_B", "Salute 2");
        mAnims.AddAnimation("S_Bowing", "Bow");
        mAnims.AddAnimation("S_Explanation", "Explain");
        mAnims.AddAnimation("S_yawn", "Yawn");
        mAnims.AddAnimation("S_Reject", "Reject");
        mAnims.AddAnimation("S_anger", "Anger");
        // This entry uses an M_ clip name, although it sits among the gestures.
        mAnims.AddAnimation("M_Combat_general_mode", "Fight Ready");
        mAnims.AddAnimation("S_Say_No", "Say No");
        mAnims.AddAnimation("S_Thinking", "Thinking");
        mAnims.AddAnimation("S_Shrugs", "Shrug");
        mAnims.AddAnimation("S_warning", "Warn");
        mAnims.AddAnimation("S_waving", "Dismiss");
        mAnims.AddAnimation("S_arm_kick_right", "Punch");
        mAnims.AddAnimation("S_Prayer", "Pray 1");
        mAnims.AddAnimation("S_Pray_A", "Pray 2");
        mAnims.AddAnimation("S_Desperation", "Desperation");
        mAnims.AddAnimation("S_Disappoined", "Disappointed");
        mAnims.AddAnimation("S_boring", "Bored");
        // Movement begins here: walk clips, then run clips. The RM_ clip names are the turning
        // variants, and the only other one is the climbing finish.
        mAnims.AddAnimation("M_walk", "Walk");
        mAnims.AddAnimation("RM_walk_turn_left_90", "Walk Left");
        mAnims.AddAnimation("RM_walk_turn_right_90", "Walk Right");
        mAnims.AddAnimation("M_Strife_left", "Walk Strafe Left");
        mAnims.AddAnimation("M_Strife_right", "Walk Strafe Right");
        mAnims.AddAnimation("M_Walking_back_A", "Walk Back 1");
        mAnims.AddAnimation("M_Walking_back_B", "Walk Back 2");
        mAnims.AddAnimation("M_Walking_With_Tourch", "Walk with Torch");
        mAnims.AddAnimation("M_Run", "Run");
        mAnims.AddAnimation("RM_Run_Turn_Left_90", "Run Turn Left");
        mAnims.AddAnimation("RM_Run_Turn_Right_90", "Run Turn Right");
        mAnims.AddAnimation("M_strafe_run_left", "Run Strafe Left");
        mAnims.AddAnimation("M_strafe_run_right", "Run Strafe Right");
        // Idle poses and on-the-spot actions follow, from standing idles through turning,
        // pointing, eating and drinking.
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
        // Jumps, dodges, rolls, crawling and climbing follow, ending with falling and flying.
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
        // Swimming clips, followed by item-handling clips whose labels describe picking, using,
        // receiving, searching for and throwing an item.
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
        // Sitting, sleeping and waking clips, then hit reactions and the two death clips, which
        // close the list.
        mAnims.AddAnimation("S_sit_down", "Sit Down");
        mAnims.AddAnimation("S_Sitting", "Sit");
        mAnims.AddAnimation("S_Sitting_Talking_A", "Sit and Talk");
        mAnims.AddAnimation("S_Stretching", "Stretch");
        mAnims.AddAnimation("S_Going_asleep", "Go to Sleep");
        mAnims.AddAnimation("S_Sleeping", "Sleeping");
        mAnims.AddAnimation("S_Waking_up", "Wake Up");
        mAnims.AddAnimation("S_Hit_from_front", "Pushed");
        mAnims.AddAnimation("S_Hit_from_left", "Pushed Left");
        mAnims.AddAnimation("S_Hit_from_right", "Pushed Right");
        mAnims.AddAnimation("S_Hit_from_back", "Pushed Forward");
        mAnims.AddAnimation("S_Dying_A", "Death 1");
        mAnims.AddAnimation("S_Dying_B", "Death 2");
    }

    void LoadBones()
    {
        // Set before any AddBone call, as in the crocodile class. Only knees, toes, elbows, finger
        // joints, jaw and eyelids pass 1 as the first argument. Only the ankles and clavicles pass
        // an extra triple.
        mMove.InitializeBonesOriginIndexIs(2);//centered origin
        mMove.AddBone(0, 0, "Bip01 Pelvis", "Pelvis");
        mMove.AddBone(0, 0, "Bip01 Spine", "Lower Back");
        mMove.AddBone(0, 0, "Bip01 Spine1", "Mid Back");
        mMove.AddBone(0, 0, "Bip01 Neck", "Neck");
        mMove.AddBone(0, 0, "Bip01 Head", "Head");

        // Face bones. The eye entries pass 0, like the head, while jaw and eyelids pass 1.
        mMove.AddBone(1, 0, "Bip01 zJaw", "Jaw");
        mMove.AddBone(1, 0, "Bip01 zeye_left", "Left Eyelid");
        mMove.AddBone(1, 0, "Bip01 zeye_right", "Right Eyelid");
        // The bone names are passed exactly as the model spells them.
        mMove.AddBone(0, 0, "Bip01 zz_eye_left_lookAt", "Left Eye");
        mMove.AddBone(0, 0, "Bip01 zz_eye_right_lookA", "Right Eye");

        // Legs come before arms in this order: hip, knee, ankle, toes. The ankles alone among leg
        // bones pass 2, 3, 1.
        mMove.AddBone(0, 0, "Bip01 L Thigh", "Left Hip");
        mMove.AddBone(1, 0, "Bip01 L Calf", "Left Knee");
        mMove.AddBone(0, 0, "Bip01 L Foot", "Left Ankle", 2, 3, 1);
        mMove.AddBone(1, 0, "Bip01 L Toe0", "Left Toes");

        mMove.AddBone(0, 0, "Bip01 R Thigh", "Right Hip");
        mMove.AddBone(1, 0, "Bip01 R Calf", "Right Knee");
        mMove.AddBone(0, 0, "Bip01 R Foot", "Right Ankle", 2, 3, 1);
        mMove.AddBone(1, 0, "Bip01 R Toe0", "Right Toes");

        // The clavicles pass the triple in the order 2, 1, 3. The crocodile clavicles pass 2, 3,
        // 1.
        mMove.AddBone(0, 0, "Bip01 L Clavicle", "Left Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "Bip01 L UpperArm", "Left Shoulder");
        mMove.AddBone(1, 0, "Bip01 L Forearm", "Left Elbow");
        mMove.AddBone(0, 0, "Bip01 L Hand", "Left Wrist");

        // Fifteen finger bones, three joints for each of five fingers, in thumb, index, middle,
        // ring, small order. Every one passes 1.
        mMove.AddBone(1, 0, "Bip01 L Finger0", "Thumb Knuckle");
        mMove.AddBone(1, 0, "Bip01 L Finger01", "Thumb Mid");
        mMove.AddBone(1, 0, "Bip01 L Finger02", "Thumb Tip");
        
        mMove.AddBone(1, 0, "Bip01 L Finger1", "Index Knuckle");
        mMove.AddBone(1, 0, "Bip01 L Finger11", "Index Mid");
        mMove.AddBone(1, 0, "Bip01 L Finger12", "Index Tip");
        
        mMove.AddBone(1, 0, "Bip01 L Finger2", "Middle Knuckle");
        mMove.AddBone(1, 0, "Bip01 L Finger21", "Middle Mid");
        mMove.AddBone(1, 0, "Bip01 L Finger22", "Middle Tip");
        
        mMove.AddBone(1, 0, "Bip01 L Finger3", "Ring Knuckle");
        mMove.AddBone(1, 0, "Bip01 L Finger31", "Ring Mid");
        mMove.AddBone(1, 0, "Bip01 L Finger32", "Ring Tip");

        mMove.AddBone(1, 0, "Bip01 L Finger4", "Small Knuckle");
        mMove.AddBone(1, 0, "Bip01 L Finger41", "Small Mid");
        mMove.AddBone(1, 0, "Bip01 L Finger42", "Small Tip");

        // The right arm repeats the left arm's sequence and arguments with R bone names.
        mMove.AddBone(0, 0, "Bip01 R Clavicle", "Right Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "Bip01 R UpperArm", "Right Shoulder");
        mMove.AddBone(1, 0, "Bip01 R Forearm", "Right Elbow");
        mMove.AddBone(0, 0, "Bip01 R Hand", "Right Wrist");

        // These labels are identical to the left hand's fifteen, with no side in them. The two
        // hands are told apart only by the L or R in the bone names.
        mMove.AddBone(1, 0, "Bip01 R Finger0", "Thumb Knuckle");
        mMove.AddBone(1, 0, "Bip01 R Finger01", "Thumb Mid");
        mMove.AddBone(1, 0, "Bip01 R Finger02", "Thumb Tip");
        
        mMove.AddBone(1, 0, "Bip01 R Finger1", "Index Knuckle");
        mMove.AddBone(1, 0, "Bip01 R Finger11", "Index Mid");
        mMove.AddBone(1, 0, "Bip01 R Finger12", "Index Tip");
        
        mMove.AddBone(1, 0, "Bip01 R Finger2", "Middle Knuckle");
        mMove.AddBone(1, 0, "Bip01 R Finger21", "Middle Mid");
        mMove.AddBone(1, 0, "Bip01 R Finger22", "Middle Tip");
        
        mMove.AddBone(1, 0, "Bip01 R Finger3", "Ring Knuckle");
        mMove.AddBone(1, 0, "Bip01 R Finger31", "Ring Mid");
        mMove.AddBone(1, 0, "Bip01 R Finger32", "Ring Tip");

        mMove.AddBone(1, 0, "Bip01 R Finger4", "Small Knuckle");
        mMove.AddBone(1, 0, "Bip01 R Finger41", "Small Mid");
        mMove.AddBone(1, 0, "Bip01 R Finger42", "Small Tip");
    }

    /// <summary>
    /// Identical to the crocodile class. GetComponent yields null for a missing component, and
    /// Camera.main is null when no enabled camera carries the MainCamera tag. In that case the two
    /// camera lines throw.
    /// </summary>
    public void SetAllReferences(GameObject mann)
    {
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
