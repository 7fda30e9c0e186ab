using UnityEngine;

/// <summary>
/// 	<para>Sets up mannequin data for Parasaurolophus.</para>
/// </summary>
public class ParasaurolophusMu : MonoBehaviour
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
		GlobalInfo.LoadMannequinInfo(2, "Parasaurolophus", "parasaurolophusmu", "ParasaurolophusMu/");

		// Mannequin Tags
		GlobalInfo.mannequinTags = new string[] {
			"bipedal",
			"quadrupedal",
			"herbivore"
		};
		
		// For In App Purchases (IAP) - setup subscriptions and non-consumable purchases here!

		// Full Version
		GlobalInfo.iap_full_version = "none";
		
		// Mannequin Model Credits (don't change any code below!)
		GlobalInfo.CreditInfo(
			"Sample Model Studio",
			"https://assetstore.unity.com/packages/3d/characters/animals/jp-parasaurolophus-48283?aid=YOUR_AFFILIATE_ID"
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
		// This mannequin uses the dinosaur backdrop, like Pachycephalosaurus.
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
		mSkins.InitializeSkin1Creation("Skin", "mat_para_", "img_skin_parasaurolophusmu_", 2, 12);

		// Add Skins (required for displaying skins! Make sure the order matches your images from top-left to bottom-right!)
		mSkins.AddSkin1("common_smooth"); // 1st in top-left corner
		// Each call fills the next cell of the 2 by 12 thumbnail grid, so the order must match the
		// image.
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("1", "Rough A");
		mSkins.AddSkin1("2", "Rough B");
		mSkins.AddSkin1("3", "Rough C");
		mSkins.AddSkin1("4", "Shiny A");
		mSkins.AddSkin1("5", "Shiny B");
		mSkins.AddSkin1("6", "Shiny C");
		mSkins.AddSkin1("metallic"); // Shiny
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_60");
		mSkins.AddSkin1("common_silhouette");
		
		// Overlays
		mSkins.NewSkinObject();
		// Overlay entries pair with the base skins by index, so both lists hold twelve entries.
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
		mSkins.AddSkin1("common_toon_60");
		mSkins.AddSkin1("common_silhouette");
	}

	/// <summary>Adds animations.</summary>
	private void LoadAnimations()
	{
		// Sets up animation storage variables.
		mAnims.InitializeAnimationCreation(0, 0.031f);
		
		// idle
		mAnims.AddAnimation("Para|Idle1A", "Idle");
		// The first string must equal the animator clip name; the second is only the label shown
		// to the user.
		mAnims.AddAnimation("Para|Walk", "Walk");
		mAnims.AddAnimation("Para|WalkGrowl", "Walk Growl");
		mAnims.AddAnimation("Para|Run", "Run");
		mAnims.AddAnimation("Para|RunGrowl", "Run Growl");
		mAnims.AddAnimation("Para|Idle1B", "Call");
		mAnims.AddAnimation("Para|Idle1C", "Hit");
		mAnims.AddAnimation("Para|Idle1D", "Shake Water Off");
		mAnims.AddAnimation("Para|Idle2A", "Stare");
		mAnims.AddAnimation("Para|Idle2B", "Crouch");
		mAnims.AddAnimation("Para|Idle2C", "Rock Out");
		mAnims.AddAnimation("Para|ToRise1", "Stand Up");
		mAnims.AddAnimation("Para|Rise1Idle", "Stand Idle");
		mAnims.AddAnimation("Para|Rise1Growl", "Stand Growl 1");
		mAnims.AddAnimation("Para|Rise2Growl", "Stand Growl 2");
		mAnims.AddAnimation("Para|Step1", "Left Step");
		mAnims.AddAnimation("Para|Step2", "Right Step");
		mAnims.AddAnimation("Para|Strafe1", "Strafe Left");
		mAnims.AddAnimation("Para|Strafe2", "Strafe Right");
		mAnims.AddAnimation("Para|EatA", "Eat 1");
		mAnims.AddAnimation("Para|EatB", "Eat 2");
		mAnims.AddAnimation("Para|EatC", "Eat 3");
		mAnims.AddAnimation("Para|ToSit", "Sit Down");
		mAnims.AddAnimation("Para|SitIdle", "Sit Idle");
		mAnims.AddAnimation("Para|SitGrowl", "Sit Growl");
		mAnims.AddAnimation("Para|Sleep", "Sleep");
		mAnims.AddAnimation("Para|Die1", "Die 1");
		mAnims.AddAnimation("Para|Die2", "Die 2");
		mAnims.AddAnimation("Para|Para", "Straight Pose");
	}

	/// <summary>Adds bone variables so you can move or rotate the mannequin.</summary>
	private void LoadBones()
	{
		// Set the Index Value that Bone is at.
		//			 (Bone Index)
		mMove.InitializeBonesOriginIndexIs(2);
		
		// Add bone variables (basically, bones you can move or rotate).
		//			(Type, isAxisLocked, BoneName, BoneTitle, x sign, y sign, z sign, sectionTitle)
		mMove.AddBone(0, 0, "root", "Base", 2, 1, -3);
		// Pelvis sits directly after root, and its signs are negated relative to root.
		mMove.AddBone(0, 1, "pelvis", "Pelvis", -2, -1, -3);
		mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
		mMove.AddBone(0, 0, "spine1", "Spine 2", -2, -1, -3);
		mMove.AddBone(0, 0, "spine2", "Spine 3", -2, -1, -3);
		mMove.AddBone(0, 0, "spine3", "Spine 4", -2, -1, -3);
		mMove.AddBone(0, 0, "spine4", "Spine 5", -2, -1, -3);
		mMove.AddBone(0, 1, "neck0", "Neck 1", -2, -1, -3, "Neck & Head");
		mMove.AddBone(0, 0, "neck1", "Neck 2", -2, -1, -3);
		mMove.AddBone(0, 0, "neck2", "Neck 3", -2, -1, -3);
		mMove.AddBone(0, 0, "neck3", "Neck 4", -2, -1, -3);
		mMove.AddBone(0, 0, "head", "Head", -1, 2, -3);
		mMove.AddBone(1, 1, "jaw0", "Jaw", 3, -1, -2);
		// The tongue bones use type 1 here, unlike the other two mannequins.
		mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
		mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
		mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);
		mMove.AddBone(0, 1, "left eye", "Left Eye", -2, -1, -3);
		mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
		mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Front Leg");
		mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, -2, 1);
		mMove.AddBone(0, 0, "left hand", "Left Wrist", 3, -2, 1);
		// Front toes have x signs of opposite sign on each side, 1 on the left against -1 on the
		// right, so they mirror each other.
		mMove.AddBone(0, 1, "left fingers0", "Left Toes", 1, -2, -3);
		mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Front Leg");
		mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
		mMove.AddBone(0, 0, "right hand", "Right Wrist", 3, 2, -1);
		mMove.AddBone(0, 1, "right fingers0", "Right Toes", -1, 2, -3);
		mMove.AddBone(0, 1, "left hips", "Left Thigh", 3, 2, -1, "Left Back Leg");
		mMove.AddBone(1, 0, "left leg", "Left Knee", 3, 2, -1);
		// Left ankle uses 3, -2, 1 but the right ankle uses 3, 2, -1, so the two sides differ on
		// the y and z signs.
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
		// The sign set flips from -2, -1, -3 to 2, 1, -3 at the seventh tail bone.
		mMove.AddBone(0, 0, "tail6", "Tail 7", 2, 1, -3);
		mMove.AddBone(0, 0, "tail7", "Tail 8", 2, 1, -3);
		mMove.AddBone(0, 0, "tail8", "Tail 9", 2, 1, -3);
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
