/*
 * Registers a rottweiler model with the mannequin app. It follows the same sequence as the other
 * dog loaders: static identity and titles come from GetMainInfo and LoadTitleInfo, and GetAllData
 * pushes bones, animations and skins into the model's components, then sets the camera's platform,
 * background, light and start position. Only GetAllData and the private loaders use the six
 * fields, so SetAllReferences must come first.
 */
using UnityEngine;

public class DogRottweiler4T : MonoBehaviour 
{
	/// <summary>
	/// All six fields are assigned only in SetAllReferences; until then, any call through them
	/// throws.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;
	
	/// <summary>
	/// Touches no instance field, so call order relative to SetAllReferences does not matter here.
	/// </summary>
	public void GetMainInfo () 
	{
		GlobalInfo.LoadMannequinInfo (1,"Rottweiler","dogrottweiler4t","DogRottweiler4T/");
		GlobalInfo.mannequinTags = new string[2]{"quadrupedal","herbivore"};
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Bones, animations and skins are loaded before the scene setup. Each loader starts with its
	/// initialize call, so running GetAllData twice restarts each list instead of appending to it
	/// only if those initialize calls clear earlier entries.
	/// </summary>
	public void GetAllData () 
	{
		LoadBones();
		LoadAnimations ();
		LoadSkins ();
		//PLATFORM (Model stay here when load)
		mPlatform.LoadPark ();
		//NORMAL BACKGROUD (Environment)
		mBackground.LoadPark ();
		//LIGHT FOR 3D
		GlobalInfo.DefaultLightIntensity (1.3f,0,0,0);
		//RELATIVE POSITION (Relative to platform you can put another position to the model)
		mData.SetRelativeStartPosition (0, 0, 0, true, 0, 0, 0);
	}

	public void LoadTitleInfo()
	{
		// These titles are identical across the three breed loaders.
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}
	
	void LoadSkins ()
	{
		// Ten skins follow, matching the 10 passed here. Unlike the greyhound and sheepdog lists,
		// the normal, wet, toon and unlit keys here have no trailing 1.
		mSkins.InitializeSkin1Creation("Skin","mat_rottweiler_","img_thumb_skin_rottweiler_",1,10);
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal","Normal");
		mSkins.AddSkin1 ("wet","Wet");
		mSkins.AddSkin1 ("toon","Toon");
		mSkins.AddSkin1 ("unlit","Unlit");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
    }
    
    void LoadAnimations ()
	{
		// Twenty-seven entries follow, registered in call order. The last one must stay last.
		mAnims.InitializeAnimationCreation(0,0.364f);
		mAnims.AddAnimation("Idle","");
		mAnims.AddAnimation("Walking","Walk");
		mAnims.AddAnimation("Runing","Run");
		mAnims.AddAnimation("Run Faster","Run Fast");
		mAnims.AddAnimation("Walking Back","Walk Back");
		mAnims.AddAnimation("Crawling","Crawl");
		mAnims.AddAnimation("Creeping","Creep");
		mAnims.AddAnimation("Strafe Left","");
		mAnims.AddAnimation("Strafe Right","");
		mAnims.AddAnimation("Jumping","Jump");
		mAnims.AddAnimation("Idle Standing","Standing");
		mAnims.AddAnimation("Idle Seating","Sitting");
		mAnims.AddAnimation("Diging","Dig");
		mAnims.AddAnimation("Eating","Eat");
        mAnims.AddAnimation("Go To Sleep","");
        mAnims.AddAnimation("Sleep","");
		mAnims.AddAnimation("Wake Up","");
		mAnims.AddAnimation("Fight Idle","Fight Ready");
		mAnims.AddAnimation("Attack Paw","Attack 1");
		mAnims.AddAnimation("Attack Jaw With Lacerate","Attack 2");
        mAnims.AddAnimation("Attack Jump With Lacerate","Attack 3");
        mAnims.AddAnimation("Hit Left","");
        mAnims.AddAnimation("Hit Right","");
        mAnims.AddAnimation("Hit Front","");
        mAnims.AddAnimation("Hit Back","");
        mAnims.AddAnimation("Death","");
		mAnims.AddAnimation("Bind Pose","Straight Pose"); //You have to add it at the last position on the method!
    }
    
    void LoadBones ()
	{
		// Starts the bone list before the 36 AddBone calls below.
		mMove.InitializeBonesOriginIndexIs(3);
		
		// The root and spine use different trailing numbers here than the greyhound's root and
		// spine. Each rig is set up by its own numbers, so values should not be copied between
		// breeds.
		mMove.AddBone(0,0,"RottweilerROOTSHJnt","Rottweiler",3,1,2);
		mMove.AddBone(0,0,"RottweilerSpine_01SHJnt","Spine 1",2,1,3);
		mMove.AddBone(0,0,"RottweilerSpine_02SHJnt","Spine 2",2,1,3);
		mMove.AddBone(0,0,"RottweilerSpine_03SHJnt","Spine 3",2,1,3);
		mMove.AddBone(0,0,"RottweilerSpine_TopSHJnt","Shoulder Girdle",2,1,3);
		mMove.AddBone(0,0,"RottweilerNeck_01SHJnt","Neck 1",2,3,1);
		mMove.AddBone(0,0,"RottweilerNeck_02SHJnt","Neck 2",2,3,1);
		mMove.AddBone(0,0,"RottweilerNeck_TopSHJnt","Head",3,2,1);
		mMove.AddBone(1,0,"RottweilerHead_JawSHJnt","Jaw",3,1,2);

		// This rig adds three bones per ear.
		mMove.AddBone(0,0,"Rottweilerl_Ear_01SHJnt","Left Ear Base",1,2,3);
		mMove.AddBone(0,0,"Rottweilerl_Ear_02SHJnt","Left Ear Mid",1,2,3);
		mMove.AddBone(0,0,"Rottweilerl_Ear_03SHJnt","Left Ear Tip",3,2,1);

		// The right-ear joint names end in 1, unlike the left. The string must match as written.
		mMove.AddBone(0,0,"Rottweilerr_Ear_01SHJnt1","Right Ear Base",1,2,3);
		mMove.AddBone(0,0,"Rottweilerr_Ear_02SHJnt1","Right Ear Mid",1,2,3);
		mMove.AddBone(0,0,"Rottweilerr_Ear_03SHJnt1","Right Ear Tip",3,2,1);

		// Each hind leg has five bones. The first argument is 1 for both knee joints and for the
		// ankle labelled Ball.
		mMove.AddBone(0,0,"Rottweilerl_HindLeg_HipSHJnt","Left Hip",1,2,3);
		mMove.AddBone(1,0,"Rottweilerl_HindLeg_Knee1SHJnt","Left Knee",1,2,3);
		mMove.AddBone(1,0,"Rottweilerl_HindLeg_Knee2SHJnt","Left Ankle",1,2,3);
		mMove.AddBone(1,0,"Rottweilerl_HindLeg_AnkleSHJnt","Left Ball",3,2,1);
		mMove.AddBone(0,0,"Rottweilerl_HindLeg_BallSHJnt","Left Toes",1,2,3);

		mMove.AddBone(0,0,"Rottweilerr_HindLeg_HipSHJnt","Right Hip",1,2,3);
		mMove.AddBone(1,0,"Rottweilerr_HindLeg_Knee1SHJnt","Right Knee",1,2,3);
		mMove.AddBone(1,0,"Rottweilerr_HindLeg_Knee2SHJnt","Right Ankle",1,2,3);
		mMove.AddBone(1,0,"Rottweilerr_HindLeg_AnkleSHJnt","Right Ball",3,2,1);
		mMove.AddBone(0,0,"Rottweilerr_HindLeg_BallSHJnt","Right Toes",1,2,3);

		mMove.AddBone(0,0,"Rottweilerl_Clavicle_01_01SHJnt","Left Clavicle",2,3,1);
		mMove.AddBone(0,0,"Rottweilerl_FrontLeg_HipSHJnt","Left Shoulder",1,2,3);
		mMove.AddBone(1,0,"Rottweilerl_FrontLeg_KneeSHJnt","Left Elbow",1,2,3);
		mMove.AddBone(1,0,"Rottweilerl_FrontLeg_AnkleSHJnt","Left Ankle",1,2,3);
		mMove.AddBone(0,0,"Rottweilerl_FrontLeg_BallSHJnt","Left Toes",1,2,3);

		mMove.AddBone(0,0,"Rottweilerr_Clavicle_01_01SHJnt","Right Clavicle",2,3,1);
		mMove.AddBone(0,0,"Rottweilerr_FrontLeg_HipSHJnt","Right Shoulder",1,2,3);
		mMove.AddBone(1,0,"Rottweilerr_FrontLeg_KneeSHJnt","Right Elbow",1,2,3);
		mMove.AddBone(1,0,"Rottweilerr_FrontLeg_AnkleSHJnt","Right Ankle",1,2,3);
		mMove.AddBone(0,0,"Rottweilerr_FrontLeg_BallSHJnt","Right Toes",1,2,3);
	
		// A single tail bone, where the greyhound rig has six.
		mMove.AddBone(0,0,"RottweilerTail_01_01SHJnt","Tail",1,3,2);
	}
	
	public void SetAllReferences (GameObject mann)
	{
		// If the model lacks a component, GetComponent returns null, and that shows up only once
		// GetAllData runs.
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		// Both controllers are read from the camera tagged MainCamera; with none present,
		// Camera.main is null and these lines throw.
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
