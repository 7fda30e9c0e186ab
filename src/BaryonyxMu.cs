/*
 * Registers a Baryonyx model with the shared viewer services, following the same order as the
 * other models. GetMainInfo sets static GlobalInfo values and needs no references.
 * SetAllReferences caches components from the model object and the main camera. GetAllData then
 * loads bones, animations and skins and updates the platform, background, light and start
 * position. Unlike the quadruped models, its bones are grouped as arms and legs, and each foot has
 * its own toe group.
 */
using UnityEngine;

/// <summary>
/// This class holds only cached component references, and every piece of model data is pushed into
/// those components.
/// </summary>
public class BaryonyxMu : MonoBehaviour
{
  // STORE REFERENCES HERE
  // ---------------------
  private ModelMove mMove;
  /// <summary>
  /// These are unset until SetAllReferences runs. LoadSkins and GetAllData dereference them
  /// directly.
  /// </summary>
  private ModelAnimator mAnims;
  private ModelSkins mSkins;
  private PlatformControl mPlatform;
  private BackgroundControl mBackground;
  private ModelData mData;
  // ---------------------

  public void GetMainInfo()
  {
    // Reads and writes only static state, so ordering against SetAllReferences does not matter
    // here.
    GlobalInfo.LoadMannequinInfo(2, "Baryonyx", "baryonyxmu", "BaryonyxMu/");
    // Tags here are "bipedal" and "carnivore", and the new array replaces any earlier one.
    GlobalInfo.mannequinTags = new string[2] { "bipedal", "carnivore" };
    GlobalInfo.iap_full_version = "none";
    GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/jp-baryonyx-64825?aid=YOUR_AFFILIATE_ID");
  }

  /// <summary>
  /// Must follow SetAllReferences; otherwise LoadBones fails at its first call on mMove.
  /// </summary>
  public void GetAllData()
  {
    // Model data is loaded first, so the platform and background calls that follow run after it is
    // in place.
    LoadBones();
    LoadAnimations();
    LoadSkins();
    mPlatform.LoadDinosaur();
    mBackground.LoadDinosaur();
    GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
    mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
  }

  /// <summary>
  /// Two sections of twelve entries each, matching the 2 and 12 given to the initializer.
  /// </summary>
  public void LoadSkins()
  {
    // skin1
    mSkins.InitializeSkin1Creation("Skin", "mat_bary_", "img_skin_baryonyxmu_", 2, 12);
    // The first section uses "smooth" and "silhouette" in slots 1 and 12, where the second section
    // below uses the "common_" entries.
    mSkins.AddSkin1("smooth", "Smooth");
    mSkins.AddSkin1("mannequin");
    mSkins.AddSkin1("1", "Rough A");
    mSkins.AddSkin1("2", "Rough B");
    mSkins.AddSkin1("3", "Rough C");
    mSkins.AddSkin1("4", "Shiny A");
    mSkins.AddSkin1("5", "Shiny B");
    mSkins.AddSkin1("6", "Shiny C");
    mSkins.AddSkin1("metallic");
    mSkins.AddSkin1("gold");
    mSkins.AddSkin1("common_toon_35");
    mSkins.AddSkin1("silhouette");

    // skin2
    mSkins.NewSkinObject();
    // Entries after NewSkinObject go to the second skin object, in the same twelve-slot order as
    // the first section.
    mSkins.AddSkin1("common_smooth");
    mSkins.AddSkin1("common_smooth");
    mSkins.AddSkin1("eyes");
    mSkins.AddSkin1("eyes");
    mSkins.AddSkin1("eyes");
    mSkins.AddSkin1("eyes");
    mSkins.AddSkin1("eyes");
    mSkins.AddSkin1("eyes");
    mSkins.AddSkin1("common_metallic");
    mSkins.AddSkin1("common_gold");
    mSkins.AddSkin1("common_toon_35");
    mSkins.AddSkin1("common_silhouette");
  }

  /// <summary>
  /// The headings group the calls only; each AddAnimation call registers one "Bary|"-prefixed
  /// identifier under a readable label.
  /// </summary>
  private void LoadAnimations()
  {
    // Initialize
    mAnims.InitializeAnimationCreation(0, 0.031f);

    // Add Basic Animations
    mAnims.AddAnimation("Bary|Idle1A", "Idle");
    mAnims.AddAnimation("Bary|Walk", "Walk");

    // Walking attack and roar variants are registered right after the basic walk.
    mAnims.AddAnimation("Bary|WalkAtk1", "Walk Attack 1");
    mAnims.AddAnimation("Bary|WalkAtk2", "Walk Attack 2");
    mAnims.AddAnimation("Bary|WalkGrowl", "Walking Roar");
    mAnims.AddAnimation("Bary|Idle1B", "Idle Threaten");
    mAnims.AddAnimation("Bary|Idle1C", "Idle Sniff");

    // Add Cool Animations
    mAnims.AddAnimation("Bary|Idle2A", "Idle Look");
    mAnims.AddAnimation("Bary|Idle2B", "Idle Scratch Neck");
    mAnims.AddAnimation("Bary|Idle2C", "Idle Roar");
    mAnims.AddAnimation("Bary|Idle2D", "Idle Shake Head");

    // Add Skill Animations
    mAnims.AddAnimation("Bary|IdleAtk1", "Attack 1");
    mAnims.AddAnimation("Bary|IdleAtk2", "Attack 2");
    mAnims.AddAnimation("Bary|Step1", "Left Step");
    mAnims.AddAnimation("Bary|Step2", "Right Step");
    mAnims.AddAnimation("Bary|StepAtk1", "Step Attack 1");
    mAnims.AddAnimation("Bary|StepAtk2", "Step Attack 2");
    mAnims.AddAnimation("Bary|Strafe1", "Strafe Left");
    mAnims.AddAnimation("Bary|Strafe2", "Strafe Right");

    // Add Other Animations
    mAnims.AddAnimation("Bary|EatA", "Eat 1");
    mAnims.AddAnimation("Bary|EatB", "Eat 2");
    mAnims.AddAnimation("Bary|EatC", "Eat 3");
    mAnims.AddAnimation("Bary|ToSleep", "Go to Sleep");
    mAnims.AddAnimation("Bary|Sleep", "Sleep");
    // The two death clips have separate labels here, "Die 1" and "Die 2".
    mAnims.AddAnimation("Bary|Die1", "Die 1");
    mAnims.AddAnimation("Bary|Die2", "Die 2");

    // pose
    mAnims.AddAnimation("Bary|Bary", "Straight Pose");
  }

  /// <summary>
  /// Here "root" carries the label "Pelvis", and tail0 and tail1 carry "Spine 2" and "Spine 1"
  /// under a "Spine Base" group. The spine labels therefore start at "Spine 3".
  /// </summary>
  private void LoadBones()
  {
    // This runs before any AddBone call.
    mMove.InitializeBonesOriginIndexIs(2);

    mMove.AddBone(0, 0, "root", "Pelvis",
        2, 1, -3);

    mMove.AddBone(0, 1, "spine0", "Spine 3",
        2, 1, -3, "Spine");
    mMove.AddBone(0, 0, "spine1", "Spine 4",
        2, 1, -3);
    mMove.AddBone(0, 0, "spine2", "Spine 5",
        2, 1, -3);
    mMove.AddBone(0, 0, "spine3", "Shoulders",
        2, 1, -3);

    mMove.AddBone(0, 1, "neck0", "Neck 1",
        2, 1, -3, "Neck & Head");
    mMove.AddBone(0, 0, "neck1", "Neck 2",
        2, 1, -3);
    mMove.AddBone(0, 0, "neck2", "Neck 3",
        2, 1, -3);
    mMove.AddBone(0, 0, "head", "Head",
        1, -2, -3);

    mMove.AddBone(0, 1, "left eye", "Left Eye",
        -2, 3, -1);
    mMove.AddBone(0, 1, "right eye", "Right Eye",
        2, 1, -3);
    mMove.AddBone(1, 1, "jaw0", "Jaw",
        -3, 1, -2);
    mMove.AddBone(1, 1, "tongue0", "Tongue 1",
        2, 1, -3, "Tongue");
    mMove.AddBone(1, 0, "tongue1", "Tongue 2",
        2, 1, -3);
    mMove.AddBone(1, 0, "tongue2", "Tongue 3",
        2, 1, -3);
    mMove.AddBone(1, 0, "tongue3", "Tongue 4",
        2, 1, -3);

    mMove.AddBone(0, 1, "left arm0", "Left Shoulder",
        3, 2, -1, "Left Arm");
    mMove.AddBone(1, 0, "left arm1", "Left Elbow",
        3, 2, -1);
    mMove.AddBone(0, 0, "left arm2", "Left Wrist",
        -1, 2, -3);
    mMove.AddBone(0, 1, "left hand", "Left Fingers",
        3, -1, -2);

    mMove.AddBone(0, 1, "right arm0", "Right Shoulder",
        3, 2, -1, "Right Arm");
    mMove.AddBone(1, 0, "right arm1", "Right Elbow",
        3, 2, -1);
    mMove.AddBone(0, 0, "right arm2", "Right Wrist",
        -1, 2, -3);
    mMove.AddBone(0, 1, "right hand", "Right Fingers",
        -1, 3, 2);

    mMove.AddBone(0, 1, "tail0", "Spine 2",
        -2, -1, -3, "Spine Base");
    mMove.AddBone(0, 0, "tail1", "Spine 1",
        -2, -1, -3);

    mMove.AddBone(0, 1, "left hips", "Left Hip",
        3, 2, -1, "Left Leg");
    mMove.AddBone(1, 0, "left leg", "Left Knee",
        3, 2, -1);
    mMove.AddBone(0, 0, "left foot0", "Left Ankle",
        3, 2, -1);
    mMove.AddBone(1, 0, "left foot1", "Left Foot",
        -1, -3, -2);
    // Each foot opens its own "Toes" group with 1, 1. The toe bones skip odd numbers (toe0, toe2,
    // toe4) and take their names as written.
    mMove.AddBone(1, 1, "left toe0", "Inner Toe",
        2, -3, -1, "Toes");
    mMove.AddBone(1, 0, "left toe2", "Mid Toe",
        2, 1, -3);
    mMove.AddBone(1, 0, "left toe4", "Outer Toe",
        2, -3, -1);

    mMove.AddBone(0, 1, "right hips", "Right Hip",
        3, 2, -1, "Right Leg");
    mMove.AddBone(1, 0, "right leg", "Right Knee",
        3, 2, -1);
    mMove.AddBone(0, 0, "right foot0", "Right Ankle",
        3, 2, -1);
    mMove.AddBone(1, 0, "right foot1", "Right Foot",
        -1, -3, -2);
    // This group title is the same as the left foot's, "Toes", but it is registered under the
    // right-foot bones.
    mMove.AddBone(1, 1, "right toe0", "Inner Toe",
        2, -3, -1, "Toes");
    mMove.AddBone(1, 0, "right toe2", "Mid Toe",
        2, 1, -3);
    mMove.AddBone(1, 0, "right toe4", "Outer Toe",
        2, -3, -1);

    // The tail group starts at tail2, because tail0 and tail1 were already used for the spine base
    // above.
    mMove.AddBone(0, 1, "tail2", "Tail 1",
        -2, -1, -3, "Tail");
    mMove.AddBone(0, 0, "tail3", "Tail 2",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail4", "Tail 3",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail5", "Tail 4",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail6", "Tail 5",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail7", "Tail 6",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail8", "Tail 7",
        -2, -1, -3);
  }

  // ---------------------
  public void SetAllReferences(GameObject mann)
  {
    // GetComponent returns null for any component the model lacks, so a missing one only fails
    // later, in a loader.
    mMove = mann.GetComponent<ModelMove>();
    mAnims = mann.GetComponent<ModelAnimator>();
    mSkins = mann.GetComponent<ModelSkins>();
    mData = mann.GetComponent<ModelData>();

    // Camera.main must exist and carry both controls, or GetAllData fails when it calls
    // LoadDinosaur.
    mPlatform = Camera.main.GetComponent<PlatformControl>();
    mBackground = Camera.main.GetComponent<BackgroundControl>();
  }
  // ---------------------
}
