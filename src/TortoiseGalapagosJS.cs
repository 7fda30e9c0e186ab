/*
 * Registers the Galapagos tortoise mannequin in the same three steps as the other mannequin
 * classes. SetAllReferences caches the model's components and the main camera's platform and
 * background controls, and it has to run before GetAllData, whose fields start out null.
 * GetMainInfo only writes static GlobalInfo values. GetAllData loads a five-segment neck rig, a
 * clip set that includes swimming, drinking and defense, and the same skins as the African spurred
 * tortoise.
 */
using UnityEngine;

public class TortoiseGalapagosJS : MonoBehaviour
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
        GlobalInfo.LoadMannequinInfo(1, "Galapagos Tortoise", "tortoisegalapagosjs", "TortoiseGalapagosJS/");

        //tag groups - add all that apply - divided by commas - do not use special characters or spaces
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        // The African spurred tortoise assigns this same full-version string.
        GlobalInfo.iap_full_version = "com.mivomex.tortoisemannequin.fullversion";

        //Choose the credit that is required for this mannequin.
        GlobalInfo.CreditInfo("Sample Artist", "https://artist.example/animals-pack");
    }

    //Load Data
    public void GetAllData()
    {
        // Bones, clips and skins are loaded before the shared LoadTortoise platform and background
        // setup runs.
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
        // The skin keys, labels and count of 10 are identical to the African spurred tortoise.
        // Only the two prefix strings differ.
        mSkins.InitializeSkin1Creation("Skin", "mat_galapagostortoise_", "img_skin_galapagostortoise_", 1, 10);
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
        // Thirty-seven clips are registered. The identifiers "Death1 0", "Death2 0", "Rebirth1 0"
        // and "Rebirth2 0" contain a space and are labelled Death 3, Death 4, Rebirth 3 and
        // Rebirth 4, so identifier numbers and label numbers do not line up.
        mAnims.InitializeAnimationCreation(0, 0.5f);

        mAnims.AddAnimation("Idle", "Idle");
        mAnims.AddAnimation("WalkForward", "Walk Forward"); 
        mAnims.AddAnimation("TurnLeft", "Turn Left"); 
        mAnims.AddAnimation("TurnRight", "Turn Right");
        mAnims.AddAnimation("WalkBack", "Walk Back"); 
        // The swimming clips have their own attack, hit, death, float and rebirth entries further
        // down.
        mAnims.AddAnimation("SwimForward", "Swim Forward"); 
        mAnims.AddAnimation("SwimLeft", "Swim Left"); 
        mAnims.AddAnimation("SwimRight", "Swim Right");
        mAnims.AddAnimation("SwimBack", "Swim Back");
        mAnims.AddAnimation("Eat", "Eat"); 
        mAnims.AddAnimation("Chewing", "Chewing"); 
        mAnims.AddAnimation("EatDown", "Eat Down");
        mAnims.AddAnimation("EatDownLoop", "Eat Down Loop");
        mAnims.AddAnimation("DrinkStart", "Drink Start");
        mAnims.AddAnimation("DrinkLoop", "Drink Loop");
        mAnims.AddAnimation("DrinkEnd", "Drink End");
        mAnims.AddAnimation("Attack", "Attack");
        mAnims.AddAnimation("WalkAttack", "Walk Attack");
        mAnims.AddAnimation("WalkBackAttack", "Walk Back Attack");
        mAnims.AddAnimation("SwimAttack", "Swim Attack");
        mAnims.AddAnimation("Hit", "Hit");
        mAnims.AddAnimation("SwimHit", "Swim Hit");
        mAnims.AddAnimation("WalkBackHit", "Walk Back Hit");
        mAnims.AddAnimation("WalkHit", "Walk Hit");
        mAnims.AddAnimation("DefenseStart", "Defense Start");
        mAnims.AddAnimation("DefenseEnd", "Defense End");
        mAnims.AddAnimation("Death1", "Death 1"); 
        mAnims.AddAnimation("Death2", "Death 2");
        mAnims.AddAnimation("Death1 0", "Death 3");
        mAnims.AddAnimation("Death2 0", "Death 4");
        mAnims.AddAnimation("Rebirth1", "Rebirth 1"); 
        mAnims.AddAnimation("Rebirth2", "Rebirth 2");
        mAnims.AddAnimation("Rebirth1 0", "Rebirth 3");
        mAnims.AddAnimation("Rebirth2 0", "Rebirth 4"); 
        mAnims.AddAnimation("SwimDeath", "Swim Death");
        mAnims.AddAnimation("Float", "Float");
        mAnims.AddAnimation("SwimRebirth", "Swim Rebirth");
    }

    //Load Bones
    private void LoadBones()
    {
        // The origin value is 0, the same as the African spurred tortoise.
        mMove.InitializeBonesOriginIndexIs(0);

        // Thirty-four bones are added, two more than the African spurred rig, because the neck has
        // five segments (Neck.1 through Neck.005). Each neck segment passes 2 as its first
        // argument.
        mMove.AddBone(0, 0, "Pelvis", "Pelvis", 3, 1, 2);
        mMove.AddBone(2, 0, "Neck.1", "Neck Base", 1, 3, 2);
        mMove.AddBone(2, 0, "Neck.2", "Neck Mid", 2, 3, 1);
        mMove.AddBone(2, 0, "Neck.3", "Neck", 2, 3, 1);
        // Three neck bones share the label "Neck", so only their transform names tell them apart.
        mMove.AddBone(2, 0, "Neck.4", "Neck", 2, 3, 1);
        mMove.AddBone(2, 0, "Neck.005", "Neck", 2, 3, 1);
        mMove.AddBone(0, 0, "Head", "Head", 2, 3, 1);
        mMove.AddBone(1, 0, "Jaw", "Jaw", 1, 3, 2);
        mMove.AddBone(0, 0, "Tongue.1", "Tongue Base", 1, 3, 2);
        mMove.AddBone(0, 0, "Tongue.3", "Tongue Tip", 1, 3, 2);
        mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 1, 3);
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, 3);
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
    /// A missing main camera throws at this GetComponent call. A missing model component stays null
    /// until GetAllData uses it.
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
