/*
 * Registers an Ankylosaurus model with the shared viewer services and describes its bones,
 * animations and skins to them. GetMainInfo writes only static GlobalInfo state, so it can run
 * before any model object is bound. SetAllReferences must run next, because it caches the
 * components of the given model and of the main camera. GetAllData then runs the three private
 * loaders in a fixed order and tells the platform, background, lighting and start position to
 * update. Only GetMainInfo and the calls it makes need no cached references.
 */
using UnityEngine;

/// <summary>
/// Holds no data of its own besides the cached component references; every call it makes goes into
/// ModelMove, ModelAnimator, ModelSkins, ModelData, PlatformControl, BackgroundControl or
/// GlobalInfo.
/// </summary>
public class AnkylosaurusMu : MonoBehaviour
{
  // STORE REFERENCES HERE
  // ---------------------
  private ModelMove mMove;
  /// <summary>
  /// These fields, and mMove above, stay null until SetAllReferences runs, so calling GetAllData or
  /// LoadSkins before it throws a NullReferenceException.
  /// </summary>
  private ModelAnimator mAnims;
  private ModelSkins mSkins;
  private PlatformControl mPlatform;
  private BackgroundControl mBackground;
  private ModelData mData;
  // ---------------------

  public void GetMainInfo()
  {
    // This method reads no instance field, which is why it is safe to call before
    // SetAllReferences.
    GlobalInfo.LoadMannequinInfo(2, "Ankylosaurus", "ankylosaurusmu", "AnkylosaurusMu/");
    // The tags array is replaced as a whole on each call, so a model registered earlier leaves no
    // tags behind.
    GlobalInfo.mannequinTags = new string[2] { "quadrupedal", "herbivore" };
    GlobalInfo.iap_full_version = "none";
    GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/jp-ankylosaurus-44627?aid=YOUR_AFFILIATE_ID");
  }

  /// <summary>
  /// Call only after SetAllReferences, since every step below uses a cached component.
  /// </summary>
  public void GetAllData()
  {
    // Bones, then animations, then skins are loaded before the camera-side controls are told to
    // load, so those controls run after the model data is in place.
    LoadBones();
    LoadAnimations();
    LoadSkins();
    // Both calls go to components found on Camera.main, not on the model object.
    mPlatform.LoadDinosaur();
    mBackground.LoadDinosaur();
    GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
    // All offsets passed here are zero, with the boolean flag set to true.
    mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
  }

  /// <summary>
  /// Public, unlike the other loaders, so it can be called on its own, but it still needs mSkins
  /// from SetAllReferences.
  /// </summary>
  public void LoadSkins()
  {
    // skin1
    mSkins.InitializeSkin1Creation("Skin", "mat_anky_", "img_skin_ankylosaurusmu_", 2, 12);
    // The initializer above ends with 2 and 12, and this method adds two sections of exactly
    // twelve AddSkin1 calls each. Keep these counts in step when entries are added or removed.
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
    mSkins.AddSkin1("common_toon_35");
    mSkins.AddSkin1("common_silhouette");

    // skin2
    mSkins.NewSkinObject();
    // Entries after NewSkinObject belong to the second skin object and follow the same twelve-slot
    // order as the first section.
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
  /// Each AddAnimation pairs an identifier with the "Anky|" prefix with a readable label. The
  /// section headings only group the calls and do not affect what is registered.
  /// </summary>
  private void LoadAnimations()
  {
    // Initialize
    mAnims.InitializeAnimationCreation(0, 0.031f);

    // Add Skill Animations
    mAnims.AddAnimation("Anky|Idle1A", "Idle");
    // These calls are a straight sequence with no checks, so the order written here is the order
    // handed to ModelAnimator.
    mAnims.AddAnimation("Anky|Atk0", "Tail Attack 1");
    mAnims.AddAnimation("Anky|Atk1", "Tail Attack 2");
    mAnims.AddAnimation("Anky|Atk2", "Head Attack 3");
    mAnims.AddAnimation("Anky|AtkGrowl", "Slam Tail");
    mAnims.AddAnimation("Anky|AtkIdle", "Wind Up Tail");
    mAnims.AddAnimation("Anky|Idle1B", "Call");
    mAnims.AddAnimation("Anky|Idle1C", "Swing Tail");

    // Add Cool Animations
    mAnims.AddAnimation("Anky|Idle2A", "Focus");
    mAnims.AddAnimation("Anky|Idle2B", "Crouch");
    mAnims.AddAnimation("Anky|Idle2C", "Shake Head");

    // Add Movement Animations
    mAnims.AddAnimation("Anky|Run", "Run");
    mAnims.AddAnimation("Anky|RunGrowl", "Run Growl");
    mAnims.AddAnimation("Anky|Step1", "Step 1");
    mAnims.AddAnimation("Anky|Step2", "Step 2");
    mAnims.AddAnimation("Anky|Strafe1", "Strafe 1");
    mAnims.AddAnimation("Anky|Strafe2", "Strafe 2");

    // Add Other Animations
    mAnims.AddAnimation("Anky|EatA", "Eat 1");
    mAnims.AddAnimation("Anky|EatB", "Eat 2");
    mAnims.AddAnimation("Anky|EatC", "Eat 3");
    mAnims.AddAnimation("Anky|ToSit", "Sit Down");
    mAnims.AddAnimation("Anky|SitGrowl", "Sit Growl");
    mAnims.AddAnimation("Anky|SitIdle", "Idle Sit");
    mAnims.AddAnimation("Anky|Sleep", "Sleep");
    mAnims.AddAnimation("Anky|Walk", "Walk");
    mAnims.AddAnimation("Anky|WalkGrowl", "Walk Growl");
    // Two identifiers are registered here under the same label, "Die".
    mAnims.AddAnimation("Anky|Die1", "Die");
    mAnims.AddAnimation("Anky|Die2", "Die");

    // pose
    mAnims.AddAnimation("Anky|Anky", "Straight Pose");
  }

  /// <summary>
  /// Each AddBone takes two integer flags, a bone name, a label, three integers and, on some calls,
  /// a group title. Every call that passes a group title also has 1 as its second flag.
  /// </summary>
  private void LoadBones()
  {
    // This call comes before every AddBone call below.
    mMove.InitializeBonesOriginIndexIs(2);

    mMove.AddBone(0, 0, "root", "Base",
        2, 1, -3);

    mMove.AddBone(0, 1, "pelvis", "Pelvis",
        -2, -1, -3);

    mMove.AddBone(0, 1, "spine0", "Spine 1",
        2, 1, -3, "Spine");
    mMove.AddBone(0, 0, "spine1", "Spine 2",
        -2, -1, -3);
    mMove.AddBone(0, 0, "spine2", "Spine 3",
        -2, -1, -3);
    mMove.AddBone(0, 0, "spine3", "Spine 4",
        -2, -1, -3);
    mMove.AddBone(0, 0, "spine4", "Spine 5",
        -2, -1, -3);

    mMove.AddBone(0, 1, "neck0", "Neck 1",
        -2, -1, -3, "Neck Base");
    mMove.AddBone(0, 0, "neck1", "Neck 2",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck2", "Neck 3",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck3", "Neck 4",
        -2, -1, -3);
    mMove.AddBone(0, 0, "head", "Head",
        -1, 2, -3);

    // The jaw and tongue bones, like the elbows and knees, pass 1 as their first flag, where most
    // other bones pass 0.
    mMove.AddBone(1, 1, "jaw0", "Jaw",
        3, -1, -2);
    mMove.AddBone(1, 1, "tongue0", "Tongue 1",
        2, 1, -3, "Tongue");
    mMove.AddBone(1, 0, "tongue1", "Tongue 2",
        2, 1, -3);
    mMove.AddBone(1, 0, "tongue2", "Tongue 3",
        2, 1, -3);

    mMove.AddBone(0, 1, "left eye", "Left Eye",
        -2, -1, -3);
    mMove.AddBone(0, 1, "right eye", "Right Eye",
        2, 1, -3);

    mMove.AddBone(0, 1, "left arm0", "Left Shoulder",
        3, -2, 1, "Left Front Leg");
    mMove.AddBone(1, 0, "left arm1", "Left Elbow",
        3, -2, 1);
    mMove.AddBone(0, 0, "left hand", "Left Wrist",
        3, -2, 1);
    mMove.AddBone(0, 1, "left fingers0", "Left Toes",
        -1, -3, -2);

    mMove.AddBone(0, 1, "right arm0", "Right Shoulder",
        3, 2, -1, "Right Front Leg");
    mMove.AddBone(1, 0, "right arm1", "Right Elbow",
        3, 2, -1);
    mMove.AddBone(0, 0, "right hand", "Right Wrist",
        3, 2, -1);
    mMove.AddBone(0, 1, "right fingers0", "Right Toes",
        -1, -3, -2);

    mMove.AddBone(0, 1, "left hips", "Left Thigh",
        3, 2, -1, "Left Back Leg");
    mMove.AddBone(1, 0, "left leg", "Left Knee",
        3, 2, -1);
    mMove.AddBone(0, 0, "left foot", "Left Ankle",
        3, -2, 1);
    mMove.AddBone(0, 1, "left toes0", "Left Toes",
        -1, -3, -2);

    mMove.AddBone(0, 1, "right hips", "Right Thigh",
        3, 2, -1, "Right Back Leg");
    mMove.AddBone(1, 0, "right leg", "Right Knee",
        3, 2, -1);
    mMove.AddBone(0, 0, "right foot", "Right Ankle",
        3, 2, -1);
    mMove.AddBone(0, 1, "right toes0", "Right Toes",
        -1, -3, -2);

    mMove.AddBone(0, 1, "tail0", "Tail 1",
        -2, -1, -3, "Tail");
    mMove.AddBone(0, 0, "tail1", "Tail 2",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail2", "Tail 3",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail3", "Tail 4",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail4", "Tail 5",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail5", "Tail End",
        -1, 2, -3);
  }

  // ---------------------
  public void SetAllReferences(GameObject mann)
  {
    // GetComponent returns null when the model lacks that component, and the failure only shows up
    // later, when a loader uses the field.
    mMove = mann.GetComponent<ModelMove>();
    mAnims = mann.GetComponent<ModelAnimator>();
    mSkins = mann.GetComponent<ModelSkins>();
    mData = mann.GetComponent<ModelData>();

    // Camera.main is the camera tagged MainCamera and is null when there is none. Both controls
    // must sit on that same camera.
    mPlatform = Camera.main.GetComponent<PlatformControl>();
    mBackground = Camera.main.GetComponent<BackgroundControl>();
  }
  // ---------------------
}
