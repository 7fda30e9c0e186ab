using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-model setup for the hammerhead shark, with three skin objects.
/// </summary>
public class SharkHammerheadWD : MonoBehaviour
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
        GlobalInfo.LoadMannequinInfo(1, "Hammerhead Shark", "sharkhammerheadwd", "SharkHammerheadWD/");

        // Tags, used for filtering mannequin
        GlobalInfo.mannequinTags = new string[2] {"aquatic", "carnivore"};

        // For IAP
        GlobalInfo.iap_full_version = "com.mivomex.sharkmannequin.fullversion";

        // Credit
        GlobalInfo.CreditInfo("WDallgraphics", "https://assetstore.unity.com/packages/3d/characters/animals/hammerhead-shark-82624?aid=AFFILIATE_ID");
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
        // NOTE: do not change the skin order

        // Skins for Tree A: skin keys are all in lowercase
        mSkins.InitializeSkin1Creation("Skin", "mat_hammerheadshark_", "img_skin_hammerheadshark_", 
                3, 10);

        // The first skin object's keys omit the "0_" prefix while the next two use it, so the
        // order of objects decides which files each one loads.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("albedo", "Color Only");
        mSkins.AddSkin1("toon", "Toon");
        mSkins.AddSkin1("unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_10");
        mSkins.AddSkin1("common_silhouette");

        // Starts the second skin object, which uses the same key list as the third.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("0_normal", "Normal");
        mSkins.AddSkin1("0_wet", "Wet");
        mSkins.AddSkin1("0_albedo", "Color Only");
        mSkins.AddSkin1("0_toon", "Toon");
        mSkins.AddSkin1("0_unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_10");
        mSkins.AddSkin1("common_silhouette");

        // Starts the third skin object, which matches the count of 3 given to the initializer.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("0_normal", "Normal");
        mSkins.AddSkin1("0_wet", "Wet");
        mSkins.AddSkin1("0_albedo", "Color Only");
        mSkins.AddSkin1("0_toon", "Toon");
        mSkins.AddSkin1("0_unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_10");
        mSkins.AddSkin1("common_silhouette");
    }

    // Animation Creation
    private void LoadAnimations()
    {
        // The animation keys here are lowercase and must match the clip names exactly.
        mAnims.InitializeAnimationCreation(0, 0.1f);

        // Only the first string is looked up as a clip name; the label is for display.
        mAnims.AddAnimation("idle", "Idle");

        mAnims.AddAnimation("swim", "Swim");
        mAnims.AddAnimation("swimfast", "Swim Fast");
        mAnims.AddAnimation("turnleft", "Turn Left");
        mAnims.AddAnimation("turnright", "Turn Right");

        mAnims.AddAnimation("attack", "Attack");
        mAnims.AddAnimation("die", "Die");
        // "idle2" is registered last, so it follows "die" in the list.
        mAnims.AddAnimation("idle2", "Idle 2");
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

        mMove.InitializeBonesOriginIndexIs(2);

        // Root bone
        mMove.AddBone(0, 0, "hammerhead_Spine1_bone", "Hammerhead Shark", 2, 3, 1);

        // Spine
        mMove.AddBone(0, 0, "hammerhead_Spine2_bone", "Spine 1", 2, 3, 1);
        // Bones are added with the origin index 2 given above.
        mMove.AddBone(0, 0, "hammerhead_Spine3_bone", "Spine 2", 2, 3, 1);

        //Tail
        mMove.AddBone(0, 0, "hammerhead_Spine4_bone", "Tail 1", 2, 3, 1);
        mMove.AddBone(0, 0, "hammerhead_Spine5_bone", "Tail 2", 2, 3, 1);
        // The spine bones from the fourth onward are labelled as tail segments.
        mMove.AddBone(0, 0, "hammerhead_Spine6_bone", "Tail 3", 2, 3, 1);
        // All tail bones use the axis order 2, 3, 1.
        mMove.AddBone(0, 0, "hammerhead_Spine7_bone", "Tail 4", 2, 3, 1);
        // The caudal chain below adds "Tail 7" after the fins.
        mMove.AddBone(0, 0, "hammerhead_Spine8_bone", "Tail 5", 2, 3, 1);
        // The last spine bone is labelled "Tail 6", and the numbering continues at the caudal fin.
        mMove.AddBone(0, 0, "hammerhead_Spine9_bone", "Tail 6", 2, 3, 1);

        // Pectoral Fin Left
        mMove.AddBone(0, 0, "hammerhead_l_PectoralFin1_bone", "Left Pectoral Fin Shoulder", 1, 3, 2);
        // Each fin base and tip pair uses the same axis order 1, 3, 2.
        mMove.AddBone(0, 0, "hammerhead_l_PectoralFin2_bone", "Left Pectoral Fin Tip", 1, 3, 2);

        // Pectoral Fin Right
        mMove.AddBone(0, 0, "hammerhead_r_PectoralFin1_bone", "Right Pectoral Fin Shoulder", 1, 3, 2);
        // The right pectoral fin bones mirror the left ones in axis order.
        mMove.AddBone(0, 0, "hammerhead_r_PectoralFin2_bone", "Right Pectoral Fin Tip", 1, 3, 2);

        // Pelvic Fin Left
        mMove.AddBone(0, 0, "hammerhead_l_PelvicFin1_bone", "Left Pelvic Fin Base", 1, 3, 2);
        // The pelvic fin bones also use 1, 3, 2.
        mMove.AddBone(0, 0, "hammerhead_l_PelvicFin2_bone", "Left Pelvic Fin Tip", 1, 3, 2);

        // Pelvic Fin Right
        mMove.AddBone(0, 0, "hammerhead_r_PelvicFin1_bone", "Right Pelvic Fin Base", 1, 3, 2);
        // The right pelvic fin bones mirror the left ones.
        mMove.AddBone(0, 0, "hammerhead_r_PelvicFin2_bone", "Right Pelvic Fin Tip", 1, 3, 2);

        // Dorsal Fin
        mMove.AddBone(0, 0, "hammerhead_FirstDorsalFin1_bone", "Dorsal Fin Base", 1, 2, 3);
        // The dorsal, anal and hind dorsal fins use 1, 2, 3.
        mMove.AddBone(0, 0, "hammerhead_FirstDorsalFin2_bone", "Dorsal Fin Tip", 1, 2, 3);

        // Anal Fin
        mMove.AddBone(0, 0, "hammerhead_AnalFin1_bone", "Anal Fin Base", 1, 2, 3);
        // Both anal fin bones use 1, 2, 3.
        mMove.AddBone(0, 0, "hammerhead_AnalFin2_bone", "Anal Fin Tip", 1, 2, 3);

        // Second Dorsal Fin
        mMove.AddBone(0, 0, "hammerhead_SecondDorsalFin1_bone", "Hind Dorsal Fin Base", 1, 2, 3);
        // Both hind dorsal fin bones use 1, 2, 3.
        mMove.AddBone(0, 0, "hammerhead_SecondDorsalFin2_bone", "Hind Dorsal Fin Tip", 1, 2, 3);

        // Caudal Fin
        mMove.AddBone(0, 0, "hammerhead_CaudalFin1_bone", "Tail 7", 2, 3, 1);
        // The first caudal bone continues the tail numbering as "Tail 7" and keeps the tail's
        // order 2, 3, 1; the rest use 1, 2, 3.
        mMove.AddBone(0, 0, "hammerhead_CaudalFin2_bone", "Caudal Fin 1", 1, 2, 3);
        // The remaining caudal fin bones are labelled from "Caudal Fin 1".
        mMove.AddBone(0, 0, "hammerhead_CaudalFin3_bone", "Caudal Fin 2", 1, 2, 3);
        // Each caudal fin segment uses the order 1, 2, 3.
        mMove.AddBone(0, 0, "hammerhead_CaudalFin4_bone", "Caudal Fin 3", 1, 2, 3);
        // The caudal fin numbering stays one behind the bone name numbering.
        mMove.AddBone(0, 0, "hammerhead_CaudalFin5_bone", "Caudal Fin 4", 1, 2, 3);
        // Bone names here must match the model's transform names exactly.
        mMove.AddBone(0, 0, "hammerhead_CaudalFin6_bone", "Caudal Fin 5", 1, 2, 3);
        // The last caudal bone is labelled "Caudal Fin 6".
        mMove.AddBone(0, 0, "hammerhead_CaudalFin7_bone", "Caudal Fin 6", 1, 2, 3);

        // Head
        mMove.AddBone(0, 0, "hammerhead_Head_bone", "Head", 1, 2, 3);

        // Jaw
        mMove.AddBone(1, 0, "hammerhead_Jaw_bone", "Jaw", 1, -3, 2);
    }

    // Can only use this time, IF the person creating the mannequin is the same as the person who will be using it
    // The suggested time to execute this method is during the Start() method
    public void SetAllReferences(GameObject mann)
    {
        // Assign Main Script
        mMove = mann.GetComponent<ModelMove>();
        // Each GetComponent here must find its component or GetAllData will fail.
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        // All four model components are read from the passed GameObject.
        mData = mann.GetComponent<ModelData>();

        // Assign other managers
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        // Both managers come from the main camera.
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
