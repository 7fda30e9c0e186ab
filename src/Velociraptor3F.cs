/*
 * Loads one raptor model into the mannequin app. GetMainInfo and LoadTitleInfo write identity,
 * tag, purchase, credit and title strings into static GlobalInfo and AppData.appData. GetAllData
 * registers bones, animation clips and skins on components of the model object, then prepares the
 * camera's platform and background. SetAllReferences fills the private fields that GetAllData and
 * LoadSkins read, so it must run before them or they throw NullReferenceException.
 */
using UnityEngine;

public class Velociraptor3F : MonoBehaviour {

	/// <summary>
	/// Component references stay null until SetAllReferences fills them. The first four come from
	/// the model object; mPlatform and mBackground come from the main camera.
	/// </summary>
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	/// <summary>
	/// Touches only static GlobalInfo, so it can run before SetAllReferences. It replaces
	/// mannequinTags with a new two-element array rather than adding to the old one.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo (2, "Velociraptor", "velociraptor3f", "Velociraptor3F/");
		GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };
		GlobalInfo.iap_full_version = "com.mivomex.raptormannequin.fullversion";
		GlobalInfo.CreditInfo ("Model Studio One", "https://www.assetstore.unity3d.com/#!/content/42531?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// Bones, animations and skins are registered in that order, then the camera-side platform and
	/// background are loaded. Every step except the light call goes through a cached field, so a
	/// component GetComponent did not find stops the chain at that step.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadDinosaur ();
		mBackground.LoadDinosaur ();
		GlobalInfo.DefaultLightIntensity (1.3f);
		mData.SetRelativeStartPosition (0, 0, 0, true);
	}

	public void LoadSkins()
	{
		// The last argument, 12, matches the twelve AddSkin1 calls that follow. Seven of them pass
		// only a name; turquoise, red, yellow, green and dark also pass a label such as "Green &
		// Blue".
		mSkins.InitializeSkin1Creation ("Skin", "mat_raptor_", "img_skin_raptor3f_", 1, 12);

		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("turquoise", "Green & Blue");
		mSkins.AddSkin1("red", "Red");
		mSkins.AddSkin1("yellow", "Yellow");
		mSkins.AddSkin1("green", "Green");
		mSkins.AddSkin1("dark", "Dark");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}

	void LoadAnimations()
	{
		// Initialization comes before the 14 AddAnimation calls. Each call pairs a lowercase key
		// such as "attack 1" with a title-cased label.
		mAnims.InitializeAnimationCreation (0, 0.031f);
		mAnims.AddAnimation("stand","Stand");	
		mAnims.AddAnimation("walk","Walk");	
		mAnims.AddAnimation("run","Run");	
		mAnims.AddAnimation("jump","Jump");
		mAnims.AddAnimation("roar","Roar");
		mAnims.AddAnimation("attack 1","Attack 1");
		mAnims.AddAnimation("attack 2","Attack 2");
		mAnims.AddAnimation("attack 3","Attack 3");
		mAnims.AddAnimation("attack 4","Attack 4");
		mAnims.AddAnimation("attack 5","Attack 5");
		mAnims.AddAnimation("idle","Idle");
		mAnims.AddAnimation("hit 1","Hit 1");
		mAnims.AddAnimation("hit 2","Hit 2");
		mAnims.AddAnimation("death","Death");
	}

	void LoadBones()
	{
		// Each AddBone below passes two integers that are 0 or 1, a Bip001 name, a label and three
		// signed values from -3 to 3, none of them zero. In this file every call with a trailing
		// group label has 1 as its second integer, but "Lower Back" shows that a 1 need not carry
		// a label.
		mMove.InitializeBonesOriginIndexIs (2);
		mMove.AddBone (0, 0, "Bip001 Pelvis", "Pelvis", 2, -3, -1);
		mMove.AddBone (0, 1, "Bip001 Spine", "Lower Back", 2, -3, -1);
		mMove.AddBone (0, 1, "Bip001 Spine1", "Mid Back", 2, -3, -1);
		mMove.AddBone (0, 0, "Bip001 Neck", "Neck Base", 2, -3, -1);
		mMove.AddBone (0, 1, "Bip001 Neck1", "Neck 1", 2, -3, -1);
		mMove.AddBone (0, 0, "Bip001 Neck2", "Neck 2", 2, -3, -1);
		mMove.AddBone (0, 0, "Bip001 Neck3", "Neck 3", 2, -3, -1);
		mMove.AddBone (0, 0, "Bip001 Neck4", "Neck 4", 2, -3, -1);
		mMove.AddBone (0, 0, "Bip001 Head", "Head", -1, -3, -2);
		mMove.AddBone (1, 1, "Bip001 Ponytail1", "Jaw", -1, -3, -2);

		mMove.AddBone (0, 1, "Bip001 L Clavicle", "Left Clavicle", -1, 2, 3);
		// This call and the matching right-arm call are the only ones that pass an extra integer,
		// 1, before the group label.
		mMove.AddBone (0, 1, "Bip001 L UpperArm", "Left Shoulder", -1, -2, 3, 1, "Left Arm");
		mMove.AddBone (1, 0, "Bip001 L Forearm", "Left Elbow", -1, -2, 3);
		mMove.AddBone (0, 0, "Bip001 L Hand", "Left Wrist", -1, -2, 3);
		mMove.AddBone (1, 1, "Bip001 L Finger2", "Left Finger 3a", -1, -2, 3, "Pinky Claw");
		mMove.AddBone (1, 0, "Bip001 L Finger21", "Left Finger 3b", -1, -2, 3);
		mMove.AddBone (1, 0, "Bip001 L Finger22", "Left Finger 3c", -1, -2, 3);
		mMove.AddBone (1, 1, "Bip001 L Finger1", "Left Finger 2a", -1, -2, 3, "Middle Claw");
		mMove.AddBone (1, 0, "Bip001 L Finger11", "Left Finger 2b", -1, -2, 3);
		mMove.AddBone (1, 0, "Bip001 L Finger12", "Left Finger 2c", -1, -2, 3);
		mMove.AddBone (1, 1, "Bip001 L Finger0", "Left Finger 1a", -1, -2, 3, "Pointer Claw");
		mMove.AddBone (1, 0, "Bip001 L Finger01", "Left Finger 1b", -1, -2, 3);
		mMove.AddBone (1, 0, "Bip001 L Finger02", "Left Finger 1c", -1, -2, 3);

		// The right arm repeats the left arm's values except at the clavicle, whose third value is
		// -3 instead of 3. The legs below use identical values on both sides.
		mMove.AddBone (0, 1, "Bip001 R Clavicle", "Right Clavicle", -1, 2, -3);
		mMove.AddBone (0, 1, "Bip001 R UpperArm", "Right Shoulder", -1, -2, 3, 1, "Right Arm");
		mMove.AddBone (1, 0, "Bip001 R Forearm", "Right Elbow", -1, -2, 3);
		mMove.AddBone (0, 0, "Bip001 R Hand", "Right Wrist", -1, -2, 3);
		mMove.AddBone (1, 1, "Bip001 R Finger2", "Right Finger 3a", -1, -2, 3, "Pinky Claw");
		mMove.AddBone (1, 0, "Bip001 R Finger21", "Right Finger 3b", -1, -2, 3);
		mMove.AddBone (1, 0, "Bip001 R Finger22", "Right Finger 3c", -1, -2, 3);
		mMove.AddBone (1, 1, "Bip001 R Finger1", "Right Finger 2a", -1, -2, 3, "Middle Claw");
		mMove.AddBone (1, 0, "Bip001 R Finger11", "Right Finger 2b", -1, -2, 3);
		mMove.AddBone (1, 0, "Bip001 R Finger12", "Right Finger 2c", -1, -2, 3);
		mMove.AddBone (1, 1, "Bip001 R Finger0", "Right Finger 1a", -1, -2, 3, "Pointer Claw");
		mMove.AddBone (1, 0, "Bip001 R Finger01", "Right Finger 1b", -1, -2, 3);
		mMove.AddBone (1, 0, "Bip001 R Finger02", "Right Finger 1c", -1, -2, 3);

		mMove.AddBone (0, 1, "Bip001 L Thigh", "Left Thigh", -1, 2, -3, "Left Leg");
		mMove.AddBone (1, 0, "Bip001 L Calf", "Left Knee", -1, 2, -3);
		mMove.AddBone (1, 0, "Bip001 L Foot", "Left Heel", 2, 2, -3);
		// "Claw Toe" repeats on both legs, so only the Bip001 L/R name tells the two entries
		// apart.
		mMove.AddBone (0, 1, "Bip001 L Toe2", "Left Toe 3a", -1, 3, 2, "Claw Toe");
		mMove.AddBone (1, 0, "Bip001 L Toe21", "Left Toe 3b", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 L Toe22", "Left Toe 3c", -1, 3, 2);
		mMove.AddBone (0, 1, "Bip001 L Toe1", "Left Toe 2a", -1, 3, 2, "Left Toes");
		mMove.AddBone (1, 0, "Bip001 L Toe11", "Left Toe 2b", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 L Toe12", "Left Toe 2c", -1, 3, 2);
		mMove.AddBone (0, 0, "Bip001 L Toe0", "Left Toe 1a", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 L Toe01", "Left Toe 1b", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 L Toe02", "Left Toe 1c", -1, 3, 2);

		mMove.AddBone (0, 1, "Bip001 R Thigh", "Right Thigh", -1, 2, -3, "Right Leg");
		mMove.AddBone (1, 0, "Bip001 R Calf", "Right Knee", -1, 2, -3);
		mMove.AddBone (1, 0, "Bip001 R Foot", "Right Heel", 2, 2, -3);
		mMove.AddBone (0, 1, "Bip001 R Toe2", "Right Toe 3a", -1, 3, 2, "Claw Toe");
		mMove.AddBone (1, 0, "Bip001 R Toe21", "Right Toe 3b", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 R Toe22", "Right Toe 3c", -1, 3, 2);
		mMove.AddBone (0, 1, "Bip001 R Toe1", "Right Toe 2a", -1, 3, 2, "Right Toes");
		mMove.AddBone (1, 0, "Bip001 R Toe11", "Right Toe 2b", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 R Toe12", "Right Toe 2c", -1, 3, 2);
		mMove.AddBone (0, 0, "Bip001 R Toe0", "Right Toe 1a", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 R Toe01", "Right Toe 1b", -1, 3, 2);
		mMove.AddBone (1, 0, "Bip001 R Toe02", "Right Toe 1c", -1, 3, 2);

		// All twelve tail bones share the values 2, 3, 1. Only Tail Base and Tail 6 have 1 as
		// their second integer, and only Tail 6 carries a label.
		mMove.AddBone (0, 1, "Bip001 Tail", "Tail Base", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail1", "Tail 1", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail2", "Tail2", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail3", "Tail 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail4", "Tail 4", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail5", "Tail 5", 2, 3, 1);
		mMove.AddBone (0, 1, "Bip001 Tail6", "Tail 6", 2, 3, 1, "Tail End");
		mMove.AddBone (0, 0, "Bip001 Tail7", "Tail 7", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail8", "Tail 8", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail9", "Tail 9", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail10", "Tail 10", 2, 3, 1);
		mMove.AddBone (0, 0, "Bip001 Tail11", "Tail Tip", 2, 3, 1);
	}

	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Raptor Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Raptor for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an Raptor!";
	}

	public void SetAllReferences( GameObject mann )
	{
		// GetComponent returns null when the object lacks the component. Nothing is checked here,
		// so the failure only appears later, when GetAllData or LoadSkins uses the field.
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		// Camera.main is null when no enabled camera has the MainCamera tag, and this line would
		// then throw at once.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
