using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-model setup for the great white shark; it has two skin objects and its own animation and
/// bone lists.
/// </summary>
public class SharkGreatWhiteJS : MonoBehaviour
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
        GlobalInfo.LoadMannequinInfo(1, "Great White Shark", "sharkgreatwhitejs", "SharkGreatWhiteJS/");

        // Tags, used for filtering mannequin
        GlobalInfo.mannequinTags = new string[2] {"aquatic", "carnivore"};

        // For IAP
        GlobalInfo.iap_full_version = "com.mivomex.sharkmannequin.fullversion";

        // Credit
        GlobalInfo.CreditInfo("Kaito Arima", "https://assetstore.unity.com/packages/3d/characters/animals/shark-carcharodon-carcharias-78477?aid=AFFILIATE_ID");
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
        mData.SetRelativeStartPosition(-0.2f, 0.8312761f);
    }

    // Skin creation
    private void LoadSkins()
    {
        // Skins for Tree A: skin keys are all in lowercase
        mSkins.InitializeSkin1Creation("Skin", "mat_greatwhiteshark_", "img_skin_greatwhiteshark_", 2, 10);
        // The first skin object's keys use a "0_" prefix, so its material and image files are
        // named with that prefix after the shared file prefix.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("0_normal", "Normal");
        mSkins.AddSkin1("0_wet", "Wet");
        mSkins.AddSkin1("0_albedo", "Color Only");
        mSkins.AddSkin1("0_toon", "Toon");
        mSkins.AddSkin1("0_unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_2");
        mSkins.AddSkin1("common_silhouette");

        // Starts the second skin object; the count of skin objects passed to the initializer above
        // is 2, so only one NewSkinObject call follows.
        mSkins.NewSkinObject();
        // Skin keys for the second object omit the "0_" prefix.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("albedo", "Color Only");
        mSkins.AddSkin1("toon", "Toon");
        mSkins.AddSkin1("unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    // Animation Creation
    private void LoadAnimations()
    {
        // Animation setup is initialized before any animation is added.
        mAnims.InitializeAnimationCreation(0, 0.1f);

        // The clip named StopForward is shown to the user as "Idle".
        mAnims.AddAnimation("StopForward", "Idle");
        mAnims.AddAnimation("SwimForward", "Swim Forward");
        mAnims.AddAnimation("SwimLeft", "Swim Left");
        mAnims.AddAnimation("SwimRight", "Swim Right");
        mAnims.AddAnimation("SwimUp", "Swim Up");
        mAnims.AddAnimation("SwimDown", "Swim Down");
        mAnims.AddAnimation("RollLeft", "Roll Left");
        mAnims.AddAnimation("RollRight", "Roll Right");
        mAnims.AddAnimation("TwistAttackLeft", "Twist Attack Left");
        mAnims.AddAnimation("TwistAttackRight", "Twist Attack Right");
        mAnims.AddAnimation("Bite");
        mAnims.AddAnimation("AttackShakeHead", "Attack Shake Head");
        mAnims.AddAnimation("AttackDown", "Attack Down");
        mAnims.AddAnimation("AttackLeft", "Attack Left");
        mAnims.AddAnimation("AttackRight", "Attack Right");
        mAnims.AddAnimation("AttackUp", "Attack Up");
        // The Stop clips are labelled as Idle variants.
        mAnims.AddAnimation("StopLeft", "Idle Left");
        mAnims.AddAnimation("StopRight", "Idle Right");
        mAnims.AddAnimation("StopDown", "Idle Down");
        mAnims.AddAnimation("StopUp", "Idle Up");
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

        mMove.InitializeBonesOriginIndexIs(4);

        // Root bone
        mMove.AddBone(0, 0, "Root", "Shark", 3, 1, 2);

        // Spine
        mMove.AddBone(0, 0, "Head", "Neck", 2, 1, 3);
        // Bones are added in the order listed, and "Head" is labelled "Neck" while "Head.001"
        // below is labelled "Head".
        mMove.AddBone(0, 0, "Spine1", "Spine 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine2", "Spine 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine3", "Spine 3", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine4", "Spine 4", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine5", "Spine 5", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine6", "Spine 6", 2, 1, 3);

        // Head
        mMove.AddBone(0, 0, "Head.001", "Head", 2, 1, 3);

        // Left Eye
        mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 3, 1);

        // Right Eye
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 3, 1);

        // Jaw
        mMove.AddBone(1, 0, "UpperJaw", "Upper Jaw", 3, 1, 2);
        // Both jaw bones use status 1.
        mMove.AddBone(1, 0, "LowerJaw", "Lower Jaw", 3, 1, 2);

        // Jaw lips
        mMove.AddBone(2, 0, "Jaw.1_L", "Left Lip", 1, 3, 2);
        // The lip bones use status 2.
        mMove.AddBone(2, 0, "Jaw.1_R", "Right Lip", 1, 3, 2);

        // Gills
        mMove.AddBone(2, 0, "Gill_L", "Left Gills", 3, 2, 1);
        // The gill bones also use status 2.
        mMove.AddBone(2, 0, "Gill_R", "Right Gills", 3, 2, 1);

        // Pectoral Fin Left
        mMove.AddBone(0, 0, "PectoralFin.1_L", "Pectoral Fin Base", 1, 3, 2);
        // The pectoral fin base, tip and back all use the axis order 1, 3, 2.
        mMove.AddBone(0, 0, "PectoralFin.2_L", "Pectoral Fin Tip", 1, 3, 2);
        mMove.AddBone(0, 0, "PectoralFin.3_L", "Pectoral Fin Back", 1, 3, 2);

        // Pectoral Fin Right
        mMove.AddBone(0, 0, "PectoralFin.1_R", "Pectoral Fin Base", 1, 3, 2);
        // The right pectoral labels match the left ones with no side, so the user sees repeated
        // names.
        mMove.AddBone(0, 0, "PectoralFin.2_R", "Pectoral Fin Tip", 1, 3, 2);
        mMove.AddBone(0, 0, "PectoralFin.3_R", "Pectoral Fin Back", 1, 3, 2);

        // Dorsal Fin
        mMove.AddBone(0, 0, "FirstDorsalFin1", "Dorsal Fin Base", 1, 2, 3);
        // Both dorsal fin bones use 1, 2, 3.
        mMove.AddBone(0, 0, "FirstDorsalFin2", "Dorsal Fin", 1, 2, 3);

        // Clasper Left
        mMove.AddBone(0, 0, "Clasper1_L", "Left Clasper Base", 2, 1, 3);
        // Each clasper pair uses the spine-style order 2, 1, 3.
        mMove.AddBone(0, 0, "Clasper2_L", "Left Clasper", 2, 1, 3);

        // Clasper Right
        mMove.AddBone(0, 0, "Clasper1_R", "Right Clasper Base", 2, 1, 3);
        // The right clasper bones use the same order as the left ones.
        mMove.AddBone(0, 0, "Clasper2_R", "Right Clasper", 2, 1, 3);

        // Pelvic Fin Left
        mMove.AddBone(0, 0, "PelvicFin_L", "Left Pelvic Fin", 1, 3, 2);

        // Pelvic Fin Right
        mMove.AddBone(0, 0, "PelvicFin_R", "Right Pelvic Fin", 1, 3, 2);

        // Second Dorsal Fin
        mMove.AddBone(0, 0, "SecondDorsalFin", "Dorsal Fin 2", 1, 2, 3);

        // Anal Fin
        mMove.AddBone(0, 0, "AnalFin.4", "Anal Fin", 3, 2, 1);

        // Lower Caudal Fin
        mMove.AddBone(0, 0, "LowerCaudalFin1", "Lower Caudal Fin 1", 1, 2, 3);
        // Each caudal fin chain uses 1, 2, 3 for every segment.
        mMove.AddBone(0, 0, "LowerCaudalFin2", "Lower Caudal Fin 2", 1, 2, 3);

        // Upper Caudal Fin
        mMove.AddBone(0, 0, "UpperCaudalFin1", "Upper Caudal Fin 1", 1, 2, 3);
        // The upper caudal fin has three segments while the lower one has two.
        mMove.AddBone(0, 0, "UpperCaudalFin2", "Upper Caudal Fin 2", 1, 2, 3);
        // The origin index passed above is 4 for this model, so it differs from the orca's 3.
        mMove.AddBone(0, 0, "UpperCaudalFin3", "Upper Caudal Fin 3", 1, 2, 3);
    }

    // Can only use this time, IF the person creating the mannequin is the same as the person who will be using it
    // The suggested time to execute this method is during the Start() method
    public void SetAllReferences(GameObject mann)
    {
        // Assign Main Script
        mMove = mann.GetComponent<ModelMove>();
        // GetComponent returns null for a missing component, and GetAllData would then fail.
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        // All four model components must be on the same GameObject that is passed in.
        mData = mann.GetComponent<ModelData>();

        // Assign other managers
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        // Camera.main needs an enabled camera tagged MainCamera; otherwise it is null and this
        // line throws.
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
