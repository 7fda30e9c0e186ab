/*
 * Sets up a second stegosaurus mannequin that uses a different set of joint names from
 * Stegosaurus4T but the same call sequence. GetMainInfo writes static GlobalInfo entries,
 * SetAllReferences caches components from the model object and the main camera, and GetAllData
 * loads bones, animations and skins before the platform, background, light and start position. The
 * skins form two blocks separated by NewSkinObject. The bones carry group names on the first joint
 * of several chains.
 */
using UnityEngine;

public class StegosaurusMu : MonoBehaviour
{
    /// <summary>
    /// Filled by SetAllReferences from the model object and the main camera; null before that call,
    /// so the loaders cannot run earlier.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Passes the same display name "Stegosaurus" as Stegosaurus4T, so the lowercase key and the
    /// slash-ended string are the arguments that differ between the two. The purchase id is the
    /// literal "none".
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Stegosaurus", "stegosaurusmu", "StegosaurusMu/");
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Muelsa", "https://assetstore.unity.com/packages/3d/characters/animals/jp-stegosaurus-44341?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Same order and light and position values as the other mannequins. A NullReferenceException
    /// follows unless SetAllReferences ran first.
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
    /// Initialization passes 2 and 12, matching the two blocks of twelve AddSkin1 calls below.
    /// Entries line up by position across the blocks. The six numbered body skins sit opposite six
    /// "eyes" entries. The closing four (metallic, gold, toon, silhouette) sit opposite
    /// common_metallic, common_gold, the same toon key and common_silhouette. common_smooth and
    /// mannequin sit opposite two common_smooth entries.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_steg_", "img_skin_stegosaurusmu_", 2, 12);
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
        // This mannequin uses common_toon_60 in both blocks. The other stegosaurus uses
        // common_toon_10 and the styracosaurus common_toon_35.
        mSkins.AddSkin1("common_toon_60");
        mSkins.AddSkin1("common_silhouette");

        // The twelve calls after this one form the second block.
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
        mSkins.AddSkin1("common_toon_60");
        mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Every first string carries the "Steg|" prefix and is paired with a readable label. The list
    /// does not follow the numbering inside the names; for example, Idle1B comes after the attacks.
    /// </summary>
    private void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, .031f);

        mAnims.AddAnimation("Steg|Idle1A", "Idle");
        mAnims.AddAnimation("Steg|Atk0", "Tail Attack 1");
        mAnims.AddAnimation("Steg|Atk1", "Tail Attack 2");
        mAnims.AddAnimation("Steg|Atk2", "Head Attack 3");
        mAnims.AddAnimation("Steg|AtkGrowl", "Slam Tail");
        mAnims.AddAnimation("Steg|AtkIdle", "Wind Up Tail");
        mAnims.AddAnimation("Steg|Idle1B", "Call");
        mAnims.AddAnimation("Steg|Idle1C", "Swing Tail");
        mAnims.AddAnimation("Steg|Idle2A", "Focus");
        mAnims.AddAnimation("Steg|Idle2B", "Crouch");
        mAnims.AddAnimation("Steg|Idle2C", "Shake Head");
        mAnims.AddAnimation("Steg|Run", "Run");
        mAnims.AddAnimation("Steg|RunGrowl", "Run Growl");
        // Step1 gets the right-step label and Step2 the left.
        mAnims.AddAnimation("Steg|Step1", "Right Step");
        mAnims.AddAnimation("Steg|Step2", "Left Step");
        mAnims.AddAnimation("Steg|Strafe1", "Strafe 1"); 
        mAnims.AddAnimation("Steg|Strafe2", "Strafe 2");
        mAnims.AddAnimation("Steg|EatA", "Eat 1");
        mAnims.AddAnimation("Steg|EatB", "Eat 2");
        mAnims.AddAnimation("Steg|EatC", "Eat 3");
        mAnims.AddAnimation("Steg|ToSit", "Sit Down");
        mAnims.AddAnimation("Steg|SitGrowl", "Sit Growl");
        mAnims.AddAnimation("Steg|SitIdle", "Idle Sit");
        mAnims.AddAnimation("Steg|Sleep", "Sleep");
        mAnims.AddAnimation("Steg|Walk", "Walk");
        mAnims.AddAnimation("Steg|WalkGrowl", "Walk Growl");
        // Die1 and Die2 both receive the label "Die".
        mAnims.AddAnimation("Steg|Die1", "Die");
        mAnims.AddAnimation("Steg|Die2", "Die");
        // The clip whose name repeats the prefix is labelled "Straight Pose" and comes last.
        mAnims.AddAnimation("Steg|Steg", "Straight Pose");
    }

    /// <summary>
    /// Registers 43 joints. The trailing comments number body regions, not call positions: all five
    /// spine joints carry 2, for example. A trailing group string appears only on the first joint
    /// of the spine, neck, tongue, each leg and the tail. Each of those calls has 1 as its second
    /// argument, but the pelvis, jaw, eyes and toes also take 1 without a group string.
    /// </summary>
    private void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);//Pelvis
        // The root joint takes 0 for both leading integers. The first integer is 1 only on the
        // jaw, the tongue joints, the elbows and the knees.
        mMove.AddBone(0, 0, "root", "Base", //  0 
            2, 1,-3);  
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
        mMove.AddBone(1, 1, "tongue0", "Tongue 1",                                            //  5  
            2, 1,-3, "Tongue");     
        mMove.AddBone(1, 0, "tongue1", "Tongue 2",                                            //  5  
            2, 1,-3);     
        mMove.AddBone(1, 0, "tongue2", "Tongue 3",                                            //  5  
            2, 1,-3);     
        mMove.AddBone(0, 1, "left eye", "Left Eye",                                            //  5  
            -2,-1,-3);     
        mMove.AddBone(0, 1, "right eye", "Right Eye",                                             //  5  
            2, 1,-3);     
        // The front legs mirror by flipping the signs of the second and third numbers (3, -2, 1 on
        // the left, 3, 2, -1 on the right). The toes use 1, 3, -2 on the left and -1, -3, -2 on
        // the right.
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
        // Both back legs use 3, 2, -1 for thigh and knee. At the ankle the left side switches to
        // 3, -2, 1 while the right keeps 3, 2, -1.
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
        // The first six tail joints take -2, -1, -3 and the last three take 2, 1, -3, the same
        // sign flip as spine0 against the spine joints after it.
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
