/*
 * Sets up a gorilla model by feeding fixed lists into shared components and global settings.
 * SetAllReferences must run first. It caches the model's ModelMove, ModelAnimator, ModelSkins and
 * ModelData, plus the platform and background controls on the main camera, and GetAllData uses
 * every one of them. GetMainInfo and LoadTitleInfo write only static GlobalInfo members and the
 * AppData.appData object, so they need none of the cached references. GetAllData loads bones, then
 * animations, then skins, and then picks the jungle platform and background, the light level and
 * the start placement.
 */
using UnityEngine;

public class Gorilla4T : MonoBehaviour
{
    /// <summary>
    /// These references are filled only by SetAllReferences. Until then each one is null, so
    /// calling GetAllData first throws on the first call through them.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    public void GetMainInfo()
    {
        // The third string ends in a slash, as it does in the hippo and horse setups.
        GlobalInfo.LoadMannequinInfo(1, "Gorilla", "gorilla4t", "Gorilla4T/");
        // Assigns a new array rather than adding to the existing one, so tags from an earlier
        // setup do not carry over.
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.gorillamannequin.fullversion";
        GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/african-animal-gorilla-full-62765?aid=YOUR_AFFILIATE_ID");
    }

    public void GetAllData()
    {
        // Bones, animations and skins are each handed to their own component, in that order,
        // before the scene-side settings below.
        LoadBones();
        LoadAnimations();
        LoadSkins();

        // Platform and background come from the main camera's components, not from the model, so
        // both switch to the jungle set no matter which object carries this script.
        mPlatform.LoadJungle();
        mBackground.LoadJungle();
        // The hippo setup uses the same light value 1.3 and the same all-zero start placement with
        // true in the fourth slot.
        GlobalInfo.DefaultLightIntensity(1.3f);
        mData.SetRelativeStartPosition(0, 0, 0, true, 0, 0, 0);
    }

    public void LoadTitleInfo()
    {
        // Overwrites shared app titles, so whichever setup's LoadTitleInfo runs last decides the
        // stored titles.
        AppData.appData.appTitle = "Gorilla Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Gorillas for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Gorilla!";
    }

    void LoadSkins()
    {
        // Opens the first skin list with the prefixes "mat_gorilla_" and
        // "img_thumb_skin_gorilla_". Eleven AddSkin1 calls follow.
        mSkins.InitializeSkin1Creation("Skin", "mat_gorilla_", "img_thumb_skin_gorilla_", 1, 11);
        // Keys passed without a second string, such as the common, mannequin, black-and-white and
        // gold ones, sit beside keys that carry a label such as "Wet".
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("albedo", "Color Smooth");
        mSkins.AddSkin1("toon", "Toon");
        mSkins.AddSkin1("unlit", "Unlit");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_9");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // The gorilla passes 0.5 here, while the hippo and horse setups pass 0.031.
        mAnims.InitializeAnimationCreation(0, 0.5f);
        // Most gorilla clips get an empty second string, while the hippo and horse lists give one
        // for every clip.
        mAnims.AddAnimation("Idle", "");
        mAnims.AddAnimation("Idle Seating", "Seated");
        mAnims.AddAnimation("Idle Standing", "Standing");
        mAnims.AddAnimation("Walk", "");
        mAnims.AddAnimation("Run", "");
        mAnims.AddAnimation("Run Slowly", "");
        mAnims.AddAnimation("Jump", "");
        mAnims.AddAnimation("Eating", "");
        mAnims.AddAnimation("Go To Sleep", "");
        mAnims.AddAnimation("Sleeping", "");
        mAnims.AddAnimation("Wake Up", "");
        mAnims.AddAnimation("Fight Idle", "Beat Chest");
        mAnims.AddAnimation("Fight Idle 01", "Taunt");
        mAnims.AddAnimation("Attack", "");
        mAnims.AddAnimation("Attack Box", "");
        mAnims.AddAnimation("Hit Left", "");
        mAnims.AddAnimation("Hit Right", "");
        mAnims.AddAnimation("Death", "");
        mAnims.AddAnimation("Bind Pose", "T Pose");
    }

    void LoadBones()
    {
        // The gorilla uses origin index 0, against 3 for the hippo and 1 for the horse.
        mMove.InitializeBonesOriginIndexIs(0);
        // Here the first argument is 1 for the jaw, forearms, hand ends, fingers, lower legs and
        // toe ends, and 0 for the rest. The last three numbers are a per-bone ordering of 1, 2 and
        // 3, some of them negated.
        mMove.AddBone(0, 0, "Hips", "Pelvis", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine", "Spine 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine1", "Spine 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Neck", "Neck", 2, 1, 3);
        mMove.AddBone(0, 0, "Head", "Head", 3, 1, 2);
        mMove.AddBone(1, 0, "jaw", "Jaw", 3, 1, 2);

        mMove.AddBone(0, 0, "LeftShoulder", "Left Clavicle", 2, 3, 1);
        mMove.AddBone(0, 0, "LeftArm", "Left Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "LeftForeArm", "Left Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "LeftHand", "Left Wrist", 1, 3, 2);
        mMove.AddBone(1, 0, "LeftHand_End", "Left Knuckles", -2, 3, 1);
        mMove.AddBone(1, 0, "Left_Finger", "Left Fingers", 2, 3, 1);

        // The right side does not mirror the left. The right fingers use "joint3", and signs
        // differ between sides: Left Elbow 1 against Right Elbow -1, Left Knuckles -2 against 2,
        // and Left Fingers 2 against -2. Change each side on its own.
        mMove.AddBone(0, 0, "RightShoulder", "Right Clavicle", 2, 3, 1);
        mMove.AddBone(0, 0, "RightArm", "Right Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "RightForeArm", "Right Elbow", -1, 2, 3);
        mMove.AddBone(0, 0, "RightHand", "Right Wrist", 1, 3, 2);
        mMove.AddBone(1, 0, "RightHand_End", "Right Knuckles", 2, 3, 1);
        mMove.AddBone(1, 0, "joint3", "Right Fingers", -2, 3, 1);

        mMove.AddBone(0, 0, "LeftUpLeg", "Left Hip", 2, 1, 3);
        mMove.AddBone(1, 0, "LeftLeg", "Left Knee", 2, 1, 3);
        mMove.AddBone(0, 0, "LeftFoot", "Left Ankle", 3, 1, 2);
        mMove.AddBone(0, 0, "LeftToeBase", "Left Foot", 3, 1, 2);
        mMove.AddBone(1, 0, "LeftToeBase_End", "Left Toes", 2, 1, 3);

        mMove.AddBone(0, 0, "RightUpLeg", "Right Hip", 2, 1, 3);
        mMove.AddBone(1, 0, "RightLeg", "Right Knee", 2, 1, 3);
        mMove.AddBone(0, 0, "RightFoot", "Right Ankle", 3, 1, 2);
        mMove.AddBone(0, 0, "RightToeBase", "Right Foot", 3, 1, 2);
        mMove.AddBone(1, 0, "RightToeBase_End", "Right Toes", 2, 1, 3);
    }

    public void SetAllReferences(GameObject mann)
    {
        // GetComponent returns null when the model lacks that component, and the failure then
        // shows up only later, inside GetAllData.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Camera.main is the first enabled camera tagged MainCamera. The scene therefore needs
        // such a camera with PlatformControl and BackgroundControl attached.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }

}
