/*
 * Describes one mannequin model to shared loaders. GetMainInfo writes its name, folder, tags and
 * credit into the static GlobalInfo. GetAllData registers its bones, animation clips and skin
 * materials with components on the mannequin object, then has the camera's platform and background
 * controls load, resets lighting and sets the start position. SetAllReferences caches those
 * components and has to run before GetAllData, because every step there goes through the cached
 * fields. GetMainInfo reads no fields, so it can run before either of them.
 */
using UnityEngine;

public class BrachiosaurusMu : MonoBehaviour
{
    /// <summary>
    /// These three components come from the mannequin object passed to SetAllReferences and stay
    /// null until that call.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;

    /// <summary>
    /// PlatformControl and BackgroundControl are read from the main camera, while ModelData comes
    /// from the mannequin like the three fields above.
    /// </summary>
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    /// <summary>
    /// Writes only static GlobalInfo state, so it needs no cached reference. The tags line assigns
    /// a new two-element array, replacing any earlier tags rather than adding to them.
    /// </summary>
    public void GetMainInfo()
    {
        // Passes a display name, a lowercase identifier and a folder path ending in a slash that
        // matches the class name.
        GlobalInfo.LoadMannequinInfo(2, "Brachiosaurus", "brachiosaurusmu", "BrachiosaurusMu/");

        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/jp-brachiosaurus-42162?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Runs the three local loaders first, then the camera-side controls, the light reset and the
    /// start position, in that fixed order. If SetAllReferences has not been called, the very first
    /// step throws on a null mMove.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity();
        mData.SetRelativeStartPosition();
    }

    /// <summary>
    /// Builds two groups of 12 entries: the first follows the initializer and the second starts at
    /// NewSkinObject. The 2 and 12 passed to the initializer equal the group count and the entries
    /// per group, so adding a skin means adding one entry to each group and raising the 12.
    /// Positions line up across the groups; for example, entry 10 is gold in the first and
    /// common_gold in the second.
    /// </summary>
    public void LoadSkins()
    {
        // Both prefix strings name this model. Each AddSkin1 call supplies a key, and the
        // two-argument calls also give a readable label such as Rough A.
        mSkins.InitializeSkin1Creation("Skin", "mat_brach_", "img_skin_brachiosaurusmu_", 2, 12);
        mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Rough A"); mSkins.AddSkin1("2", "Rough B"); mSkins.AddSkin1("3", "Rough C"); mSkins.AddSkin1("4", "Shiny A"); mSkins.AddSkin1("5", "Shiny B"); mSkins.AddSkin1("6", "Shiny C");
        mSkins.AddSkin1("metallic"); mSkins.AddSkin1("gold"); mSkins.AddSkin1("common_toon_60"); mSkins.AddSkin1("common_silhouette");

        // The second group reuses the first group's positions. Eyes fill positions 3 to 8,
        // opposite the six numbered skins.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("common_metallic"); mSkins.AddSkin1("common_gold"); mSkins.AddSkin1("common_toon_60"); mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Registers each clip by its identifier, with the model name before the bar, together with a
    /// readable label. The label is chosen separately from the clip name: IdleB becomes Call, and
    /// the final Brach entry becomes Straight Pose.
    /// </summary>
    void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Brach|IdleA", "Idle");
        mAnims.AddAnimation("Brach|Walk", "Walk");
        mAnims.AddAnimation("Brach|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Brach|IdleB", "Call");
        mAnims.AddAnimation("Brach|ToRise", "Stand Up");
        mAnims.AddAnimation("Brach|RiseIdle", "Idle Stand");
        mAnims.AddAnimation("Brach|RiseGrowl", "Standing Growl");
        mAnims.AddAnimation("Brach|ToSit", "Sit Down");
        mAnims.AddAnimation("Brach|SitIdle", "Idle Sit");
        mAnims.AddAnimation("Brach|SitGrowl", "Sitting Growl");
        mAnims.AddAnimation("Brach|EatA", "Eat 1");
        mAnims.AddAnimation("Brach|EatB", "Eat 2");
        mAnims.AddAnimation("Brach|EatC", "Eat 3");
        mAnims.AddAnimation("Brach|Sleep", "Sleep");
        mAnims.AddAnimation("Brach|Strafe", "Strafe");
        mAnims.AddAnimation("Brach|Die", "Die");
        mAnims.AddAnimation("Brach|Brach", "Straight Pose");
    }

    /// <summary>
    /// Each AddBone call takes two 0-or-1 flags, the bone name, a readable label, three signed
    /// integers and, on some calls, a group name. Every triple uses the magnitudes 1, 2 and 3 once
    /// each, with a sign on each. A group name appears only where the second flag is 1. Not every
    /// such call has one: pelvis, the eyes and the jaw have none.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(0, 0, "root", "Base", 2, 1, -3);
        mMove.AddBone(0, 1, "pelvis", "Pelvis", -2, -1, -3);
        mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2", -2, -1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 3", -2, -1, -3);
        mMove.AddBone(0, 0, "spine3", "Spine 4", -2, -1, -3);
        mMove.AddBone(0, 0, "spine4", "Spine 5", -2, -1, -3);
        mMove.AddBone(0, 1, "neck0", "Neck 1", -2, -1, -3, "Neck Base");
        mMove.AddBone(0, 0, "neck1", "Neck 2", -2, -1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", -2, -1, -3);
        mMove.AddBone(0, 0, "neck3", "Neck 4", -2, -1, -3);
        mMove.AddBone(0, 0, "neck4", "Neck 5", -2, -1, -3);
        mMove.AddBone(0, 0, "neck5", "Neck 6", -2, -1, -3);
        mMove.AddBone(0, 0, "neck6", "Neck 7", -2, -1, -3);
        mMove.AddBone(0, 0, "neck7", "Neck 8", -2, -1, -3);
        mMove.AddBone(0, 0, "neck8", "Neck 9", -2, -1, -3);
        mMove.AddBone(0, 0, "neck9", "Neck 10", -2, -1, -3);
        mMove.AddBone(0, 0, "neck10", "Neck 11", -2, -1, -3);
        mMove.AddBone(0, 0, "neck11", "Neck 12", -2, -1, -3);
        mMove.AddBone(0, 1, "neck12", "Neck 13", -2, -1, -3, "Neck & Head");
        mMove.AddBone(0, 0, "neck13", "Neck 14", -2, -1, -3);
        mMove.AddBone(0, 0, "neck14", "Neck 15", -2, -1, -3);
        mMove.AddBone(0, 0, "neck15", "Neck 16", -2, -1, -3);
        mMove.AddBone(0, 0, "neck16", "Neck 17", -2, -1, -3);
        mMove.AddBone(0, 0, "head", "Head", -3, 2, 1);
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, -1, -3);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone(1, 1, "jaw0", "Jaw", 3, -1, -2);
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", -2, -1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", -2, -1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", -2, -1, -3);
        // Each leg group opens at its shoulder or thigh. Within a leg, only the elbow or knee sets
        // the first flag to 1.
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Front Leg");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone(0, 0, "left hand", "Left Wrist", 3, -2, 1);
        mMove.AddBone(0, 1, "left fingers0", "Left Toes", 1, 3, -2);
        mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Front Leg");
        mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone(0, 0, "right hand", "Right Wrist", 3, 2, -1);
        mMove.AddBone(0, 1, "right fingers0", "Right Toes", -1, -3, -2);
        mMove.AddBone(0, 1, "left hips", "Left Thigh", 3, 2, -1, "Left Back Leg");
        mMove.AddBone(1, 0, "left leg", "Left Knee", 3, 2, -1);
        mMove.AddBone(0, 0, "left foot", "Left Ankle", 3, -2, 1);
        mMove.AddBone(0, 1, "left toes0", "Left Toes", 1, 3, -2);
        mMove.AddBone(0, 1, "right hips", "Right Thigh", 3, 2, -1, "Right Back Leg");
        mMove.AddBone(1, 0, "right leg", "Right Knee", 3, 2, -1);
        mMove.AddBone(0, 0, "right foot", "Right Ankle", 3, 2, -1);
        mMove.AddBone(0, 1, "Right toes0", "Right Toes", -1, -3, -2);
        // The tail chain opens the last group. Its final three entries switch to the triple 2, 1,
        // -3.
        mMove.AddBone(0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail");
        mMove.AddBone(0, 0, "tail1", "Tail 2", -2, -1, -3);
        mMove.AddBone(0, 0, "tail2", "Tail 3", -2, -1, -3);
        mMove.AddBone(0, 0, "tail3", "Tail 4", -2, -1, -3);
        mMove.AddBone(0, 0, "tail4", "Tail 5", -2, -1, -3);
        mMove.AddBone(0, 0, "tail5", "Tail 6", -2, -1, -3);
        mMove.AddBone(0, 0, "tail6", "Tail 7", 2, 1, -3);
        mMove.AddBone(0, 0, "tail7", "Tail 8", 2, 1, -3);
        mMove.AddBone(0, 0, "tail8", "Tail 9", 2, 1, -3);
    }

    /// <summary>
    /// GetComponent returns null when the mannequin lacks a component. Camera.main is null when no
    /// enabled camera is tagged MainCamera, and in that case the two camera lines throw. Calling
    /// this again replaces all six cached references.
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
