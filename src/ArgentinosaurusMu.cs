/*
 * Registers an Argentinosaurus model with the shared viewer services, following the same call
 * sequence as the other model definitions. GetMainInfo sets only static GlobalInfo values and can
 * run first. SetAllReferences then caches the model's components and two components on the main
 * camera. GetAllData relies on those references and runs the bone, animation and skin loaders
 * before it notifies the platform and background and sets the light and start position.
 */
using UnityEngine;

/// <summary>
/// Its state is just six component references, all filled by SetAllReferences.
/// </summary>
public class ArgentinosaurusMu : MonoBehaviour
{
  // STORE REFERENCES HERE
  // ---------------------
  private ModelMove mMove;
  /// <summary>
  /// Like mMove, these are null until SetAllReferences is called, and GetAllData uses each of them.
  /// </summary>
  private ModelAnimator mAnims;
  private ModelSkins mSkins;
  private PlatformControl mPlatform;
  private BackgroundControl mBackground;
  private ModelData mData;
  // ---------------------

  public void GetMainInfo()
  {
    // This method uses only static GlobalInfo members, so it works even when no model object has
    // been bound yet.
    GlobalInfo.LoadMannequinInfo(2, "Argentinosaurus", "argentinosaurusmu", "ArgentinosaurusMu/");
    // Assigning a new array overwrites the tags of whatever model was registered before.
    GlobalInfo.mannequinTags = new string[2] { "quadrupedal", "herbivore" };
    GlobalInfo.iap_full_version = "none";
    GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/jp-argentinosaurus-58182?aid=YOUR_AFFILIATE_ID");
  }

  /// <summary>
  /// The preconditions are the same as for the other models: SetAllReferences first, or the first
  /// loader call throws on a null field.
  /// </summary>
  public void GetAllData()
  {
    // The loaders fill the model data before the camera-side controls are told to load.
    LoadBones();
    LoadAnimations();
    LoadSkins();
    mPlatform.LoadDinosaur();
    mBackground.LoadDinosaur();
    // The three trailing arguments are zero, and only the first light value differs.
    GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
    mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
  }

  /// <summary>
  /// The initializer ends with 2 and 12, which match the two sections and the twelve AddSkin1 calls
  /// in each section below.
  /// </summary>
  public void LoadSkins()
  {
    // skin1
    mSkins.InitializeSkin1Creation("Skin", "mat_arge_", "img_skin_argentinosaurusmu_", 2, 12);
    // The first section pairs some identifiers with readable labels ("1" becomes "Rough A") and
    // leaves others as bare identifiers.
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
    // The toon entry here is "common_toon_60", and it appears the same way in both sections.
    mSkins.AddSkin1("common_toon_60");
    mSkins.AddSkin1("common_silhouette");

    // skin2
    mSkins.NewSkinObject();
    // After NewSkinObject, the next twelve entries fill the second skin object slot by slot.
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
    mSkins.AddSkin1("common_toon_60");
    mSkins.AddSkin1("common_silhouette");
  }

  /// <summary>
  /// This list registers 17 animations, fewer than the other models have, and each identifier
  /// carries the "Arge|" prefix.
  /// </summary>
  private void LoadAnimations()
  {
    // Initialize
    mAnims.InitializeAnimationCreation(0, 0.031f);

    // Add Skill Animations
    mAnims.AddAnimation("Arge|IdleA", "Idle");

    // Add Cool Animations
    mAnims.AddAnimation("Arge|Walk", "Walk");
    mAnims.AddAnimation("Arge|WalkGrowl", "Walk Growl");
    mAnims.AddAnimation("Arge|Strafe", "Strafe");
    mAnims.AddAnimation("Arge|IdleB", "Call");

    // Add Movement Animations
    mAnims.AddAnimation("Arge|ToRise", "Stand Up");
    mAnims.AddAnimation("Arge|RiseGrowl", "Standing Growl");
    mAnims.AddAnimation("Arge|RiseIdle", "Idle Stand");
    mAnims.AddAnimation("Arge|ToSit", "Sit Down");
    mAnims.AddAnimation("Arge|SitGrowl", "Sitting Growl");
    mAnims.AddAnimation("Arge|SitIdle", "Idle Sit");

    // Add Other Animations
    mAnims.AddAnimation("Arge|EatA", "Eat 1");
    mAnims.AddAnimation("Arge|EatB", "Eat 2");
    mAnims.AddAnimation("Arge|EatC", "Eat 3");
    mAnims.AddAnimation("Arge|Sleep", "Sleep");
    mAnims.AddAnimation("Arge|Die", "Die");

    // pose
    mAnims.AddAnimation("Arge|Arge", "Straight Pose");
  }

  /// <summary>
  /// The bones are added in the written order. The neck is split into two labeled groups: "Neck
  /// Base" starts at neck0 and "Neck &amp; Head" starts at neck12.
  /// </summary>
  private void LoadBones()
  {
    // This call comes before any AddBone call.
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
    mMove.AddBone(0, 0, "neck4", "Neck 5",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck5", "Neck 6",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck6", "Neck 7",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck7", "Neck 8",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck8", "Neck 9",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck9", "Neck 10",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck10", "Neck 11",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck11", "Neck 12",
        -2, -1, -3);
    // The second flag of 1 together with a group title starts a new group midway along the neck
    // chain. The bones after it, up to the head, pass 0.
    mMove.AddBone(0, 1, "neck12", "Neck 13",
        -2, -1, -3, "Neck & Head");
    mMove.AddBone(0, 0, "neck13", "Neck 14",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck14", "Neck 15",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck15", "Neck 16",
        -2, -1, -3);
    mMove.AddBone(0, 0, "neck16", "Neck 17",
        -2, -1, -3);
    mMove.AddBone(0, 0, "head", "Head",
        -1, 2, -3);

    mMove.AddBone(0, 1, "left eye", "Left Eye",
        -2, -1, -3);
    mMove.AddBone(0, 1, "right eye", "Right Eye",
        2, 1, -3);
    // Jaw and tongue pass 1 as the first flag, like the elbows and knees below.
    mMove.AddBone(1, 1, "jaw0", "Jaw",
        3, -1, -2);
    mMove.AddBone(1, 1, "tongue0", "Tongue 1",
        -2, -1, -3, "Tongue");
    mMove.AddBone(1, 0, "tongue1", "Tongue 2",
        -2, -1, -3);
    mMove.AddBone(1, 0, "tongue2", "Tongue 3",
        -2, -1, -3);

    mMove.AddBone(0, 1, "left arm0", "Left Shoulder",
        3, -2, 1, "Left Front Leg");
    mMove.AddBone(1, 0, "left arm1", "Left Elbow",
        3, -2, 1);
    mMove.AddBone(0, 0, "left hand", "Left Wrist",
        3, -2, 1);
    // The three trailing integers differ between the left and right toe bones of each leg pair: 1,
    // 3, -2 on the left and -1, -3, -2 on the right.
    mMove.AddBone(0, 1, "left fingers0", "Left Toes",
        1, 3, -2);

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
        1, 3, -2);

    mMove.AddBone(0, 1, "right hips", "Right Thigh",
        3, 2, -1, "Right Back Leg");
    mMove.AddBone(1, 0, "right leg", "Right Knee",
        3, 2, -1);
    mMove.AddBone(0, 0, "right foot", "Right Ankle",
        3, 2, -1);
    mMove.AddBone(0, 1, "right toes0", "Right Toes",
        -1, -3, -2);

    // The tail runs through nine bones, from tail0 to tail8, under one "Tail" group. The last
    // three use 2, 1, -3 where the earlier ones use -2, -1, -3.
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
    mMove.AddBone(0, 0, "tail5", "Tail 6",
        -2, -1, -3);
    mMove.AddBone(0, 0, "tail6", "Tail 7",
        2, 1, -3);
    mMove.AddBone(0, 0, "tail7", "Tail 8",
        2, 1, -3);
    mMove.AddBone(0, 0, "tail8", "Tail 9",
        2, 1, -3);
  }

  // ---------------------
  public void SetAllReferences(GameObject mann)
  {
    // Missing components come back as null here, and nothing is checked until a loader
    // dereferences them.
    mMove = mann.GetComponent<ModelMove>();
    mAnims = mann.GetComponent<ModelAnimator>();
    mSkins = mann.GetComponent<ModelSkins>();
    mData = mann.GetComponent<ModelData>();

    // Both controls are looked up on Camera.main, which is null if no camera carries the
    // MainCamera tag.
    mPlatform = Camera.main.GetComponent<PlatformControl>();
    mBackground = Camera.main.GetComponent<BackgroundControl>();
  }
  // ---------------------
}
