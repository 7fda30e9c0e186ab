/*
 * Sets up a styracosaurus mannequin with the same call sequence as the other two. GetMainInfo
 * writes static GlobalInfo entries, SetAllReferences caches components from the model object and
 * the main camera, and GetAllData loads bones, animations and skins, then the platform,
 * background, light and start position. Skins and bones mirror StegosaurusMu almost exactly. The
 * differences are the skin prefixes, the toon key and the signs on the three tongue joints.
 */
using UnityEngine;

public class StyracosaurusMu : MonoBehaviour {

    /// <summary>
    /// Cached by SetAllReferences; every loader except GetMainInfo dereferences one of these, so
    /// they must be filled first.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Works only on static GlobalInfo state, so it can run before any reference is cached. The
    /// purchase id is the literal "none", as for StegosaurusMu.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Styracosaurus", "styracosaurusmu", "StyracosaurusMu/");
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Muelsa", "https://assetstore.unity.com/packages/3d/characters/animals/jp-styracosaurus-61861?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Same fixed order and light and position values as the stegosaurus mannequins. A
    /// NullReferenceException follows if SetAllReferences has not run.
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
    /// The arguments 2 and 12 match the two blocks of twelve AddSkin1 calls split by NewSkinObject.
    /// The blocks line up by position. The six numbered skins face six "eyes" entries, and
    /// metallic, gold, toon and silhouette face their common_ counterparts.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_styra_", "img_skin_styracosaurusmu_", 2, 12);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Rough A");
        mSkins.AddSkin1("2", "Rough B");
        mSkins.AddSkin1("3", "Rough C");
        mSkins.AddSkin1("4", "Shiny A");
        mSkins.AddSkin1("5", "Shiny B");
        mSkins.AddSkin1("6", "Shiny C");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        // common_toon_35 appears in both blocks. The two stegosaurus mannequins use common_toon_60
        // and common_toon_10.
        mSkins.AddSkin1("common_toon_35");
        mSkins.AddSkin1("common_silhouette");

        // The twelve calls after this one form the second block, in the same positional order as
        // the first.
        mSkins.NewSkinObject();

        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("common_metallic");
        mSkins.AddSkin1("common_gold");
        mSkins.AddSkin1("common_toon_35");
        mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Every first string carries the "Styra|" prefix and is paired with a readable label. The
    /// order differs from StegosaurusMu's list, and this list has its own attack clips.
    /// </summary>
    private void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, .031f);

        mAnims.AddAnimation("Styra|Idle1A", "Idle");
        mAnims.AddAnimation("Styra|Walk", "Walk");
        mAnims.AddAnimation("Styra|Run", "Run");
        mAnims.AddAnimation("Styra|RunAtk1", "Run Attack 1");
        mAnims.AddAnimation("Styra|RunAtk2", "Run Attack 2");
        mAnims.AddAnimation("Styra|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Styra|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Styra|StepAtk1", "Step Attack 1");
        mAnims.AddAnimation("Styra|StepAtk2", "Step Attack 2");
        mAnims.AddAnimation("Styra|Strafe1", "Strafe 1");
        mAnims.AddAnimation("Styra|Strafe2", "Strafe 2");
        mAnims.AddAnimation("Styra|RunGrowl", "Run Growl");
        mAnims.AddAnimation("Styra|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Styra|Idle1B", "Threaten");
        mAnims.AddAnimation("Styra|Idle2A", "Focus");
        mAnims.AddAnimation("Styra|Idle2B", "Ready To Charge");
        // Idle2C gets "Shake Head 1" and Idle1C "Shake Head 2", the reverse of their order in the
        // names.
        mAnims.AddAnimation("Styra|Idle2C", "Shake Head 1"); 
        mAnims.AddAnimation("Styra|Idle1C", "Shake Head 2");
        mAnims.AddAnimation("Styra|EatA", "Eat 1");
        mAnims.AddAnimation("Styra|EatB", "Eat 2");
        mAnims.AddAnimation("Styra|EatC", "Eat 3");
        mAnims.AddAnimation("Styra|ToSit", "Sit Down");
        mAnims.AddAnimation("Styra|SitIdle", "Idle Sit");
        mAnims.AddAnimation("Styra|SitGrowl", "Sit Growl");
        mAnims.AddAnimation("Styra|Sleep", "Sleep");
        // Styra|WalkGrowl is added a second time here, with the same label as the earlier call.
        mAnims.AddAnimation("Styra|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Styra|Die1", "Die 1");
        mAnims.AddAnimation("Styra|Die2", "Die 2");
        // The clip whose name repeats the prefix is labelled "Straight Pose" and comes last.
        mAnims.AddAnimation("Styra|Styra", "Straight Pose");
    }

    /// <summary>
    /// Registers 43 joints in the same order and with the same leading integers, group strings and
    /// signed numbers as StegosaurusMu's LoadBones. The only difference is the three tongue joints.
    /// The trailing comments number body regions, not positions in the list.
    /// </summary>
    private void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);//Pelvis
        mMove.AddBone(0, 0, "root", "Base", //  0 
            2, 1, -3);
        mMove.AddBone(0, 1, "pelvis", "Pelvis",                                             //  1  
           -2,-1,-3);
        mMove.AddBone(0, 1, "spine0", "Spine 1",                                            //  2   
            2, 1,-3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2",                                            //  2  
            -2,-1,-3);
        mMove.AddBone(0, 0, "spine2", "Spine 3",                                            //  2  
            -2,-1,-3);
        mMove.AddBone(0, 0, "spine3", "Spine 4",                                            //  2  
            -2,-1,-3);
        mMove.AddBone(0, 0, "spine4", "Spine 5",                                            //  2  
            -2,-1,-3);
        mMove.AddBone(0, 1, "neck0", "Neck 1",                                             //  3  
            -2,-1,-3, "Neck & Head");
        mMove.AddBone(0, 0, "neck1", "Neck 2",                                             //  3  
            -2,-1,-3);
        mMove.AddBone(0, 0, "neck2", "Neck 3",                                             //  3  
            -2,-1,-3);
        mMove.AddBone(0, 0, "neck3", "Neck 4",                                             //  3  
            -2,-1,-3);
        mMove.AddBone(0, 0, "head", "Head",                                               //  4  
            -1, 2,-3);
        mMove.AddBone(1, 1, "jaw0", "Jaw",                                               //  5  
            3,-1,-2);
        // The tongue joints here use 2, 1, 3, with a positive third number, where StegosaurusMu's
        // tongue joints use 2, 1, -3.
        mMove.AddBone(1, 1, "tongue0", "Tongue 1",                                            //  5  
            2, 1, 3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2",                                            //  5  
            2, 1, 3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3",                                            //  5  
            2, 1, 3);
        mMove.AddBone(0, 1, "left eye", "Left Eye",                                            //  5  
            -2,-1,-3);
        mMove.AddBone(0, 1, "right eye", "Right Eye",                                             //  5  
            2, 1,-3);
        // The front legs mirror by flipping the second and third signs (3, -2, 1 against 3, 2,
        // -1). Thigh and knee on both back legs share 3, 2, -1, and only the left ankle switches
        // to 3, -2, 1.
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder",                                           //  6  
            3,-2, 1, "Left Front Leg");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow",                                            //  6  
            3,-2, 1);
        mMove.AddBone(0, 0, "left hand", "Left Wrist",                                            //  6  
            3,-2, 1);
        mMove.AddBone(0, 1, "left fingers0", "Left Toes",                                            //  7  
            1, 3,-2);
        mMove.AddBone(0, 1, "right arm0", "Right Shoulder",                                          //  8  
            3, 2,-1, "Right Front Leg");
        mMove.AddBone(1, 0, "right arm1", "Right Elbow",                                           //  8  
            3, 2,-1);
        mMove.AddBone(0, 0, "right hand", "Right Wrist",                                           //  8  
            3, 2,-1);
        mMove.AddBone(0, 1, "right fingers0", "Right Toes",                                           //  9  
            -1,-3,-2);
        mMove.AddBone(0, 1, "left hips", "Left Thigh",                                           // 10  
            3, 2,-1, "Left Back Leg");
        mMove.AddBone(1, 0, "left leg", "Left Knee",                                           // 10  
            3, 2,-1);
        mMove.AddBone(0, 0, "left foot", "Left Ankle",                                           // 10  
            3,-2, 1);
        mMove.AddBone(0, 1, "left toes0", "Left Toes",                                           // 11  
            1, 3,-2);
        mMove.AddBone(0, 1, "right hips", "Right Thigh",                                          // 12  
            3, 2,-1, "Right Back Leg");
        mMove.AddBone(1, 0, "right leg", "Right Knee",                                          // 12  
            3, 2,-1);
        mMove.AddBone(0, 0, "right foot", "Right Ankle",                                          // 12  
            3, 2,-1);
        mMove.AddBone(0, 1, "right toes0", "Right Toes",                                          // 13  
            -1,-3,-2);
        // The tail uses -2, -1, -3 on its first six joints and 2, 1, -3 on the last three.
        mMove.AddBone(0, 1, "tail0", "Tail 1",                                               // 14  
            -2,-1,-3, "Tail");
        mMove.AddBone(0, 0, "tail1", "Tail 2",                                               // 14  
            -2,-1,-3);
        mMove.AddBone(0, 0, "tail2", "Tail 3",                                               // 14  
            -2,-1,-3);
        mMove.AddBone(0, 0, "tail3", "Tail 4",                                               // 14  
            -2,-1,-3);
        mMove.AddBone(0, 0, "tail4", "Tail 5",                                               // 14  
            -2,-1,-3);
        mMove.AddBone(0, 0, "tail5", "Tail 6",                                               // 14  
            -2,-1,-3);
        mMove.AddBone(0, 0, "tail6", "Tail 7",                                               // 14  
            2, 1,-3);
        mMove.AddBone(0, 0, "tail7", "Tail 8",                                               // 14  
            2, 1,-3);
        mMove.AddBone(0, 0, "tail8", "Tail 9",                                               // 14  
            2, 1,-3);
    }

    /// <summary>
    /// Must run before GetAllData or LoadSkins. A missing component on the model leaves its field
    /// null and fails in the loader that uses it. With no camera tagged MainCamera, Camera.main is
    /// null and the last two lines throw.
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
