/*
 * Configures a hippopotamus model with the same call pattern as the gorilla setup: cache
 * components first, then feed in fixed bone, clip and skin lists. SetAllReferences fills six
 * fields from the model object and the main camera. GetAllData reads all six, so it must run
 * afterwards. GetMainInfo and LoadTitleInfo only write static GlobalInfo members and the
 * AppData.appData titles. GetAllData selects the Africa platform and background and otherwise
 * reuses the gorilla's light value and start placement.
 */
using UnityEngine;

public class Hippo4T : MonoBehaviour
{
    /// <summary>
    /// These stay null until SetAllReferences runs, and GetAllData calls through every one of them.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    public void GetMainInfo()
    {
        // The identifier strings use mixed case, as in "Hippopotamus4T", where the gorilla setup
        // uses lower case. They are passed on unchanged.
        GlobalInfo.LoadMannequinInfo(1, "Hippopotamus", "Hippopotamus4T", "Hippopotamus4T/");
        // A fresh array replaces any tags set by a previous setup.
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.hippopotamusmannequin.fullversion";
        GlobalInfo.CreditInfo("4Toon Studios", "https://www.assetstore.unity3d.com/#!/content/56461?aid=YOUR_AFFILIATE_ID");
    }

    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        // The Africa set is loaded on the camera-side controls only after the model's own lists
        // are in place.
        mPlatform.LoadAfrica();
        mBackground.LoadAfrica();
        GlobalInfo.DefaultLightIntensity(1.3f);
        mData.SetRelativeStartPosition(0, 0, 0, true, 0, 0, 0);
    }

    public void LoadTitleInfo()
    {
        // These are shared titles, so the last LoadTitleInfo call wins.
        AppData.appData.appTitle = "Hippopotamus Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Hippo for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Hippo!";
    }

    void LoadSkins()
    {
        // The thumbnail prefix "img_thumb_skin_" carries no model word, unlike the material prefix
        // "mat_hippo_". Thirteen AddSkin1 calls follow.
        mSkins.InitializeSkin1Creation("Skin", "mat_hippo_", "img_thumb_skin_", 1, 13);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal", "Normal");
        // The variants from "dirt" to "stone" each carry a label, while the shared keys around
        // them do not.
        mSkins.AddSkin1("dirt", "Dirt");
        mSkins.AddSkin1("orange", "Orange");
        mSkins.AddSkin1("red", "Red");
        mSkins.AddSkin1("pink", "Pink");
        mSkins.AddSkin1("blue", "Blue");
        mSkins.AddSkin1("stone", "Stone");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // Uses the same 0.031 as the horse setup, against 0.5 for the gorilla.
        mAnims.InitializeAnimationCreation(0, 0.031f);
        // Every clip here gets a second string. For several it differs from the first, such as
        // "Run Fast" with "Charge" and "Attack Jaw" with "Bite Throw". The first strings are kept
        // exactly as written.
        mAnims.AddAnimation("Idle01", "Idle");
        mAnims.AddAnimation("Walk", "Walk");
        mAnims.AddAnimation("Run", "Run");
        mAnims.AddAnimation("Run Fast", "Charge");
        mAnims.AddAnimation("Walk Smell", "Walk Sniff");
        mAnims.AddAnimation("State In Water", "In Water");
        mAnims.AddAnimation("Fast Swiming", "Swim");
        mAnims.AddAnimation("Attack Head", "Attack with Head");
        mAnims.AddAnimation("Attack Jaw", "Bite Throw");
        mAnims.AddAnimation("Fight", "Threaten");
        mAnims.AddAnimation("Fight Idle", "Roar");
        mAnims.AddAnimation("Start Eating", "Start Eating");
        mAnims.AddAnimation("Eating", "Eating");
        mAnims.AddAnimation("Lie Dawn", "Lie Down");
        mAnims.AddAnimation("Rest Close Jaw", "Rest Close Jaw");
        mAnims.AddAnimation("Rest Open Jaw", "Rest Open Jaw");
        mAnims.AddAnimation("Death", "Death");
    }

    void LoadBones()
    {
        // The origin index is 3 here, yet the pelvis entry is still the first bone added.
        mMove.InitializeBonesOriginIndexIs(3);
        // The trunk chain runs from the pelvis through four spine joints and the shoulder girdle
        // to the neck. Each takes first argument 0 and ordering 2, 1, 3, while the head and jaw
        // switch to 3, 1, 2.
        mMove.AddBone(0, 0, "Hipo_ROOTSHJnt", "Pelvis", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Spine_01SHJnt", "Spine 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Spine_02SHJnt", "Spine 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Spine_03SHJnt", "Spine 3", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Spine_04SHJnt", "Spine 4", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Spine_TopSHJnt", "Shoulder Girdle", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Neck_01SHJnt", "Neck 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Neck_02SHJnt", "Neck 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Hipo_Neck_TopSHJnt", "Head", 3, 1, 2);
        // The jaw is the only trunk entry with first argument 1.
        mMove.AddBone(1, 0, "Hipo_Head_JawSHJnt", "Jaw", 3, 1, 2);
        
        // On the front legs, the clavicles use 3, 1, 2 and the rest use 1, 2, 3. Only the
        // KneeSHJnt joints, labelled Elbow, take first argument 1.
        mMove.AddBone(0, 0, "Hipo_l_Clavicle_01_01SHJnt", "Left Clavicle", 3, 1, 2);
        mMove.AddBone(0, 0, "Hipo_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "Hipo_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_l_FrontLeg_BallSHJnt", "Left Foot", 1, 2, 3);

        mMove.AddBone(0, 0, "Hipo_r_Clavicle_01_01SHJnt", "Right Clavicle", 3, 1, 2);
        mMove.AddBone(0, 0, "Hipo_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "Hipo_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_r_FrontLeg_BallSHJnt", "Right Foot", 1, 2, 3);

        // On the hind legs, only the Knee1 joints take first argument 1, and the final ankle
        // joints switch to 3, 2, 1.
        mMove.AddBone(0, 0, "Hipo_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
        mMove.AddBone(1, 0, "Hipo_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_l_HindLeg_Knee2SHJnt", "Left Heel", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_l_HindLeg_AnkleSHJnt", "Left Foot", 3, 2, 1);

        mMove.AddBone(0, 0, "Hipo_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
        mMove.AddBone(1, 0, "Hipo_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_r_HindLeg_Knee2SHJnt", "Right Heel", 1, 2, 3);
        mMove.AddBone(0, 0, "Hipo_r_HindLeg_AnkleSHJnt", "Right Foot", 3, 2, 1);
    }

    public void SetAllReferences(GameObject mann)
    {
        // A missing component leaves null here, which surfaces only when GetAllData runs.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Both controls are looked up on the camera tagged MainCamera, not on the model.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }

}
