/*
 * Registers the African spurred tortoise mannequin using the same three-step layout as the other
 * mannequin classes. SetAllReferences caches the model's components and the main camera's platform
 * and background controls. GetMainInfo writes static GlobalInfo values. GetAllData feeds bones,
 * clips and skins into the cached components and then loads the tortoise platform and background,
 * so SetAllReferences must run first.
 */
using UnityEngine;

public class TortoiseAfricanSpurredJS : MonoBehaviour
{
    //Model References
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    //Main Information
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(1, "African Spurred Tortoise", "tortoiseafricanspurredjs", "TortoiseAfricanSpurredJS/");

        //tag groups - add all that apply - divided by commas - do not use special characters or spaces
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        // The Galapagos tortoise assigns this same full-version string, while the gecko uses its
        // own.
        GlobalInfo.iap_full_version = "com.mivomex.tortoisemannequin.fullversion";

        //Choose the credit that is required for this mannequin.
        GlobalInfo.CreditInfo("Sample Artist", "https://artist.example/animals-pack");
    }

    //Load Data
    public void GetAllData()
    {
        // The loaders run first. The platform and background then use LoadTortoise, which the
        // Galapagos class also calls.
        LoadBones();
        LoadAnimations();
        LoadSkins();

        //Set up Platform
        mPlatform.LoadTortoise();

        //Set up Background
        mBackground.LoadTortoise();
        
        GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);

        //Starting Position
        mData.SetRelativeStartPosition(0, 0, 0, true, 
            0, 0, 0);
    }

    //Load Skins
    private void LoadSkins()
    {
        // The ten AddSkin1 calls match the final argument. Compared with the gecko's six, the
        // extra skins are wet, albedo, toon and unlit, each with its own label.
        mSkins.InitializeSkin1Creation("Skin", "mat_africanspurredtortoise_", "img_skin_africanspurredtortoise_", 1, 10);

        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal","Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("albedo", "Color Only");
        mSkins.AddSkin1("toon", "Toon");
        mSkins.AddSkin1("unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    //Load Animations
    private void LoadAnimations()
    {
        // Twenty-one clips are registered, ending with three death variants and three matching
        // rebirth variants.
        mAnims.InitializeAnimationCreation(0, 0.5f);

        mAnims.AddAnimation("Idle", "Idle");
        mAnims.AddAnimation("WalkFroward", "Walk"); 
        mAnims.AddAnimation("WalkBack", "Walk Back"); 
        mAnims.AddAnimation("WalkAttack", "Walk Attack"); 
        mAnims.AddAnimation("TurnLeft", "Turn Left"); 
        mAnims.AddAnimation("TurnRghit", "Turn Right"); 
        mAnims.AddAnimation("SitDown", "Sit Down"); 
        mAnims.AddAnimation("StandUp", "Stand Up"); 
        mAnims.AddAnimation("Eat", "Eat"); 
        mAnims.AddAnimation("BiteDown", "Bite Down"); 
        mAnims.AddAnimation("Chewing", "Chewing"); 
        mAnims.AddAnimation("ChewingDown", "Chewing Down"); 
        mAnims.AddAnimation("Attack", "Attack"); 
        mAnims.AddAnimation("Hit", "Get Hit");
        mAnims.AddAnimation("WalkHit", "Walk Get Hit"); 
        mAnims.AddAnimation("Death1", "Death 1"); 
        mAnims.AddAnimation("Death2", "Death 2"); 
        mAnims.AddAnimation("Death3", "Death 3"); 
        mAnims.AddAnimation("Rebirth1", "Rebirth 1"); 
        mAnims.AddAnimation("Rebirth2", "Rebirth 2"); 
        mAnims.AddAnimation("Rebirth3", "Rebirth 3"); 
    }

    //Load Bones
    private void LoadBones()
    {
        // The origin value is 0 here and in the Galapagos class, against 3 for the gecko.
        mMove.InitializeBonesOriginIndexIs(0);

        // The first number uses only 0, 1 and 2, and the second is always 0. Transform names in
        // this rig use dots (Neck.1, Tail.1) where the gecko rig uses underscores.
        mMove.AddBone(0, 0, "Pelvis", "Pelvis", 3, 1, 2);
        mMove.AddBone(2, 0, "Neck.1", "Neck Base", 2, 3, 1);
        mMove.AddBone(2, 0, "Neck.2", "Neck Mid", 2, 3, 1);
        mMove.AddBone(0, 0, "Neck.3", "Neck", 2, 3, 1);
        mMove.AddBone(0, 0, "Head", "Head", 2, 3, 1);
        mMove.AddBone(1, 0, "Jaw", "Jaw", 1, 3, 2);
        mMove.AddBone(0, 0, "Tongue.1", "Tongue Base", 1, 3, 2);
        mMove.AddBone(0, 0, "Tongue.3", "Tongue Tip", 1, 3, 2);
        mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 1, 3);
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, 3);
        // Left and right eyelids share the same labels, so the transform names are the only unique
        // key in this list.
        mMove.AddBone(0, 0, "FirstEyelid_L", "Top Eyelid", 3, 1, 2);
        mMove.AddBone(0, 0, "FirstEyelid_R", "Top Eyelid", 3, 1, 2);
        mMove.AddBone(0, 0, "SecondEyelid_L", "Bottom Eyelid", 3, 1, 2);
        mMove.AddBone(0, 0, "SecondEyelid_R", "Bottom Eyelid", 3, 1, 2);
        mMove.AddBone(0, 0, "ThirdEyelid_L", "Third Eyelid", 1, 2, 3);
        mMove.AddBone(0, 0, "ThirdEyelid_R", "Third Eyelid", 1, 2, 3);
        mMove.AddBone(0, 0, "Clavicle_L", "Left Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "UpperArm_L", "Left Shoulder", 2, 3, 1);
        mMove.AddBone(1, 0, "Forearm_L", "Left Elbow", 2, 3, 1);
        mMove.AddBone(0, 0, "Hand_L", "Left Hand", 2, 3, 1);
        mMove.AddBone(0, 0, "Clavicle_R", "Right Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "UpperArm_R", "Right Shoulder", 2, 3, 1);
        mMove.AddBone(1, 0, "Forearm_R", "Right Elbow", 2, 3, 1);
        mMove.AddBone(0, 0, "Hand_R", "Right Hand", 2, 3, 1);
        mMove.AddBone(0, 0, "Thigh_L", "Left Thigh", 1, 2, 1);
        mMove.AddBone(1, 0, "Calf_L", "Left Knee", 1, 2, 1);
        mMove.AddBone(0, 0, "Foot_L", "Left Foot", 3, 1, 2);
        mMove.AddBone(0, 0, "Thigh_R", "Right Thigh", 1, 2, 1);
        mMove.AddBone(1, 0, "Calf_R", "Right Knee", 1, 2, 1);
        mMove.AddBone(0, 0, "Foot_R", "Right Foot", 3, 1, 2);
        mMove.AddBone(0, 0, "Tail.1", "Tail Base", 2, 3, 1);
        mMove.AddBone(0, 0, "Tail.2", "Tail Tip", 2, 3, 1);
    }

    #region Load References

    /// <summary>
    /// These are the same lookups as in the other mannequin classes. A missing main camera throws
    /// here, while a missing model component shows up only when GetAllData uses it.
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

    #endregion
}
