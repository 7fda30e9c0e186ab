/*
 * Supplies one humanoid mannequin's setup, writing to shared static state and to components on the
 * model and the main camera. SetAllReferences has to run first: it is the only place the six
 * private component fields are assigned, and every other instance method except GetMainInfo and
 * LoadTitleInfo dereferences them. GetMainInfo and LoadTitleInfo write only static GlobalInfo and
 * AppData values. GetAllData then registers bones, animations and skins in that order, picks
 * platform and background sets from the app theme, and ends with lighting and start-position
 * defaults.
 */
using UnityEngine;

public class AdventureManAS : MonoBehaviour
{
    /// <summary>
    /// Component references set only by SetAllReferences. They stay null until it runs, so calling
    /// GetAllData earlier fails on the first dereference.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Writes only static GlobalInfo values, so it needs no component references and can run before
    /// SetAllReferences. The tag array is replaced outright, which discards any tags set by an
    /// earlier loader.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Adventure Man", "adventuremanas", "AdventureManAS/");
        GlobalInfo.mannequinTags = new string[] { "bipedal", "omnivore", "human" };
        GlobalInfo.iap_full_version = "";
        GlobalInfo.CreditInfo("Animmal", "https://assetstore.unity.com/packages/3d/characters/humanoids/jeremy-aaa-action-adventure-character-128502?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Needs SetAllReferences to have run, since each step below dereferences a field that only
    /// that method assigns.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        // Only an AppTheme of exactly 1 selects the dinosaur sets. A value of 0, 2 or any other
        // number falls through to the human sets.
        if (GlobalInfo.AppTheme == 1)
        {
            mPlatform.LoadDinosaur();
            mBackground.LoadDinosaur();
        }
        else
        {
            mPlatform.LoadHuman();
            mBackground.LoadHuman();
        }

        // Of the four intensities, only the first is non-zero. The wolf loader follows the same
        // pattern with its four default_light intensities (1.247592 followed by three zeros).
        GlobalInfo.DefaultLightIntensity(1.3f, 0.0f, 0.0f, 0.0f);
        // Offsets the start position by 0.07 in the second coordinate only, where the wolf loader
        // passes 0. The true flag and the trailing three zeros follow the same layout as the wolf
        // call.
        mData.SetRelativeStartPosition(0f, 0.07f, 0f, true, 0f, 0f, 0f);
    }

    /// <summary>
    /// Writes through the static AppData.appData instance, which must already exist. It touches no
    /// component field, so SetAllReferences is not needed first.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Male Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Male Model for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Mannequin!";
    }

    /// <summary>
    /// Makes 15 groups of seven AddSkin1 calls, matching the 15 and 7 passed to
    /// InitializeSkin1Creation, which is called before any of them. Every group keeps the same
    /// order of kinds (smooth, mannequin or a second smooth, a variant with an extra argument,
    /// metallic, gold, toon, silhouette), so position n in one group lines up with position n in
    /// every other. NewSkinObject follows every group except the last: 6 + 5 + 3 = 14 calls.
    /// </summary>
    private void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_adman_", "img_skin_adventuremanas_", 15, 7);

        // Six groups whose third entry is "rough" with the extra argument "Normal".
        for (int i = 0; i < 6; i++)
        {
            mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("mannequin"); mSkins.AddSkin1("rough", "Normal"); mSkins.AddSkin1("metallic"); mSkins.AddSkin1("gold"); mSkins.AddSkin1("common_toon_3"); mSkins.AddSkin1("common_silhouette");
            mSkins.NewSkinObject();
        }

        // Five groups that differ from the loop above only in the third entry, which is "shine"
        // instead of "rough".
        for (int i = 0; i < 5; i++)
        {
            mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("mannequin"); mSkins.AddSkin1("shine", "Normal"); mSkins.AddSkin1("metallic"); mSkins.AddSkin1("gold"); mSkins.AddSkin1("common_toon_3"); mSkins.AddSkin1("common_silhouette");
            mSkins.NewSkinObject();
        }

        // Two passes, each adding an "eyeclear" group and an "eye" group (both with "Light").
        // These groups use two smooth entries and the common_ metallic and gold names. Trace: i =
        // 0 adds eyeclear, NewSkinObject, eye, NewSkinObject; i = 1 adds eyeclear, NewSkinObject,
        // eye and stops.
        for (int i = 0; i < 2; i++)
        {
            mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("eyeclear", "Light"); mSkins.AddSkin1("common_metallic"); mSkins.AddSkin1("common_gold"); mSkins.AddSkin1("common_toon_3"); mSkins.AddSkin1("common_silhouette");
            mSkins.NewSkinObject();
            mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("eye", "Light"); mSkins.AddSkin1("common_metallic"); mSkins.AddSkin1("common_gold"); mSkins.AddSkin1("common_toon_3"); mSkins.AddSkin1("common_silhouette");

            // Skipping NewSkinObject when i is 1 leaves the final eye group without a trailing
            // call. Without this check a fifteenth NewSkinObject would follow the last group.
            if (i == 0)
            {
                mSkins.NewSkinObject();
            }
        }
    }

    /// <summary>
    /// InitializeAnimationCreation is called before any AddAnimation. Each call pairs an identifier
    /// string with a display label, and the identifier is passed exactly as spelled (for example
    /// "M_Strife_leftt" and "S_Hit_from_righ"). Entries are added in call order, so moving a line
    /// moves its entry. Labels do not track the identifiers: "S_Greeting" is labelled Wave,
    /// "S_waving" is labelled Dismiss and "S_arm_kick_right" is labelled Punch, so trace an entry
    /// by its identifier.
    /// </summary>
    private void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);

        mAnims.AddAnimation("S_IDLE", "Stand Idle");
        mAnims.AddAnimation("M_walk", "Walk");
        mAnims.AddAnimation("M_Run", "Run");
        mAnims.AddAnimation("RM_walk_turn_left_90", "Walk Left");
        mAnims.AddAnimation("RM_walk_turn_right_90", "Walk Right");
        mAnims.AddAnimation("M_Strife_leftt", "Walk Strafe Left");
        mAnims.AddAnimation("M_Strife_right", "Walk Strafe Right");
        mAnims.AddAnimation("M_Walking_back_A", "Walk Back 1");
        mAnims.AddAnimation("M_Walking_back_B", "Walk Back 2");
        mAnims.AddAnimation("M_Walking_With_Tourch", "Walk with Torch");
        mAnims.AddAnimation("RM_Run_Turn_Left_90", "Run Turn Left");
        mAnims.AddAnimation("RM_Run_Turn_Right_90", "Run Turn Right");
        mAnims.AddAnimation("M_strafe_run_left", "Run Strafe Left");
        mAnims.AddAnimation("M_strafe_run_right", "Run Strafe Right");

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
        mAnims.AddAnimation("S_Hit_from_front", "Pushed");
        mAnims.AddAnimation("S_Hit_from_left", "Pushed Left");
        mAnims.AddAnimation("S_Hit_from_righ", "Pushed Right");
        mAnims.AddAnimation("S_Hit_from_back", "Pushed Forward");
        mAnims.AddAnimation("S_Dying_A", "Death 1");
        mAnims.AddAnimation("S_Dying_B", "Death 2");

        // The "MECANIM" entry labelled Straight Pose is added last here, whereas the wolf loader
        // adds its Straight Pose entry first.
        mAnims.AddAnimation("MECANIM", "Straight Pose");
    }

    /// <summary>
    /// InitializeBonesOriginIndexIs(2) is called before any AddBone, as in the wolf loader. Each
    /// call passes two leading ints, the bone name string, a display label and three ints that
    /// always form a signed ordering of 1, 2 and 3 (for example 1, -2, -3 or -1, 3, 2). Some calls
    /// add a further int, a group label, or both.
    /// </summary>
    private void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);

        mMove.AddBone(0, 0, "Hips", "Pelvis", 3, 1, 2);
        // Every call that ends in a group label string has 1 as its second argument. Not every 1
        // comes with a label, though: Jaw, the forearms, the hands and the toe bases pass 1
        // without one.
        mMove.AddBone(0, 1, "Spine", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "Spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone(0, 0, "Spine2", "Chest", 1, -2, -3);
        mMove.AddBone(0, 1, "Neck", "Neck", 2, 1, -3, "Head & Neck");
        mMove.AddBone(0, 0, "Head", "Head", 1, -2, -3);

        // The brow bones are the only ones with 2 as their first argument, and each passes an
        // extra 3 before any group label.
        mMove.AddBone(2, 1, "Brow1_L", "Left Brow 1", 2, 1, -3, 3, "Left Brow");
        mMove.AddBone(2, 0, "Brow2_L", "Left Brow 2", 2, 1, -3, 3);
        mMove.AddBone(2, 1, "Brow1_R", "Right Brow 1", 2, 1, -3, 3, "Right Brow");
        mMove.AddBone(2, 0, "Brow2_R", "Right Brow 2", 2, 1, -3, 3);

        mMove.AddBone(0, 1, "Eye_L", "Left Eye", 2, 1, -3, "Eyes");
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, -3);

        mMove.AddBone(1, 1, "Jaw", "Jaw", -1, 3, 2);

        mMove.AddBone(0, 1, "LeftShoulder", "Left Clavicle", 1, -2, -3, "Left Arm");
        mMove.AddBone(0, 0, "LeftArm", "Left Arm", 1, -2, -3);
        mMove.AddBone(1, 1, "LeftForeArm", "Left Forearm", 1, 2, 3);
        mMove.AddBone(0, 1, "LeftHand", "Left Hand", 1, -2, -3);
        // Finger labels such as "Index 1" repeat for both hands. Only the bone name strings
        // (LeftHand... versus RightHand...) tell the two hands apart.
        mMove.AddBone(0, 1, "LeftHandIndex1", "Index 1", 1, -2, -3, "Index Finger");
        mMove.AddBone(1, 0, "LeftHandIndex2", "Index 2", 1, -2, -3);
        mMove.AddBone(1, 0, "LeftHandIndex3", "Index 3", 1, -2, -3);
        mMove.AddBone(0, 1, "LeftHandMiddle1", "Middle 1", 1, -2, -3, "Middle Finger");
        mMove.AddBone(1, 0, "LeftHandMiddle2", "Middle 2", 1, -2, -3);
        mMove.AddBone(1, 0, "LeftHandMiddle3", "Middle 3", 1, -2, -3);
        mMove.AddBone(0, 1, "LeftHandPinky1", "Pinky 1", 1, -2, -3, "Pinky Finger");
        mMove.AddBone(1, 0, "LeftHandPinky2", "Pinky 2", 1, -2, -3);
        mMove.AddBone(1, 0, "LeftHandPinky3", "Pinky 3", 1, -2, -3);
        mMove.AddBone(0, 1, "LeftHandRing1", "Ring 1", 1, -2, -3, "Ring Finger");
        mMove.AddBone(1, 0, "LeftHandRing2", "Ring 2", 1, -2, -3);
        mMove.AddBone(1, 0, "LeftHandRing3", "Ring 3", 1, -2, -3);
        mMove.AddBone(0, 1, "LeftHandThumb1", "Thumb 1", 1, 2, 3, "Thumb");
        mMove.AddBone(1, 0, "LeftHandThumb2", "Thumb 2", 1, 2, 3);
        mMove.AddBone(1, 0, "LeftHandThumb3", "Thumb 3", 1, 2, 3);
        mMove.AddBone(0, 1, "RightShoulder", "Right Clavicle", 1, -2, -3, "Right Arm");
        mMove.AddBone(0, 0, "RightArm", "Right Arm", 1, -2, -3);
        mMove.AddBone(1, 1, "RightForeArm", "Right Forearm", 1, -2, -3);
        mMove.AddBone(0, 1, "RightHand", "Right Hand", 1, -2, -3);
        mMove.AddBone(0, 1, "RightHandIndex1", "Index 1", 1, -2, -3, "Index Finger");
        mMove.AddBone(1, 0, "RightHandIndex2", "Index 2", 1, -2, -3);
        mMove.AddBone(1, 0, "RightHandIndex3", "Index 3", 1, -2, -3);
        mMove.AddBone(0, 1, "RightHandMiddle1", "Middle 1", 1, -2, -3, "Middle Finger");
        mMove.AddBone(1, 0, "RightHandMiddle2", "Middle 2", 1, -2, -3);
        mMove.AddBone(1, 0, "RightHandMiddle3", "Middle 3", 1, -2, -3);
        mMove.AddBone(0, 1, "RightHandPinky1", "Pinky 1", 1, -2, -3, "Pinky Finger");
        mMove.AddBone(1, 0, "RightHandPinky2", "Pinky 2", 1, -2, -3);
        mMove.AddBone(1, 0, "RightHandPinky3", "Pinky 3", 1, -2, -3);
        mMove.AddBone(0, 1, "RightHandRing1", "Ring 1", 1, -2, -3, "Ring Finger");
        mMove.AddBone(1, 0, "RightHandRing2", "Ring 2", 1, -2, -3);
        mMove.AddBone(1, 0, "RightHandRing3", "Ring 3", 1, -2, -3);
        mMove.AddBone(0, 1, "RightHandThumb1", "Thumb 1", 1, -2, -3, "Thumb");
        mMove.AddBone(1, 0, "RightHandThumb2", "Thumb 2", 1, -2, -3);
        mMove.AddBone(1, 0, "RightHandThumb3", "Thumb 3", 1, -2, -3);

        // The left and right legs pass identical arguments apart from their names and labels.
        mMove.AddBone(0, 1, "LeftUpLeg", "Left Thigh", 1, 2, 3, "Left Leg");
        mMove.AddBone(1, 0, "LeftLeg", "Left Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "LeftFoot", "Left Foot", 1, 2, 3);
        mMove.AddBone(1, 1, "LeftToeBase", "Left Toes", 1, 2, 3);
        mMove.AddBone(0, 1, "RightUpLeg", "Right Thigh", 1, 2, 3, "Right Leg");
        mMove.AddBone(1, 0, "RightLeg", "Right Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "RightFoot", "Right Foot", 1, 2, 3);
        mMove.AddBone(1, 1, "RightToeBase", "Right Toes", 1, 2, 3);
    }

    /// <summary>
    /// GetComponent returns null when the model lacks a component. Camera.main is null when no
    /// enabled camera is tagged MainCamera, which would throw here. Both camera lookups read
    /// Camera.main, so the platform and background components must be on that camera's object.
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
