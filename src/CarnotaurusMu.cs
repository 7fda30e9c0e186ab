/*
 * Supplies the setup data for one bipedal mannequin. GetMainInfo fills the static GlobalInfo with
 * the model's name, folder, tags and credit. GetAllData feeds bones, clips and skins to the
 * mannequin's components and then triggers the camera's platform and background loads, the default
 * light and the start position. The component fields are empty until SetAllReferences runs, so
 * that call has to come before GetAllData.
 */
using UnityEngine;

public class CarnotaurusMu : MonoBehaviour
{
    /// <summary>
    /// These cached components belong to the mannequin object and are set only in SetAllReferences.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;

    /// <summary>
    /// Two controls sit on the main camera, and ModelData sits on the mannequin.
    /// </summary>
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    /// <summary>
    /// Uses only static state, so it can run before the references are cached. The tag array is
    /// replaced as a whole.
    /// </summary>
    public void GetMainInfo()
    {
        // The folder argument ends in a slash and matches the class name, and the lowercase
        // identifier matches it too.
        GlobalInfo.LoadMannequinInfo(2, "Carnotaurus", "carnotaurusmu", "CarnotaurusMu/");

        GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };

        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/jp-carnotaurus-65356?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// The order is bones, animations, skins, camera-side loads, light, start position. Any call
    /// here made before SetAllReferences fails at once on a null field.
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
    /// Two groups of 12 keys, matching the 2 and 12 given to the initializer, with NewSkinObject
    /// starting the second group. A key at a given position in one group sits opposite the key at
    /// that position in the other; for example, metallic at position 9 faces common_metallic.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_carn_", "img_skin_carnotaurusmu_", 2, 12);
        // Eight keys share this line: the first two have no label, and the six numbered ones each
        // carry a label.
        mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("mannequin"); mSkins.AddSkin1("1", "Rough A"); mSkins.AddSkin1("2", "Rough B"); mSkins.AddSkin1("3", "Rough C"); mSkins.AddSkin1("4", "Shiny A"); mSkins.AddSkin1("5", "Shiny B"); mSkins.AddSkin1("6", "Shiny C");
        mSkins.AddSkin1("metallic"); mSkins.AddSkin1("gold"); mSkins.AddSkin1("common_toon_60"); mSkins.AddSkin1("common_silhouette");

        // Positions 1 and 2 of this group repeat common_smooth, and positions 3 to 8 are all eyes.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("common_metallic"); mSkins.AddSkin1("common_gold"); mSkins.AddSkin1("common_toon_60"); mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Twenty-seven clips, each given as an identifier prefixed with the model name and a bar,
    /// followed by its label. Labels do not follow the clip names: Idle1B is Threaten and Idle2C is
    /// Roar.
    /// </summary>
    void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Carn|Idle1A", "Idle");
        mAnims.AddAnimation("Carn|Idle1B", "Threaten");
        mAnims.AddAnimation("Carn|Idle1C", "Sniff");
        mAnims.AddAnimation("Carn|Idle2A", "Look Around");
        mAnims.AddAnimation("Carn|Idle2B", "Scratch Neck");
        mAnims.AddAnimation("Carn|Idle2C", "Roar");
        mAnims.AddAnimation("Carn|Idle2D", "Shake Head");
        mAnims.AddAnimation("Carn|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Carn|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Carn|Walk", "Walk");
        mAnims.AddAnimation("Carn|WalkAtk1", "Walk Attack 1");
        mAnims.AddAnimation("Carn|WalkAtk2", "Walk Attack 2");
        mAnims.AddAnimation("Carn|WalkGrowl", "Walking Roar");
        mAnims.AddAnimation("Carn|Step1", "Left Step");
        mAnims.AddAnimation("Carn|Step2", "Right Step");
        mAnims.AddAnimation("Carn|StepAtk1", "Step Attack 1");
        mAnims.AddAnimation("Carn|StepAtk2", "Step Attack 2");
        mAnims.AddAnimation("Carn|Strafe1", "Strafe Left");
        mAnims.AddAnimation("Carn|Strafe2", "Strafe Right");
        mAnims.AddAnimation("Carn|EatA", "Eat 1");
        mAnims.AddAnimation("Carn|EatB", "Eat 2");
        mAnims.AddAnimation("Carn|EatC", "Eat 3");
        mAnims.AddAnimation("Carn|ToSleep", "Go to Sleep");
        mAnims.AddAnimation("Carn|Sleep", "Sleep");
        mAnims.AddAnimation("Carn|Die1", "Die 1");
        mAnims.AddAnimation("Carn|Die2", "Die 2");
        mAnims.AddAnimation("Carn|Carn", "Straight Pose");
    }

    /// <summary>
    /// The bone name and the label differ in ways the code keeps as written: root is labelled
    /// Pelvis and spine0 is Spine 3. Every signed triple uses 1, 2 and 3 once. A group name is
    /// passed only when the second flag is 1.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(0, 0, "root", "Pelvis", 2, 1, -3);
        mMove.AddBone(0, 1, "spine0", "Spine 3", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 4", 2, 1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 5", 2, 1, -3);
        mMove.AddBone(0, 0, "spine3", "Shoulders", 2, 1, -3);
        mMove.AddBone(0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
        mMove.AddBone(0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone(0, 0, "head", "Head", 1, -2, -3);
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        // Top Lip sets only the second flag, while the jaw after it sets both flags.
        mMove.AddBone(0, 1, "gums0", "Top Lip", -3, 1, -2);
        mMove.AddBone(1, 1, "jaw0", "Jaw", -3, 1, -2);
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, 2, -1, "Left Arm");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, 2, -1);
        mMove.AddBone(0, 0, "left arm2", "Left Wrist", 3, 2, -1);
        mMove.AddBone(0, 1, "left hand", "Left Fingers", 1, 3, -2);
        mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
        mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone(0, 0, "right arm2", "Right Wrist", 3, 2, -1);
        mMove.AddBone(0, 1, "right hand", "Right Fingers", 3, 1, 2);
        // The first two tail bones are labelled as hips and grouped under Spine Base, so the group
        // labelled Tail Base starts at tail2.
        mMove.AddBone(0, 1, "tail0", "Hip 1", -2, -1, -3, "Spine Base");
        mMove.AddBone(0, 0, "tail1", "Hip 2", -2, -1, -3);
        // In each leg, the knee, the foot and the three toes set the first flag. The thigh and the
        // ankle leave it at 0.
        mMove.AddBone(0, 1, "left hips", "Left Hip", 3, 2, -1, "Left Leg");
        mMove.AddBone(1, 0, "left leg", "Left Knee", 3, 2, -1);
        mMove.AddBone(0, 0, "left foot0", "Left Ankle", 3, 2, -1);
        mMove.AddBone(1, 0, "left foot1", "Left Foot", -1, -3, -2);
        // Left and right toes share the group name Toes and the labels Inner, Mid and Outer Toe;
        // only the bone names tell the two sides apart.
        mMove.AddBone(1, 1, "left toe0", "Inner Toe", 2, -3, -1, "Toes");
        mMove.AddBone(1, 0, "left toe2", "Mid Toe", 2, 1, -3);
        mMove.AddBone(1, 0, "left toe4", "Outer Toe", 2, -3, -1);
        mMove.AddBone(0, 1, "right hips", "Right Hip", 3, 2, -1, "Right Leg");
        mMove.AddBone(1, 0, "right leg", "Right Knee", 3, 2, -1);
        mMove.AddBone(0, 0, "right foot0", "Right Ankle", 3, 2, -1);
        mMove.AddBone(1, 0, "right foot1", "Right Foot", -1, -3, -2);
        mMove.AddBone(1, 1, "right toe0", "Inner Toe", 2, -3, -1, "Toes");
        mMove.AddBone(1, 0, "right toe2", "Mid Toe", 2, 1, -3);
        mMove.AddBone(1, 0, "right toe4", "Outer Toe", 2, -3, -1);
        mMove.AddBone(0, 1, "tail2", "Tail 1", -2, -1, -3, "Tail Base");
        mMove.AddBone(0, 0, "tail3", "Tail 2", -2, -1, -3);
        mMove.AddBone(0, 0, "tail4", "Tail 3", -2, -1, -3);
        // The tail divides into two groups, tail2 to tail4 and tail5 to tail8.
        mMove.AddBone(0, 1, "tail5", "Tail 4", -2, -1, -3, "Tail End");
        mMove.AddBone(0, 0, "tail6", "Tail 5", -2, -1, -3);
        mMove.AddBone(0, 0, "tail7", "Tail 6", -2, -1, -3);
        mMove.AddBone(0, 0, "tail8", "Tail 7", -2, -1, -3);
    }

    /// <summary>
    /// A missing component leaves its field null instead of throwing here, so the failure shows up
    /// later in GetAllData. If Camera.main is null, the two camera lines throw straight away.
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
