using UnityEngine;

/// <summary>
/// Configures the Ankylosaurus figure. It follows the same call contract as the Allosaurus class:
/// SetAllReferences first, then GetAllData.
/// </summary>
public class Ankylosaurus4T : MonoBehaviour {

	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;


	public void GetMainInfo()
	{
		//0=humanoid, 1=quadruped, 2=other (note: other will be listed under the 'quad' option)

		//Use this to preload the information you need for the Mannequin before the loading screen ends
		GlobalInfo.LoadMannequinInfo(2, "Ankylosaurus", "ankylosaurus4t", "Ankylosaurus4T/");

		//human, magical, non-human, superhero, animal or any special terms you wish to use
		GlobalInfo.mannequinTags = new string[2] {"quadrupedal", "herbivore"};

		//Only necessary if you want to create an IAP component
		GlobalInfo.iap_full_version = "com.mivomex.ankylosaurusmannequin.fullversion";

		//Important if you use a character from the Unity Asset store. Add a credit.
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/dinosaur-ankylosaurus-full-version-99708?aid=YOUR_AFFILIATE_ID");
	}

	public void GetAllData()
	{
		//Send to correct functions
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		// Both figures load the dinosaur platform and background, so scene setup is shared between
		// them.
		mPlatform.LoadDinosaur();
		mBackground.LoadDinosaur();
		GlobalInfo.DefaultLightIntensity(1.3f,0.0f,0.0f,0.0f);
		mData.SetRelativeStartPosition(0,0,0,true);

	}

	public void LoadSkins()
	{

		//Create Skins System
//		string folder, string baseTextureName, int szFrom, int sz to
		mSkins.InitializeSkin1Creation("Skin","mat_anky_","img_skin_ankylosaurus4t_", 1,15);

		//Create Presets
//		string skinName
		mSkins.AddSkin1("common_smooth");
		// Only one skin object is built here, unlike the five for the Allosaurus. This list is the
		// full skin set.
		mSkins.AddSkin1("mannequin");

		mSkins.AddSkin1("1","Normal");
		mSkins.AddSkin1("2","Dark Green");
		mSkins.AddSkin1("3","Wet");
		mSkins.AddSkin1("4","Grey");
		mSkins.AddSkin1("5","Red");
		mSkins.AddSkin1("6","Green");
		mSkins.AddSkin1("7","Blue");
		mSkins.AddSkin1("8","Tan");

		mSkins.AddSkin1("blackandwhite");

		mSkins.AddSkin1("metallic");
		mSkins.AddSkin1("gold");
		// This figure uses the toon style "common_toon_20", where the Allosaurus uses
		// "common_toon_10".
		mSkins.AddSkin1("common_toon_20");
		mSkins.AddSkin1("common_silhouette");
	}

	private void LoadAnimations()
	{
		//Create the animation namespace with a default crossfade value
		//string cat:			What category the below animations should take place (0 = body, 1 = face, 2 = tail)
		//float crossFadeValue: How much crossfade between each animation should occur

		mAnims.InitializeAnimationCreation(0,0.031f);

		//Add animations that only affect certain body parts of the Mannequin
//string animName, string displayName, string catNameForDisplay, string embeddedAnimName, int loopOrNot, float crossfadeValue, string soundName, float volume		
		mAnims.AddAnimation("Idle","Idle 1");//0
		mAnims.AddAnimation("Idle 0","Idle 2");//1

		mAnims.AddAnimation("Turn Left","Turn Left");//2
		mAnims.AddAnimation("Turn Right","Turn Right");//3

		mAnims.AddAnimation("Walk","Walk");//4
		mAnims.AddAnimation("Walk look Round","Walk Look Around");//5

		mAnims.AddAnimation("Run","Run");//6
		mAnims.AddAnimation("Run Look Round","Run Look Around");//7

		mAnims.AddAnimation("Strafe Left","Strafe Left");//8
		mAnims.AddAnimation("Strafe Right","Strafe Right");//9

		mAnims.AddAnimation("Jumping","Jumping");//10

		mAnims.AddAnimation("Swiming","Swim");//11

		mAnims.AddAnimation("Start Eating","Start Eating");//12
		mAnims.AddAnimation("Eating","Eating");//13
		// "End Eating 0" closes the eating sequence started at index 12. Plain "End Eating" closes
		// the standing sequence at 15.
		mAnims.AddAnimation("End Eating 0","End Eating");//14

		mAnims.AddAnimation("Start Eating 01","Start Standing Eating");//15
		mAnims.AddAnimation("Eating 01","Standing Eating");//16
		mAnims.AddAnimation("End Eating","End Standing Eating");//17

		mAnims.AddAnimation("Start Walk Two Legs","Start Standing Walk");//18
		mAnims.AddAnimation("Walk Two Leg","Standing Walking");//19
		mAnims.AddAnimation("Walk Back Two Leg","Walk Backwards Standing");//20
		mAnims.AddAnimation("End Walk TwoLeg","End Standing Walk");//21

		mAnims.AddAnimation("Fight Idle","Roar");//22
		mAnims.AddAnimation("Attack Front Leg","Slam Ground");//23
		mAnims.AddAnimation("Attack Tail","Slam Tail");//24

		mAnims.AddAnimation("Hit Left","Hit Left");//25
		mAnims.AddAnimation("Hit Right","Hit Right");//26

		mAnims.AddAnimation("Hit Front","Hit Front");//27
		mAnims.AddAnimation("Hit Back","Hit Back");//28

		mAnims.AddAnimation("Death","Death");//29

		// Index 30, the bind pose, serves as the straight pose.
		mAnims.AddAnimation("Bind Pose","Straight Pose");//30

	}

	private void LoadBones()
	{
		//Rules: ALL FUNCTIONS MUST BE CALLED IN ORDER
		mMove.InitializeBonesOriginIndexIs(2);
		// The root is registered as type 2 with three axes, unlike the Allosaurus root, which has
		// four.
		mMove.AddBone(2,0,"Ankylosaurus_ROOTSHJnt", "Pelvis",-2,3,-1);
		mMove.AddBone(0,1,"Ankylosaurus_Spine_01SHJnt", "Lower Spine",2,3,1);
		mMove.AddBone(0,0,"Ankylosaurus_Spine_02SHJnt", "Mid Spine",2,3,1);
		mMove.AddBone(0,0,"Ankylosaurus_Spine_03SHJnt", "Upper Spine",2,3,1);
		mMove.AddBone(0,0,"Ankylosaurus_Spine_TopSHJnt", "Shoulder Girdle",2,3,1);
		mMove.AddBone(0,1,"Ankylosaurus_Neck_01SHJnt", "Neck Base",-2,3,-1);
		mMove.AddBone(0,0,"Ankylosaurus_Neck_02SHJnt", "Neck",-2,3,-1);
		mMove.AddBone(0,0,"Ankylosaurus_Neck_TopSHJnt", "Head",-1,3,2);
		mMove.AddBone(1,1,"Ankylosaurus_Head_JawSHJnt", "Jaw",-1,3,2);

		mMove.AddBone(0,1,"Ankylosaurus_l_FrontLeg_HipSHJnt", "Left Clavicle",2,-1,3);
		// Each shoulder has a fourth axis value but no group name, so it does not start a named
		// group.
		mMove.AddBone(0,1,"Ankylosaurus_l_FrontLeg_KneeSHJnt", "Left Shoulder",-1,-2,3,1);
		mMove.AddBone(1,0,"Ankylosaurus_l_FrontLeg_AnkleSHJnt", "Left Elbow",-1,-2,3);
		mMove.AddBone(0,0,"Ankylosaurus_l_FrontLeg_BallSHJnt", "Left Wrist",-1,-2,3);
		mMove.AddBone(0,1,"Ankylosaurus_r_FrontLeg_HipSHJnt", "Right Clavicle",-2,-1,-3);
		mMove.AddBone(0,1,"Ankylosaurus_r_FrontLeg_KneeSHJnt", "Right Shoulder",1,-2,-3,-1);
		mMove.AddBone(1,0,"Ankylosaurus_r_FrontLeg_AnkleSHJnt", "Right Elbow",1,-2,-3);
		mMove.AddBone(0,0,"Ankylosaurus_r_FrontLeg_BallSHJnt", "Right Wrist",1,-2,-3);

		mMove.AddBone(0,1,"Ankylosaurus_l_Leg_HipSHJnt", "Left Hip",-1,-2,3);
		mMove.AddBone(1,0,"Ankylosaurus_l_Leg_KneeSHJnt", "Left Knee",-1,-2,3);
		mMove.AddBone(0,0,"Ankylosaurus_l_Leg_AnkleSHJnt", "Left Ankle",-1,-2,3);
		// Toes join the leg group with type 0 and no new group, because the second argument is 0.
		mMove.AddBone(0,0,"Ankylosaurus_l_Leg_BallSHJnt", "Left Toes",-1,3,2);
		mMove.AddBone(0,1,"Ankylosaurus_r_Leg_HipSHJnt", "Right Hip",1,-2,-3);
		mMove.AddBone(1,0,"Ankylosaurus_r_Leg_KneeSHJnt", "Right Knee",1,-2,-3);
		mMove.AddBone(0,0,"Ankylosaurus_r_Leg_AnkleSHJnt", "Right Ankle",1,-2,-3);
		mMove.AddBone(0,0,"Ankylosaurus_r_Leg_BallSHJnt", "Right Toes",1,3,-2);

		mMove.AddBone(0,1,"Ankylosaurus_Tail_01_01SHJnt", "Tail Base",2,3,1);
		mMove.AddBone(0,0,"Ankylosaurus_Tail_01_02SHJnt", "Tail 1",2,3,1);
		mMove.AddBone(0,0,"Ankylosaurus_Tail_01_03SHJnt", "Tail 2",2,3,1);
		mMove.AddBone(0,0,"Ankylosaurus_Tail_01_04SHJnt", "Tail 3",2,3,1);
		// From Tail 4 onward the axis order changes to -1,3,2, so the later tail joints use a
		// different orientation than the base.
		mMove.AddBone(0,0,"Ankylosaurus_Tail_01_05SHJnt", "Tail 4",-1,3,2);
		mMove.AddBone(0,0,"Ankylosaurus_Tail_01_06SHJnt", "Tail 5",-1,3,2);
		mMove.AddBone(0,0,"Ankylosaurus_Tail_01_07SHJnt", "Tail Club",-1,3,2);
		
		//Name: character bone name, title: save menu bone name, type: the way it popped the bone, axis value,  	axis value,  	axis value,  	axis value,  	axis value,  	axis value
		//      string nameC,		string title,		   	int type,	   int axisX,	int axisY,	   int axisZ,	int axisXInvert,int axisYInvert,int axisZInvert, string mainGroupName

		//Type Table -> 0 = eulerAngle, magenta, 1 = eulerAngle from last bone position change, 2 = connected joint between two bones, 3 = lookAt, cyan, 4 = position, yellow, 5 = status (child only), 6 = additional status (child only)

	}

	//Add title to Control Panel Mode
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Ankylosaurus Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Ankylosaurus for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an Ankylosaurus!";
	}

	/// <summary>
	/// Same requirements as the Allosaurus version: the figure object needs all four model
	/// components, and a tagged main camera must exist.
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
