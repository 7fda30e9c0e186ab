/*
 * Sets up the German Shepherd mannequin along the same path as the other dog setups. Static app
 * info and title labels are written by GetMainInfo and LoadTitleInfo. SetAllReferences caches the
 * model and camera components that GetAllData then needs. GetAllData registers bones, animations
 * and skins, then loads the park scene, resets lighting and places the model. Calling GetAllData
 * before SetAllReferences leaves every cached field null and throws at the first loader.
 */
using UnityEngine;

public class DogGermanShepherd4T : MonoBehaviour
{
	//Variáveis de combonações de objetos
	PlatformControl mPlatform;
	/// <summary>
	/// Filled from Camera.main by SetAllReferences, so both controllers must sit on the main camera
	/// object.
	/// </summary>
	BackgroundControl mBackground;

	/// <summary>
	/// Looked up on the mannequin GameObject; each stays null until SetAllReferences runs.
	/// </summary>
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	ModelData mData;

	/// <summary>
	/// Uses only static state and can run before any component is cached. A later call for another
	/// model replaces the tag array.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "German Shepherd", "doggermanshepherd4t", "DogGermanShepherd4T/");
		GlobalInfo.mannequinTags = new string[2] { "quadrupedal", "herbivore" };
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Model data goes in first through the cached components, then the scene is prepared on the
	/// camera controllers. The start position is set with 0 for all three numeric arguments.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();
		mPlatform.LoadPark();
		mBackground.LoadPark();
		GlobalInfo.DefaultLightIntensity();
		mData.SetRelativeStartPosition(0, 0, 0, true);
	}

	/// <summary>
	/// Writes the three shared app labels into AppData.appData, the same strings the other dog
	/// setups use.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}

	void LoadSkins()
	{
		// Ten AddSkin1 calls follow, matching the 10 given here. Unlike the other two breeds, the
		// keys "normal", "wet", "toon" and "unlit" carry no numeric suffix, so they are passed
		// exactly so.
		mSkins.InitializeSkin1Creation("Skin", "mat_germanshepherd_", "img_thumb_skin_germanshepherd_", 1, 10);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal", "Normal");
		mSkins.AddSkin1("wet", "Wet");
		mSkins.AddSkin1("toon", "Toon");
		mSkins.AddSkin1("unlit", "Unlit");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	void LoadAnimations()
	{
		// A second float argument is passed here, which the other two setups omit. Thirty-seven
		// entries follow, including jump up and down, two eating clips and a three-part scratching
		// sequence. First arguments keep their spelling, "Scraching" included, because they are
		// passed verbatim.
		mAnims.InitializeAnimationCreation(0, 0.00501906811205066f);
		mAnims.AddAnimation("Idle");
		mAnims.AddAnimation("Walking", "Walk");
		mAnims.AddAnimation("Runing Fast", "Run");
		mAnims.AddAnimation("Walk Back");
		mAnims.AddAnimation("Crawling");
		mAnims.AddAnimation("Stop Crawling");
		mAnims.AddAnimation("Jumping", "Jump");
		mAnims.AddAnimation("Jumping UP", "Jump Up");
		mAnims.AddAnimation("Jumping Down", "Jump Down");
		mAnims.AddAnimation("Run Forward_Back", "Turn around");
		mAnims.AddAnimation("Strafe Left");
		mAnims.AddAnimation("Strafe Right");
		mAnims.AddAnimation("Diging", "Dig");
		mAnims.AddAnimation("Swiming", "Swim");
		mAnims.AddAnimation("Barking", "Bark");
		mAnims.AddAnimation("Start Eating");
		mAnims.AddAnimation("Eating", "Eating 1");
		mAnims.AddAnimation("Eating 01", "Eating 2");
		mAnims.AddAnimation("End Eating");
		mAnims.AddAnimation("Start Go To Sleep", "Start Sleeping");
		mAnims.AddAnimation("Sleeping");
		mAnims.AddAnimation("Stund Up", "Wake Up");
		mAnims.AddAnimation("Start Scraching", "Start Scratching");
		mAnims.AddAnimation("Scraching", "Scratching");
		mAnims.AddAnimation("End Scraching", "End Scratching");
		mAnims.AddAnimation("Fight Idle", "Fight Ready 1");
		mAnims.AddAnimation("Fight Idle 01", "Fight Ready 2");
		mAnims.AddAnimation("Attack Jaw", "Attack 1");
		mAnims.AddAnimation("Attack Jaw 01", "Attack 2");
		mAnims.AddAnimation("Jump Attack", "Jump Attack");
		mAnims.AddAnimation("Hit Left");
		mAnims.AddAnimation("Hit Right");
		mAnims.AddAnimation("Hit Front");
		mAnims.AddAnimation("Hit Back");
		mAnims.AddAnimation("Death Left Side");
		mAnims.AddAnimation("Death Right Side");
		mAnims.AddAnimation("Bind Pose", "Straight Pose");
	}

	void LoadBones()
	{
		// Opens the bone list with origin index 3 before any AddBone call. Every joint name here
		// starts with "Dalmatian_" while the root's label reads "German Shepherd"; the strings are
		// passed as written. Each ear has one bone, and the tail has six.
		mMove.InitializeBonesOriginIndexIs(3);
		mMove.AddBone(0, 0, "Dalmatian_ROOTSHJnt", "German Shepherd", 2, 3, 1);

		mMove.AddBone(0, 0, "Dalmatian_Spine_01SHJnt", "Spine 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Spine_02SHJnt", "Spine 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Spine_03SHJnt", "Spine 3", 2, 3, 1);

		mMove.AddBone(0, 0, "Dalmatian_Spine_TopSHJnt", "Shoulder Girdle", 2, 3, 1);

		mMove.AddBone(0, 0, "Dalmatian_Neck_01SHJnt", "Neck 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Neck_02SHJnt", "Neck 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Neck_TopSHJnt", "Head", 3, 2, 1);
		mMove.AddBone(1, 0, "Dalmatian_Head_JawSHJnt", "Jaw", -1, 3, 2);

		mMove.AddBone(0, 0, "Dalmatian_l_Ear_01SHJnt", "Left Ear", 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_Ear_01SHJnt", "Right Ear", 1, 2, 3);

		mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_AnkleSHJnt", "Left Toes", 3, 1, 2);

		mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		// Only the right hind knee and ankle pass a seventh argument of 1. The left pair and the
		// matching calls in the other setups stop at six.
		mMove.AddBone(1, 0, "Dalmatian_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3, 1);
		mMove.AddBone(1, 0, "Dalmatian_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_AnkleSHJnt", "Right Toes", 3, 1, 2);

		mMove.AddBone(0, 0, "Dalmatian_l_Clavicle_AuxSHJnt", "Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_BallSHJnt", "Left Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "Dalmatian_r_Clavicle_AuxSHJnt", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_BallSHJnt", "Right Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "Dalmatian_Tail_01_01SHJnt", "Tail Base", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_02SHJnt", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_03SHJnt", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_04SHJnt", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_05SHJnt", "Tail 4", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_06SHJnt", "Tail Tip", 2, 3, 1);
	}

	/// <summary>
	/// Caches the four model components from the given object and the two controllers from
	/// Camera.main. A missing main camera makes the last two lines throw, and a missing component
	/// leaves its field null.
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
