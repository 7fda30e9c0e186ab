using UnityEngine;

/// <summary>
/// Configures the Allosaurus figure. SetAllReferences must run before GetAllData or LoadSkins,
/// because every other method uses the component fields it fills.
/// </summary>
public class AllosaurusAW : MonoBehaviour {

	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	/// <summary>
	/// Fills global figure info only (type, names, tags, store id, credit). It touches no component
	/// fields, so it can run before SetAllReferences.
	/// </summary>
	public void GetMainInfo()
	{
		//0=humanoid, 1=quadruped, 2=other (note: other will be listed under the 'quad' option)

		//Use this to preload the information you need for the Mannequin before the loading screen ends
		GlobalInfo.LoadMannequinInfo(2, "Allosaurus", "allosaurusaw", "AllosaurusAW/");

		//human, magical, non-human, superhero, animal or any special terms you wish to use
		GlobalInfo.mannequinTags = new string[2] {"bipedal", "carnivore"};

		//Only necessary if you want to create an IAP component
		GlobalInfo.iap_full_version = "com.mivomex.allosaurusmannequin.fullversion";

		//Important if you use a character from the Unity Asset store. Add a credit.
		GlobalInfo.CreditInfo("Animation Wizard", "https://assetstore.unity.com/packages/3d/characters/creatures/dinosaur-allosaurus-high-quality-animated-32836?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// Bones, animations and skins load before platform, background and lighting. The first three
	/// use components of the figure, the rest use the main camera.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadDinosaur();
		mBackground.LoadDinosaur();
		GlobalInfo.DefaultLightIntensity(1.3f,0.0f,0.0f,0.0f);
		// Called last, once bones are registered, so the start position applies to a fully built
		// figure.
		mData.SetRelativeStartPosition(0,0,0,true);
	}
		
	/// <summary>
	/// The two numbers give a range of 5 to 14. Preset entries "1" to "8" pick from the texture set
	/// built here, so adding an entry outside that range may find no texture.
	/// </summary>
	public void LoadSkins()
	{

		//Create Skins System
//		string folder, string baseTextureName, int szFrom, int sz to
		mSkins.InitializeSkin1Creation("Skin","mat_allosaurus_","img_skin_allosaurusaw_", 5,14);

		//Create Presets
//		string skinName
		mSkins.AddSkin1("common_smooth");
		// Every skin object starts with "common_smooth" and "mannequin" and ends with the same
		// five shared styles. Entries seem to line up by position across objects, so new presets
		// need a matching slot in each object.
		mSkins.AddSkin1("mannequin");

		// The first argument picks the numbered texture. The second is the name the user sees, so
		// list order sets menu order and need not follow the numbers.
		mSkins.AddSkin1("1","Normal");
		mSkins.AddSkin1("7","Wet");
		mSkins.AddSkin1("2","Orange");
		mSkins.AddSkin1("3","Red");
		mSkins.AddSkin1("4","Green");
		mSkins.AddSkin1("5","Blue");
		mSkins.AddSkin1("8","Turqoise");

		mSkins.AddSkin1("blackandwhite");

		mSkins.AddSkin1("metallic");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_10");
		mSkins.AddSkin1("common_silhouette");


		//Skins
		mSkins.NewSkinObject();
		// This is the second skin object. Its seven blank "eyes" entries match the seven colour
		// presets above, one per preset.
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");

		//eyes
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");


		mSkins.AddSkin1("blackandwhite");

		mSkins.AddSkin1 ("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_10");
		mSkins.AddSkin1 ("common_silhouette");

		// The third object repeats the eye layout of the second one.
		mSkins.NewSkinObject();
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");

		//eyes
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");
		mSkins.AddSkin1("eyes", "");

		mSkins.AddSkin1("blackandwhite");

		mSkins.AddSkin1 ("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_10");
		mSkins.AddSkin1 ("common_silhouette");

		// The loop runs with i = 3 and 4, giving two more identical objects. That makes five skin
		// objects in total. i is used only to count.
		for (int i = 3; i < 5; i++)
		{
			mSkins.NewSkinObject();		
			mSkins.AddSkin1("common_smooth");
			mSkins.AddSkin1("mannequin");

			// Only six tongue entries are given. The seventh colour slot is filled by "8" below,
			// so each object still has seven colour entries.
			mSkins.AddSkin1("tongue", "");
			mSkins.AddSkin1("tongue", "");
			mSkins.AddSkin1("tongue", "");
			mSkins.AddSkin1("tongue", "");
			mSkins.AddSkin1("tongue", "");
			mSkins.AddSkin1("tongue", "");

			mSkins.AddSkin1("8", "");

			mSkins.AddSkin1("blackandwhite");

			mSkins.AddSkin1("metallic");
			mSkins.AddSkin1("gold");
			mSkins.AddSkin1("common_toon_10");
			mSkins.AddSkin1("common_silhouette");
		}			

	}

	/// <summary>
	/// The trailing //n comments give each animation's index in add order. Inserting or reordering
	/// entries shifts every later index.
	/// </summary>
	private void LoadAnimations()
	{
		//Create the animation namespace with a default crossfade value
		//string cat:			What category the below animations should take place (0 = body, 1 = face, 2 = tail)
		//float crossFadeValue: How much crossfade between each animation should occur

		mAnims.InitializeAnimationCreation(0,0.031f);

		//Add animations that only affect certain body parts of the Mannequin
//string animName, string displayName, string catNameForDisplay, string embeddedAnimName, int loopOrNot, float crossfadeValue, string soundName, float volume		
		mAnims.AddAnimation("idle1","Idle Breathing");//0
		mAnims.AddAnimation("idle2","Idle Head Shake");//1

		mAnims.AddAnimation("roar","Roar");//2
		mAnims.AddAnimation("feeding","Eat");//3

		mAnims.AddAnimation("attack1","Attack 1");//4
		mAnims.AddAnimation("attack2","Attack 2");//5

		mAnims.AddAnimation("walkcycle","Walk");//6
		mAnims.AddAnimation("walkcycle_left","Walk Left");//7

		mAnims.AddAnimation("walkcycle_right","Walk Right");//8
		mAnims.AddAnimation("walkcycle_roar","Walking Roar");//9

		mAnims.AddAnimation("runcycle","Run");//10
		mAnims.AddAnimation("runcycle_left","Run Left");//11

		mAnims.AddAnimation("runcycle_right","Run Right");//12
		mAnims.AddAnimation("runcycle_roar","Running Roar");//13

		mAnims.AddAnimation("dying1","Side Collapse");//14
		mAnims.AddAnimation("dying2","Forward Collapse");//15

		// "Take 001" is the embedded clip that is shown as the straight pose.
		mAnims.AddAnimation("Take 001","Straight Pose");//16

	}

	/// <summary>
	/// Bones must be added in this order. A second argument of 1 appears to start a new group, and
	/// the optional last string names that group. Entries with 0 join the current group.
	/// </summary>
	private void LoadBones()
	{
		//Rules: ALL FUNCTIONS MUST BE CALLED IN ORDER
		mMove.InitializeBonesOriginIndexIs(2);
		// The first bone is the root, with type 2. Its four trailing axis values hold no group
		// name.
		mMove.AddBone(2,0,"D:bjHips", "Pelvis",3,1,2);
		mMove.AddBone(0,1,"D:bjSpineStart", "Spine 1",2,1,-3,"Spine");
		mMove.AddBone(0,0,"D:bjSpine03", "Spine 2",2,1,-3);
		mMove.AddBone(0,0,"D:bjSpine05", "Spine 3",2,1,-3);
		mMove.AddBone(0,0,"D:bjSpine07", "Spine 4",2,1,-3);
		mMove.AddBone(0,0,"D:bjShoulders", "Shoulder Girdle",2,1,-3);
		mMove.AddBone(0,1,"D:bjNeckStart", "Neck Base",2,1,-3,"Neck & Head");
		mMove.AddBone(0,0,"D:bjNeck02", "Neck 2",2,1,-3);
		mMove.AddBone(0,0,"D:bjNeck04", "Neck 3",2,1,-3);
		mMove.AddBone(0,0,"D:bjHead", "Head",3,1,2);
		mMove.AddBone(1,1,"D:bjJaw", "Jaw",3,1,2);
		// Throat and eyelid bones use type 2 with a fourth axis value.
		mMove.AddBone(2,1,"D:bjThroat07", "Throat Size 1",-3,-1,2,-2);
		mMove.AddBone(2,1,"D:bjThroat03", "Throat Size 2",-3,-1,2,-2);
		mMove.AddBone(0,1,"D:bjToungeStart", "Tongue Base",2,1,-3,"Tongue");
		mMove.AddBone(0,0,"D:bjTounge02", "Tongue 1",2,1,-3);
		mMove.AddBone(0,0,"D:bjTounge04", "Tongue 2",2,1,-3);
		mMove.AddBone(0,0,"D:bjTounge06", "Tongue 3",2,1,-3);
		mMove.AddBone(0,0,"D:bjTounge08", "Tongue Tip",2,1,-3);
		mMove.AddBone(0,1,"D:bjLeftEye", "Left Eye",-1,3,2);
		mMove.AddBone(2,1,"D:bjLeftEyeLidDown", "Left Lower Eyelid",-1,3,2,-2);
		mMove.AddBone(2,1,"D:bjLeftEyeLidUp", "Left Upper Eyelid",-1,3,2,-2);
		mMove.AddBone(0,1,"D:bjRightEye", "Right Eye",1,3,2);
		mMove.AddBone(2,1,"D:bjRightEyeLidDown", "Right Lower Eyelid",1,3,-2,-2);
		mMove.AddBone(2,1,"D:bjRightEyeLidUp", "Right Upper Eyelid",1,3,-2,-2);
		mMove.AddBone(0,1,"D:bjLeftClavicle", "Left Clavicle",2,1,-3);
		// This limb entry has a fourth axis value before its group name. Other entries in the same
		// group list only three.
		mMove.AddBone(0,1,"D:bjLeftArmUpper", "Left Shoulder",3,-2,1,-3,"Left Arm");
		mMove.AddBone(1,0,"D:bjLeftArmLower", "Left Elbow",3,-2,1);
		mMove.AddBone(0,0,"D:bjLeftHand", "Left Wrist",3,-2,1);
		mMove.AddBone(1,1,"D:bjLeftFingerIndex02", "Inner Knuckle",3,-2,1,"Left Claws");
		mMove.AddBone(1,0,"D:bjLeftFingerIndex03", "Inner Claw",3,-2,1);
		mMove.AddBone(1,0,"D:bjLeftFingerMiddle02","Middle Knuckle",3,-2,1);
		mMove.AddBone(1,0,"D:bjLeftFingerMiddle03","Middle Claw",3,-2,1);
		mMove.AddBone(1,0,"D:bjLeftFingerPinky02", "Outer Knuckle",3,-2,1);
		mMove.AddBone(1,0,"D:bjLeftFingerPinky03", "Outer Claw",3,-2,1);
		mMove.AddBone(0,1,"D:bjRightClavicle", "Right Clavicle",-2,1,3);
		mMove.AddBone(0,1,"D:bjRightArmUpper", "Right Shoulder",-3,-2,-1,3,"Right Arm");
		mMove.AddBone(1,0,"D:bjRightArmLower", "Right Elbow",-3,-2,-1);
		mMove.AddBone(0,0,"D:bjRightHand", "Right Wrist",-3,-2,-1);
		mMove.AddBone(1,1,"D:bjRightFingerIndex02", "Inner Knuckle",-3,-2,-1,"Right Claws");
		mMove.AddBone(1,0,"D:bjRightFingerIndex03", "Inner Claw",-3,-2,-1);
		mMove.AddBone(1,0,"D:bjRightFingerMiddle02","Middle Knuckle",-3,-2,-1);
		mMove.AddBone(1,0,"D:bjRightFingerMiddle03","Middle Claw",-3,-2,-1);
		mMove.AddBone(1,0,"D:bjRightFingerPinky02", "Outer Knuckle",-3,-2,-1);
		mMove.AddBone(1,0,"D:bjRightFingerPinky03", "Outer Claw",-3,-2,-1);
		// The left and right thighs both pass -3 as their fourth value.
		mMove.AddBone(0,1,"D:bjLeftThigh", "Left Thigh",3,-2,1,-3,"Left Leg");
		mMove.AddBone(1,0,"D:bjLeftCalf", "Left Knee",3,-2,1);
		mMove.AddBone(0,0,"D:bjLeftFoot", "Left Ankle",-3,-2,-1);
		mMove.AddBone(1,0,"D:bjLeftToeMid01", "Left Toes",-2,1,3);
		// The left foot bones mostly use negated axes, such as -3,1,-2. The right foot uses 3,1,2.
		// Any change must respect this mirrored convention.
		mMove.AddBone(0,1,"D:bjLeftToeInside01", "Inner Toe Base",-3,1,-2,"Left Toes");
		mMove.AddBone(1,0,"D:bjLeftToeInside02", "Inner Toe Mid",-3,1,-2);
		mMove.AddBone(1,0,"D:bjLeftToeInside03", "Inner Toe Claw",-3,1,-2);
		mMove.AddBone(1,0,"D:bjLeftToeMid02", "Middle Toe Mid",-3,1,-2);
		mMove.AddBone(1,0,"D:bjLeftToeMid03", "Middle Toe Claw",-3,1,-2);
		mMove.AddBone(0,0,"D:bjLeftToeOut01", "Outer Toe Base",-3,1,-2);
		mMove.AddBone(1,0,"D:bjLeftToeOut02", "Outer Toe Mid",-3,1,-2);
		mMove.AddBone(1,0,"D:bjLeftToeOut03", "Outer Toe Claw",-3,1,-2);
		mMove.AddBone(0,1,"D:bjRightThigh", "Right Thigh",-3,-2,-1,-3,"Right Leg");
		mMove.AddBone(1,0,"D:bjRightCalf", "Right Knee",-3,-2,-1);
		mMove.AddBone(0,0,"D:bjRightFoot", "Right Ankle",-3,-2,-1);
		mMove.AddBone(1,0,"D:bjRightToeMid01", "Right Toes",3,1,2);
		mMove.AddBone(0,1,"D:bjRightToeInside01", "Inner Toe Base",3,1,2,"Right Toes");
		mMove.AddBone(1,0,"D:bjRightToeInside02", "Inner Toe Mid",3,1,2);
		mMove.AddBone(1,0,"D:bjRightToeInside03", "Inner Toe Claw",3,1,2);
		mMove.AddBone(1,0,"D:bjRightToeMid02", "Middle Toe Mid",3,1,2);
		mMove.AddBone(1,0,"D:bjRightToeMid03", "Middle Toe Claw",3,1,2);
		mMove.AddBone(0,0,"D:bjRightToeOut01", "Outer Toe Base",3,1,2);
		mMove.AddBone(1,0,"D:bjRightToeOut02", "Outer Toe Mid",3,1,2);
		mMove.AddBone(1,0,"D:bjRightToeOut03", "Outer Toe Claw",3,1,2);
		mMove.AddBone(0,1,"D:bjTailStart", "Tail Base",2,1,-3,"Tail Base");
		mMove.AddBone(0,0,"D:bjTail01", "Tail 1",2,1,-3);
		mMove.AddBone(0,0,"D:bjTail03", "Tail 2",2,1,-3);
		mMove.AddBone(0,0,"D:bjTail05", "Tail 3",2,1,-3);
		mMove.AddBone(0,0,"D:bjTail07", "Tail 4",2,1,-3);
		mMove.AddBone(0,0,"D:bjTail09", "Tail 5",2,1,-3);
		mMove.AddBone(0,0,"D:bjTail11", "Tail 6",2,1,-3);
		mMove.AddBone(0,0,"D:bjTail13", "Tail Tip",2,1,-3);
		
		//Name: character bone name, title: save menu bone name, type: the way it popped the bone, axis value,  	axis value,  	axis value,  	axis value,  	axis value,  	axis value
		//      string nameC,		string title,		   	int type,	   int axisX,	int axisY,	   int axisZ,	int axisXInvert,int axisYInvert,int axisZInvert, string mainGroupName

		//Type Table -> 0 = eulerAngle, magenta, 1 = eulerAngle from last bone position change, 2 = connected joint between two bones, 3 = lookAt, cyan, 4 = position, yellow, 5 = status (child only), 6 = additional status (child only)

	}

	//Add title to Control Panel Mode
	public void LoadTitleInfo()
	{
		// These titles are written to the shared AppData instance, so whichever figure calls this
		// last sets the titles shown.
		AppData.appData.appTitle = "Allosaurus Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Allosaurus for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an Allosaurus!";
	}

	/// <summary>
	/// Needs a figure object that carries all four model components. A tagged main camera must also
	/// exist, since Camera.main returns null without one.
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

}////END SCRIPT
