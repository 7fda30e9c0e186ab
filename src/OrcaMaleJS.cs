using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-model setup for the male orca: GetMainInfo fills the shared GlobalInfo fields,
/// SetAllReferences must run before GetAllData, and GetAllData loads bones, animations, skins,
/// scene, lighting and start position.
/// </summary>
public class OrcaMaleJS : MonoBehaviour
{
    // Global reference
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    // Get references and initialize variables
    public void GetMainInfo()
    {
        // Save name, initialize number of skins, and name of codes given to skins
        // Model 3D files and picture files, mannequin type (for code testing)
        GlobalInfo.LoadMannequinInfo(1, "Male Orca", "orcamalejs", "OrcaMaleJS/");

        // Tags, used for filtering mannequin
        GlobalInfo.mannequinTags = new string[2] {"aquatic", "carnivore"};

        // For IAP
        GlobalInfo.iap_full_version = "com.mivomex.orcamannequin.fullversion";

        // Credit
        GlobalInfo.CreditInfo("Kaito Arima", "https://assetstore.unity.com/publishers/13727?aid=AFFILIATE_ID");
    }

    // Get all data
    public void GetAllData()
    {
        // NOTE: should be executed BEFORE skins
        LoadBones(); LoadAnimations();

        // Skins
        LoadSkins();

        // Environment settings
        mPlatform.LoadOcean(); mBackground.LoadOcean();

        // Lighting
        GlobalInfo.DefaultLightIntensity();

        // Mannequin data
        mData.SetRelativeStartPosition(-0.7f, 0.8312761f);
    }

    // Skin creation
    private void LoadSkins()
    {
        // Skins for Tree A: skin keys are all in lowercase
        mSkins.InitializeSkin1Creation("Skin", "mat_maleorca_", "img_skin_maleorca_", 1, 10);

        // Skins are listed in the order they are added, so the first entry here is the first one
        // shown for the single skin object.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        // Where a second string is given it is the label shown to the user; entries with only a
        // key pass just the key.
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("albedo", "Color Only");
        mSkins.AddSkin1("toon", "Toon");
        mSkins.AddSkin1("unlit", "Unlit");
        mSkins.AddSkin1("gold");
        // This model uses toon variant 3 while the other models use their own variant number, so
        // this key is not shared across all of them.
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    private void LoadAnimations()
    {
        // Animation setup is initialized before any animation is added, and the listed animations
        // are registered in this order.
        mAnims.InitializeAnimationCreation(0, 0.1f);

        // Each first string must match an animation clip name on the model; a second string, when
        // given, is the label shown instead.
        mAnims.AddAnimation("Idle");
        mAnims.AddAnimation("SwimForward", "Swim Forward");
        mAnims.AddAnimation("SwimLeft", "Swim Left");
        mAnims.AddAnimation("SwimRight", "Swim Right");
        mAnims.AddAnimation("SwimUp", "Swim Up");
        mAnims.AddAnimation("SwimDown", "Swim Down");
        mAnims.AddAnimation("RollLeft", "Roll Left");
        mAnims.AddAnimation("RollRight", "Roll Right");
        mAnims.AddAnimation("Bite");
        mAnims.AddAnimation("Hit");
        mAnims.AddAnimation("Death");
        mAnims.AddAnimation("Float");
        mAnims.AddAnimation("Rebirth");
    }

    // Bone Creation
    private void LoadBones()
    {
        /*
            Bone Status
                0: Free movement
                1: No movement
                2: Only lock begin
                3: Only lock end
        */

        /*
            Bone Movement Restrictions
                1: Positive X axis
                2: Positive Y axis
                3: Positive Z axis

                -1: Negative X axis
                -2: Negative Y axis
                -3: Negative Z axis
        */

        // For bone restrictions, the order of axis is XYZ: that is the order of writing the numbers
        // The first axis is local Y, the second is local Z, and the third is local X

        mMove.InitializeBonesOriginIndexIs(3);

        // Root bone
        mMove.AddBone(0, 0, "Bone.001", "Orca", 2, 3, 1);
        // All spine and tail bones use the same axis order 2, 3, 1, so they pose the same way
        // along the body chain.
        mMove.AddBone(0, 0, "Spine1", "Spine 1", 2, 3, 1);
        mMove.AddBone(0, 0, "Spine2", "Spine 2", 2, 3, 1);
        mMove.AddBone(0, 0, "Spine3", "Spine 3", 2, 3, 1);
        mMove.AddBone(0, 0, "Spine4", "Tail 1", 2, 3, 1);
        mMove.AddBone(0, 0, "Spine5", "Tail 2", 2, 3, 1);
        mMove.AddBone(0, 0, "Tail", "Tail 3", 2, 3, 1);

        // Left Side of Tail
        mMove.AddBone(0, 0, "Tail.1_L", "Left Tail Fin 1", 3, 2, 1);
        // Left and right fin pairs use the same axis order, so both sides of the tail pose the
        // same way.
        mMove.AddBone(0, 0, "Tail.2_L", "Left Tail Fin 2", 3, 2, 1);

        // Right Side of Tail
        mMove.AddBone(0, 0, "Tail.1_R", "Right Tail Fin 1", 3, 2, 1);
        mMove.AddBone(0, 0, "Tail.2_R", "Right Tail Fin 2", 3, 2, 1);

        // Dorsal Fin
        mMove.AddBone(0, 0, "DorsalFin1", "Dorsal Fin 1", 3, 2, 1);
        // Both dorsal bones carry the same label, so the user sees two entries named alike.
        mMove.AddBone(0, 0, "DorsalFin2", "Dorsal Fin 1", 3, 2, 1);

        // Left Side
        mMove.AddBone(0, 0, "PectralFin.1_L", "Left Pectoral Fin 1", 1, 2, 3);
        // The fin base uses the order 1, 2, 3 and the tip uses 3, 2, 1, so base and tip turn about
        // different axes.
        mMove.AddBone(0, 0, "PectralFin.2_L", "Left Pectoral Fin 2", 3, 2, 1);

        // Right Side
        mMove.AddBone(0, 0, "PectralFin.1_R", "Right Pectoral Fin 1", 1, 2, 3);
        mMove.AddBone(0, 0, "PectralFin.2_R", "Right Pectoral Fin 2", 3, 2, 1);

        // Neck
        mMove.AddBone(0, 0, "Neck", "Neck", 2, 3, 1);
        // The head uses 3, 2, 1 while the neck uses 2, 3, 1, so the two bones map their axes
        // differently.
        mMove.AddBone(0, 0, "Head", "Head", 3, 2, 1);

        // Jaw
        mMove.AddBone(1, 0, "Jaw", "Jaw", 1, 3, 2);

        // Tongue
        mMove.AddBone(0, 0, "Tongue1", "Tongue Base", 2, 3, 1);
        // The tongue tip uses 1, 3, 2 while the tongue base uses 2, 3, 1.
        mMove.AddBone(0, 0, "Tongue2", "Tongue Tip", 1, 3, 2);

        // Tongue Sides
        mMove.AddBone(0, 0, "Tongue1_L", "Tongue Left Side", 3, 1, 2);
        mMove.AddBone(0, 0, "Tongue1_R", "Tongue Right Side", 3, 1, 2);

        // Left Eye
        mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 1, 3);

        // Right Eye
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, 3);

        // Lower eyelids
        mMove.AddBone(0, 0, "LowerEyelid_L", "Lower Eyelid", 2, 3, 1);
        // Both lower eyelids carry the same label with no side, so left and right cannot be told
        // apart by name alone.
        mMove.AddBone(0, 0, "LowerEyelid_R", "Lower Eyelid", 2, 3, 1);

        // Upper Eyelids
        mMove.AddBone(0, 0, "UpperEyelid_L", "Upper Eyelid", 2, 3, 1);
        // Both upper eyelids also share one label.
        mMove.AddBone(0, 0, "UpperEyelid_R", "Upper Eyelid", 2, 3, 1);

        // Blowhole
        mMove.AddBone(0, 0, "Nose", "Blowhole Front", 2, 3, 1);
        // The first string of each bone is the transform name in the model and must match it
        // exactly; the second string is what the user sees.
        mMove.AddBone(0, 0, "Nose.001", "Blowhole Back", 2, 3, 1);
    }

    // Can only use this time, IF the person creating the mannequin is the same as the person who will be using it
    // The suggested time to execute this method is during the Start() method
    public void SetAllReferences(GameObject mann)
    {
        // Assign Main Script
        mMove = mann.GetComponent<ModelMove>();
        // GetComponent returns null when the component is absent, and GetAllData would then fail
        // on first use.
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();

        // Assign other managers
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        // These two managers are looked up on the main camera, so the camera must be tagged
        // MainCamera and carry both components before this runs.
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
