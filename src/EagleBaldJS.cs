using UnityEngine;

//is attached to the Mannequin
public class EagleBaldJS : MonoBehaviour {

	//Mannequin References----
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	//ahr. Is Optional----
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	/// <summary>
	/// These constants are public, so other code can compare against the eagle's group without a
	/// loaded instance.
	/// </summary>
	public const string iap_full_version = "com.mivomex.eaglemannequin.fullversion";	//Any Mannequins where iap_full_version is the same will be available and adjustable. This acts like a group of mannequins: If full version is bought or owned for one mannequin where iap_full_version is the same between them, the others will not have ads and are unlockable.
	public const string iap_skins = "com.mivomex.eaglemannequin.skins";	//Any Mannequins where iap_skins is the same will be available after entering an access code. This acts like a group of mannequins.
	public const string iap_animations = "com.mivomex.eaglemannequin.animations";	//Any Mannequins where iap_animations is the same will be available after entering an access code. This acts like a group of mannequins.

	//*ObjectDisplay Preferences  = GetMannequinInformation()*----
	public void GetMainInfo() {
		GlobalInfo.LoadMannequinInfo(   1, "Bald Eagle", "eaglebaldjs", "EagleBaldJS/"	);
		GlobalInfo.mannequinTags	 = new string[]	{ "quadrupedal", "herbivore" }; 	//Type = "Stand", "Sit", "Humanoid", "Fish", "Quadruped", "Bird", "Insect" + various tags that describe it. You can have as many tags.
		// This uses the constant above, so the group string lives in one place for this model.
		GlobalInfo.iap_full_version = iap_full_version;
		GlobalInfo.CreditInfo("Sam Example", "https://www.assetstore.unity3d.com/#!/content/64924?aid=YOUR_AFFILIATE_ID");
	}

	//*Call all Load functions*
	public void GetAllData () {
		LoadBones();	//Get Bone/Joint Data
		LoadAnimations();	//Load Animation Data
		LoadSkins();	//Load Skin/Material Data
		mPlatform.LoadEagle();
		mBackground.LoadEagle();
		GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);	//You can change the default light powah
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);	//You can alter the starting default positions
	}
	//*Showing app titles*
	public void LoadTitleInfo () {
		AppData.appData.appTitle = "Eagle Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Eagles for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an Eagle!";
	}

	//Load The Skin
	void LoadSkins () {
		// The 2 and 9 here line up with the two skin lists below, nine entries each. Adding or
		// removing a skin in one list would break that match.
		mSkins.InitializeSkin1Creation("Skin", "mat_eagle_", "img_skin_eagle_", 2, 9);
		//We add the matching material name first, the '_' then the First Material Index. So it would be mat_eagle_(Material Index) Make sure the labels and sprites match this mat name.
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal", "Normal");
		mSkins.AddSkin1("shiny", "Normal Shiny");
		mSkins.AddSkin1("silver", "Silver");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");

		//You can Use Multiple Skin Objects if Needed.
		mSkins.NewSkinObject();	//We start a new Skin that will be applied to the bone indexes below.

		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal", "Normal");
		mSkins.AddSkin1("shiny", "Normal Shiny");
		mSkins.AddSkin1("silver", "Silver");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	//Load The Animations
	void LoadAnimations () {
		// The first string of each pair must match a clip on the eagle model, and the second is
		// the shown label. Several labels do not follow their clip names, for example "Soar" is
		// shown as "Takeoff".
		mAnims.InitializeAnimationCreation(0, .0001f);	//Bones are not attached, so there is no need to stop this. But you still need to set this up.
		mAnims.AddAnimation("Flap1", "Flying");
		mAnims.AddAnimation("FlapLeft", "Flying Left");
		mAnims.AddAnimation("FlapRight", "Flying Right");
		mAnims.AddAnimation("FlapUp", "Flying Up");
		mAnims.AddAnimation("FlapDown", "Flying Down");
		mAnims.AddAnimation("FlapAttack", "Flying Strike");
		mAnims.AddAnimation("FlapBeakAttack", "Flying Bite");
		mAnims.AddAnimation("GlideForward", "Soaring");
		mAnims.AddAnimation("GlideLookAround", "Soar Look Around");
		mAnims.AddAnimation("GlideLeft", "Soaring Left");
		mAnims.AddAnimation("GlideRight", "Soaring Right");
		mAnims.AddAnimation("GlideUp", "Soaring Up");
		mAnims.AddAnimation("GlideDown", "Soaring Down");
		mAnims.AddAnimation("Soar", "Takeoff");
		mAnims.AddAnimation("GlideFall", "Floating Down");
		mAnims.AddAnimation("GlideAttack", "Soaring Strike");
		mAnims.AddAnimation("GlideBeakAttack", "Soaring Bite");
		mAnims.AddAnimation("Hover", "Hover");
		mAnims.AddAnimation("HoverLeft", "Hovering Left");
		mAnims.AddAnimation("HoverRight", "Hovering Right");
		mAnims.AddAnimation("HoverUp", "Hovering Up");
		mAnims.AddAnimation("HoverDown", "Hovering Down");
		mAnims.AddAnimation("HoverAttack", "Hovering Strike");
		mAnims.AddAnimation("HoverBeakAttack", "Hovering Bite");
		mAnims.AddAnimation("WalkRightFootSoar", "Takeoff Hover");
		mAnims.AddAnimation("Landing", "Landing");
		mAnims.AddAnimation("Idle2", "Stand Look Around");
		mAnims.AddAnimation("Eat2", "Eat");
		mAnims.AddAnimation("GroomingTail", "Groom Tail");
		mAnims.AddAnimation("Grooming", "Groom Wing");
		mAnims.AddAnimation("StandBeakAttack", "Standing Bite");
		mAnims.AddAnimation("StandFlap", "Standing Flap");
		mAnims.AddAnimation("Call", "Call");
		mAnims.AddAnimation("Sleep", "Sleep");
		mAnims.AddAnimation("WalkForward", "Walk Forward");
		mAnims.AddAnimation("WalkLeft", "Walk Left");
		mAnims.AddAnimation("WalkRight", "Walk Right");
		mAnims.AddAnimation("JumpForward", "Jump Forward");
		mAnims.AddAnimation("RunSoarLeftFoot", "Running Takeoff");
		mAnims.AddAnimation("LandingOnTree", "Landing on Tree");
		mAnims.AddAnimation("CallOnTree", "Call on Tree");
		mAnims.AddAnimation("LookAroundOnTree", "Survey on Tree");
		mAnims.AddAnimation("GroomingOnTree", "Groom on Tree");
		mAnims.AddAnimation("SoarFromTree", "Takeoff from Tree");
	}

	/// Sets the Bones	  FUNCTIONS======
	void LoadBones () {
		// The origin starts at 0 here, unlike the puppies, so "Pelvis" takes index 0. Every later
		// index follows the call order.
		mMove.InitializeBonesOriginIndexIs(0);	//The Origin Bone Index starts at 0
		mMove.AddBone(0, 0, "Pelvis",	"Pelvis",	3, 1, 2);
		// These bone names must match the model's transforms exactly, including spellings such as
		// "Spline.1" and "Neck..3".
		mMove.AddBone(0, 0, "Spline.1",	"Spine 1",	2, 1, 3);
		mMove.AddBone(0, 0, "Spine.2",	"Spine 2",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Coracoid",	"Left Coracoid",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Humerus",	"Left Humerus",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Ulna",	"Left Ulna",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Metacarpus",	"Left Metacarpus",	2, 1, 3);
		mMove.AddBone(0, 0, "L_BasalPhalanx",	"Left Basal Phalanx",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Coracoid",	"Right Coracoid",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Humerus",	"Right Humerus",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Ulna",	"Right Ulna",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Metacarpus",	"Right Metacarpus",	2, 1, 3);
		mMove.AddBone(0, 0, "R_BasalPhalanx",	"Right Basal Phalanx",	2, 1, 3);
		mMove.AddBone(0, 0, "Spine.3",	"Spine 3",	2, 1, 3);
		mMove.AddBone(0, 0, "Neck.1",	"Neck 1",	2, 1, 3);
		mMove.AddBone(0, 0, "Neck.2",	"Neck 2",	2, 1, 3);
		mMove.AddBone(0, 0, "Neck..3",	"Neck 3",	2, 1, 3);
		mMove.AddBone(0, 0, "Head",	"Head",	2, 1, 3);
		// The first argument is 1 only on Beak and on toe and talon bones. All other bones pass 0.
		mMove.AddBone(1, 0, "Beak",	"Beak",	2, 1, 3);
		mMove.AddBone(0, 0, "Tongue.1",	"Tongue",	2, 1, 3);
		mMove.AddBone(0, 0, "Tail.1","Tail",	2, 1, 3);

		mMove.AddBone(0, 0, "L_Femur",	"Left Femur",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Tibia",	"Left Tibia",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Tarsus.1",	"Left Tarsus",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Tarsus.2",	"Left Tarsus 2",	2, 1, 3);
		// The left and right feet reuse the same display names, so two bones can share one label.
		// The model name is what tells them apart.
		mMove.AddBone(0, 0, "L.Digit.1.1",	"Hind Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "L.Digit.1_2",	"Hind Talon",	2, 1, 3);
		mMove.AddBone(0, 0, "L.Digit.2.1",	"Left Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "L.Digit.2.2",	"Left Talon",	2, 1, 3);
		mMove.AddBone(0, 0, "L.Digit.3.1",	"Middle Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "L.Digit.3.2",	"Middle Toe 2",	2, 1, 3);
		mMove.AddBone(1, 0, "L.Digit.3.3",	"Middle Talon",	2, 1, 3);
		mMove.AddBone(0, 0, "L.Digit.4.1",	"Right Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "L.Digit.4.2",	"Right Talon",	2, 1, 3);

		mMove.AddBone(0, 0, "R_Femur",	"Right Femur",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Tibia",	"Right Tibia",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Tarsus.1",	"Right Tarsus",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Tarsus.2",	"Right Tarsus 2",	2, 1, 3);
		mMove.AddBone(0, 0, "R.Digit.1.1",	"Hind Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "R.Digit.1.2",	"Hind Talon",	2, 1, 3);
		mMove.AddBone(0, 0, "R.Digit.2.1",	"Left Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "R.Digit.2.2",	"Left Talon",	2, 1, 3);
		mMove.AddBone(0, 0, "R.Digit.3.1",	"Middle Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "R.Digit.3.2",	"Middle Toe 2",	2, 1, 3);
		mMove.AddBone(1, 0, "R.Digit.3.3",	"Middle Talon",	2, 1, 3);
		mMove.AddBone(0, 0, "R.Digit.4.1",	"Right Toe",	2, 1, 3);
		mMove.AddBone(1, 0, "R.Digit.4.2",	"Right Talon",	2, 1, 3);

		mMove.AddBone(0, 0, "R_UpperEyeLid",	"Right Eye Brow",	2, 1, 3);
		mMove.AddBone(0, 0, "R_LowerEyelid",	"Lower Eye Lid",	2, 1, 3);
		mMove.AddBone(0, 0, "R_ThirdEyelid",	"Right Eye Lid",	2, 1, 3);
		mMove.AddBone(0, 0, "R_Eye",	"Right Eye",	2, 1, 3);

		mMove.AddBone(0, 0, "L_UpperEyeLid",	"Left Eye Brow",	2, 1, 3);
		mMove.AddBone(0, 0, "L_LowerEyelid",	"Lower Eye Lid",	2, 1, 3);
		mMove.AddBone(0, 0, "L_ThirdEyelid",	"Left Eye Lid",	2, 1, 3);
		mMove.AddBone(0, 0, "L_Eye",	"Left Eye",	2, 1, 3);
	}

	//Get the References in the Mannequin
	public void SetAllReferences(GameObject mann){
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}

}
