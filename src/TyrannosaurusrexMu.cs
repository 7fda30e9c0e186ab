/*
 * Describes one Tyrannosaurus rex mannequin to the rest of the app. GetMainInfo writes its
 * identity, tags, purchase setting and credit into static GlobalInfo members. GetAllData fills the
 * mannequin's components with bones, animations and skins, then calls LoadDinosaur on the camera's
 * platform and background controls. SetAllReferences has to run first, because every loader reads
 * the fields it assigns, and those fields stay null until then.
 */
using UnityEngine;

public class TyrannosaurusrexMu : MonoBehaviour
{
    /// <summary>
    /// The movement, animation, skin and data components are cached from the mannequin object
    /// passed to SetAllReferences. The platform and background controls are cached from the main
    /// camera.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;


	private ModelData mData;

    /// <summary>
    /// Touches only static GlobalInfo members and no instance field, so unlike the other methods it
    /// does not depend on SetAllReferences having run.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Tyrannosaurus rex", "tyrannosaurusrexmu","TyrannosaurusrexMu/");
        GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };
		GlobalInfo.iap_full_version="none";
        GlobalInfo.CreditInfo("Asset Author One", "https://assetstore.unity.com/packages/3d/characters/animals/jp-tyrannosaurus-rex-42156?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Each step dereferences a cached field. A NullReferenceException follows if SetAllReferences
    /// has not run, or if GetComponent found no such component. The mannequin-side loads run first,
    /// then the camera-side LoadDinosaur calls, then the light intensity (1.3) and the ModelData
    /// start position.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f);
		mData.SetRelativeStartPosition(0,0,0,true,0,0,0);


    }
    /// <summary>
    /// The last two arguments, 2 and 12, match the layout below: two groups of twelve AddSkin1
    /// calls, separated by NewSkinObject. This method is public but still needs mSkins set.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_rex_", "img_skin_tyrannosaurusrexmu_", 2, 12);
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
        // Closes the first group of twelve entries; the calls after it form the second group.
        mSkins.NewSkinObject();

        // The second group also has twelve calls, and they line up by position with the first. The
        // six numbered skins face the six "eyes" entries, and metallic and gold face
        // common_metallic and common_gold.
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
    /// InitializeAnimationCreation is called once before the 27 AddAnimation calls. Each call pairs
    /// a "Rex|" string with a shorter label.
    /// </summary>
    void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Rex|Idle1A", "Idle");
        mAnims.AddAnimation("Rex|Walk", "Walk");
        mAnims.AddAnimation("Rex|WalkGrowl", "Walking Roar");
        mAnims.AddAnimation("Rex|WalkAtk1", "Walk Attack 1");
        mAnims.AddAnimation("Rex|WalkAtk2", "Walk Attack 2");
        mAnims.AddAnimation("Rex|Idle2C", "Roar");
        mAnims.AddAnimation("Rex|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Rex|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Rex|Idle1B", "Threaten");
        mAnims.AddAnimation("Rex|Idle1C", "Sniff");
        mAnims.AddAnimation("Rex|Idle2A", "Look");
        mAnims.AddAnimation("Rex|Idle2B", "Scratch Neck");
        mAnims.AddAnimation("Rex|Idle2D", "Shake Head");
        mAnims.AddAnimation("Rex|Step1", "Left Step");
        mAnims.AddAnimation("Rex|Step2", "Right Step");
        mAnims.AddAnimation("Rex|StepAtk1", "Step Attack 1");
        mAnims.AddAnimation("Rex|StepAtk2", "Step Attack 2");
        mAnims.AddAnimation("Rex|Strafe1", "Strafe Left");
        mAnims.AddAnimation("Rex|Strafe2", "Strafe Right");
        mAnims.AddAnimation("Rex|EatA", "Eat 1");
        mAnims.AddAnimation("Rex|EatB", "Eat 2");
        mAnims.AddAnimation("Rex|EatC", "Eat 3");
        mAnims.AddAnimation("Rex|ToSleep", "Go to Sleep");
        mAnims.AddAnimation("Rex|Sleep", "Sleep");
        mAnims.AddAnimation("Rex|Die1", "Die 1");
		mAnims.AddAnimation("Rex|Die2", "Die 2");
		mAnims.AddAnimation("Rex|Rex", "Straight Pose");
    }

    /// <summary>
    /// Bones are registered on mMove in call order after InitializeBonesOriginIndexIs(2). A
    /// trailing group label appears only on calls whose second argument is 1. Some calls with 1
    /// pass no label: the eyes, gums0 and jaw0.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);

        mMove.AddBone(0, 0, "root", "Pelvis", 2, 1, -3);

        mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 3", 2, 1, -3);
        mMove.AddBone(0, 0, "spine3", "Shoulders", 2, 1, -3);

        mMove.AddBone(0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
        mMove.AddBone(0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone(0, 0, "head", "Head", 1, -2, -3);
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        
        mMove.AddBone(0, 1, "gums0", "Top Lip", -3, 1, -2);
        mMove.AddBone(1, 1, "jaw0", "Jaw", -3, 1, -2);
        
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);

        mMove.AddBone(0, 1, "left arm0", "Left Clavical", 3, 2, -1, "Left Arm");
        mMove.AddBone(0, 0, "left arm1", "Left Shoulder", 3, 2, -1);
        mMove.AddBone(0, 0, "left arm2", "Left Forearm", -1, 2, -3);
        
        mMove.AddBone(0, 1, "right arm0", "Right Clavical", 3, 2, -1, "Right Arm");
        mMove.AddBone(0, 0, "right arm1", "Right Shoulder", 3, 2, -1);
        mMove.AddBone(0, 0, "right arm2", "Right Forearm", -1, 2, -3);
        
        mMove.AddBone(0, 1, "tail0", "Hips 2", -2, -1, -3, "Spine Base");
        mMove.AddBone(0, 0, "tail1", "Hips 1", -2, -1, -3);
        
        mMove.AddBone(0, 1, "left hips", "Left Hip", 3, 2, -1, "Left Leg");
        mMove.AddBone(1, 0, "left leg", "Left Knee", 3, 2, -1);
        mMove.AddBone(0, 0, "left foot0", "Left Ankle", 3, 2, -1);
        mMove.AddBone(1, 0, "left foot1", "Left Foot", -1, -3, -2);
        // The same "Toes" group label is passed again for the right foot below.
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
        
        // The last seven tail bones get an empty display string, unlike every bone above. They are
        // split into groups labelled "Tail Base" and "Tail End".
        mMove.AddBone(0, 1, "tail2", "", -2, -1, -3, "Tail Base");
        mMove.AddBone(0, 0, "tail3", "", -2, -1, -3);
        mMove.AddBone(0, 0, "tail4", "", -2, -1, -3);
        mMove.AddBone(0, 1, "tail5", "", -2, -1, -3, "Tail End");
        mMove.AddBone(0, 0, "tail6", "", -2, -1, -3);
        mMove.AddBone(0, 0, "tail7", "", -2, -1, -3);
        mMove.AddBone(0, 0, "tail8", "", -2, -1, -3);




    }

	/// <summary>
	/// Must run before GetAllData or LoadSkins. Camera.main resolves to a camera tagged MainCamera
	/// and is null when none exists. GetComponent returns null when the mannequin lacks the
	/// component.
	/// </summary>
	public void SetAllReferences(GameObject mann)
	{
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
