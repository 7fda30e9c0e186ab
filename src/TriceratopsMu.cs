/*
 * Registers a second triceratops mannequin through the same call sequence as the other setup
 * classes, with its own rig, clip list and two-part skin list. SetAllReferences must run before
 * GetAllData. GetAllData loads bones, animations and skins through the cached components, then
 * prepares platform, background, light and start position. GetMainInfo writes only static
 * catalogue data.
 */
using UnityEngine;
using UnityEngine.UI;

public class TriceratopsMu : MonoBehaviour
{
    /// <summary>
    /// Null until SetAllReferences assigns them. Before then, any method below that calls through
    /// one fails with a NullReferenceException.
    /// </summary>
    ModelMove mMove; ModelAnimator mAnims; ModelSkins mSkins;
    PlatformControl mPlatform; BackgroundControl mBackground; ModelData mData;

    /// <summary>
    /// Sets the same static fields as the other triceratops entry, but the full-version product
    /// string is the literal "none" instead of a product identifier.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Triceratops", "triceratopsmu", "TriceratopsMu/");
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Model Artist Two", "https://assetstore.unity.com/packages/3d/characters/animals/jp-triceratops-42160?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Fixed sequence: bones, animations and skins, then the camera's platform and background,
    /// light intensity 1.3, and the start position last.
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
    /// Public, unlike the bone and animation loaders, so it can be called outside GetAllData. It
    /// still needs mSkins from SetAllReferences.
    /// </summary>
    public void LoadSkins()
    {
        // The trailing 2 and 12 match the layout below: two skin groups, each of twelve AddSkin1
        // calls.
        mSkins.InitializeSkin1Creation("Skin", "mat_tric_", "img_skin_triceratopsmu_", 2, 12);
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
        mSkins.AddSkin1("common_toon_60");
        mSkins.AddSkin1("common_silhouette");

        // NewSkinObject opens the second group, and in this listing the two lists line up slot by
        // slot. Slot 0 holds common_smooth in both, and slots 2 to 7 pair the six textured skins
        // with "eyes". Slots 8 and 9 pair metallic and gold with common_metallic and common_gold,
        // and the last two slots are identical. An entry added to one list alone shifts every
        // later pairing.
        mSkins.NewSkinObject();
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

    void LoadAnimations()
    {
        // Twenty-nine calls follow. Every name string carries the Tric| prefix, and the last one
        // is labelled Straight Pose.
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Tric|Idle1A", "Idle");
        mAnims.AddAnimation("Tric|Walk", "Walk");
        mAnims.AddAnimation("Tric|Run", "Run");
        mAnims.AddAnimation("Tric|RunAtk1", "Run Attack 1");
        mAnims.AddAnimation("Tric|RunAtk2", "Run Attack 2");
        mAnims.AddAnimation("Tric|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Tric|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Tric|StepAtk1", "Step Attack 1");
        mAnims.AddAnimation("Tric|StepAtk2", "Step Attack 2");
        mAnims.AddAnimation("Tric|Strafe1", "Strafe 1");
        mAnims.AddAnimation("Tric|Strafe2", "Strafe 2");
        mAnims.AddAnimation("Tric|RunGrowl", "Run Growl");
        mAnims.AddAnimation("Tric|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Tric|Idle1B", "Threaten");
        mAnims.AddAnimation("Tric|Idle2A", "Focus");
        mAnims.AddAnimation("Tric|Idle2B", "Ready To Charge");
        mAnims.AddAnimation("Tric|Idle2C", "Shake Head 1");
        mAnims.AddAnimation("Tric|Idle1C", "Shake Head 2");
        mAnims.AddAnimation("Tric|EatA", "Eat 1");
        mAnims.AddAnimation("Tric|EatB", "Eat 2");
        mAnims.AddAnimation("Tric|EatC", "Eat 3");
        mAnims.AddAnimation("Tric|ToSit", "Sit Down");
        mAnims.AddAnimation("Tric|SitIdle", "Idle Sit");
        mAnims.AddAnimation("Tric|SitGrowl", "Sit Growl");
        mAnims.AddAnimation("Tric|Sleep", "Sleep");
        mAnims.AddAnimation("Tric|WalkGrowl", "Walk Growl");
        mAnims.AddAnimation("Tric|Die1", "Die 1");
        mAnims.AddAnimation("Tric|Die2", "Die 2");
        mAnims.AddAnimation("Tric|Tric", "Straight Pose");
    }

    void LoadBones()
    {
        // Bones run from root and pelvis along five spine and four neck bones to the head, jaw,
        // three tongue bones and both eyes. Then come four legs of four bones each and a nine-bone
        // tail. The text argument on calls such as "Spine" or "Tail" marks the first bone of each
        // labelled run.
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(0, 0, "root", "Base", 2, 1, -3);
        mMove.AddBone(0, 1, "pelvis", "Pelvis", -2, -1, -3);
        mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2", -2, -1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 3", -2, -1, -3);
        mMove.AddBone(0, 0, "spine3", "Spine 4", -2, -1, -3);
        mMove.AddBone(0, 0, "spine4", "Spine 5", -2, -1, -3);
        mMove.AddBone(0, 1,  "neck0", "Neck 1", -2, -1, -3, "Neck & Head");
        mMove.AddBone(0, 0, "neck1", "Neck 2", -2, -1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", -2, -1, -3);
        mMove.AddBone(0, 0, "neck3", "Neck 4", -2, -1, -3);
        mMove.AddBone(0, 0, "head", "Head", -1, 2, -3);
        mMove.AddBone(1, 1, "jaw0", "Jaw", 3, -1, -2);
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, -1, -3);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Front Leg");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone(0, 0, "left hand", "Left Wrist", 3, -2, 1);
        mMove.AddBone(0, 1, "left fingers0", "Left Toes", -1, -3, -2);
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
        mMove.AddBone(0, 1, "right toes0", "Right Toes", -1, -3, -2);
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
    /// Takes the model components from the passed mannequin and the platform and background
    /// controls from Camera.main. A missing component leaves its field null, and a null Camera.main
    /// makes the last two lines throw.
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
