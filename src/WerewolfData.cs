/*
 * Supplies a four-legged wolf model's menu text, defaults, animation list and bone list, writing
 * to static GlobalInfo and AppData state and to components on the model and the main camera.
 * get_main_menu_info writes only static state. load_model_default_info and
 * load_animations_skins_backgrounds_and_labels act only for model id 0 and dereference component
 * fields that only SetAllReferences assigns, so SetAllReferences has to run before either of them.
 * Bones are registered on the defaults path and animations on the second path.
 */
using UnityEngine;

public class WerewolfData : MonoBehaviour
{
    /// <summary>
    /// Component references that stay null until SetAllReferences assigns them.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Being const, this value is copied into any code that reads it when that code is compiled, so
    /// callers in other assemblies need rebuilding after a change. The humanoid loader sets
    /// GlobalInfo.iap_full_version instead of exposing a member like this.
    /// </summary>
    public const string iap_full_version = "com.mivomex.wolfmannequin.fullversion";

    public void load_model_info()
    {
    }

    /// <summary>
    /// Writes only static state. It replaces model_prefab_name with a new one-element array, so any
    /// earlier entries are dropped and index 0 is the only valid slot.
    /// </summary>
    public void get_main_menu_info()
    {
        GlobalInfo.uses_water = true;
        GlobalInfo.uses_skin_showcase = true;
        GlobalInfo.uses_animation_showcase = true;
        AppData.appData.appTitle = "Wolf Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Wolf for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Wolf!";

        GlobalInfo.app_purchase_product = "Model_Resources/purchase_product_512_wolf";

        GlobalInfo.model_prefab_name = new string[1];
        GlobalInfo.model_prefab_name[0] = "Models/3dx_direwolf";
    }

    /// <summary>
    /// Any model_id other than 0 returns without changing anything. For 0 it uses mData directly
    /// and mMove through set_body_part_names_and_order_of_wolf, so SetAllReferences must run first.
    /// The bone list is registered last, after all the defaults are set.
    /// </summary>
    public void load_model_default_info(int model_id)
    {
        if (model_id == 0)
        {
            GlobalInfo.model_name = "Wolf";
            mData.SetRelativeStartPosition(0f, 0.0f, 0, true, 0f, 0f, 0);
            // The two camera presets share one layout: three floats, true, three floats, true,
            // then a final float (3 for animations, 1 for skins).
            mData.SetCameraShowcaseAnimations(-49.7f, 25.4f, 31.2f, true, 23.106f, 121.831f, 0f, true, 3f);
            mData.SetCameraShowcaseSkins(-47f, 24.7f, 49f, true, 19.513f, 136.24f, 0f, true, 1f);

            GlobalInfo.default_skin_option_1 = 1;

            GlobalInfo.uses_platform_options = true;
            GlobalInfo.default_platform = 7;

            GlobalInfo.defaultBackgroundType = 1;
            GlobalInfo.defaultBackgroundID = 4;

            GlobalInfo.number_of_free_animations = 3;

            // Four light intensities with only the first non-zero, the same pattern as the
            // humanoid loader's DefaultLightIntensity(1.3, 0, 0, 0). Here they are set as separate
            // GlobalInfo fields instead of through one call.
            GlobalInfo.default_light_0_intensity = 1.247592f;
            GlobalInfo.default_light_1_intensity = 0f;
            GlobalInfo.default_light_2_intensity = 0f;
            GlobalInfo.default_light_3_intensity = 0f;

            set_body_part_names_and_order_of_wolf();
        }
    }

    /// <summary>
    /// Only model 0 loads anything, and the animation list is built before the skin options.
    /// </summary>
    public void load_animations_skins_backgrounds_and_labels(int model_id)
    {
        if (model_id == 0)
        {
            load_button_names_and_animations_of_wolf();
            load_skin_options_of_wolf();
        }
    }

    public static void load_skin_options_of_wolf()
    {
    }

    /// <summary>
    /// Uses the same InitializeAnimationCreation(0, 0.031f) setup as the humanoid loader, then one
    /// AddAnimation per entry in call order. Identifiers are passed exactly as spelled ("Stund Up",
    /// "Swiming") and do not always match their labels: "Barking" is labelled Chew Food while
    /// "Enjoy Stunding" gets the label Barking, so trace entries by identifier. Start, loop and end
    /// variants sit next to each other, for example Start Howling, Howling, End Howling.
    /// </summary>
    private void load_button_names_and_animations_of_wolf()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);

        // Unlike the humanoid list, the Straight Pose entry comes first here.
        mAnims.AddAnimation("Bind Pose", "Straight Pose");
        mAnims.AddAnimation("Idle", "Idle");
        mAnims.AddAnimation("Fight Idle 01", "Fight Ready");
        mAnims.AddAnimation("Start Howling", "Start Howling");
        mAnims.AddAnimation("Howling", "Howling");
        mAnims.AddAnimation("End Howling", "End Howling");
        mAnims.AddAnimation("Start Seating Howling", "Start Seated Howl");
        mAnims.AddAnimation("Seating Howling", "Seated Howl");
        mAnims.AddAnimation("End Seating Howling", "End Seating Howl");
        mAnims.AddAnimation("Start Idlle Seating", "Sit Down");
        mAnims.AddAnimation("Idle Seating", "Sitting");
        mAnims.AddAnimation("Enjoy Seating", "Enjoy Sitting 1");
        mAnims.AddAnimation("Barking Seating", "Enjoy Sitting 2");
        mAnims.AddAnimation("End Idle Seating", "End Sit");
        mAnims.AddAnimation("Start Eating", "Start Eating");
        mAnims.AddAnimation("Eating", "Eat & Shake");
        mAnims.AddAnimation("Eating 01", "Eat");
        mAnims.AddAnimation("Barking", "Chew Food");
        mAnims.AddAnimation("End Eating", "End Eating");
        mAnims.AddAnimation("Drinking", "Drinking");
        mAnims.AddAnimation("Enjoy Stunding", "Barking");
        mAnims.AddAnimation("Enjoy Lying", "Crouching Bark");
        mAnims.AddAnimation("Diging", "Digging");
        mAnims.AddAnimation("Start Scraching", "Start Scratching");
        mAnims.AddAnimation("Scraching", "Scratching");
        mAnims.AddAnimation("End Scraching", "End Scratching");
        mAnims.AddAnimation("Strat Rest", "Start Resting");
        mAnims.AddAnimation("Rest", "Rest");
        mAnims.AddAnimation("Sleeping", "Sleeping");
        mAnims.AddAnimation("Stund Up", "Wake Up");
        mAnims.AddAnimation("Turn Left", "Turn Left");
        mAnims.AddAnimation("Turn Right", "Turn Right");
        mAnims.AddAnimation("Walking", "Walk");
        mAnims.AddAnimation("Walking looking round", "Walking Look Around");
        mAnims.AddAnimation("Walking Smell", "Walk Tracking");
        mAnims.AddAnimation("Walk Back", "Walk Back");
        mAnims.AddAnimation("Run", "Run");
        mAnims.AddAnimation("Runing Fast", "Run Fast");
        mAnims.AddAnimation("Walk Run Left 90N", "Run Left");
        mAnims.AddAnimation("Walk Run Right 90N", "Run Right");
        mAnims.AddAnimation("Run Forward_Back", "Run Turn Quick");
        mAnims.AddAnimation("Run Stop", "Run Stop Quick");
        mAnims.AddAnimation("Creeping", "Creep");
        mAnims.AddAnimation("Crawling", "Crawling");
        mAnims.AddAnimation("Stop Crawling", "Stay Crouched");
        mAnims.AddAnimation("Strafe Left", "Strafe Left");
        mAnims.AddAnimation("Strafe Right", "Strafe Right");
        mAnims.AddAnimation("Roll Left", "Roll Left");
        mAnims.AddAnimation("Roll_Right", "Roll Right");
        mAnims.AddAnimation("Swiming", "Swimming");
        mAnims.AddAnimation("Jumping", "Jumping");
        mAnims.AddAnimation("Jumping UP", "Jumping Up");
        mAnims.AddAnimation("Jumping Down", "Jumping Down");
        mAnims.AddAnimation("Start Walk Two Legs", "Start Two Leg Walk");
        mAnims.AddAnimation("Walk Legs", "Walk Two Legs");
        mAnims.AddAnimation("End Walk Two Legs", "End Two Legs Walk");
        mAnims.AddAnimation("Fight Idle", "Threaten");
        mAnims.AddAnimation("Attack Jaw", "Bite & Shake");
        mAnims.AddAnimation("Attack Jaw 01", "Bite & Shake 2");
        mAnims.AddAnimation("Jump Attack", "Jump Attack");
        mAnims.AddAnimation("Attack Left Leg", "Attack Left Swipe");
        mAnims.AddAnimation("Attack Right Leg", "Attack Right Swipe");
        mAnims.AddAnimation("Attack Two Legs", "Attack Claws");
        mAnims.AddAnimation("Hit Left", "Hit Left");
        mAnims.AddAnimation("Hit Right", "Hit Right");
        mAnims.AddAnimation("Hit Front", "Hit Front");
        mAnims.AddAnimation("Hit Back", "Hit Back");
        mAnims.AddAnimation("Pissing", "Mark Territory");
        mAnims.AddAnimation("Sheeting", "Deficate");
        mAnims.AddAnimation("Start To Dancing", "Start Dancing");
        mAnims.AddAnimation("Dancing", "Dancing");
        mAnims.AddAnimation("End Dancing", "End Dancing");
        mAnims.AddAnimation("Death Left Side", "Death Left Side");
        mAnims.AddAnimation("Death Right Side", "Death Right Side");
        mAnims.AddAnimation("Death Left Rolling", "Death Left Rolling");
    }

    /// <summary>
    /// Unlike the humanoid rig, every call passes 0, 0 as its first two arguments and none passes a
    /// group label. The optional int after each 1-2-3 ordering varies: -3 on the pelvis, 5 on the
    /// jaw, and 1 on the elbows, carpals, knees and ankles.
    /// </summary>
    private void set_body_part_names_and_order_of_wolf()
    {
        mMove.InitializeBonesOriginIndexIs(2);

        mMove.AddBone(0, 0, "Dalmatian_ROOTSHJnt", "Pelvis", 2, 3, 1, -3);
        mMove.AddBone(0, 0, "Dalmatian_Spine_01SHJnt", "Lower Spine", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Spine_02SHJnt", "Mid Spine", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Spine_03SHJnt", "Upper Spine", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Spine_TopSHJnt", "Shoulder Girdle", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Neck_01SHJnt", "Neck Base", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Neck_02SHJnt", "Neck", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Neck_TopSHJnt", "Head", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Head_JawSHJnt", "Jaw", 1, 3, 2, 5);
        mMove.AddBone(0, 0, "Dalmatian_l_Ear_01SHJnt", "Left Ear", 1, 3, 2);
        mMove.AddBone(0, 0, "Dalmatian_l_Ear01_AuxSHJnt", "Left Ear Tip", 1, 3, 2);
        mMove.AddBone(0, 0, "Dalmatian_r_Ear_01SHJnt", "Right Ear", 1, 3, 2);
        mMove.AddBone(0, 0, "Dalmatian_r_Ear01_AuxSHJnt", "Right Ear Tip", 1, 3, 2);
        mMove.AddBone(0, 0, "Dalmatian_l_Clavicle_AuxSHJnt", "Left Clavicle", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_AnkleSHJnt", "Left Carpal", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_BallSHJnt", "Left Paw", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_r_Clavicle_AuxSHJnt", "Right Clavicle", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_AnkleSHJnt", "Right Carpal", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_BallSHJnt", "Right Paw", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3, 1);
        // The hind-leg ankle joints use 3, 2, 1, the only reversed ordering in this list.
        mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_AnkleSHJnt", "Left Paw", 3, 2, 1);
        mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_BallSHJnt", "Left Toes", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_AnkleSHJnt", "Right Paw", 3, 2, 1);
        mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_BallSHJnt", "Right Toes", 1, 2, 3);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_01SHJnt", "Tail Base", 1, 3, 2);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_02SHJnt", "Tail 1", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_03SHJnt", "Tail 2", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_04SHJnt", "Tail 3", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_05SHJnt", "Tail 4", 2, 3, 1);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_06SHJnt", "Tail 5", 1, 3, 2);
        mMove.AddBone(0, 0, "Dalmatian_Tail_01_07SHJnt", "Tail Tip", 1, 3, 2);
    }

    /// <summary>
    /// Performs the same lookups as the humanoid loader: model components via GetComponent (null
    /// when absent), and platform and background from Camera.main, which throws here if no enabled
    /// camera is tagged MainCamera.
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
