using UnityEngine;

/// <summary>
/// 	<para>Sets up mannequin data for Mosasaurus.</para>
/// </summary>
public class MosasaurusMu : MonoBehaviour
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
	private BackgroundControl mBackground;
	/// <summary>
	/// GetComponent returns null if the mannequin object lacks this component, and the first call
	/// through it then throws.
	/// </summary>
	private ModelData mData;

	#endregion

	#region Mannequin Setup
	
	/// <summary>Sets general info about the mannequin.</summary>
	public void GetMainInfo()
	{
		// Mannequin File Name General Info (don't change any code below!)
		GlobalInfo.LoadMannequinInfo(2, "Mosasaurus", "mosasaurusmu", "MosasaurusMu/");

		// Mannequin Tags
		GlobalInfo.mannequinTags = new string[] {
			"aquatic",
			"carnivore"
		};
		
		// For In App Purchases (IAP) - setup subscriptions and non-consumable purchases here!

		// Full Version
		GlobalInfo.iap_full_version = "com.mivomex.mosasaurusmannequin.fullversion";
		
		// Mannequin Model Credits (don't change any code below!)
		GlobalInfo.CreditInfo(
			"Sample Model Studio",
			"https://assetstore.unity.com/packages/3d/characters/animals/jp-mosasaurus-108022?aid=YOUR_AFFILIATE_ID"
		);
	}
	
	/// <summary>Sets the lighting, animations, settings, etc.</summary>
	public void GetAllData()
	{
		// Add Animations (don't change any code below!)
		LoadBones();
		// Bones are registered before animations and skins; the three loaders touch separate
		// components, so only the fixed sequence here is relied on.
		LoadAnimations();
		LoadSkins();

		// Get Data & Objects (Don't change any code below!)
		mPlatform.LoadDinosaur();
		// The ocean backdrop is only loaded for this aquatic mannequin; the other two load the
		// dinosaur backdrop.
		mBackground.LoadOcean();

		// Light Intensity Preset (Intensity, x, y, z) [Rounded to 2 Decimal Places]
		GlobalInfo.DefaultLightIntensity(1.3f);
		
		// Custom Settings
		mData.SetRelativeStartPosition(-0.15f, 0.64f, 0f, true);
	}
	
	/// <summary>Set up skins and overlays here!</summary>
	public void LoadSkins()
	{
		// Skin Setup
		//									(skin, mats, img, cols, rows)
		mSkins.InitializeSkin1Creation("Skin", "mat_mosasaurusmu_", "img_skin_mosasaurusmu_", 2, 12);

		// Add Skins (required for displaying skins! Make sure the order matches your images from top-left to bottom-right!)
		mSkins.AddSkin1("common_smooth"); // 1st in top-left corner
		// Each AddSkin1 call takes the next cell of the 2 by 12 image grid, left to right and then
		// down, so inserting or removing a call shifts every later skin onto the wrong picture.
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
		// NewSkinObject starts a second skin list; these twelve entries pair one to one with the
		// twelve base skins above by position.
		mSkins.AddSkin1("common_smooth"); // 1st skin in row 1 (the top) for this overlay file
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("eyes"); // this eyes texture goes here for the first overlay (the eyes)
		mSkins.AddSkin1("eyes"); // 2nd eyes texture goes here for the 2nd overlay (the eyes)
		// The six "eyes" entries line up with the six numbered Rough and Shiny skins above, so
		// those skins get the eye overlay.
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
		mAnims.InitializeAnimationCreation(0, 0.1f);
		
		// idle
		mAnims.AddAnimation("Mosa|IdleA", "Idle");
		// The first string must match the clip name in the model's animator exactly; the second is
		// only the label shown to the user.
		mAnims.AddAnimation("Mosa|Swim", "Swim");
		mAnims.AddAnimation("Mosa|SwimFast", "Swim Fast");
		mAnims.AddAnimation("Mosa|SwimGlide", "Swim Glide");
		mAnims.AddAnimation("Mosa|SwimGrowl", "Swim Growl");
		mAnims.AddAnimation("Mosa|SwimAtk", "Swim Attack");
		mAnims.AddAnimation("Mosa|SwimFastGrowl", "Swim Fast Growl");
		mAnims.AddAnimation("Mosa|SwimFastAtk", "Swim Fast Attack");
		mAnims.AddAnimation("Mosa|Eat", "Eat");
		mAnims.AddAnimation("Mosa|IdleB", "Idle 2");
		mAnims.AddAnimation("Mosa|IdleC", "Idle 3");
		mAnims.AddAnimation("Mosa|Die", "Die");
		mAnims.AddAnimation("Mosa|DieOnGround", "Die On Ground");
		mAnims.AddAnimation("Mosa|Mosa", "Straight Pose");
	}

	/// <summary>Adds bone variables so you can move or rotate the mannequin.</summary>
	private void LoadBones()
	{
		// Set the Index Value that Bone is at.
		//			 (Bone Index)
		mMove.InitializeBonesOriginIndexIs(3);
		
		// Add bone variables (basically, bones you can move or rotate).
		//			(Type, isAxisLocked, BoneName, BoneTitle, x sign, y sign, z sign, sectionTitle)
		mMove.AddBone(0, 0, "root", "Mosasaurus", 2, 1, 3);
		// Bones with isAxisLocked set to 1 here also carry a section title, so each one opens a
		// new group in the bone list.
		mMove.AddBone(0, 1, "pelvis", "Hips", 2, 1, -3, "Tail Base");
		mMove.AddBone(0, 0, "tail0", "Tail 1", 2, 1, -3);
		mMove.AddBone(0, 0, "tail1", "Tail 2", 2, 1, -3);
		mMove.AddBone(0, 0, "tail2", "Tail 3", 2, 1, -3);
		mMove.AddBone(0, 0, "tail3", "Tail 4", 2, 1, -3);
		mMove.AddBone(0, 1, "tail4", "Tail 5", 2, 1, -3, "Tail End");
		mMove.AddBone(0, 0, "tail5", "Tail 6", 2, 1, -3);
		mMove.AddBone(0, 0, "tail6", "Tail 7", 2, 1, -3);
		mMove.AddBone(0, 0, "tail7", "Tail 8", 2, 1, -3);
		mMove.AddBone(0, 0, "tail8", "Tail 9", 2, 1, -3);
		mMove.AddBone(0, 0, "tail9", "Tail Fin", 1, -2, -3);
		mMove.AddBone(0, 1, "spine0", "Spine 1", -2, -1, -3, "Spine");
		mMove.AddBone(0, 0, "spine1", "Spine 2", -2, -1, -3);
		mMove.AddBone(0, 0, "spine2", "Spine 3", -2, -1, -3);
		mMove.AddBone(0, 0, "spine3", "Spine 4", -2, -1, -3);
		mMove.AddBone(0, 0, "spine4", "Spine 5", -2, -1, -3);
		mMove.AddBone(0, 1, "neck0", "Neck 1", -2, -1, -3, "Head & Neck");
		mMove.AddBone(0, 0, "neck1", "Neck 2", -2, -1, -3);
		mMove.AddBone(0, 0, "neck2", "Neck 3", -2, -1, -3);
		// A sign's magnitude picks the axis (1, 2 or 3) and its sign flips direction, so 3, -1, -2
		// maps x to z, y to negative x and z to negative y.
		mMove.AddBone(0, 0, "head", "Head", 3, -1, -2);
		// The jaw is the only bone here with type 1.
		mMove.AddBone(1, 1, "jaw0", "Bottom Jaw", 3, -1, -2);
		mMove.AddBone(0, 1, "tongue0", "Tongue Base", -2, -1, -3, "Tongue");
		mMove.AddBone(0, 0, "tongue1", "Tongue 1", 3, -1, -2);
		mMove.AddBone(0, 0, "tongue2", "Tongue 2", 3, -1, -2);
		mMove.AddBone(0, 0, "tongue3", "Tongue 3", 3, -1, -2);
		mMove.AddBone(0, 1, "left eye", "Left Eye", -2, -1, -3);
		mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
		mMove.AddBone(0, 1, "left arm0", "Left Fin Base", -2, -1, -3, "Left Fin");
		mMove.AddBone(0, 0, "left arm1", "Left Fin Mid", 3, -1, -2);
		mMove.AddBone(0, 0, "left hand0", "Left Fin Tip", 3, -1, -2);
		mMove.AddBone(0, 1, "right arm0", "Right Fin Base", 2, 1, -3, "Right Fin");
		// The right fin reverses the x sign of the left fin, -3 against 3, so the two sides rotate
		// as mirror images.
		mMove.AddBone(0, 0, "right arm1", "Right Fin Mid", -3, 1, -2);
		mMove.AddBone(0, 0, "right hand0", "Right Fin Tip", -3, 1, -2);
		mMove.AddBone(0, 1, "left hips", "Back Left Fin Base", -2, -1, -3, "Back Left Fin");
		mMove.AddBone(0, 0, "left leg", "Back Left Fin Mid", 3, -1, -2);
		mMove.AddBone(0, 0, "left foot0", "Back Left Fin Tip", 3, -1, -2);
		mMove.AddBone(0, 1, "right hips", "Back Right Fin Base", 2, 1, -3, "Back Right Fin");
		mMove.AddBone(0, 0, "right leg", "Back Right Fin Mid", 3, -1, -2);
		mMove.AddBone(0, 0, "right foot0", "Back Right Fin Tip", 3, -1, -2);
	}

	/// <summary>Change app titles here!</summary>
	public void LoadTitleInfo()
	{
		// Titles
		AppData.appData.appTitle = "Mosasaurus Mannequin";
		// These strings replace the app-wide titles, so whichever mannequin runs LoadTitleInfo
		// last sets what is shown.
		AppData.appData.appSubTitle = "Adjustable 3D Mosasaurus for Artists.";
		// This prompt string is shown to the user exactly as written.
		AppData.appData.appSelectMannequinTitle = "Choose an Mosasaurus!";
	}
	
	#endregion
	
	#region Misc Functions
	
	/// <summary>Sets said parameters to variables to this script.</summary>
	public void SetAllReferences(GameObject mann)
	{
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		// Camera.main finds the camera tagged MainCamera; if none is tagged it returns null and
		// these two lines throw.
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}

	#endregion
}
