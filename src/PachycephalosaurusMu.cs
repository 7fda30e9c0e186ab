using UnityEngine;

/// <summary>
/// 	<para>Sets up mannequin data for Pachycephalosaurus.</para>
/// </summary>
public class PachycephalosaurusMu : MonoBehaviour
{
	#region Variables

	// Components
	private ModelMove mMove;
	/// <summary>
	/// All six references stay null until SetAllReferences runs, so it must be called before
	/// GetAllData or LoadSkins.
	/// </summary>
	private ModelAnimator mAnims;
	private ModelSkins mSkins;

	// Scripts
	private PlatformControl mPlatform;
	/// <summary>
	/// PlatformControl and BackgroundControl are read from the main camera, not from the mannequin
	/// object.
	/// </summary>
	private BackgroundControl mBackground;
	private ModelData mData;

	#endregion

	#region Mannequin Setup
	
	/// <summary>Sets general info about the mannequin.</summary>
	public void GetMainInfo()
	{
		// Mannequin File Name General Info (don't change any code below!)
		GlobalInfo.LoadMannequinInfo(2, "Pachycephalosaurus", "pachycephalosaurusmu", "PachycephalosaurusMu/");

		// Mannequin Tags
		GlobalInfo.mannequinTags = new string[] {
			"bipedal",
			"herbivore"
		};
		
		// For In App Purchases (IAP) - setup subscriptions and non-consumable purchases here!

		// Full Version
		GlobalInfo.iap_full_version = "none";
		
		// Mannequin Model Credits (don't change any code below!)
		GlobalInfo.CreditInfo(
			"Sample Model Studio",
			"https://assetstore.unity.com/packages/3d/characters/animals/jp-pachycephalosaurus-55777?aid=YOUR_AFFILIATE_ID"
		);
	}

	/// <summary>Sets the lighting, animations, settings, etc.</summary>
	public void GetAllData()
	{
		// Add Animations (don't change any code below!)
		LoadBones();
		// Bones are registered before animations and skins; keep this order when adding setup
		// steps.
		LoadAnimations();
		LoadSkins();

		// Get Data & Objects (Don't change any code below!)
		mPlatform.LoadDinosaur();
		// This mannequin uses the dinosaur backdrop rather than the ocean one.
		mBackground.LoadDinosaur();

		// Light Intensity Preset (Intensity, x, y, z) [Rounded to 2 Decimal Places]
		GlobalInfo.DefaultLightIntensity(1.3f);
		
		// Custom Settings
		mData.SetRelativeStartPosition(0f, 0f, 0f, true);
	}
	
	/// <summary>Set up skins and overlays here!</summary>
	public void LoadSkins()
	{
		// Skin Setup
		//									(skin, mats, img, cols, rows)
		mSkins.InitializeSkin1Creation("Skin", "mat_pachy_", "img_skin_pachycephalosaurusmu_", 2, 12);

		// Add Skins (required for displaying skins! Make sure the order matches your images from top-left to bottom-right!)
		mSkins.AddSkin1("common_smooth"); // 1st in top-left corner
		// Grid position decides which thumbnail each skin shows: two columns by twelve rows,
		// filled left to right and top to bottom.
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("1", "Rough A");
		mSkins.AddSkin1("2", "Rough B");
		mSkins.AddSkin1("3", "Rough C");
		mSkins.AddSkin1("4", "Shiny A");
		mSkins.AddSkin1("5", "Shiny B");
		mSkins.AddSkin1("6", "Shiny C");
		mSkins.AddSkin1("metallic"); // Shiny
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_35");
		mSkins.AddSkin1("common_silhouette");
		
		// Overlays
		mSkins.NewSkinObject();
		// This second list must keep the same count and order as the twelve base skins, because
		// overlays are matched by index.
		mSkins.AddSkin1("common_smooth"); // 1st skin in row 1 (the top) for this overlay file
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("eyes"); // this eyes texture goes here for the first overlay (the eyes)
		mSkins.AddSkin1("eyes"); // 2nd eyes texture goes here for the 2nd overlay (the eyes)
		mSkins.AddSkin1("eyes");
		mSkins.AddSkin1("eyes");
		mSkins.AddSkin1("eyes");
		mSkins.AddSkin1("eyes");
		mSkins.AddSkin1("common_metallic"); // 1st skin in row 3
		mSkins.AddSkin1("common_gold");
		// This toon entry must use the same number as the base toon skin above, 35 here against 60
		// in the other mannequins.
		mSkins.AddSkin1("common_toon_35");
		mSkins.AddSkin1("common_silhouette");
	}

	/// <summary>Adds animations.</summary>
	private void LoadAnimations()
	{
		// Sets up animation storage variables.
		mAnims.InitializeAnimationCreation(0, 0.031f);
		
		// idle
		mAnims.AddAnimation("Pachy|IdleA", "Idle");
		// The clip key prefix must match the animator clip names in this model exactly.
		mAnims.AddAnimation("Pachy|Walk", "Walk");
		mAnims.AddAnimation("Pachy|WalkGrowl", "Walking Roar");
		mAnims.AddAnimation("Pachy|IdleAtk", "Head Butt");
		mAnims.AddAnimation("Pachy|Run", "Run");
		mAnims.AddAnimation("Pachy|RunAtk", "Run Head Butt");
		mAnims.AddAnimation("Pachy|RunGrowl", "Run Growl");
		mAnims.AddAnimation("Pachy|IdleB", "Threaten");
		mAnims.AddAnimation("Pachy|IdleC", "Shake Head");
		mAnims.AddAnimation("Pachy|IdleD", "Get Hit");
		mAnims.AddAnimation("Pachy|Strafe", "Strafe");
		mAnims.AddAnimation("Pachy|EatA", "Eat 1");
		mAnims.AddAnimation("Pachy|EatB", "Eat 2");
		mAnims.AddAnimation("Pachy|EatC", "Eat 3");
		mAnims.AddAnimation("Pachy|ToSleep", "Go to Sleep");
		mAnims.AddAnimation("Pachy|Sleep", "Sleep");
		mAnims.AddAnimation("Pachy|Die", "Die");
		mAnims.AddAnimation("Pachy|Pachy", "Straight Pose");
	}

	/// <summary>Adds bone variables so you can move or rotate the mannequin.</summary>
	private void LoadBones()
	{
		// Set the Index Value that Bone is at.
		//			 (Bone Index)
		mMove.InitializeBonesOriginIndexIs(2);
		
		// Add bone variables (basically, bones you can move or rotate).
		//			(Type, isAxisLocked, BoneName, BoneTitle, x sign, y sign, z sign, sectionTitle)
		mMove.AddBone(0, 0, "root", "", 2, 1, -3);
		// A nonzero isAxisLocked together with a section title starts a new group in the bone
		// list.
		mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
		mMove.AddBone(0, 0, "spine1", "Spine 2", 2, 1, -3);
		mMove.AddBone(0, 0, "spine2", "Spine 3", 2, 1, -3);
		mMove.AddBone(0, 0, "spine3", "Spine 4", 2, 1, -3);
		mMove.AddBone(0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
		mMove.AddBone(0, 0, "neck1", "Neck 2", 2, 1, -3);
		mMove.AddBone(0, 0, "neck2", "Neck 3", 2, 1, -3);
		mMove.AddBone(0, 0, "head", "Head", 2, 1, -3);
		// The left eye uses -2, 3, -1 while the right eye uses 2, 1, -3, so the two eyes are not
		// plain mirrors of each other.
		mMove.AddBone(0, 1, "left eye", "Left Eye", -2, 3, -1);
		mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
		mMove.AddBone(1, 1, "jaw0", "Jaw", 3, 1, 2);
		mMove.AddBone(0, 1, "tongue0", "Tongue 1", 2, 1, -3);
		mMove.AddBone(0, 0, "tongue1", "Tongue 2", 2, 1, -3);
		mMove.AddBone(0, 0, "tongue2", "Tongue 3", 2, 1, -3);
		mMove.AddBone(0, 0, "tongue3", "Tongue 4", 2, 1, -3);
		mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, 2, -1, "Left Arm");
		// Type 1 is set on the elbows, knees, toes and jaw.
		mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, 2, -1);
		mMove.AddBone(0, 0, "left arm2", "Left Wrist", 3, 2, -1);
		mMove.AddBone(0, 0, "left hand", "Left Hand", 3, 2, -1);
		mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
		mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
		mMove.AddBone(0, 0, "right arm2", "Right Wrist", 3, 2, -1);
		mMove.AddBone(0, 0, "right hand", "Right Hand", 3, 2, -1);
		// The first two tail bones are grouped under Hips and the rest under Tail, so "Tail 1" and
		// "Tail 2" are used as titles twice.
		mMove.AddBone(0, 1, "tail0", "Tail 1", -2, -1, -3, "Hips");
		mMove.AddBone(0, 0, "tail1", "Tail 2", -2, -1, -3);
		mMove.AddBone(0, 1, "left hips", "Left Hip", 3, 2, -1);
		mMove.AddBone(1, 0, "left leg", "Left Knee", 3, 2, -1);
		mMove.AddBone(0, 0, "left foot0", "Left Ankle", 3, 2, -1);
		mMove.AddBone(0, 0, "left foot1", "Left Foot", -1, 2, -3);
		// Both feet reuse the titles "Inner Toe", "Middle Toe" and "Outer Toe", so only the
		// section heading tells the two sides apart.
		mMove.AddBone(1, 1, "left toe0", "Inner Toe", 2, -3, -1);
		mMove.AddBone(1, 0, "left toe2", "Middle Toe", 2, 1, -3);
		mMove.AddBone(1, 0, "left toe4", "Outer Toe", 2, -3, -1);
		mMove.AddBone(0, 1, "right hips", "Right Hip", 3, 2, -1);
		mMove.AddBone(1, 0, "right leg", "Right Knee", 3, 2, -1);
		mMove.AddBone(0, 0, "right foot0", "Right Ankle", 3, 2, -1);
		mMove.AddBone(0, 0, "right foot1", "Right Foot", -1, 2, -3);
		mMove.AddBone(1, 1, "right toe0", "Inner Toe", 2, -3, -1);
		mMove.AddBone(1, 0, "right toe2", "Middle Toe", 2, 1, -3);
		mMove.AddBone(1, 0, "right toe4", "Outer Toe", 2, -3, -1);
		mMove.AddBone(0, 1, "tail2", "Tail 1", -2, -1, -3, "Tail");
		mMove.AddBone(0, 0, "tail3", "Tail 2", -2, -1, -3);
		mMove.AddBone(0, 0, "tail4", "Tail 3", -2, -1, -3);
		mMove.AddBone(0, 0, "tail5", "Tail 4", -2, -1, -3);
		mMove.AddBone(0, 0, "tail6", "Tail 5", -2, -1, -3);
		mMove.AddBone(0, 0, "tail7", "Tail 6", -2, -1, -3);
		mMove.AddBone(0, 0, "tail8", "Tail 7", -2, -1, -3);
	}

	#endregion
	
	#region Misc Functions
	
	/// <summary>Sets said parameters to variables to this script.</summary>
	public void SetAllReferences(GameObject mann)
	{
		// GetComponent returns null if the mannequin object lacks this component.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		// Camera.main returns null when no camera is tagged MainCamera.
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}

	#endregion
}
