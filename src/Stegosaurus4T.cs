/*
 * Sets up one stegosaurus mannequin for the app. It writes the mannequin's identity into static
 * GlobalInfo state, then registers the model's bones, animation clips and skins on components
 * found on the model object and on the main camera. SetAllReferences has to run first with the
 * model GameObject, because every other instance method except GetMainInfo and LoadTitleInfo reads
 * the cached component fields, and those stay null until then. GetAllData runs the rest in a fixed
 * sequence: bones, animations, skins, platform, background, light and start position.
 */
using UnityEngine;

public class Stegosaurus4T : MonoBehaviour
{
    /// <summary>
    /// References cached by SetAllReferences. The move, animator, skin and data components come
    /// from the model object, and the platform and background controls come from the main camera.
    /// Each stays null until that call.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Touches no instance field, so it can run before SetAllReferences. The load call gets a
    /// number, the display name, a lowercase key and a string ending in a slash. After it come the
    /// tag list, the full-version purchase id, which is a reverse-domain string here where both
    /// other mannequins set "none", and the credit.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Stegosaurus", "stegosaurus4t", "Stegosaurus4T/");
        // The tag list is replaced with a new array rather than appended to, so each mannequin's
        // GetMainInfo sets its whole list.
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.stegosaurusmannequin.fullversion";
        GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/dinosaur-stegosaurus-full-71622?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Throws a NullReferenceException at its first member access unless SetAllReferences has
    /// filled the fields. Bones, animations and skins are registered before the platform and
    /// background load their dinosaur setup. Light intensity (1.3 with three zeros) and the start
    /// position (three zeros and true) are set last, with the same values as the other two
    /// mannequins.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f, .0f, .0f, .0f);
        mData.SetRelativeStartPosition(.0f, .0f, .0f, true);
    }

    /// <summary>
    /// Public, unlike the bone and animation loaders, and it reads only mSkins. Initialization
    /// takes a label and two prefix strings, then 1 and 12, which line up with the single list of
    /// twelve AddSkin1 calls that follows. Two-argument entries pair a suffix such as "1" with a
    /// display name. One-argument entries such as "gold" or "common_silhouette" give only a key.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_stegosaurus_", "img_skin_stegosaurus4t_", 1, 12);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Normal Brown");
        mSkins.AddSkin1("2", "Normal Blue");
        mSkins.AddSkin1("3", "Green");
        mSkins.AddSkin1("4", "Tan");
        mSkins.AddSkin1("5", "Wet");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_10");
        mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Each call pairs a first string, kept letter for letter with spellings such as "Swiming" and
    /// "Stunding", with a second label. The two can differ, as "Eating" becomes "Eat" and "Bind
    /// Pose" becomes "Scan".
    /// </summary>
    private void LoadAnimations()
    {
        // Runs before any AddAnimation call; all three mannequins pass the same 0 and .031f.
        mAnims.InitializeAnimationCreation(0, .031f);

        //BIND - RESET
        mAnims.AddAnimation("Bind Pose", "Scan");

        mAnims.AddAnimation("Idle", "Idle");
        mAnims.AddAnimation("Turn Left", "Turn Left");
        mAnims.AddAnimation("Turn Right", "Turn Right");
        mAnims.AddAnimation("Walk", "Walk");
        mAnims.AddAnimation("Walk Smell", "Walk Smell");
        mAnims.AddAnimation("Walk Look Left Right", "Walk Look Around");
        mAnims.AddAnimation("Walk Look Left", "Walk Look Left");
        mAnims.AddAnimation("Walk Back", "Walk Back");
        mAnims.AddAnimation("Run", "Run");
        mAnims.AddAnimation("Run Look Left Right", "Run Look Around");
        mAnims.AddAnimation("Run Look Left", "Run Look Left");
        mAnims.AddAnimation("Run Look Right", "Walk Look Right");
        mAnims.AddAnimation("Strafe Left", "Strafe Left");
        mAnims.AddAnimation("Strafe Right", "Strafe Right");
        mAnims.AddAnimation("Jumping", "Jumping");
        mAnims.AddAnimation("Swiming", "Swimming");
        mAnims.AddAnimation("Start Eating", "Start Eating");
        mAnims.AddAnimation("Eating", "Eat");
        mAnims.AddAnimation("End Eating", "End Eating");
        mAnims.AddAnimation("Start Stunding Eating", "Start Standing");
        mAnims.AddAnimation("Stunding Eating", "Standing Eating");
        mAnims.AddAnimation("End Stunding Eating", "End Standing");

        // The two fight idles get labels naming the motion, "Roar" and "Stomp Ground", instead of
        // repeating the first string.
        mAnims.AddAnimation("Fight Idle 01", "Roar");         
        mAnims.AddAnimation("Fight Idle", "Stomp Ground");

        mAnims.AddAnimation("Attack Front Legs", "Attack Front Legs");
        mAnims.AddAnimation("Attack Tail Left Side", "Attack Tail Left");
        mAnims.AddAnimation("Attack Tail Right Side", "Attack Tail Right");

        // Sides are crossed on these two lines: the clip named "Hit Left" is labelled "Hit Right",
        // and the reverse.
        mAnims.AddAnimation("Hit Left", "Hit Right");  
        mAnims.AddAnimation("Hit Right", "Hit Left");  
        mAnims.AddAnimation("Hit Front", "Hit Front");  
        mAnims.AddAnimation("Hit Back", "Hit Back");  

        mAnims.AddAnimation("Attack Left Leg", "Attack Left Leg");         
        mAnims.AddAnimation("Attack Right Leg", "Attack Right Leg");         
        mAnims.AddAnimation("Start Sleeping", "Start Sleeping");  
        mAnims.AddAnimation("Sleeping", "Sleeping");  
        mAnims.AddAnimation("End Sleeping", "Wake Up");  
        mAnims.AddAnimation("Death 01", "Death 1");         
        mAnims.AddAnimation("Death", "Death 2");
    }

    /// <summary>
    /// Registers 33 joints, one per AddBone call, in the order the trailing index comments count.
    /// Each call passes two small integers, the joint name string, a display label, then signed
    /// numbers. The first three signed numbers of every call use 1, 2 and 3 once apiece, each with
    /// a sign.
    /// </summary>
    private void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);               //Pelvis
        // The pelvis is the only call here with 2 as its first argument. The jaw, elbows and knees
        // take 1, and every other joint takes 0.
        mMove.AddBone(2, 0,        "Stegozaur_ROOTSHJnt",             "Pelvis",                                               //  0 
            -2, 3, -1);
        // The second argument is 1 on the first joint of each chain (spine, neck, jaw, clavicles,
        // shoulders, hips, tail base) and 0 on the joints that follow in that chain.
        mMove.AddBone(0, 1,         "Stegozaur_Spine_01SHJnt",          "Spine 1",                                             //  1 
            2,  3,  1);
        mMove.AddBone(0, 0,         "Stegozaur_Spine_02SHJnt",          "Spine 2",                                             //  2 
            2,  3,  1);
        mMove.AddBone(0, 0,         "Stegozaur_Spine_TopSHJnt",         "Shoulder Girdle",                                     //  3 
            2,  3,  1);
        mMove.AddBone(0, 1,         "Stegozaur_Neck_01SHJnt",           "Neck Base",                                           //  4 
            -2, 3, -1);
        mMove.AddBone(0, 0,         "Stegozaur_Neck_02SHJnt",           "Neck",                                                //  5 
            -2, 3, -1);
        mMove.AddBone(0, 0,         "Stegozaur_Neck_TopSHJnt",          "Head",                                                //  6 
            -1, 3,  2);
        mMove.AddBone(1, 1,         "Stegozaur_Head_JawSHJnt",          "Jaw",                                                 //  7 
            -1, 3,  2);
        mMove.AddBone(0, 1,         "Stegozaur_l_Clavicle_AuxSHJnt",    "Left Clavicle",                                       //  8 
            2,  3,  1);
        // The two shoulders are the only joints here given four signed numbers instead of three,
        // and both end in -1.
        mMove.AddBone(0, 1,         "Stegozaur_l_FrontLeg_HipSHJnt",    "Left Shoulder",                                       //  9 
            -1, -2, 3, -1);
        mMove.AddBone(1, 0,         "Stegozaur_l_FrontLeg_KneeSHJnt",   "Left Elbow",                                          // 10 
            -1, -2, 3);
        mMove.AddBone(0, 0,         "Stegozaur_l_FrontLeg_AnkleSHJnt",  "Left Wrist",                                          // 11 
            -1, -2, 3);
        mMove.AddBone(0, 0,         "Stegozaur_l_FrontLeg_BallSHJnt",   "Left Fingers",                                        // 12 
            -1, 3,  2);
        mMove.AddBone(0, 1,         "Stegozaur_r_Clavicle_AuxSHJnt",    "Right Clavicle",                                      // 13 
            -2, 3, -1);
        mMove.AddBone(0, 1,         "Stegozaur_r_FrontLeg_HipSHJnt",    "Right Shoulder",                                      // 14 
            1, -2, -3, -1);
        mMove.AddBone(1, 0,         "Stegozaur_r_FrontLeg_KneeSHJnt",   "Right Elbow",                                         // 15 
            1, -2, -3);
        mMove.AddBone(0, 0,         "Stegozaur_r_FrontLeg_AnkleSHJnt",  "Right Wrist",                                         // 16 
            1, -2, -3);
        mMove.AddBone(0, 0,         "Stegozaur_r_FrontLeg_BallSHJnt",   "Right Fingers",                                       // 17 
            1, 3, -2);
        // Left and right leg joints differ in the signs of the first and third numbers (-1, -2, 3
        // against 1, -2, -3). The front legs follow the same pairing from the elbow down.
        mMove.AddBone(0, 1,         "Stegozaur_l_HindLeg_HipSHJnt",     "Left Hip",                                            // 18 
            -1, -2, 3);
        mMove.AddBone(1, 0,         "Stegozaur_l_HindLeg_Knee1SHJnt",   "Left Knee",                                           // 19 
            -1, -2, 3);
        mMove.AddBone(0, 0,         "Stegozaur_l_HindLeg_Knee2SHJnt",   "Left Ankle",                                          // 20 
            -1, -2, 3);
        // The toes break their leg's pattern: the left toes use 3, -1, -2 and the right toes -3,
        // -1, 2, while the hip, knee and ankle above each share one triple.
        mMove.AddBone(0, 0,         "Stegozaur_l_HindLeg_AnkleSHJnt",   "Left Toes",                                           // 21 
            3, -1, -2);
        mMove.AddBone(0, 1,         "Stegozaur_r_HindLeg_HipSHJnt",     "Right Hip",                                           // 22 
            1, -2, -3);
        mMove.AddBone(1, 0,         "Stegozaur_r_HindLeg_Knee1SHJnt",   "Right Knee",                                          // 23 
            1, -2, -3);
        mMove.AddBone(0, 0,         "Stegozaur_r_HindLeg_Knee2SHJnt",   "Right Ankle",                                         // 24 
            1, -2, -3);
        mMove.AddBone(0, 0,         "Stegozaur_r_HindLeg_AnkleSHJnt",   "Right Toes",                                          // 25 
            -3, -1, 2);
        mMove.AddBone(0, 1,         "Stegozaur_Tail_01_01SHJnt",        "Tail Base",                                           // 26 
            2,  3,  1);
        mMove.AddBone(0, 0,         "Stegozaur_Tail_01_02SHJnt",        "Tail 1",                                              // 27 
            2,  3,  1);
        mMove.AddBone(0, 0,         "Stegozaur_Tail_01_03SHJnt",        "Tail 2",                                              // 28 
            2,  3,  1);
        mMove.AddBone(0, 0,         "Stegozaur_Tail_01_04SHJnt",        "Tail 3",                                              // 29 
            2,  3,  1);
        mMove.AddBone(0, 0,         "Stegozaur_Tail_01_05SHJnt",        "Tail 4",                                              // 30 
            -1, 3,  2);
        mMove.AddBone(0, 0,         "Stegozaur_Tail_01_06SHJnt",        "Tail 5",                                              // 31 
            -1, 3,  2);
        mMove.AddBone(0, 0,         "Stegozaur_Tail_01_07SHJnt",        "Tail Spikes",                                         // 32 
            -1, 3,  2);
    }

    /// <summary>
    /// Writes three fixed strings into the shared AppData.appData instance, replacing any titles
    /// already there. It needs that instance to exist but uses no cached component.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Stegosaurus Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Stegosaurus for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose an Stegosaurus!";
    }

    /// <summary>
    /// Must run before GetAllData or LoadSkins. GetComponent returns null when the model lacks a
    /// component, which surfaces later as a NullReferenceException in the loader that uses it.
    /// Camera.main is null when no enabled camera carries the MainCamera tag, and then the last two
    /// lines throw at once.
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
