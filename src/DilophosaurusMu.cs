/*
 * Sets up a Dilophosaurus mannequin by passing fixed tables into components this class does not
 * own. SetAllReferences must run first. It caches the model's ModelMove, ModelAnimator, ModelSkins
 * and ModelData, plus the main camera's PlatformControl and BackgroundControl, and every other
 * method except GetMainInfo reads those fields. GetMainInfo writes only static GlobalInfo
 * settings, so it can run before a model exists. GetAllData loads the bone, animation and skin
 * tables in that sequence, then sets up the platform, background, light and start position.
 */
using UnityEngine;
using UnityEngine.UI;

public class DilophosaurusMu : MonoBehaviour
{
    /// <summary>
    /// Each of these six fields stays null until SetAllReferences assigns it, so calling GetAllData
    /// or LoadSkins earlier throws a NullReferenceException at the first use.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;
    /// <summary>
    /// Reads no instance field, so it does not depend on SetAllReferences having run.
    /// </summary>
    public void GetMainInfo ()
    {
        GlobalInfo.LoadMannequinInfo (2, "Dilophosaurus", "dilophosaurusmu", "DilophosaurusMu/");
        // Assigning a new array replaces the tags a previously loaded mannequin left in this
        // static field; it does not add to them.
        GlobalInfo.mannequinTags = new string[] {"bipedal", "carnivore"};
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo ("Model Artist", "https://assetstore.unity.com/packages/3d/characters/animals/jp-dilophosaurus-46008?aid=AFFILIATE_ID");
    }
    public void GetAllData ()
    {
        // Every builder call here goes through a field cached by SetAllReferences. The model's
        // bone, animation and skin tables are filled before the two camera-side LoadDinosaur
        // calls.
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
        // The calls below form two groups of twelve AddSkin1 entries, split by NewSkinObject,
        // which lines up with the 2 and 12 passed here. Keep both groups the same length when
        // editing.
        mSkins.InitializeSkin1Creation ("Skin", "mat_dilo_", "img_skin_dilophosaurusmu_", 2, 12);
        mSkins.AddSkin1 ("common_smooth");
        mSkins.AddSkin1 ("mannequin");
        // An entry may carry a second string, as "1" with "Rough A". Entries given one string,
        // such as "gold", have no separate label at this call.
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
        // NewSkinObject starts the second group. Positions correspond across the groups: the ninth
        // to twelfth entries pair metallic with common_metallic, gold with common_gold, and the
        // toon and silhouette entries with themselves. Put a new entry at the same position in
        // both groups.
        mSkins.NewSkinObject ();
        mSkins.AddSkin1 ("common_smooth");
        mSkins.AddSkin1 ("common_smooth");
        // The six "eyes" entries fill the third to eighth positions, opposite the six numbered
        // Rough and Shiny entries of the first group.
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
        // Runs before any clip is added. Each AddAnimation pairs a clip name in "Dilo|..." form
        // with the label shown for it, and 34 clips are registered in all.
        mAnims.InitializeAnimationCreation (0, 0.77135414f);
        mAnims.AddAnimation ("Dilo|IdleC", "Roar");
        mAnims.AddAnimation ("Dilo|IdleA", "Idle");
        mAnims.AddAnimation ("Dilo|IdleB", "Look Around");
        mAnims.AddAnimation ("Dilo|IdleD", "Call");
        mAnims.AddAnimation ("Dilo|IdleE", "Scratch");
        mAnims.AddAnimation ("Dilo|IdleJumpStart", "Jump Up");
        mAnims.AddAnimation ("Dilo|IdleJumpEnd", "Fall Down");
        mAnims.AddAnimation ("Dilo|JumpAtk", "Descending Attack");
        mAnims.AddAnimation ("Dilo|JumpIdle", "Jump Descent");
        mAnims.AddAnimation ("Dilo|IdleAtk1", "Attack 1");
        mAnims.AddAnimation ("Dilo|IdleAtk2", "Attack 2");
        mAnims.AddAnimation ("Dilo|IdleAtk3", "Attack 3");
        mAnims.AddAnimation ("Dilo|GroundIdle", "Look At Ground");
        mAnims.AddAnimation ("Dilo|GroundAtk", "Ground Attack");
        mAnims.AddAnimation ("Dilo|CrouchIdle", "Crouching");
        mAnims.AddAnimation ("Dilo|CrouchWalk", "Crouch Walk");
        mAnims.AddAnimation ("Dilo|CrouchWalkGrowl", "Crouch Growl");
        mAnims.AddAnimation ("Dilo|Walk", "Walk");
        mAnims.AddAnimation ("Dilo|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation ("Dilo|Run", "Run");
        mAnims.AddAnimation ("Dilo|RunAtk1", "Run Attack 1");
        mAnims.AddAnimation ("Dilo|RunAtk2", "Run Attack 2");
        mAnims.AddAnimation ("Dilo|RunGrowl", "Run Growl");
        mAnims.AddAnimation ("Dilo|RunJumpStart", "Run Jump Start");
        mAnims.AddAnimation ("Dilo|RunJumpEnd", "Run Jump End");
        mAnims.AddAnimation ("Dilo|Strafe", "Strafe");
        mAnims.AddAnimation ("Dilo|EatA", "Eat 1");
        mAnims.AddAnimation ("Dilo|EatB", "Eat 2");
        mAnims.AddAnimation ("Dilo|EatC", "Eat 3");
        mAnims.AddAnimation ("Dilo|ToSleep", "Go to Sleep");
        mAnims.AddAnimation ("Dilo|Sleep", "Sleep");
        mAnims.AddAnimation ("Dilo|Die", "Die");
        // "Dilo|Die-" is a different string from "Dilo|Die" one line up, because the trailing dash
        // is part of the name. The two therefore register as separate entries.
        mAnims.AddAnimation ("Dilo|Die-", "Get Back Up");
        mAnims.AddAnimation ("Dilo|Dilo", "Straight Pose");
    }
    void LoadBones ()
    {
        // Runs before any bone is added. Each AddBone takes two 0/1 flags, the transform name, a
        // display label, three signed integers and, on some rows, a group title. In every row of
        // this method the three integers use 1, 2 and 3 once each with a sign, as 2, 1, -3 for
        // root.
        mMove.InitializeBonesOriginIndexIs (3);
        mMove.AddBone (0, 0, "root", "Root", 2, 1, -3);
        // The second flag is 1 on every row that opens a titled group, as on spine0. It is also 1
        // on some untitled rows, such as pelvis, both eyes and jaw0.
        mMove.AddBone (0, 1, "pelvis", "Pelvis", -2, -1, -3);
        mMove.AddBone (0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone (0, 0, "spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone (0, 0, "spine2", "Spine 3", 2, 1, -3);
        mMove.AddBone (0, 0, "spine3", "Spine 4", 2, 1, -3);
        mMove.AddBone (0, 0, "spine4", "Spine 5", 2, 1, -3);
        mMove.AddBone (0, 0, "spine5", "Spine 6", 2, 1, -3);
        mMove.AddBone (0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
        mMove.AddBone (0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone (0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone (0, 0, "neck3", "Neck 4", 2, 1, -3);
        mMove.AddBone (0, 0, "head", "Head", 1, -2, -3);
        mMove.AddBone (0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone (0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone (1, 1, "jaw0", "Jaw", -3, 1, -2);
        mMove.AddBone (1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone (1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone (1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone (1, 1, "Left Crest1", "Left Crest 1", -3, 1, 2, "Left Crest");
        mMove.AddBone (1, 0, "Left Crest2", "Left Crest 2", -3, 1, 2);
        mMove.AddBone (1, 0, "Left Crest3", "Left Crest 3", -3, 1, 2);
        mMove.AddBone (1, 0, "Left Crest4", "Left Crest 4", -3, 1, 2);
        mMove.AddBone (1, 0, "Left Crest5", "Left Crest 5", -3, 1, 2);
        mMove.AddBone (1, 1, "Left Crest6", "Left Crest Tip 1", -3, 1, 2, "Left Outer Crest");
        mMove.AddBone (1, 0, "Left Crest7", "Left Crest Tip 2", -3, 1, 2);
        mMove.AddBone (1, 0, "Left Crest8", "Left Crest Tip 3", -3, 1, 2);
        mMove.AddBone (1, 0, "Left Crest9", "Left Crest Tip 4", -3, 1, 2);
        mMove.AddBone (1, 0, "Left Crest10", "Left Crest Tip 5", -3, 1, 2);
        mMove.AddBone (1, 1, "Right Crest1", "Right Crest 1", -3, 1, 2, "Right Crest");
        mMove.AddBone (1, 0, "Right Crest2", "Right Crest 2", -3, 1, 2);
        mMove.AddBone (1, 0, "Right Crest3", "Right Crest 3", -3, 1, 2);
        mMove.AddBone (1, 0, "Right Crest4", "Right Crest 4", -3, 1, 2);
        mMove.AddBone (1, 0, "Right Crest5", "Right Crest 5", -3, 1, 2);
        mMove.AddBone (1, 1, "Right Crest6", "Right Crest Tip 1", -3, 1, 2, "Right Outer Crest");
        mMove.AddBone (1, 0, "Right Crest7", "Right Crest Tip 2", -3, 1, 2);
        mMove.AddBone (1, 0, "Right Crest8", "Right Crest Tip 3", -3, 1, 2);
        mMove.AddBone (1, 0, "Right Crest9", "Right Crest Tip 4", -3, 1, 2);
        mMove.AddBone (1, 0, "Right Crest10", "Right Crest Tip 5", -3, 1, 2);
        // Left and right limbs mostly use mirrored triples: left arm0 has 3, -2, 1 and right arm0
        // has 3, 2, -1, with the last two signs flipped.
        mMove.AddBone (0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Arm");
        mMove.AddBone (1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone (0, 0, "left hand", "Left Hand", 3, -2, 1);
        // Display labels repeat across sides ("Knuckles", "Claws", "Toe Knuckle", "Toe End"). Only
        // the transform names, all distinct in this method, tell these bones apart.
        mMove.AddBone (1, 1, "left finger3", "Knuckles", 3, -2, 1, "Fingers");
        mMove.AddBone (1, 0, "left finger4", "Claws", 3, 2, -1);
        mMove.AddBone (0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
        mMove.AddBone (1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone (0, 0, "right hand", "Right Hand", 3, 2, -1);
        mMove.AddBone (1, 1, "right finger3", "Knuckles", 3, 2, -1, "Fingers");
        mMove.AddBone (1, 0, "right finger4", "Claws", 3, 2, -1);
        mMove.AddBone (0, 1, "left leg0", "Left Thigh", 3, -2, 1, "Left Leg");
        mMove.AddBone (1, 0, "left leg1", "Left Knee", 3, -2, 1);
        mMove.AddBone (0, 0, "left foot0", "Left Ankle", 3, -2, 1);
        mMove.AddBone (0, 0, "left foot1", "Left Foot", 3, -2, 1);
        mMove.AddBone (0, 0, "left foot2", "Left Foot Ball", 3, 2, -1);
        mMove.AddBone (1, 1, "left toe0", "Toe Knuckle", 2, -3, -1, "Toes");
        mMove.AddBone (1, 0, "left toe1", "Toe End", 2, -3, -1);
        mMove.AddBone (1, 0, "left toe3", "Toe Knuckle", 2, -3, -1);
        mMove.AddBone (1, 0, "left toe4", "Toe End", 2, -3, -1);
        mMove.AddBone (0, 1, "right leg0", "Right Thigh", 3, 2, -1, "Right Leg");
        mMove.AddBone (1, 0, "right leg1", "Right Knee", 3, 2, -1);
        mMove.AddBone (0, 0, "right foot0", "Right Ankle", 3, 2, -1);
        mMove.AddBone (0, 0, "right foot1", "Right Foot", 3, 2, -1);
        mMove.AddBone (0, 0, "right foot2", "Right Foot Ball", -1, 2, -3);
        mMove.AddBone (1, 1, "right toe0", "Toe Knuckle", 2, 1, -3, "Toes");
        mMove.AddBone (1, 0, "right toe1", "Toe End", 2, 1, -3);
        mMove.AddBone (1, 0, "right toe3", "Toe Knuckle", 2, 1, -3);
        mMove.AddBone (1, 0, "right toe4", "Toe End", 2, 1, -3);
        // The twelve tail bones form two titled groups: tail0 to tail5 under "Tail Start" and
        // tail6 to tail11 under "Tail End".
        mMove.AddBone (0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail Start");
        mMove.AddBone (0, 0, "tail1", "Tail 2", -2, -1, -3);
        mMove.AddBone (0, 0, "tail2", "Tail 3", -2, -1, -3);
        mMove.AddBone (0, 0, "tail3", "Tail 4", -2, -1, -3);
        mMove.AddBone (0, 0, "tail4", "Tail 5", -2, -1, -3);
        mMove.AddBone (0, 0, "tail5", "Tail 6", -2, -1, -3);
        mMove.AddBone (0, 1, "tail6", "Tail 7", -2, -1, -3, "Tail End");
        mMove.AddBone (0, 0, "tail7", "Tail 8", -2, -1, -3);
        mMove.AddBone (0, 0, "tail8", "Tail 9", -2, -1, -3);
        mMove.AddBone (0, 0, "tail9", "Tail 10", -2, -1, -3);
        mMove.AddBone (0, 0, "tail10", "Tail 11", -2, -1, -3);
        mMove.AddBone (0, 0, "tail11", "Tail 12", -2, -1, -3);
    }
    public void SetAllReferences (GameObject mann)
    {
        // GetComponent returns null when the mannequin lacks that component. The null only
        // surfaces later, when a Load method dereferences the field.
        mMove = mann.GetComponent<ModelMove> ();
        mAnims = mann.GetComponent<ModelAnimator> ();
        mSkins = mann.GetComponent<ModelSkins> ();
        mData = mann.GetComponent<ModelData> ();
        // Camera.main is null when no enabled camera is tagged MainCamera, and in that case these
        // two lines throw.
        mPlatform = Camera.main.GetComponent<PlatformControl> ();
        mBackground = Camera.main.GetComponent<BackgroundControl> ();
    }
}
