/*
 * Sets up the dachshund mannequin. It records the model's identity in GlobalInfo, fills the
 * model's own components with bones, animation clips and skins, and prepares the shared park
 * scene. GetMainInfo and LoadTitleInfo only write to static state and can run at any time.
 * GetAllData goes through the fields that SetAllReferences fills, so SetAllReferences must run
 * first; otherwise those fields are still null and GetAllData throws NullReferenceException. The
 * class keeps no other state of its own.
 */
using UnityEngine;

public class DogDachshund4T : MonoBehaviour
{
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	/// <summary>
	/// Registers this dog with GlobalInfo: the mannequin id and the resource folder, the tags, the
	/// full-version purchase id and the credit. Each call replaces the tag array rather than adding
	/// to it, so the last dog set up decides the tags.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Dachshund", "dachshund4t", 
			"DogDachshund4T/");
		GlobalInfo.mannequinTags = new string[2] {"quadrupedal", 
			"herbivore"};
		// The same purchase id appears in every dog class shown, so one purchase covers all of
		// them.
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// Fills the components fetched by SetAllReferences. Bones, animations and skins are loaded
	/// before the scene calls; the platform and background both load the park set, the light is set
	/// to 1.3, and all six numeric start-position arguments are zero.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();
		mPlatform.LoadPark();
		mBackground.LoadPark();
		GlobalInfo.DefaultLightIntensity(1.3f);
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
	}

	/// <summary>
	/// These strings are the same across the dog classes, so whichever dog runs this leaves the
	/// same titles in AppData.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}


	private void LoadSkins()
	{
		// The last argument, 14, equals the number of AddSkin1 calls below; this count has matched
		// the list in each dog, so change both together.
		mSkins.InitializeSkin1Creation("Skin", "mat_dachshund_", 
			"img_thumb_skin_dachshund_", 1, 14);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		// A second argument gives a name to use in place of the id; ids given alone are used as
		// they stand.
		mSkins.AddSkin1("normal1", "Normal");
		mSkins.AddSkin1("wet1", "Wet");
		mSkins.AddSkin1("toon1", "Toon");
		mSkins.AddSkin1("unlit1", "Unlit");
		mSkins.AddSkin1("normal2", "Normal 2");
		mSkins.AddSkin1("wet2", "Wet 2");
		mSkins.AddSkin1("toon2", "Toon 2");
		mSkins.AddSkin1("unlit2", "Unlit 2");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	private void LoadAnimations()
	{
		// Clips are added in the order listed. Where a second string is given, it replaces the
		// first for display, and the first is kept exactly as written even where it reads oddly.
		mAnims.InitializeAnimationCreation(0, 0.364f);
		mAnims.AddAnimation("Idle");
		mAnims.AddAnimation("Walk");
		mAnims.AddAnimation("Run");
		mAnims.AddAnimation("Jump");
		mAnims.AddAnimation("Walk BAck", "Walk Back");
		mAnims.AddAnimation("Barking");
		mAnims.AddAnimation("Scratching");
		mAnims.AddAnimation("Eating _", "Eat");
		mAnims.AddAnimation("Sit Down");
		mAnims.AddAnimation("Sitting");
		mAnims.AddAnimation("Stund Up", "Stand Up");
		mAnims.AddAnimation("Go To Lie", "Lie Down");
		mAnims.AddAnimation("Lie", "Lying Down");
		mAnims.AddAnimation("End Lie", "Get Up");
		mAnims.AddAnimation("Go To Sleep");
		mAnims.AddAnimation("Sleeping");
		mAnims.AddAnimation("Wake Up");
		mAnims.AddAnimation("Start To Smell");
		mAnims.AddAnimation("Smell");
		mAnims.AddAnimation("End Smell");
		mAnims.AddAnimation("Start To Poop");
		mAnims.AddAnimation("Poop");
		mAnims.AddAnimation("End Poop");
		mAnims.AddAnimation("Start Pissing", "Start Peeing");
		mAnims.AddAnimation("Pissing", "Peeing");
		mAnims.AddAnimation("End Pissing", "End Peeing");
		mAnims.AddAnimation("Fight Idle", "Fight Ready");
		mAnims.AddAnimation("Attack");
		mAnims.AddAnimation("Hit Right");
		mAnims.AddAnimation("Hit Left");
		mAnims.AddAnimation("Hit Front");
		mAnims.AddAnimation("Hit Back");
		mAnims.AddAnimation("Death", "Death 1");
		mAnims.AddAnimation("Death_01", "Death 2");
	}

	private void LoadBones()
	{
		// Every AddBone call ends in a reordering of 1, 2 and 3, sometimes with one value negated;
		// copy these as they are when adding a bone. The leading 1 marks the jaw and several limb
		// joints.
		mMove.InitializeBonesOriginIndexIs(1);
		mMove.AddBone(0, 0, "spine1_loResSpine1", "Dachshund", 1, 2, 3);
		mMove.AddBone(0, 0, "spine1_loResSpine2", "Spine", 2, 1, 3);
		mMove.AddBone(0, 0, "spine1_loResSpine3", "Shoulder Girdle", 2, 
			1, 3);
		mMove.AddBone(0, 0, "head1_neck", "Neck", 2, 1, 3);
		mMove.AddBone(0, 0, "head1_head", "Head", 3, 2, 1);
		mMove.AddBone(1, 0, "Jaw", "Jaw", 3, 1, 2);
		mMove.AddBone(0, 0, "Ear_L", "Left Ear Base", 1, 2, 3);
		mMove.AddBone(0, 0, "Ear01_L", "Left Ear Tip", 1, 2, 3);
		mMove.AddBone(0, 0, "Ear_R", "Right Ear Base", 1, 2, 3);
		mMove.AddBone(0, 0, "Ear01_R", "Right Ear Tip", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResUpperLeg", "Left Hip", 3, 2, 1);
		mMove.AddBone(1, 0, "leftLeg2_LoResLowerLeg", "Left Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResFoot", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResToe", "Left Toes", 1, 3, 2);
		mMove.AddBone(0, 0, "rightLeg2_LoResUpperLeg", "Right Hip", 3, 
			2, 1);
		mMove.AddBone(1, 0, "rightLeg2_LoResLowerLeg", "Right Knee", 1, 
			2, 3);
		mMove.AddBone(1, 0, "rightLeg2_LoResFoot", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg2_LoResToe", "Right Toes", 1, 3, 2);
		mMove.AddBone(0, 0, "leftLeg1_LoResUpperLeg", "Left Shoulder", 
			1, 2, 3);
		// Here the first of the trailing values is negative, unlike the matching knee bones.
		mMove.AddBone(1, 0, "leftLeg1_LoResLowerLeg", "Left Elbow", -1,
			2, 3);
		// Only this call passes a fourth trailing value.
		mMove.AddBone(1, 0, "leftLeg1_LoResFoot", "Left Wrist", 1, 2, 3, 1);
		mMove.AddBone(0, 0, "leftLeg1_LoResToe", "Left Toes", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResUpperLeg", "Right Shoulder",
			1, 2, 3);
		mMove.AddBone(1, 0, "rightLeg1_LoResLowerLeg", "Right Elbow", -1,
			2, 3);
		mMove.AddBone(1, 0, "rightLeg1_LoResFoot", "Right Wrist", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResToe", "Right Toes", 1, 2, 3);
		mMove.AddBone(0, 0, "tail1_Joint1", "Tail Base", 2, 3, 1);
		mMove.AddBone(0, 0, "tail1_Joint2", "Tail Mid", 2, 3, 1);
		mMove.AddBone(0, 0, "tail1_Joint3", "Tail Tip", 2, 3, 1);
	}

	/// <summary>
	/// Looks up the three model components and ModelData on the mannequin, and the platform and
	/// background controls on Camera.main. GetComponent returns null when a component is missing,
	/// and Camera.main is null when no camera is tagged MainCamera, so either gap shows up later as
	/// a NullReferenceException in GetAllData.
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
