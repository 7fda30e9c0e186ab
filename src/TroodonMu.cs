/*
 * Registers a bipedal troodon mannequin with the shared app code, following the same sequence as
 * the triceratops classes. SetAllReferences caches components from the mannequin and the main
 * camera. GetAllData then loads a detailed rig with fingers and toes, thirty-four animations and
 * three parallel skin lists, and after that prepares platform, background, light and start
 * position. GetMainInfo writes only static catalogue data and can run without cached references.
 */
using UnityEngine;
using UnityEngine.UI;

public class TroodonMu : MonoBehaviour
{
    /// <summary>
    /// Set by SetAllReferences. Until it runs each is null, and any call through one throws a
    /// NullReferenceException.
    /// </summary>
    ModelMove mMove; ModelAnimator mAnims; ModelSkins mSkins;
    PlatformControl mPlatform; BackgroundControl mBackground; ModelData mData;

    /// <summary>
    /// Tags this model bipedal and carnivore and sets the full-version product string to "none".
    /// Both are plain assignments to static fields, which the next model's call overwrites.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Troodon", "troodonmu", "TroodonMu/");
        GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Model Artist Two", "https://assetstore.unity.com/packages/3d/characters/animals/jp-troodon-72554?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Bone, animation and skin registration comes before the camera's platform and background
    /// loads. Light intensity 1.3 follows, and ModelData computes the start position last.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f);
        mData.SetRelativeStartPosition();
    }

    /// <summary>
    /// Public, so it can be called outside GetAllData, though it still needs mSkins from
    /// SetAllReferences.
    /// </summary>
    public void LoadSkins()
    {
        // The trailing 3 and 13 match the three groups below, each made of thirteen AddSkin1
        // calls. Entries given a second string, such as "Rough A", also carry a label.
        mSkins.InitializeSkin1Creation("Skin", "mat_troo_", "img_skin_troodonmu_", 3, 13);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Rough A");
        mSkins.AddSkin1("2", "Rough B");
        mSkins.AddSkin1("3", "Rough C");
        mSkins.AddSkin1("1", "Rough D");
        mSkins.AddSkin1("4", "Shiny A");
        mSkins.AddSkin1("5", "Shiny B");
        mSkins.AddSkin1("6", "Shiny C");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_20");
        mSkins.AddSkin1("common_silhouette");

        // The second group lines up slot by slot with the first. Slots 0 and 1 hold common_smooth,
        // and slots 2 to 8 set "eyes" against all seven textured skins. Slots 9 to 12 hold
        // common_metallic, common_gold, the shared toon entry and the silhouette.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("eyes");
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

        // The third group keeps the same slots. feathers_mannequin fills 0 and 1, and slots 2 to 8
        // hold feather variants 1 to 3 twice, around feathers_red. Slots 9 and 10 hold
        // feathers_metallic and feathers_gold, followed by the same toon entry and a feathers
        // silhouette. An entry added to only one group shifts all later slots in it.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("feathers_mannequin");
        mSkins.AddSkin1("feathers_mannequin");
        mSkins.AddSkin1("feathers_1");
        mSkins.AddSkin1("feathers_2");
        mSkins.AddSkin1("feathers_3");
        mSkins.AddSkin1("feathers_red");
        mSkins.AddSkin1("feathers_1");
        mSkins.AddSkin1("feathers_2");
        mSkins.AddSkin1("feathers_3");
        mSkins.AddSkin1("feathers_metallic");
        mSkins.AddSkin1("feathers_gold");
        mSkins.AddSkin1("common_toon_20");
        mSkins.AddSkin1("feathers_silhouette");
    }

    void LoadAnimations()
    {
        // Thirty-four calls follow, each name with the Troo| prefix. The jump clips come as
        // separate start, in-air and end entries, and "Troo|Die-" is labelled Get Back Up.
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Troo|IdleA", "Idle");
        mAnims.AddAnimation("Troo|Walk", "Walk");
        mAnims.AddAnimation("Troo|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Troo|Run", "Run");
        mAnims.AddAnimation("Troo|RunGrowl", "Run Growl");
        mAnims.AddAnimation("Troo|RunAtk1", "Run Attack 1");
        mAnims.AddAnimation("Troo|RunAtk2", "Run Attack 2");
        mAnims.AddAnimation("Troo|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Troo|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Troo|IdleAtk3", "Attack 3");
        mAnims.AddAnimation("Troo|GroundAtk", "Ground Attack");
        mAnims.AddAnimation("Troo|GroundIdle", "Pray");
        mAnims.AddAnimation("Troo|IdleJumpStart", "Jump - Start");
        mAnims.AddAnimation("Troo|JumpIdle", "Jump - In Air");
        mAnims.AddAnimation("Troo|IdleJumpEnd", "Jump - End");
        mAnims.AddAnimation("Troo|JumpAtk", "Jump - Attack");
        mAnims.AddAnimation("Troo|RunJumpStart", "Run Jump - Start");
        mAnims.AddAnimation("Troo|RunJumpEnd", "Run Jump - End");
        mAnims.AddAnimation("Troo|CrouchIdle", "Crouch");
        mAnims.AddAnimation("Troo|CrouchWalk", "Crouch Walk");
        mAnims.AddAnimation("Troo|CrouchWalkGrowl", "Crouch Walk Growl");
        mAnims.AddAnimation("Troo|Strafe", "Strafe");
        mAnims.AddAnimation("Troo|IdleB", "Look Around");
        mAnims.AddAnimation("Troo|IdleC", "Threaten");
        mAnims.AddAnimation("Troo|IdleD", "Call");
        mAnims.AddAnimation("Troo|IdleE", "Scratch");
        mAnims.AddAnimation("Troo|EatA", "Eat 1");
        mAnims.AddAnimation("Troo|EatB", "Eat 2");
        mAnims.AddAnimation("Troo|EatC", "Eat 3");
        mAnims.AddAnimation("Troo|ToSleep", "Go to Sleep");
        mAnims.AddAnimation("Troo|Sleep", "Sleep");
        mAnims.AddAnimation("Troo|Die", "Die");
        mAnims.AddAnimation("Troo|Die-", "Get Back Up");
        mAnims.AddAnimation("Troo|Troo", "Straight Pose");
    }

    void LoadBones()
    {
        // Bones run from root and pelvis through six spine and four neck bones to the head, eyes,
        // jaw and three tongue bones. Then come the arms, the legs with their toes, and a
        // twelve-bone tail. Text arguments such as "Left Arm" or "Toes" mark the first bone of
        // each labelled run.
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(0, 0, "root", "Pelvis", 2, 1, -3);
        mMove.AddBone(0, 1, "pelvis", "Hips", 2, 1, -3);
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
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone(1, 1, "jaw0", "Jaw", 3, 1, 2);
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Arm");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone(0, 0, "left hand", "Left Wrist", 3, -2, 1);
        // Each hand has three fingers, each a Knuckle then a Claw. The labels repeat, so only the
        // bone name strings, finger0 to finger7 without 2 and 5, tell them apart.
        mMove.AddBone(1, 1, "left finger0", "Knuckle", 3, 2, -1);
        mMove.AddBone(1, 0, "left finger1", "Claw", 3, 2, -1);
        mMove.AddBone(1, 0, "left finger3", "Knuckle", 3, 2, -1);
        mMove.AddBone(1, 0, "left finger4", "Claw", 3, 2, -1);
        mMove.AddBone(1, 0, "left finger6", "Knuckle", 3, 2, -1);
        mMove.AddBone(1, 0, "left finger7", "Claw", 3, 2, -1);
        mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
        mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone(0, 0, "right hand", "Right Wrist", 3, 2, -1);
        mMove.AddBone(1, 1, "right finger0", "Knuckle", 3, 2, -1);
        mMove.AddBone(1, 0, "right finger1", "Claw", 3, 2, -1);
        mMove.AddBone(1, 0, "right finger3", "Knuckle", 3, 2, -1);
        mMove.AddBone(1, 0, "right finger4", "Claw", 3, 2, -1);
        mMove.AddBone(1, 0, "right finger6", "Knuckle", 3, 2, -1);
        mMove.AddBone(1, 0, "right finger7", "Claw", 3, 2, -1);
        mMove.AddBone(0, 1, "left leg0", "Left Hip", 3, -2, 1, "Left Leg");
        mMove.AddBone(1, 0, "left leg1", "Left Knee", 3, -2, 1);
        mMove.AddBone(1, 0, "left foot0", "Left Ankle", 3, -2, 1);
        mMove.AddBone(1, 0, "left foot1", "Inner Toe", 3, -2, 1);
        // The toe claw is listed right after the inner toe. The remaining toes start a run
        // labelled Toes at the toe base.
        mMove.AddBone(0, 1, "left claw0", "Toe Claw", -1, 2, -3);
        mMove.AddBone(0, 1, "left foot2", "Toe Base", 3, 2, -1, "Toes");
        mMove.AddBone(1, 1, "left toe0", "Outer Toe", -1, 2, -3);
        mMove.AddBone(1, 0, "left toe1", "Outer Toe Claw", -1, 2, -3);
        mMove.AddBone(1, 0, "left toe3", "Mid Toe", -1, 2, -3);
        mMove.AddBone(1, 0, "left toe4", "Mid Toe Claw", -1, 2, -3);
        mMove.AddBone(0, 1, "right leg0", "Right Hip", 3, 2, -1, "Right Leg");
        mMove.AddBone(1, 0, "right leg1", "Right Knee", 3, 2, -1);
        mMove.AddBone(1, 0, "right foot0", "Right Ankle", 3, 2, -1);
        mMove.AddBone(1, 0, "right foot1", "Inner Toe", 3, 2, -1);
        mMove.AddBone(0, 1, "right claw0", "Toe Claw", -1, 2, -3);
        mMove.AddBone(0, 1, "right foot2", "Toe Base", -1, 2, -3, "Toes");
        mMove.AddBone(1, 1, "right toe0", "Outer Toe", -1, 2, -3);
        mMove.AddBone(1, 0, "right toe1", "Outer Toe Claw", -1, 2, -3);
        mMove.AddBone(1, 0, "right toe3", "Mid Toe", -1, 2, -3);
        mMove.AddBone(1, 0, "right toe4", "Mid Toe Claw", -1, 2, -3);
        // The tail splits into two labelled runs: Tail Base for tail0 to tail4, and Tail End from
        // tail5 on.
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
    /// Model components come from the passed object and the two camera controls from Camera.main. A
    /// missing component leaves its field null, and a null Camera.main makes the last two lines
    /// throw.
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
