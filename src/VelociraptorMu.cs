/*
 * Describes one mannequin model, a velociraptor, and follows the same flow as DragonMountainPf.
 * GetMainInfo writes static catalog data, SetAllReferences caches the mannequin's and main
 * camera's components, and GetAllData then loads bones, animations and skins through those cached
 * handles. Unlike the dragon it builds two parallel skin lists, and its bones carry signed values
 * and optional group labels.
 */
using UnityEngine;

public class VelociraptorMu : MonoBehaviour
{
    /// <summary>
    /// These handles stay null until SetAllReferences runs, and LoadSkins and the other loaders
    /// call straight through them.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    /// <summary>
    /// Writes only static GlobalInfo members, so it can run before SetAllReferences. The tags array
    /// replaces whatever the previous mannequin stored.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Velociraptor", "velociraptormu", "VelociraptorMu/");
        GlobalInfo.mannequinTags = new string[2]{ "bipedal", "carnivore" };
        // Stores the text none rather than null, so code that reads this field always gets a
        // non-null string.
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Muelsa", "https://assetstore.unity.com/packages/3d/characters/animals/jp-velociraptor-38227?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Runs in a fixed order: bones, animations and skins on the mannequin first, then the camera's
    /// platform and background, then the light and start position. It throws on the first null
    /// handle if SetAllReferences was skipped.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
        mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
    }

    /// <summary>
    /// Builds two skin lists of twelve entries each. The initializer's 2 and 12 match those counts.
    /// Because this method is public, it can also be called directly, but it still needs the
    /// handles to be set.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_rap_", "img_skin_velociraptormu_", 2, 12);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Rough A");
        mSkins.AddSkin1("2", "Rough B");
        mSkins.AddSkin1("3", "Rough C");
        mSkins.AddSkin1("4", "Shiny A");
        mSkins.AddSkin1("5", "Shiny B");
        mSkins.AddSkin1("6", "Shiny C");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_20");
        mSkins.AddSkin1("common_silhouette");

        // Starts the second list. Its entries line up with the first list position by position:
        // common_smooth sits under common_smooth and mannequin, metallic pairs with
        // common_metallic, gold with common_gold, and the toon and silhouette entries repeat. Keep
        // both lists the same length and order.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("common_smooth");
        // The six eyes entries sit at the same positions as the six numbered body skins, 1 to 6,
        // in the first list.
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("common_metallic");
        mSkins.AddSkin1("common_gold");
        mSkins.AddSkin1("common_toon_20");
        mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Every clip name keeps the Rap| prefix and is passed exactly as written, followed by its
    /// display label.
    /// </summary>
    void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Rap|IdleA", "Idle");
        mAnims.AddAnimation("Rap|Walk", "Walk");
        mAnims.AddAnimation("Rap|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Rap|Run", "Walk");
        mAnims.AddAnimation("Rap|RunAtk1", "Run Attack 1");
        mAnims.AddAnimation("Rap|RunAtk2", "Run Attack 2");
        mAnims.AddAnimation("Rap|RunGrowl", "Run Growl");
        mAnims.AddAnimation("Rap|RunJumpStart", "Run Jump Start");
        mAnims.AddAnimation("Rap|RunJumpEnd", "Run Jump End");
        mAnims.AddAnimation("Rap|IdleJumpStart", "Jump Up");
        mAnims.AddAnimation("Rap|IdleJumpEnd", "Fall Down");
        mAnims.AddAnimation("Rap|JumpAtk", "Jump Attack");
        mAnims.AddAnimation("Rap|JumpIdle", "Jump Descent");
        mAnims.AddAnimation("Rap|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Rap|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Rap|IdleAtk3", "Attack 3");
        mAnims.AddAnimation("Rap|GroundIdle", "Look At Ground");
        mAnims.AddAnimation("Rap|GroundAtk", "Ground Attack");
        mAnims.AddAnimation("Rap|IdleB", "Idle Look Around");
        mAnims.AddAnimation("Rap|IdleC", "Idle Roar");
        mAnims.AddAnimation("Rap|IdleD", "Idle Call");
        mAnims.AddAnimation("Rap|IdleE", "Idle Scratch");
        mAnims.AddAnimation("Rap|Strafe", "Strafe");
        mAnims.AddAnimation("Rap|EatA", "Eat 1");
        mAnims.AddAnimation("Rap|EatB", "Eat 2");
        mAnims.AddAnimation("Rap|EatC", "Eat 3");
        mAnims.AddAnimation("Rap|ToSleep", "Go to Sleep");
        mAnims.AddAnimation("Rap|Sleep", "Sleep");
        mAnims.AddAnimation("Rap|Die", "Die");
        mAnims.AddAnimation("Rap|Die-", "Get Back Up");
        mAnims.AddAnimation("Rap|Rap", "Straight Pose");
    }

    /// <summary>
    /// Uses the same initializer and AddBone calls as the dragon. Here the last three values are
    /// always some ordering of 1, 2 and 3 with signs added, for example 2, 1, -3. An optional
    /// eighth argument gives a group label, and every call that carries one has 1 as its second
    /// argument. Display labels such as Knuckle and Claw repeat, so only the transform names tell
    /// those bones apart.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);
        // The transform named root is labeled Pelvis, and the next transform, pelvis, is labeled
        // Hips.
        mMove.AddBone(0, 0, "root", "Pelvis", 2, 1, -3);
        mMove.AddBone(0, 1, "pelvis", "Hips", -2, -1, -3);
        mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 3", 2, 1, -3);
        mMove.AddBone(0, 0, "spine3", "Spine 4", 2, 1, -3);
        mMove.AddBone(0, 0, "spine4", "Spine 5", 2, 1, -3);
        mMove.AddBone(0, 0, "spine5", "Shoulders", 2, 1, -3);
        mMove.AddBone(0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
        mMove.AddBone(0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone(0, 0, "neck3", "Neck 4", 2, 1, -3);
        mMove.AddBone(0, 0, "head", "Head", 1, -2, -3);
        // The two eye bones use different signed orders, -2, 3, -1 and 2, 1, -3.
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone(1, 1, "jaw0", "Jaw", -3, 1, -2);
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Arm");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone(0, 0, "left hand", "Left Wrist", 3, 1, 2);
        mMove.AddBone(1, 1, "left finger0", "Knuckle", 2, -3, -1);
        mMove.AddBone(1, 0, "left finger1", "Claw", 2, -3, -1);
        mMove.AddBone(1, 0, "left finger3", "Knuckle", 2, 1, -3);
        mMove.AddBone(1, 0, "left finger4", "Claw", 2, -3, -1);
        mMove.AddBone(1, 0, "left finger6", "Knuckle", 2, -3, -1);
        mMove.AddBone(1, 0, "left finger7", "Claw", -2, 1, 3);
        mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
        mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone(0, 0, "right hand", "Right Wrist", 3, 1, 2);
        mMove.AddBone(1, 1, "right finger0", "Knuckle", 2, -3, -1);
        mMove.AddBone(1, 0, "right finger1", "Claw", 2, -3, -1);
        mMove.AddBone(1, 0, "right finger3", "Claw", 2, -3, -1);
        mMove.AddBone(1, 0, "right finger4", "Left Wrist", 2, -3, -1);
        mMove.AddBone(1, 0, "right finger6", "Knuckle", 2, -3, -1);
        mMove.AddBone(1, 0, "right finger7", "Claw", 2, -3, -1);
        mMove.AddBone(0, 1, "left leg0", "Right Hip", 3, -2, 1, "Left Leg");
        mMove.AddBone(1, 0, "left leg1", "Right Knee", 3, -2, 1);
        mMove.AddBone(1, 0, "left foot0", "Right Ankle", 3, -2, 1);
        mMove.AddBone(1, 0, "left foot1", "Inner Toe", 3, -2, 1);
        // Each toe claw has 1 as its second argument but no group label, and it comes before the
        // Toes group that follows it.
        mMove.AddBone(0, 1, "left claw0", "Toe Claw", -2, -3, 1);
        mMove.AddBone(0, 1, "left foot2", "Toe Base", 3, 2, -1, "Toes");
        mMove.AddBone(1, 1, "left toe0", "Outer Toe", 2, -3, -1);
        mMove.AddBone(1, 0, "left toe1", "Outer Toe Claw", 2, -3, -1);
        mMove.AddBone(1, 0, "left toe3", "Mid Toe", 2, -3, -1);
        mMove.AddBone(1, 0, "left toe4", "Mid Toe Claw", 2, -3, -1);
        mMove.AddBone(0, 1, "right leg0", "Right Hip", 3, 2, -1, "Right Leg");
        mMove.AddBone(1, 0, "right leg1", "Right Knee", 3, 2, -1);
        mMove.AddBone(1, 0, "right foot0", "Right Ankle", 3, 2, -1);
        mMove.AddBone(1, 0, "right foot1", "Inner Toe", 3, 2, -1);
        mMove.AddBone(0, 1, "right claw0", "Toe Claw", -2, -3, -1);
        mMove.AddBone(0, 1, "right foot2", "Toe Base", -1, 2, -3, "Toes");
        mMove.AddBone(1, 1, "right toe0", "Outer Toe", 2, 1, -3);
        mMove.AddBone(1, 0, "right toe1", "Outer Toe Claw", 2, 1, -3);
        mMove.AddBone(1, 0, "right toe3", "Mid Toe", 2, 1, -3);
        mMove.AddBone(1, 0, "right toe4", "Mid Toe Claw", 2, 1, -3);
        // The tail is split into two labeled groups. Tail Base starts at tail0, and Tail End
        // starts at tail5.
        mMove.AddBone(0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail Base");
        mMove.AddBone(0, 0, "tail1", "Tail 2", -2, -1, -3);
        mMove.AddBone(0, 0, "tail2", "Tail 3", -2, -1, -3);
        mMove.AddBone(0, 0, "tail3", "Tail 4", -2, -1, -3);
        mMove.AddBone(0, 0, "tail4", "Tail 5", -2, -1, -3);
        mMove.AddBone(0, 1, "tail5", "Tail 6", -2, -1, -3, "Tail End");
        mMove.AddBone(0, 0, "tail6", "Tail 7", -2, -1, -3);
        mMove.AddBone(0, 0, "tail7", "Tail 8", -2, -1, -3);
        mMove.AddBone(0, 0, "tail8", "Tail 9", -2, -1, -3);
        mMove.AddBone(0, 0, "tail9", "Tail 10", -2, -1, -3);
        mMove.AddBone(0, 0, "tail10", "Tail 11", -2, -1, -3);
        mMove.AddBone(0, 0, "tail11", "Tail 12", -2, -1, -3);
    }

    /// <summary>
    /// Must run before GetAllData. A missing component leaves a null handle, and a scene without a
    /// MainCamera-tagged camera makes the two camera lookups throw here.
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
