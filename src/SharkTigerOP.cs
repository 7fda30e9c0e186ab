using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Per-model setup for the tiger shark, with one skin object and a single animation.
/// </summary>
public class SharkTigerOP : MonoBehaviour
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
        GlobalInfo.LoadMannequinInfo(1, "Tiger Shark", "sharktigerop", "SharkTigerOP/");

        // Tags, used for filtering mannequin
        GlobalInfo.mannequinTags = new string[2] {"aquatic", "carnivore"};

        // For IAP
        GlobalInfo.iap_full_version = "com.mivomex.sharkmannequin.fullversion";

        // Credit
        GlobalInfo.CreditInfo("Organic Polygons", "https://assetstore.unity.com/packages/3d/characters/animals/tiger-shark-30167?aid=AFFILIATE_ID");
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
        mSkins.InitializeSkin1Creation("Skin", "mat_tigershark_", "img_skin_tigershark_", 
                1, 10);

        // The toon key here uses variant 1.
        mSkins.AddSkin1("common_smooth");
        // Entries with only a key pass just the key and no display label.
        mSkins.AddSkin1("mannequin");
        // Where a second string is given it is the label shown to the user.
        mSkins.AddSkin1("normal", "Normal");
        // The skin list follows the same order as the orca's single skin object.
        mSkins.AddSkin1("wet", "Wet");
        // The albedo key is shown to the user as "Color Only".
        mSkins.AddSkin1("albedo", "Color Only");
        // The toon key is shown to the user as "Toon".
        mSkins.AddSkin1("toon", "Toon");
        // The unlit key is shown to the user as "Unlit".
        mSkins.AddSkin1("unlit", "Unlit");
        // The gold skin uses its key only.
        mSkins.AddSkin1("gold");
        // This model's toon variant is 1.
        mSkins.AddSkin1("common_toon_1");
        // The silhouette skin is added last, making ten skins.
        mSkins.AddSkin1("common_silhouette");
    }

    // Animation Creation
    private void LoadAnimations()
    {
        // This model has only one animation, so the list holds a single clip.
        mAnims.InitializeAnimationCreation(0, 0.1f);

        // "TShark_swimm" is the exact clip name on the model and must keep its spelling.
        mAnims.AddAnimation("TShark_swimm", "Swim");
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
        mMove.AddBone(0, 0, "Root", "Tiger Shark", 1, 2, 3);

        // Spine
        mMove.AddBone(0, 0, "Chest", "Spine 1", 2, 1, 3);
        // The chest, body and tail bones follow the spine order 2, 1, 3.
        mMove.AddBone(0, 0, "Body", "Spine 2", 2, 1, 3);
        // Fins are added between spine segments, so bone order follows the hierarchy here.
        mMove.AddBone(0, 0, "Tail_1", "Tail 1", 2, 1, 3);

        // Pelvic Fin Left
        mMove.AddBone(0, 0, "Pelvic_fin_L", "Left Pelvic Fin", 1, 2, 3);

        // Pelvic Fin Right
        mMove.AddBone(0, 0, "Pelvic_fin_R", "Right Pelvic Fin", 1, 2, 3);

        // More Spine
        mMove.AddBone(0, 0, "Tail_2", "Tail 2", 2, 1, 3);

        // Anal Fin
        mMove.AddBone(0, 0, "Anal_fin", "Anal Fin", 1, 2, 3);

        // Tail Dorsal Fin
        mMove.AddBone(0, 0, "Dorsal_fin_back", "Tail Dorsal Fin", 1, 2, 3);

        // The rest of the spine
        mMove.AddBone(0, 0, "Tail_3", "Tail 3", 2, 1, 3);

        // Caudal Fin
        mMove.AddBone(0, 0, "Caudal_fin_1", "Caudal Fin 1", 1, 2, 3);
        // All caudal fin segments use 1, 2, 3.
        mMove.AddBone(0, 0, "Caudal_fin_2", "Caudal Fin 2", 1, 2, 3);
        // The caudal fin has five segments.
        mMove.AddBone(0, 0, "Caudal_fin_3", "Caudal Fin 3", 1, 2, 3);
        // Each segment label counts up with the bone name.
        mMove.AddBone(0, 0, "Caudal_fin_4", "Caudal Fin 4", 1, 2, 3);
        // The fifth segment is the last one in the caudal chain.
        mMove.AddBone(0, 0, "Caudal_fin_5", "Caudal Fin 5", 1, 2, 3);

        // Dorsal Fin
        mMove.AddBone(0, 0, "Dorsal_fin_1", "Dorsal Fin Base", 1, 2, 3);
        // Both dorsal fin bones use 1, 2, 3.
        mMove.AddBone(0, 0, "Dorsal_fin_2", "Dorsal Fin Tip", 1, 2, 3);

        // Pectoral Fin Left
        mMove.AddBone(0, 0, "Pectoral_fin_1_L", "Left Pectoral Fin", 1, 3, 2);
        // Each pectoral fin base and tip pair uses 1, 3, 2.
        mMove.AddBone(0, 0, "Pectoral_fin_2_L", "Left Pectoral Fin Tip", 1, 3, 2);

        // Pectoral Fin Right
        mMove.AddBone(0, 0, "Pectoral_fin_1_R", "Right Pectoral Fin", 1, 3, 2);
        // The right pectoral fin mirrors the left one.
        mMove.AddBone(0, 0, "Pectoral_fin_2_R", "Right Pectoral Fin Tip", 1, 3, 2);

        // Head
        mMove.AddBone(0, 0, "Head", "Neck", 2, 1, 3);
        // "Head" is labelled "Neck" and "Snout" is labelled "Head".
        mMove.AddBone(0, 0, "Snout", "Head", 1, 2, 3);

        // Jaw
        mMove.AddBone(1, 0, "Jaw", "Jaw", 3, 1, 2);
    }

    // Can only use this time, IF the person creating the mannequin is the same as the person who will be using it
    // The suggested time to execute this method is during the Start() method
    public void SetAllReferences(GameObject mann)
    {
        // Assign Main Script
        mMove = mann.GetComponent<ModelMove>();
        // Each GetComponent must find its component or GetAllData will fail.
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
