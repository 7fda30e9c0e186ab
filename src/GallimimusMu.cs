/*
 * Sets up a Gallimimus mannequin. SetAllReferences first caches the model's move, animator, skin
 * and data components and the main camera's platform and background controllers. GetAllData then
 * loads the bone, animation and skin tables in that sequence, followed by platform, background,
 * light and start position. GetMainInfo writes only static GlobalInfo values and needs none of the
 * cached fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class GallimimusMu : MonoBehaviour
{
    /// <summary>
    /// All six stay null until SetAllReferences runs, so GetAllData or LoadSkins called earlier
    /// throws a NullReferenceException.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;
    public void GetMainInfo ()
    {
        GlobalInfo.LoadMannequinInfo (2, "Gallimimus", "gallimimusmu", "GallimimusMu/");
        // This assignment replaces any earlier tag array with four tags; it does not append to it.
        GlobalInfo.mannequinTags = new string[] {"bipedal", "carnivore", "herbivore", "omnivore"};
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo ("Model Artist", "https://assetstore.unity.com/packages/3d/characters/animals/jp-gallimimus-67352?aid=AFFILIATE_ID");
    }
    public void GetAllData ()
    {
        // Each call below uses a field cached by SetAllReferences, and the model's own tables are
        // loaded before the camera-side controllers.
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity (1.3f, 0f, 0f, 0f);
        mData.SetRelativeStartPosition (0, 0, 0, true, 0, 0, 0);
    }
    public void LoadSkins ()
    {
        // Two groups of twelve AddSkin1 entries follow, split by NewSkinObject, which matches the
        // 2 and 12 given here. Keep both groups equal in length.
        mSkins.InitializeSkin1Creation ("Skin", "mat_galli_", "img_skin_gallimimusmu_", 2, 12);
        mSkins.AddSkin1 ("common_smooth");
        mSkins.AddSkin1 ("mannequin");
        mSkins.AddSkin1 ("1", "Rough A");
        mSkins.AddSkin1 ("2", "Rough B");
        mSkins.AddSkin1 ("3", "Rough C");
        mSkins.AddSkin1 ("4", "Shiny A");
        mSkins.AddSkin1 ("5", "Shiny B");
        mSkins.AddSkin1 ("6", "Shiny C");
        mSkins.AddSkin1 ("metallic");
        mSkins.AddSkin1 ("gold");
        mSkins.AddSkin1 ("common_toon_20");
        mSkins.AddSkin1 ("common_silhouette");
        // The second group lines up by position with the first, as metallic with common_metallic
        // at ninth place, so insert new entries at the same index in both.
        mSkins.NewSkinObject ();
        mSkins.AddSkin1 ("common_smooth");
        mSkins.AddSkin1 ("common_smooth");
        mSkins.AddSkin1 ("eyes");
        mSkins.AddSkin1 ("eyes");
        mSkins.AddSkin1 ("eyes");
        mSkins.AddSkin1 ("eyes");
        mSkins.AddSkin1 ("eyes");
        mSkins.AddSkin1 ("eyes");
        mSkins.AddSkin1 ("common_metallic");
        mSkins.AddSkin1 ("common_gold");
        mSkins.AddSkin1 ("common_toon_20");
        mSkins.AddSkin1 ("common_silhouette");
    }
    void LoadAnimations ()
    {
        // Each AddAnimation pairs a "Galli|..." clip name with its display label, and 25 clips are
        // registered.
        mAnims.InitializeAnimationCreation (0, 0.031f);
        mAnims.AddAnimation ("Galli|IdleA", "Idle");
        mAnims.AddAnimation ("Galli|Walk", "Walk");
        mAnims.AddAnimation ("Galli|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation ("Galli|Run", "Run");
        mAnims.AddAnimation ("Galli|RunGrowl", "Run Growl");
        mAnims.AddAnimation ("Galli|CrouchWalk", "Crouch Walk");
        mAnims.AddAnimation ("Galli|Strafe", "Strafe");
        mAnims.AddAnimation ("Galli|IdleJumpStart", "Jump - Start");
        mAnims.AddAnimation ("Galli|JumpIdle", "Jump - In Air");
        mAnims.AddAnimation ("Galli|IdleJumpEnd", "Jump - Land");
        mAnims.AddAnimation ("Galli|RunJumpStart", "Running Jump - Start");
        mAnims.AddAnimation ("Galli|RunJumpEnd", "Running Jump - End");
        mAnims.AddAnimation ("Galli|IdleB", "Look Around");
        mAnims.AddAnimation ("Galli|IdleC", "Kick Up Dust");
        mAnims.AddAnimation ("Galli|IdleD", "Call");
        mAnims.AddAnimation ("Galli|EatA", "Eat 1");
        mAnims.AddAnimation ("Galli|EatB", "Eat 2");
        mAnims.AddAnimation ("Galli|EatC", "Eat 3");
        mAnims.AddAnimation ("Galli|ToSit", "Sit Down");
        mAnims.AddAnimation ("Galli|SitIdle", "Sit");
        mAnims.AddAnimation ("Galli|SitGrowl", "Sit Growl");
        mAnims.AddAnimation ("Galli|Sleep", "Sleep");
        mAnims.AddAnimation ("Galli|Die", "Die");
        // The trailing dash makes "Galli|Die-" a separate string from "Galli|Die", and it carries
        // its own label.
        mAnims.AddAnimation ("Galli|Die-", "Get Up");
        mAnims.AddAnimation ("Galli|Galli", "Straight Pose");
    }

    void LoadBones ()
    {
        // Every AddBone row below has three integers using 1, 2 and 3 once each with a sign,
        // including jaw0 with 3, 1, 2.
        mMove.InitializeBonesOriginIndexIs (2);
        // The labels do not follow the transform names: "root" is shown as "Pelvis" and "pelvis"
        // as "Hips".
        mMove.AddBone (0, 0, "root", "Pelvis", 2, 1, -3);
        mMove.AddBone (0, 1, "pelvis", "Hips", 2, 1, -3);
        mMove.AddBone (0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone (0, 0, "spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone (0, 0, "spine2", "Spine 3", 2, 1, -3);
        mMove.AddBone (0, 0, "spine3", "Spine 4", 2, 1, -3);
        mMove.AddBone (0, 0, "spine4", "Spine 5", 2, 1, -3);
        mMove.AddBone (0, 0, "spine5", "Shoulders", 2, 1, -3);
        mMove.AddBone (0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
        mMove.AddBone (0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone (0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone (0, 0, "neck3", "Neck 4", 2, 1, -3);
        mMove.AddBone (0, 0, "head", "Head", 1, -2, -3);
        mMove.AddBone (0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone (0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone (1, 1, "jaw0", "Jaw", 3, 1, 2);
        mMove.AddBone (1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone (1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone (1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone (0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Arm");
        mMove.AddBone (1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone (0, 0, "left hand", "Left Wrist", 3, -2, 1);
        // Each hand has three knuckle and claw pairs (finger 0/1, 3/4 and 6/7). No group title is
        // given, so their labels repeat and only the transform names differ.
        mMove.AddBone (1, 1, "left finger0", "Knuckle", 3, 2, -1);
        mMove.AddBone (1, 0, "left finger1", "Claw", 3, 2, -1);
        mMove.AddBone (1, 0, "left finger3", "Knuckle", 3, -2, 1);
        mMove.AddBone (1, 0, "left finger4", "Claw", 3, 2, -1);
        mMove.AddBone (1, 0, "left finger6", "Knuckle", 3, 2, -1);
        mMove.AddBone (1, 0, "left finger7", "Claw", 3, -2, 1);
        mMove.AddBone (0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
        mMove.AddBone (1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone (0, 0, "right hand", "Right Wrist", 3, 2, -1);
        mMove.AddBone (1, 1, "right finger0", "Knuckle", 3, 2, -1);
        mMove.AddBone (1, 0, "right finger1", "Claw", 3, 2, -1);
        mMove.AddBone (1, 0, "right finger3", "Knuckle", 3, 2, -1);
        mMove.AddBone (1, 0, "right finger4", "Claw", 3, 2, -1);
        mMove.AddBone (1, 0, "right finger6", "Knuckle", 3, 2, -1);
        mMove.AddBone (1, 0, "right finger7", "Claw", 3, 2, -1);
        mMove.AddBone (0, 1, "left leg0", "Left Hip", 3, -2, 1, "Left Leg");
        mMove.AddBone (1, 0, "left leg1", "Left Knee", 3, -2, 1);
        mMove.AddBone (1, 0, "left foot0", "Left Ankle", 3, -2, 1);
        mMove.AddBone (1, 0, "left foot1", "Inner Toe", 3, -2, 1);
        // foot2 opens the "Toes" group with a first flag of 0, while the toe rows after it have 1.
        mMove.AddBone (0, 1, "left foot2", "Toe Base", 3, 2, -1, "Toes");
        mMove.AddBone (1, 1, "left toe0", "Outer Toe", 3, 2, -1);
        mMove.AddBone (1, 0, "left toe1", "Outer Toe Claw", 3, 2, -1);
        mMove.AddBone (1, 0, "left toe3", "Inner Toe", 3, 2, -1);
        mMove.AddBone (1, 0, "left toe4", "Inner Toe Claw", 3, 2, -1);
        mMove.AddBone (0, 1, "right leg0", "Right Hip", 3, 2, -1, "Right Leg");
        mMove.AddBone (1, 0, "right leg1", "Right Knee", 3, 2, -1);
        mMove.AddBone (1, 0, "right foot0", "Right Ankle", 3, 2, -1);
        mMove.AddBone (1, 0, "right foot1", "Inner Toe", 3, 2, -1);
        mMove.AddBone (0, 1, "right foot2", "Toe Base", -1, 2, -3, "Toes");
        mMove.AddBone (1, 1, "right toe0", "Outer Toe", -1, 2, -3);
        mMove.AddBone (1, 0, "right toe1", "Outer Toe Claw", -1, 2, -3);
        mMove.AddBone (1, 0, "right toe3", "Inner Toe", -1, 2, -3);
        mMove.AddBone (1, 0, "right toe4", "Inner Toe Claw", -1, 2, -3);
        // The tail is split into two titled groups: tail0 to tail4 under "Tail Base" and tail5 to
        // tail11 under "Tail End".
        mMove.AddBone (0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail Base");
        mMove.AddBone (0, 0, "tail1", "Tail 2", -2, -1, -3);
        mMove.AddBone (0, 0, "tail2", "Tail 3", -2, -1, -3);
        mMove.AddBone (0, 0, "tail3", "Tail 4", -2, -1, -3);
        mMove.AddBone (0, 0, "tail4", "Tail 5", -2, -1, -3);
        mMove.AddBone (0, 1, "tail5", "Tail 6", -2, -1, -3, "Tail End");
        mMove.AddBone (0, 0, "tail6", "Tail 7", -2, -1, -3);
        mMove.AddBone (0, 0, "tail7", "Tail 8", -2, -1, -3);
        mMove.AddBone (0, 0, "tail8", "Tail 9", -2, -1, -3);
        mMove.AddBone (0, 0, "tail9", "Tail 10", -2, -1, -3);
        mMove.AddBone (0, 0, "tail10", "Tail 11", -2, -1, -3);
        mMove.AddBone (0, 0, "tail11", "Tail 12", -2, -1, -3);
    }
    public void SetAllReferences (GameObject mann)
    {
        // GetComponent yields null when the mannequin lacks a component, and the error appears
        // only when a Load method uses the field.
        mMove = mann.GetComponent<ModelMove> ();
        mAnims = mann.GetComponent<ModelAnimator> ();
        mSkins = mann.GetComponent<ModelSkins> ();
        mData = mann.GetComponent<ModelData> ();
        // Camera.main is null without an enabled camera tagged MainCamera, and then these lines
        // throw.
        mPlatform = Camera.main.GetComponent<PlatformControl> ();
        mBackground = Camera.main.GetComponent<BackgroundControl> ();
    }
}
