/*
 * Sets up a crocodile mannequin by filling shared GlobalInfo entries and by registering bones,
 * animation clips and skin materials with components on the mannequin object. It then switches the
 * camera's platform and background to their crocodile setup and sets the light. SetAllReferences
 * must run before GetAllData, because GetAllData calls through cached component fields that stay
 * null until then. GetMainInfo writes only GlobalInfo statics, so it does not depend on those
 * references.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CrocodileMuggerPf : MonoBehaviour
{
    /// <summary>
    /// The first three fields and mData are taken from the mannequin object, while mPlatform and
    /// mBackground come from the main camera. All are assigned only in SetAllReferences.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;

    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// These values are static, so each call replaces whatever another mannequin class wrote there
    /// earlier.
    /// </summary>
    public void GetMainInfo()
    {
        //Mannequin ID, Mannequin Name, Prefab Name, FolderName
        GlobalInfo.LoadMannequinInfo(1, "Mugger Crocodile", "crocodilemuggerpf", "CrocodileMuggerPf/");
        //The Mannequin body type or association
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        //Full version in-app purchase package name, as set up in the store's developer console.
        GlobalInfo.iap_full_version = "com.mivomex.crocodilemannequin.fullversion";

        // Records an author name and a store page link as the model's credit.
        GlobalInfo.CreditInfo("Protofactor", "https://assetstore.unity.com/packages/3d/characters/animals/animals-full-pack-5032?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Bones, animations and skins are registered first, and the start position is set last, after
    /// platform, background and light. If SetAllReferences was skipped or a component was missing,
    /// the first call through a null field throws a NullReferenceException.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadCrocodile();
        mBackground.LoadCrocodile();
        GlobalInfo.DefaultLightIntensity(1.3f);
        mData.SetRelativeStartPosition();
    }

    void LoadSkins()
    {
        // The final arguments, 1 and 10, match the one group of ten AddSkin1 calls below.
        // HumanMaleCr passes 3 and 10 for three such groups.
        mSkins.InitializeSkin1Creation("Skin", "mat_mugger_", "img_skin_mugger_", 1, 10);
        // Only the entries given a second string get a label. The shared ones, such as the
        // "common_" names, "mannequin", "blackandwhite" and "gold", are added without one.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("dirty", "Dirty");
        mSkins.AddSkin1("dusty", "Dusty");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // Each of the fourteen calls pairs a clip name with a readable label. "Take 001" is added
        // last, as "Still Pose".
        mAnims.InitializeAnimationCreation(0, 0.5f);
        mAnims.AddAnimation("IdleRest1", "Basking");
        mAnims.AddAnimation("Idle", "Idle Look Around");
        mAnims.AddAnimation("IdleRest2", "Basking 2");
        mAnims.AddAnimation("IdleRest3", "Basking 3");
        mAnims.AddAnimation("Walk", "Walk");
        mAnims.AddAnimation("Bite", "Bite");
        mAnims.AddAnimation("BiteForward", "Bite Forward");
        mAnims.AddAnimation("BiteHigh", "Bite High");
        mAnims.AddAnimation("SwimStraight", "Swim");
        mAnims.AddAnimation("SwimLeft", "Swim Left");
        mAnims.AddAnimation("SwimRight", "Swim Right");
        mAnims.AddAnimation("GetHit", "Get Hit");
        mAnims.AddAnimation("Death", "Death");
        mAnims.AddAnimation("Take 001", "Still Pose");
    }

    void LoadBones()
    {
        // The origin index is set before any AddBone call. Here only jaw, elbows, thumbs, fingers,
        // knees and toes pass 1 as the first argument. A few spine, neck, head and clavicle bones
        // also pass the extra triple 2, 3, 1.
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(0, 0, "CROCODILE_ Pelvis", "Pelvis");
        mMove.AddBone(0, 0, "CROCODILE_ Spine", "Spine 1", 2, 3, 1);
        mMove.AddBone(0, 0, "CROCODILE_ Spine1", "Spine 2", 2, 3, 1);
        mMove.AddBone(0, 0, "CROCODILE_ Neck", "Neck Base", 2, 3, 1);
        mMove.AddBone(0, 0, "CROCODILE_ Neck1", "Neck 1", 2, 3, 1);
        mMove.AddBone(0, 0, "CROCODILE_ Head", "Head", 2, 3, 1);
        // The bone name is passed exactly as the model defines it, even though its label is "Jaw".
        mMove.AddBone(1, 0, "CROCODILE_ Queue de cheval 1", "Jaw");

        mMove.AddBone(0, 0, "CROCODILE_ L Clavicle", "Left Clavicle", 2, 3, 1);
        mMove.AddBone(0, 0, "CROCODILE_ L UpperArm", "Left Shoulder");
        mMove.AddBone(1, 0, "CROCODILE_ L Forearm", "Left Elbow");
        mMove.AddBone(0, 0, "CROCODILE_ L Hand", "Left Wrist");

        mMove.AddBone(1, 0, "CROCODILE_ L Finger0", "Left Thumb");
        mMove.AddBone(1, 0, "CROCODILE_ L Finger1", "Left Fingers");

        mMove.AddBone(0, 0, "CROCODILE_ R Clavicle", "Right Clavicle", 2, 3, 1);
        mMove.AddBone(0, 0, "CROCODILE_ R UpperArm", "Right Shoulder");
        mMove.AddBone(1, 0, "CROCODILE_ R Forearm", "Right Elbow");
        mMove.AddBone(0, 0, "CROCODILE_ R Hand", "Right Wrist");

        mMove.AddBone(1, 0, "CROCODILE_ R Finger0", "Right Thumb");
        mMove.AddBone(1, 0, "CROCODILE_ R Finger1", "Right Fingers");

        mMove.AddBone(0, 0, "CROCODILE_ L Thigh", "Left Hip");
        mMove.AddBone(1, 0, "CROCODILE_ L Calf", "Left Knee");
        mMove.AddBone(0, 0, "CROCODILE_ L Foot", "Left Foot");
        mMove.AddBone(1, 0, "CROCODILE_ L Toe0", "Left Toe");
        mMove.AddBone(1, 0, "CROCODILE_ L Toe1", "Left Toes");

        mMove.AddBone(0, 0, "CROCODILE_ R Thigh", "Right Hip");
        mMove.AddBone(1, 0, "CROCODILE_ R Calf", "Right Knee");
        mMove.AddBone(0, 0, "CROCODILE_ R Foot", "Right Foot");
        mMove.AddBone(1, 0, "CROCODILE_ R Toe0", "Right Toe");
        mMove.AddBone(1, 0, "CROCODILE_ R Toe1", "Right Toes");

        mMove.AddBone(0, 0, "CROCODILE_ Tail", "Tail Base");
        mMove.AddBone(0, 0, "CROCODILE_ Tail1", "Tail 1");
        mMove.AddBone(0, 0, "CROCODILE_ Tail2", "Tail 2");
        mMove.AddBone(0, 0, "CROCODILE_ Tail3", "Tail 3");
        mMove.AddBone(0, 0, "CROCODILE_ Tail4", "Tail 4");
        mMove.AddBone(0, 0, "CROCODILE_ Tail5", "Tail 5");
        mMove.AddBone(0, 0, "CROCODILE_ Tail6", "Tail Tip");
    }

    public void SetAllReferences(GameObject mann)
    {
        // GetComponent returns null when the component is absent, so a missing part only surfaces
        // later, in GetAllData.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Camera.main is the first enabled camera tagged MainCamera. Without one it is null, and
        // this line throws.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
