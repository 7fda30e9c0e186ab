/*
 * Feeds one triceratops mannequin's setup data into shared app state. SetAllReferences caches
 * components from the mannequin object and the main camera. GetAllData then uses those fields to
 * register bones, animations and skins and to prepare platform, background, light and start
 * position, so it must come second. GetMainInfo and LoadTitleInfo write only static or app-wide
 * values and need no cached references.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriceratopsBa : MonoBehaviour
{
    /// <summary>
    /// These are filled only by SetAllReferences. Until then each is null, and calling through one
    /// throws a NullReferenceException.
    /// </summary>
    ModelMove mMove; ModelAnimator mAnims; ModelSkins mSkins;
    PlatformControl mPlatform; BackgroundControl mBackground; ModelData mData;

    /// <summary>
    /// Writes the catalogue entry to static GlobalInfo members. mannequinTags and iap_full_version
    /// are plain assignments, so the next model's call replaces them.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Triceratops", "triceratopsba", "TriceratopsBa/");
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.triceratopsmannequin.fullversion";
        GlobalInfo.CreditInfo("Model Artist One", "https://www.assetstore.unity3d.com/#!/content/28014?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Model-side registration runs first, then the camera controls, then a default light intensity
    /// of 1.3, and ModelData's start position last. Every step except the light call goes through a
    /// cached field.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f);
        mData.SetRelativeStartPosition();
    }

    public void LoadSkins()
    {
        // The trailing 1 and 12 match the list that follows: one skin group of twelve AddSkin1
        // calls. Changing the list changes that tally. Calls with a second string, such as
        // "Brown", also give a label.
        mSkins.InitializeSkin1Creation("Skin", "mat_triceratops_", "img_skin_triceratopsba_", 1, 12);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("brown", "Brown");
        mSkins.AddSkin1("green", "Green");
        mSkins.AddSkin1("yellow", "Yellow");
        mSkins.AddSkin1("red", "Red");
        mSkins.AddSkin1("blue", "Blue");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_35");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // Seventeen calls follow, each pairing a name string with the label text passed second.
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("idle", "Stand");
        mAnims.AddAnimation("walkN", "Walk");
        mAnims.AddAnimation("ChargeStart", "Charge");
        mAnims.AddAnimation("roar", "Roar");
        mAnims.AddAnimation("bigRoar", "Long Roar");
        mAnims.AddAnimation("warning", "Warning");
        mAnims.AddAnimation("taunt", "Taunt");
        mAnims.AddAnimation("maskAttack", "Attack 1");
        mAnims.AddAnimation("attackLift", "Attack 2");
        mAnims.AddAnimation("ChargeHitFall", "Charge Hit 1");
        mAnims.AddAnimation("ChargeStunned", "Charge Hit 2");
        mAnims.AddAnimation("idleBothered", "Look Around");
        mAnims.AddAnimation("idleHeadShake", "Head Shake");
        mAnims.AddAnimation("ChargeAbort", "Stop Charge");
        mAnims.AddAnimation("StrafeLeft", "Strafe Left");
        mAnims.AddAnimation("StrafeRight", "Strafe Right");
        mAnims.AddAnimation("DieToRagdoll", "Stumble");
    }

    void LoadBones()
    {
        // Bones run from pelvis through the spine, head, jaw and tongue, then the four legs and
        // the tail. A trailing text such as "Spine" or "Tail" marks the first bone of each
        // labelled run.
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(2, 0, "hip", "Pelvis", 2, 1, -3);
        mMove.AddBone(0, 1, "spine01", "Lower Back", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine02", "Mid Back", 2, 1, -3);
        mMove.AddBone(0, 0, "spine03", "Upper Back", 2, 1, -3);
        mMove.AddBone(0, 1, "neck", "Shoulder Girdle", 2, 1, -3, "Head & Neck");
        mMove.AddBone(0, 0, "head", "Head", 2, 1, -3);
        mMove.AddBone(1, 1, "jaw", "Jaw", 3, 1, 2);
        mMove.AddBone(0, 1, "tongue", "Tongue", -3, -1, 2);
        mMove.AddBone(0, 1, "FL_Leg01", "Left Shoulder", -1, -2, 3, 1, "Front Left Leg");
        mMove.AddBone(1, 0, "FL_Leg02", "Left Elbow", -1, -2, 3);
        mMove.AddBone(0, 0, "FL_foot01", "Left Wrist", -1, -2, 3);
        mMove.AddBone(0, 0, "FL_foot02", "Left Toes", 3, 1, 2);
        mMove.AddBone(0, 1, "FR_Leg01", "Right Shoulder", -1, -2, 3, 1, "Front Right Leg");
        mMove.AddBone(1, 0, "FR_Leg02", "Right Elbow", -1, -2, 3);
        mMove.AddBone(0, 0, "FR_foot01", "Right Wrist", -1, -2, 3);
        mMove.AddBone(0, 0, "FR_foot02", "Right Toes", 3, 1, 2);
        mMove.AddBone(0, 1, "BL_LEG01", "Left Thigh", -1, -2, 3, "Back Left Leg");
        mMove.AddBone(1, 0, "BL_Leg02", "Left Knee", -1, -2, 3);
        mMove.AddBone(0, 0, "BL_foot01", "Left Ankle", -1, -2, 3);
        mMove.AddBone(0, 0, "BL_foot02", "Left Toes", 3, 1, 2);
        mMove.AddBone(0, 1, "BR_leg01", "Right Thigh", -1, -2, 3, "Back Right Leg");
        mMove.AddBone(1, 0, "BR_leg02", "Right Knee", -1, -2, 3);
        mMove.AddBone(0, 0, "BR_foot01", "Right Ankle", -1, -2, 3);
        mMove.AddBone(0, 0, "BR_foot02", "Right Toes", 3, 1, 2);
        mMove.AddBone(0, 1, "tail01", "Tail Base", -2, -1, -3, "Tail");
        mMove.AddBone(0, 0, "tail02", "Tail 1", -2, -1, -3);
        mMove.AddBone(0, 0, "tail03", "Tail 2", -2, -1, -3);
        mMove.AddBone(0, 0, "tail04", "Tail 3", -2, -1, -3);
        mMove.AddBone(0, 0, "tail05", "Tail Tip", -2, -1, -3);
    }

    /// <summary>
    /// Uses no cached component, so it can run before SetAllReferences.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Triceratops Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Triceratops for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Triceratops!";
    }

    /// <summary>
    /// GetComponent yields null for a missing component and leaves that field null. If no camera
    /// has the MainCamera tag, Camera.main is null and the two camera lines throw.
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
