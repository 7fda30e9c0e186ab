/*
 * Registers one greyhound model with the mannequin app. GetMainInfo and LoadTitleInfo write only
 * static GlobalInfo and AppData state. GetAllData feeds this rig's bones, animations and skins
 * into components on the loaded model, then sets up the camera's platform, background and light.
 * SetAllReferences must run before GetAllData, because every instance field stays null until it
 * fills them.
 */
using UnityEngine;

public class DogGreyhound4T : MonoBehaviour 
{
	/// <summary>
	/// The first three fields and mData come from the mannequin object; the platform and background
	/// controllers come from the main camera.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;
	
	/// <summary>
	/// Needs no references, so it can run before any model object exists. Each call replaces
	/// mannequinTags with a new two-element array.
	/// </summary>
	public void GetMainInfo () 
	{
		GlobalInfo.LoadMannequinInfo (1,"Greyhound","doggreyhound4t","DogGreyhound4T/");
		GlobalInfo.mannequinTags = new string[2]{"quadrupedal","herbivore"};
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// The three private loaders are reached only from here. If SetAllReferences has not run, the
	/// first call on mMove throws a NullReferenceException.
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

	/// <summary>
	/// The same three strings appear in every breed loader, so the titles do not depend on the
	/// chosen dog.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}
	
	void LoadSkins ()
	{
		// Ten AddSkin1 calls follow, and this call's last argument is 10, so keep both in view
		// when editing the list. The breed prefixes are passed only here; the keys below carry no
		// breed name.
		mSkins.InitializeSkin1Creation("Skin","mat_greyhound_","img_thumb_skin_greyhound_",1,10);
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal1","Normal");
		mSkins.AddSkin1 ("wet1","Wet");
		mSkins.AddSkin1 ("toon1","Toon");
		mSkins.AddSkin1 ("unlit1","Unlit");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
    }
    
    void LoadAnimations ()
    {
		// The second value differs by breed: 0.059499788 here, and 0.364 in the other two dog
		// loaders. The thirty-one entries are registered in call order.
		mAnims.InitializeAnimationCreation(0,0.059499788f);
		mAnims.AddAnimation("Idle","");
		mAnims.AddAnimation("Walking","Walk");
		mAnims.AddAnimation("Runing Fast","Run");
		mAnims.AddAnimation("Strafe Left","");
		mAnims.AddAnimation("Strafe Right","");
		mAnims.AddAnimation("Walk Back","");
		mAnims.AddAnimation("Crawling","");
		mAnims.AddAnimation("Stop Crawling","");
		mAnims.AddAnimation("Jumping","");
		mAnims.AddAnimation("Swiming","Swimming");
		mAnims.AddAnimation("Diging","Digging");
		mAnims.AddAnimation("Barking","");
		mAnims.AddAnimation("Stund Up","Stand Up");
		mAnims.AddAnimation("Dance","");
		mAnims.AddAnimation("Start Eating","");
        mAnims.AddAnimation("Eating","");
        mAnims.AddAnimation("End Eating","");
        mAnims.AddAnimation("Start Go To Sleep","Go to Sleep");
		mAnims.AddAnimation("Sleeping","");
		mAnims.AddAnimation("Fight Idle","Fight Ready");
		mAnims.AddAnimation("Fight Idle 01","Fight Ready 2");
		mAnims.AddAnimation("Attack Jaw","Attack 1");
		mAnims.AddAnimation("Attack Jaw 01","Attack 2");
		mAnims.AddAnimation("Jump Attack","Jump Attack");
		mAnims.AddAnimation("Hit Left","");
		mAnims.AddAnimation("Hit Right","");
		mAnims.AddAnimation("Hit Front","");
        mAnims.AddAnimation("Hit Back","");
        mAnims.AddAnimation("Death Left Side","");
        mAnims.AddAnimation("Death Right Side","");
		mAnims.AddAnimation("Bind Pose","Straight Pose"); //You have to add it at the last position on the method!
    }
    
    void LoadBones ()
	{
		// Runs before any AddBone call. The 33 bones are then added in this order: trunk and head,
		// hind legs, front legs, tail.
		mMove.InitializeBonesOriginIndexIs(3);
		
		// The first argument is 1 only for the jaw, the hind knee joints and the front elbows and
		// ankles. The jaw is the one bone whose three trailing numbers start with -1 instead of a
		// mix of 1, 2 and 3.
		mMove.AddBone(0,0,"Grey_HoundROOTSHJnt","Greyhound",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundSpine_01SHJnt","Spine 1",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundSpine_02SHJnt","Spine 2",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundSpine_03SHJnt","Spine 3",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundSpine_TopSHJnt","Shoulder Girdle",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundNeck_01SHJnt","Neck 1",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundNeck_02SHJnt","Neck 2",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundNeck_TopSHJnt","Head",3,2,1);
		mMove.AddBone(1,0,"Grey_HoundHead_JawSHJnt","Jaw",-1,3,2);

		mMove.AddBone(0,0,"Grey_Houndl_HindLeg_HipSHJnt","Left Hip",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndl_HindLeg_Knee1SHJnt","Left Knee",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndl_HindLeg_Knee2SHJnt","Left Ankle",1,2,3);
		mMove.AddBone(0,0,"Grey_Houndl_HindLeg_AnkleSHJnt","Left Foot",3,2,1);

		mMove.AddBone(0,0,"Grey_Houndr_HindLeg_HipSHJnt","Right Hip",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndr_HindLeg_Knee1SHJnt","Right Knee",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndr_HindLeg_Knee2SHJnt","Right Ankle",1,2,3);
		mMove.AddBone(0,0,"Grey_Houndr_HindLeg_AnkleSHJnt","Right Foot",3,2,1);

		mMove.AddBone(0,0,"Grey_Houndl_Clavicle_AuxSHJnt","Left Clavicle",2,1,3);
		mMove.AddBone(0,0,"Grey_Houndl_FrontLeg_HipSHJnt","Left Shoulder",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndl_FrontLeg_KneeSHJnt","Left Elbow",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndl_FrontLeg_AnkleSHJnt","Left Ankle",1,2,3);
		mMove.AddBone(0,0,"Grey_Houndl_FrontLeg_BallSHJnt","Left Toes",1,2,3);

		mMove.AddBone(0,0,"Grey_Houndr_Clavicle_AuxSHJnt","Right Clavicle",2,1,3);
		mMove.AddBone(0,0,"Grey_Houndr_FrontLeg_HipSHJnt","Right Shoulder",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndr_FrontLeg_KneeSHJnt","Right Elbow",1,2,3);
		mMove.AddBone(1,0,"Grey_Houndr_FrontLeg_AnkleSHJnt","Right Ankle",1,2,3);
		mMove.AddBone(0,0,"Grey_Houndr_FrontLeg_BallSHJnt","Right Toes",1,2,3);
	
		mMove.AddBone(0,0,"Grey_HoundTail_01_01SHJnt","Tail Base",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundTail_01_02SHJnt","Tail 1",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundTail_01_03SHJnt","Tail 2",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundTail_01_04SHJnt","Tail 3",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundTail_01_05SHJnt","Tail 4",2,3,1);
		mMove.AddBone(0,0,"Grey_HoundTail_01_06SHJnt","Tail Tip",2,3,1);
	}

	public void SetAllReferences (GameObject mann)
	{
		// GetComponent returns null for a missing component, and that only fails later inside
		// GetAllData.
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		// Camera.main is null when no enabled camera is tagged MainCamera, so both of these lines
		// throw in that case.
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
