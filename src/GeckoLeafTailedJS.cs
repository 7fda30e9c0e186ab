/*
 * Registers the leaf-tailed gecko as a mannequin by feeding its metadata, bones, animation clips
 * and skins into shared components. The caller first passes the spawned model to SetAllReferences,
 * which caches four components from that model and two from the main camera. GetMainInfo writes
 * only static GlobalInfo members, so it does not need those references. GetAllData uses every
 * cached field and throws a NullReferenceException if it runs before SetAllReferences or if a
 * lookup returned null. The class keeps no state beyond these six references.
 */
using UnityEngine;

public class GeckoLeafTailedJS : MonoBehaviour
{
    //Model References
    private ModelMove mMove;
    /// <summary>
    /// These fields are assigned only in SetAllReferences, so they stay null until it has run.
    /// </summary>
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    //Main Information
    public void GetMainInfo()
    {
        // The lowercase identifier is the class name in lower case, and the folder is the class
        // name plus a trailing slash. Both tortoise classes follow the same pattern, so renaming
        // the class means changing both strings to keep it.
        GlobalInfo.LoadMannequinInfo(1, "Leaf-tailed Gecko", "geckoleaftailedjs", "GeckoLeafTailedJS/");

        //tag groups - add all that apply - divided by commas - do not use special characters or spaces
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        // This value and the tag array are static fields. Whichever mannequin's GetMainInfo runs
        // last decides what GlobalInfo holds.
        GlobalInfo.iap_full_version = "com.mivomex.geckomannequin.fullversion";

        //Choose the credit that is required for this mannequin.
        GlobalInfo.CreditInfo("Sample Artist", "https://artist.example/publisher");
    }

    //Load Data
    public void GetAllData()
    {
        // The three loaders run before the platform, background, light and start position are set.
        // Each loader calls its own initializer first and then only adds entries.
        LoadBones();
        LoadAnimations();
        LoadSkins();

        //Set up Platform
        mPlatform.LoadGecko();

        //Set up Background
        mBackground.LoadGecko();

        // The gecko and both tortoise classes pass the same four light values.
        GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);

        //Starting Position
        mData.SetRelativeStartPosition(0, 0, 0, true,
            0, 0, 0);
    }

    //Load Skins
    private void LoadSkins()
    {
        // The final argument, 6, equals the number of AddSkin1 calls that follow.
        mSkins.InitializeSkin1Creation("Skin", "mat_leaftailedgecko_", "img_skin_leaftailedgecko_", 1, 6);

        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        // Only "normal" gets an explicit second-argument label here. The other five keys are
        // passed alone, and the tortoise classes also leave the "common_" keys, "mannequin" and
        // "gold" unlabelled.
        mSkins.AddSkin1("normal","Normal");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    //Load Animations
    private void LoadAnimations()
    {
        // InitializeAnimationCreation is called once, before any AddAnimation. Each clip then
        // passes a compact identifier first and a spaced label second.
        mAnims.InitializeAnimationCreation(0, 0.5f);

        mAnims.AddAnimation("RestPose", "Resting");

        mAnims.AddAnimation("Idle1", "Idle Lick Eye");
        mAnims.AddAnimation("Idle2", "Idle Bask");
        mAnims.AddAnimation("WalkForward", "Walk");
        mAnims.AddAnimation("WalkLeft", "Walk Left");
        mAnims.AddAnimation("WalkRight", "Walk Right");
        mAnims.AddAnimation("RunForward", "Run Forward");
        mAnims.AddAnimation("RunLeft", "Run Left");
        mAnims.AddAnimation("RunRight", "Run Right");
        mAnims.AddAnimation("Up", "Look Up");
        mAnims.AddAnimation("Left", "Look Left");
        mAnims.AddAnimation("Right", "Look Right");
        mAnims.AddAnimation("Attack", "Attack");
        mAnims.AddAnimation("WalkAttack", "Walk Attack");
        mAnims.AddAnimation("RunAttack", "Run Attack");
        mAnims.AddAnimation("JumpAttack1", "Jump Attack 1");
        mAnims.AddAnimation("JumpAttack2", "Jump Attack 2");
        mAnims.AddAnimation("Hit", "Hit");
        mAnims.AddAnimation("Fall", "Fall");
        mAnims.AddAnimation("JumpStart", "Jump");
        mAnims.AddAnimation("WalkHit", "Walk Hit");
        mAnims.AddAnimation("RunHit", "Run Hit");
        mAnims.AddAnimation("WalkHit", "Walk Hit");
        mAnims.AddAnimation("RunHit", "Run Hit");

        mAnims.AddAnimation("WalkBack", "Walk Back");
        mAnims.AddAnimation("WalkBackHit", "Walk Back Hit");
        mAnims.AddAnimation("WalkBackHit2", "Hit Arms Back");
        mAnims.AddAnimation("TurnLeft", "Turn Left");
        mAnims.AddAnimation("TurnRight", "Turn Right");
        mAnims.AddAnimation("WalkBackLeft", "Walk Back Left");
        mAnims.AddAnimation("WalkBackRight", "Walk Back Right");

        mAnims.AddAnimation("Death", "Death");
    }

    //Load Bones
    private void LoadBones()
    {
        // The gecko passes 3 here, while both tortoise classes pass 0.
        mMove.InitializeBonesOriginIndexIs(3);

        // Each bone passes the rig's transform name first and a display label second. The first
        // number is 0, 1 or 2, the second is 0 on every call in these files, and the last three
        // are drawn from 1, 2 and 3.
        mMove.AddBone(0, 0, "Pelvis", "Pelvis", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine_1", "Spine 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine_2", "Spine 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Spine_3", "Spine 3", 2, 1, 3);
        mMove.AddBone(0, 0, "Neck_1", "Neck Base", 2, 1, 3);
        mMove.AddBone(0, 0, "Neck_2", "Neck", 2, 1, 3);
        mMove.AddBone(0, 0, "Head", "Head", 2, 1, 3);
        mMove.AddBone(1, 0, "Jaw", "Jaw", 3, 1, 2);
        mMove.AddBone(0, 0, "Tongue_1", "Tongue Base", 2, 1, 3);
        mMove.AddBone(2, 0, "Tongue_2", "Tongue 1", 2, 1, 3);
        mMove.AddBone(2, 0, "Tongue_3", "Tongue 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Tongue_4", "Tongue Tip", 2, 1, 3);

        mMove.AddBone(0, 0, "UpperEye_L", "Left Eye Lid", 2, 1, 3);
        mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 1, 3);
        mMove.AddBone(0, 0, "UpperEye_R", "Right Eye Lid", 2, 1, 3);
        mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, 3);

        mMove.AddBone(2, 0, "Bone.028", "Throwt Size", 2, 1, 3); //I think is this throat sack
        mMove.AddBone(0, 0, "UpperArm_L", "Left Shoulder", 2, 1, 3);
        mMove.AddBone(1, 0, "Forearm_L", "Left Elbow", 2, 3, 1);
        mMove.AddBone(0, 0, "Hand_L", "Left Wrist", 2, 3, 1);
        // Finger and toe labels repeat on both sides ("Finger 1 Base" is used for both Finger_L.01
        // and Finger_R.01). Only the transform name tells the left and right bones apart.
        mMove.AddBone(0, 0, "Finger_L.01", "Finger 1 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_L.02", "Finger 1 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_L.11", "Finger 2 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_L.12", "Finger 2 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_L.21", "Finger 3 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_L.22", "Finger 3 Tip ", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_L.31", "Finger 4 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_L.32", "Finger 4 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_L.41", "Finger 5 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_L.42", "Finger 5 Tip", 2, 1, 3);

        mMove.AddBone(0, 0, "UpperArm_R", "Right Shoulder", 2, 1, 3);
        mMove.AddBone(1, 0, "Forearm_R", "Right Elbow", 2, 3, 1);
        mMove.AddBone(0, 0, "Hand_R", "Right Wrist", 2, 3, 1);
        mMove.AddBone(0, 0, "Finger_R.01", "Finger 1 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_R.02", "Finger 1 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_R.11", "Finger 2 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_R.12", "Finger 2 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_R.21", "Finger 3 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_R.22", "Finger 3 Tip ", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_R.31", "Finger 4 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_R.32", "Finger 4 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Finger_R.41", "Finger 5 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Finger_R.42", "Finger 5 Tip", 2, 1, 3);

        mMove.AddBone(0, 0, "Thigh_L", "Left Hip", 2, 1, 3);
        mMove.AddBone(1, 0, "Calf_L", "Left Knee", 2, 3, 1);
        mMove.AddBone(0, 0, "Foot_L", "Left Ankle", 2, 3, 1);
        mMove.AddBone(0, 0, "Toe_L.01", "Toe 1 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_L.02", "Toe 1 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_L.11", "Toe 2 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_L.12", "Toe 2 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_L.21", "Toe 3 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_L.22", "Toe 3 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_L.31", "Toe 4 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_L.32", "Toe 4 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_L.41", "Toe 5 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_L.42", "Toe 5 Tip", 2, 1, 3);

        mMove.AddBone(0, 0, "Thigh_R", "Right Hip", 2, 1, 3);
        mMove.AddBone(1, 0, "Calf_R", "Right Knee", 2, 3, 1);
        mMove.AddBone(0, 0, "Foot_R", "Right Ankle", 2, 3, 1);
        mMove.AddBone(0, 0, "Toe_R.01", "Toe 1 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_R.02", "Toe 1 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_R.11", "Toe 2 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_R.12", "Toe 2 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_R.21", "Toe 3 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_R.22", "Toe 3 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_R.31", "Toe 4 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_R.32", "Toe 4 Tip", 2, 1, 3);
        mMove.AddBone(0, 0, "Toe_R.41", "Toe 5 Base", 2, 1, 3);
        mMove.AddBone(1, 0, "Toe_R.42", "Toe 5 Tip", 2, 1, 3);

        mMove.AddBone(0, 0, "Tail_1", "Tail Base", 2, 1, 3);
        mMove.AddBone(0, 0, "Tail_2", "Tail 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Tail_3", "Tail 2", 3, 1, 2);
        mMove.AddBone(0, 0, "Tail_4", "Tail 3", 3, 1, 2);
        mMove.AddBone(0, 0, "Tail_5", "Tail 4", 3, 1, 2);
        mMove.AddBone(0, 0, "Tail_6", "Tail 5", 3, 1, 2);
        mMove.AddBone(0, 0, "Tail_7", "Tail 6", 3, 1, 2);
        mMove.AddBone(0, 0, "Tail_8", "Tail Tip", 3, 1, 2);
        // The belly bones pass 2 as their first argument, the same value used by Tongue_2,
        // Tongue_3 and Bone.028.
        mMove.AddBone(2, 0, "Breast_L", "Left Belly", 1, 3, 2);
        mMove.AddBone(2, 0, "Breast_R", "Right Belly", 1, 3, 2);
        mMove.AddBone(2, 0, "Belly", "Belly", 3, 1, 2);
    }

    #region Load References

    /// <summary>
    /// GetComponent returns null when the model lacks a component, and that only surfaces later as
    /// an exception in GetAllData. Camera.main is null when no enabled camera is tagged MainCamera,
    /// so the GetComponent call on it throws right here.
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
