/*
 * Configures the African elephant mannequin by writing data into shared components. GetMainInfo
 * and LoadTitleInfo use no fields; they only write to the static GlobalInfo and AppData.
 * SetAllReferences caches four components from the model and two from the main camera. GetAllData
 * then fills bones, animations and skins into the model components, loads the Africa platform and
 * background, and sets the light and the start position. Because of that, SetAllReferences must
 * run before GetAllData; otherwise the cached fields are still null and the first loader call
 * throws a NullReferenceException.
 */
using UnityEngine;

public class ElephantAfrican4T : MonoBehaviour
{
	//MOVES
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;

	//BACKGROUND AND PLATFORM
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;

	//DATA
	private ModelData mData;

	//STARTING DATA
	public void GetMainInfo()
	{
		// The third argument is the class name in lower case and the fourth is the class name
		// followed by a slash; the baby elephant and giraffe classes keep the same pattern.
		GlobalInfo.LoadMannequinInfo(1, "African Elephant", "elephantafrican4t", "ElephantAfrican4T/");

		// A new array is assigned, so any tags left by a previously loaded mannequin are replaced
		// rather than extended.
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

		// ElephantBaby4T writes this exact id too, so both elephant mannequins end up with the
		// same full-version id.
		GlobalInfo.iap_full_version = "com.mivomex.elephantmannequin.fullversion";
	
		// Passes the author name and a store page link for the credits.
		GlobalInfo.CreditInfo("4Toon Studios", "https://www.assetstore.unity3d.com/#!/content/50211?aid=AFFILIATE_ID");
	}

	public void GetAllData()
	{
		// The three loaders use the model components cached by SetAllReferences. The platform and
		// background calls after them go to components on the main camera, so they change the
		// shared scene and not only this model.
		LoadBones();
		LoadAnimations();
		LoadSkins();

		//AFRICAN PLATFORM
		mPlatform.LoadAfrica();

		//BACKGROUND
		mBackground.LoadAfrica();

		//Ajust Shadow and Light for the mannequins
		GlobalInfo.DefaultLightIntensity(1.3f);

		//READJUST MANNEQUIN POSITION TO START AT MIDDLE - NEGATIVE values means adjust local position
		mData.SetRelativeStartPosition(0f, 0f, 0f);
	}

	/// <summary>
	/// Writes app-wide strings only. ElephantBaby4T writes the same three values, so either
	/// elephant leaves identical titles behind.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Elephant Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Elephants for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an Elephant!";
	}

	//Configs Skins
	void LoadSkins()
	{
		//FIRST SKIN
		mSkins.InitializeSkin1Creation("Skin", "mat_elephant_", "img_thumb_elephant_", 1,12);

		// Twelve AddSkin1 calls follow, which matches the 12 passed as the last argument above.
		// The trailing markers count calls from zero (common_smooth is 0, "2" is 3, gold is 9), so
		// inserting a skin moves every later entry off its marked number.
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("1", "Normal");
		mSkins.AddSkin1("2", "000000000");//3
		mSkins.AddSkin1("3", "000000000");
		mSkins.AddSkin1("4", "000000000");//5
		mSkins.AddSkin1("pink", "Pink");
		mSkins.AddSkin1("cartoongrey", "Cartoon Grey");//7
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");//9
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	//Configure the Animations
	void LoadAnimations()
	{
		//anims
		mAnims.InitializeAnimationCreation(0, 0.0001f);

		// The first arguments are string literals that themselves start with "// ", and many also
		// contain "loop", so those characters are part of the value passed. ElephantBaby4T passes
		// the bare names instead. Thirty entries follow, numbered from zero by the trailing
		// markers.
		mAnims.AddAnimation("// loop Idle", "Enjoy Life");//0
		mAnims.AddAnimation("// loop Walk", "Walk");
		mAnims.AddAnimation("// loop Run", "Run");//2
		mAnims.AddAnimation("// Turn Left", "Turn Left");
		mAnims.AddAnimation("// Turn Right", "Turn Right");//4
		mAnims.AddAnimation("// loop Strafe Left", "Strafe Left");
		mAnims.AddAnimation("// loop Strafe Right", "Strafe Right");//6
		mAnims.AddAnimation("// loop Swimming", "Swim");
		mAnims.AddAnimation("// loop Dousing with water", "Dousing with Water");//8
		mAnims.AddAnimation("// Start Idle", "Raise Trunk");
		mAnims.AddAnimation("// loop Idle Trumpet", "Sound Trumpet");//10
		mAnims.AddAnimation("// loop Eating", "Eat");
		mAnims.AddAnimation("// Lie Down", "Lay Down");//12
		mAnims.AddAnimation("// loop Rest", "Rest");
		mAnims.AddAnimation("// loop Sleep", "Sleep");//14
		mAnims.AddAnimation("// Wake UP", "Wake Up");
		mAnims.AddAnimation("// loop Attack", "Attack");//16
		mAnims.AddAnimation("// loop Attack Back", "Attack Back");
		// This entry has no counterpart in ElephantBaby4T, which is why that class registers 29
		// animations against the 30 here.
		mAnims.AddAnimation("// loop Attack Left Side Leg", "Attack Left");//18
		mAnims.AddAnimation("// loop Fight", "Fight 1");
		mAnims.AddAnimation("// loop Fight Idle", "Fight 2");//20
		mAnims.AddAnimation("// loop Fight Idle01", "Fight 3");
		mAnims.AddAnimation("// loop Run Attack", "Run Attack");//22
		mAnims.AddAnimation("// Death 01", "Death 1");
		mAnims.AddAnimation("// Death", "Death 2");//24
		// Static Pose sits at position 25 here but at position 0 in ElephantBaby4T, so the same
		// position selects different clips on the two elephants.
		mAnims.AddAnimation("// Bind Pose", "Static Pose");
		mAnims.AddAnimation("// loop Hit Front", "Trunk Down");//26
		mAnims.AddAnimation("// loop Hit Left", "Trunk Left");
		mAnims.AddAnimation("// loop Hit Right", "Trunk Right");//28
		mAnims.AddAnimation("// loop Hit Back", "Trunk Forward");
	}

	//Config Bones
	void LoadBones()
	{
		//BONES---------
		mMove.InitializeBonesOriginIndexIs(2);

		// Forty-one bones are registered. In every call the last three arguments are a permutation
		// of 1, 2 and 3, and the first argument is 1 only for the four lower-leg bones.
		mMove.AddBone(0, 0, "spine1_hiResSpine1", "Spine 1", 2, 1, 3);

		mMove.AddBone(0, 0, "spine1_hiResSpine2", "Spine 2", 2, 1, 3);

		mMove.AddBone(0, 0, "spine1_hiResSpine3", "Spine 3", 2, 1, 3);

		mMove.AddBone(0, 0, "spine1_hiResSpine4", "Spine 4", 2, 1, 3);
		mMove.AddBone(0, 0, "spine1_hiResSpine5", "Spine 5", 2, 1, 3);

		mMove.AddBone(0, 0, "head1_neck", "Neck", 2, 1, 3);
		// Head uses 3, 2, 1, while the spine and neck above use 2, 1, 3 and the jaw further down
		// uses 3, 1, 2.
		mMove.AddBone(0, 0, "head1_head", "Head", 3, 2, 1);

		// Nine trunk bones, proboscis01 through proboscis09; ElephantBaby4T stops at proboscis08.
		mMove.AddBone(0, 0, "proboscis01", "Trunk 1", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis02", "Trunk 2", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis03", "Trunk 3", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis04", "Trunk 4", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis05", "Trunk 5", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis06", "Trunk 6", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis07", "Trunk 7", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis08", "Trunk 8", 2, 1, 3);
		mMove.AddBone(0, 0, "proboscis09", "Trunk 9", 2, 1, 3);
		mMove.AddBone(0, 0, "jaw", "Jaw", 3, 1, 2);

		// The ear bones here pass 1, 3, 2, whereas ElephantBaby4T gives its ears 1, 2, 3.
		mMove.AddBone(0, 0, "LeftEar01", "Left Ear", 1, 3, 2);
		mMove.AddBone(0, 0, "LeftEar02", "Left Ear Tip", 1, 3, 2);
		mMove.AddBone(0, 0, "RrightEar01", "Right Ear", 1, 3, 2);
		mMove.AddBone(0, 0, "RrightEar02", "Right Ear Tip", 1, 3, 2);

		mMove.AddBone(0, 0, "leftLeg1_LoResUpperLeg", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "leftLeg1_LoResLowerLeg", "Left Elbow", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg1_LoResFoot", "Left Wrist", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg1_LoResToe", "Left Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "rightLeg1_LoResUpperLeg", "Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "rightLeg1_LoResLowerLeg", "Elbow", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResFoot", "Wrist", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResToe", "Toes", 1, 2, 3);

		// Hips is registered after both front legs rather than with the spine bones, so by call
		// order it lands at position 29 (spine 0–4, neck 5, head 6, trunk 7–15, jaw 16, ears
		// 17–20, front legs 21–28).
		mMove.AddBone(0, 0, "spine1_hiResHips", "Hips", 1, 2, 3);

		mMove.AddBone(0, 0, "leftLeg2_LoResUpperLeg", "Left Thigh", 1, 2, 3);
		mMove.AddBone(1, 0, "leftLeg2_LoResLowerLeg", "Left Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResFoot", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResToe", "Left Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "rightLeg2_LoResUpperLeg", "Right Thigh", 1, 2, 3);
		mMove.AddBone(1, 0, "rightLeg2_LoResLowerLeg", "Right Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg2_LoResFoot", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg2_LoResToe", "Right Toes", 1, 2, 3);

		// Tail 1 and Tail 2 pass 2, 1, 3, but the tip passes 1, 2, 3.
		mMove.AddBone(0, 0, "tail1_Joint1", "Tail 1", 2, 1, 3);
		mMove.AddBone(0, 0, "tail1_Joint2", "Tail 2", 2, 1, 3);
		mMove.AddBone(0, 0, "tail1_Joint3", "Tail Tip", 1, 2, 3);
	}

	//------------ GET COMMON SCRIPTS / MANETQUIN TOGGLE SCRIPTS---
	public void SetAllReferences(GameObject mann)
	{
		// Unity's GetComponent returns null when the model lacks the component. That failure shows
		// up later, inside GetAllData, not here.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();

		mData = mann.GetComponent<ModelData>();

		// Camera.main finds the camera tagged MainCamera. Platform and background controls are
		// fetched from it rather than from the model, so they are shared by whichever mannequin is
		// loaded.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
