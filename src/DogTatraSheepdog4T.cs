/*
 * Registers a Tatra sheepdog model with the mannequin app. Static info and titles go to GlobalInfo
 * and AppData without needing any references. GetAllData fills the model's bone, animation and
 * skin components from the lists below, then sets the camera's platform and background, the light
 * and the start offset. SetAllReferences has to run before GetAllData, because the six fields it
 * fills are read only there.
 */
using UnityEngine;

public class DogTatraSheepdog4T : MonoBehaviour 
{
	/// <summary>
	/// All six fields are null until SetAllReferences assigns them: four from the model object and
	/// two from the main camera.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;
	
	/// <summary>
	/// Works only on static state. Calling it again overwrites the name, tags, purchase id and
	/// credit with the same values.
	/// </summary>
	public void GetMainInfo () 
	{
		GlobalInfo.LoadMannequinInfo (1,"Tatra Sheepdog","dogtatrasheepdog4t","DogTatraSheepdog4T/");
		GlobalInfo.mannequinTags = new string[2]{"quadrupedal","herbivore"};
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Calls the three private loaders, which nothing else in the shown code calls, then configures
	/// the shared scene. Without references, the first mMove call throws.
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
		// Same titles as the other dog loaders, so switching breed leaves them unchanged.
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}
	
	void LoadSkins ()
	{
		// The ten AddSkin1 calls below match the 10 passed here. As in the greyhound list, the
		// normal, wet, toon and unlit keys end in 1.
		mSkins.InitializeSkin1Creation("Skin","mat_tatrasheepdog_","img_thumb_skin_tatrasheepdog_",1,10);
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
		// Uses the same second value, 0.364, as the rottweiler. Forty-one entries follow in call
		// order, several as start, loop and end triples such as the three eating-related groups.
		mAnims.InitializeAnimationCreation(0,0.364f);
		mAnims.AddAnimation("Idle","");
		mAnims.AddAnimation("Walk","");
		mAnims.AddAnimation("Running","Run");
		mAnims.AddAnimation("Crawling","Crawl");
		mAnims.AddAnimation("Creeping","Creep");
		mAnims.AddAnimation("Strafe Left","");
		mAnims.AddAnimation("Strafe Right","");
		mAnims.AddAnimation("Turn Left 90","");
		mAnims.AddAnimation("Turn Right 90","");
		mAnims.AddAnimation("Jumping","Jump");
		mAnims.AddAnimation("Digging","Dig");
		mAnims.AddAnimation("Trapping","Trap");
		mAnims.AddAnimation("Howling","Howl");
		mAnims.AddAnimation("Seating Howling","Sit and Howl");
		mAnims.AddAnimation("Idle Seating","Sitting");
		mAnims.AddAnimation("Eating","Eat");
        mAnims.AddAnimation("Lie Down","");
        mAnims.AddAnimation("Rest","");
        mAnims.AddAnimation("Stand Up","");
        mAnims.AddAnimation("Go To Sleep","");
        mAnims.AddAnimation("Sleeping","");
        mAnims.AddAnimation("Wake Up","");
		// Each start, loop and end group is listed consecutively, so keep the three together when
		// reordering.
		mAnims.AddAnimation("Start Pissing","Start Peeing");
		mAnims.AddAnimation("Pissing","Peeing");
		mAnims.AddAnimation("End Pissing","End Peeing");
        mAnims.AddAnimation("Start Shitting","Start Pooping");
        mAnims.AddAnimation("Shitting","Pooping");
        mAnims.AddAnimation("End Shitting","End Pooping");
		mAnims.AddAnimation("Fight Idle","Fight Ready 1");
		mAnims.AddAnimation("Fight Idle 01","Fight Ready 2");
		mAnims.AddAnimation("Attack Jump","Jump Attack");
		mAnims.AddAnimation("Attack Paw Right","Attack 1");
        mAnims.AddAnimation("Attack Two Paw","Attack 2");
		mAnims.AddAnimation("Attack Jaw","Attack 3");
		mAnims.AddAnimation("Hit Left","");
        mAnims.AddAnimation("Hit Right","");
        mAnims.AddAnimation("Hit Front","");
        mAnims.AddAnimation("Hit Back","");
		mAnims.AddAnimation("Death","Death 1");
        mAnims.AddAnimation("Death 01","Death 2");
		mAnims.AddAnimation("Bind Pose","Straight Pose"); //You have to add it at the last position on the method!
    }
    
    void LoadBones ()
	{
		// Opens the bone list before the 41 AddBone calls, which cover trunk and head, tongue,
		// ears, hind legs, front legs and tail.
		mMove.InitializeBonesOriginIndexIs(3);

		mMove.AddBone(0,0,"Tatra_ROOTSHJnt","Tatra Sheepdog",3,1,2);
		mMove.AddBone(0,0,"Tatra_Spine_01SHJnt","Spine 1",2,1,3);
		mMove.AddBone(0,0,"Tatra_Spine_02SHJnt","Spine 2",2,1,3);
		mMove.AddBone(0,0,"Tatra_Spine_03SHJnt","Spine 3",2,1,3);
		mMove.AddBone(0,0,"Tatra_Spine_TopSHJnt","Shoulder Girdle",2,1,3);
		mMove.AddBone(0,0,"Tatra_Neck_01SHJnt","Neck 1",2,3,1);
		mMove.AddBone(0,0,"Tatra_Neck_02SHJnt","Neck 2",2,3,1);
		mMove.AddBone(0,0,"Tatra_Neck_TopSHJnt","Head",3,2,1);
		mMove.AddBone(1,0,"Tatra_Head_JawSHJnt","Jaw",3,1,2);

		// The tongue joints use plain names with no rig prefix, so these strings must match the
		// model exactly as written.
		mMove.AddBone(0,0,"tongue","Tongue Base",2,3,1);
		mMove.AddBone(0,0,"tongue1","Tongue 1",1,3,2);
		mMove.AddBone(0,0,"tongue2","Tongue 2",1,3,2);
		mMove.AddBone(0,0,"tongue_end______","Tongue Tip",2,1,3);

		// Two bones per ear, against three on the rottweiler.
		mMove.AddBone(0,0,"Tatra_l_Ear_01SHJnt","Left Ear Base",1,2,3);
		mMove.AddBone(0,0,"Tatra_l_Ear_02SHJnt","Left Ear Mid",1,2,3);

		mMove.AddBone(0,0,"Tatra_r_Ear_01SHJnt","Right Ear Base",1,2,3);
		// This right-ear name uses an upper-case R and a trailing 1, unlike its base joint, and
		// must be kept as is.
		mMove.AddBone(0,0,"Tatra_R_Ear_02SHJnt1","Right Ear Mid",1,2,3);

		// Five bones per hind leg. Every bone in both hind legs here uses 1, 2, 3 as its trailing
		// numbers, including the Ball joint, which the rottweiler rig gives 3, 2, 1.
		mMove.AddBone(0,0,"Tatra_l_HindLeg_HipSHJnt","Left Hip",1,2,3);
		mMove.AddBone(1,0,"Tatra_l_HindLeg_Knee1SHJnt","Left Knee",1,2,3);
		mMove.AddBone(1,0,"Tatra_l_HindLeg_Knee2SHJnt","Left Ankle",1,2,3);
		mMove.AddBone(1,0,"Tatra_l_HindLeg_AnkleSHJnt","Left Ball",1,2,3);
		mMove.AddBone(0,0,"Tatra_l_HindLeg_BallSHJnt","Left Toes",1,2,3);

		mMove.AddBone(0,0,"Tatra_r_HindLeg_HipSHJnt","Right Hip",1,2,3);
		mMove.AddBone(1,0,"Tatra_r_HindLeg_Knee1SHJnt","Right Knee",1,2,3);
		mMove.AddBone(1,0,"Tatra_r_HindLeg_Knee2SHJnt","Right Ankle",1,2,3);
		mMove.AddBone(1,0,"Tatra_r_HindLeg_AnkleSHJnt","Right Ball",1,2,3);
		mMove.AddBone(0,0,"Tatra_r_HindLeg_BallSHJnt","Right Toes",1,2,3);

		mMove.AddBone(0,0,"Tatra_l_Clavicle_01_01SHJnt","Left Clavicle",2,1,3);
		mMove.AddBone(0,0,"Tatra_l_FrontLeg_HipSHJnt","Left Shoulder",1,2,3);
		mMove.AddBone(1,0,"Tatra_l_FrontLeg_KneeSHJnt","Left Elbow",1,2,3);
		mMove.AddBone(1,0,"Tatra_l_FrontLeg_AnkleSHJnt","Left Ankle",1,2,3);
		mMove.AddBone(0,0,"Tatra_l_FrontLeg_BallSHJnt","Left Toes",1,2,3);

		mMove.AddBone(0,0,"Tatra_r_Clavicle_01_01SHJnt","Right Clavicle",2,1,3);
		mMove.AddBone(0,0,"Tatra_r_FrontLeg_HipSHJnt","Right Shoulder",1,2,3);
		mMove.AddBone(1,0,"Tatra_r_FrontLeg_KneeSHJnt","Right Elbow",1,2,3);
		mMove.AddBone(1,0,"Tatra_r_FrontLeg_AnkleSHJnt","Right Ankle",1,2,3);
		mMove.AddBone(0,0,"Tatra_r_FrontLeg_BallSHJnt","Right Toes",1,2,3);
	
		// Four tail bones, between the rottweiler's one and the greyhound's six.
		mMove.AddBone(0,0,"Tatra_Tail_01_01SHJnt","Tail Base",2,3,1);
		mMove.AddBone(0,0,"Tatra_Tail_01_02SHJnt","Tail 1",2,3,1);
		mMove.AddBone(0,0,"Tatra_Tail_01_03SHJnt","Tail 2",2,3,1);
		mMove.AddBone(0,0,"Tatra_Tail_01_04SHJnt","Tail Tip",2,3,1);
	}
	
	public void SetAllReferences (GameObject mann)
	{
		// A missing component yields null here and only fails when GetAllData uses it.
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		// Camera.main returns null without an enabled camera tagged MainCamera, making these two
		// calls throw.
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
