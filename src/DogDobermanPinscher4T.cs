/*
 * Sets up the Doberman Pinscher mannequin. It registers the model in GlobalInfo, fills the model's
 * components with bones, clips and skins, and loads the park scene. SetAllReferences caches the
 * components that GetAllData uses, so it must come first; otherwise GetAllData meets null fields
 * and throws NullReferenceException. GetMainInfo and LoadTitleInfo use only static data. The id
 * and folder passed to GetMainInfo do not repeat the class name, so they must be kept as written.
 */
using UnityEngine;

public class DogDobermanPinscher4T : MonoBehaviour
{
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	/// <summary>
	/// Fills GlobalInfo with this dog's id, folder, tags, purchase id and credit. The tag array is
	/// replaced on each call.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Doberman Pinscher", "dogdoberman4t", 
			"DogDoberman4T/");
		GlobalInfo.mannequinTags = new string[2] {"quadrupedal", 
			"herbivore"};
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// The order matches the other dog classes: first the bones, animations and skins, then the
	/// park platform and background, a light intensity of 1.3 and a start position with all six
	/// numbers zero.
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
	/// The same titles as every dog class, written to the static AppData instance.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}

	private void LoadSkins()
	{
		// The final count, 10, equals the AddSkin1 calls below. The id list matches the
		// Dalmatian's, with only the prefixes changed.
		mSkins.InitializeSkin1Creation("Skin", "mat_doberman_", 
			"img_thumb_skin_doberman_", 1, 10);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal1", "Normal");
		mSkins.AddSkin1("wet1", "Wet");
		mSkins.AddSkin1("toon1", "Toon");
		mSkins.AddSkin1("unlit1", "Unlit");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	/// <summary>
	/// The first string of each call stays exactly as written, including doubled spaces and odd
	/// spellings, while a second string supplies the name used instead. "Creeping" is passed twice
	/// with the same text.
	/// </summary>
	private void LoadAnimations()
	{
		mAnims.InitializeAnimationCreation(0, 0.364f);
		mAnims.AddAnimation("Idle");
		mAnims.AddAnimation("Walk");
		mAnims.AddAnimation("Runing", "Run");
		mAnims.AddAnimation("Runing 01", "Run Fast");
		mAnims.AddAnimation("Creeping", "Creeping");
		mAnims.AddAnimation("Walk Back");
		mAnims.AddAnimation("Jumping", "Jump");
		mAnims.AddAnimation("Turn Left");
		mAnims.AddAnimation("Turn Right");
		mAnims.AddAnimation("Eating");
		mAnims.AddAnimation("Start Rest", "Start Resting");
		mAnims.AddAnimation("Rest");
		mAnims.AddAnimation("End Rest");
		mAnims.AddAnimation("Fighty Idle", "Fight Ready");
		mAnims.AddAnimation("Attack Bit", "Attack 1");
		mAnims.AddAnimation("Attack Bit 01", "Attack 2");
		mAnims.AddAnimation("Hits Left", "Hit Left");
		mAnims.AddAnimation("Hits Right", "Hit Right");
		mAnims.AddAnimation("Hits Front", "Hit Front");
		// This first string contains two spaces, unlike the other hit entries; only the second
		// string tidies it.
		mAnims.AddAnimation("Hits  Back", "Hit Back");
		mAnims.AddAnimation("Death");
		mAnims.AddAnimation("Bind Pose", "Straight Pose");
	}

	private void LoadBones()
	{
		// The origin index, 3, is the same as the Dalmatian's; it is passed as given.
		mMove.InitializeBonesOriginIndexIs(3);
		// As in the other dogs, the trailing values are reorderings of 1, 2 and 3. A leading 1
		// marks the jaw and the bending leg joints.
		mMove.AddBone(0, 0, "ROOTSHJnt", "Doberman Pinscher", 3, 1, 2);
		mMove.AddBone(0, 0, "Doberman_Spine_01SHJnt", "Spine 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_Spine_02SHJnt", "Spine 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_Spine_03SHJnt", "Spine 3", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_Spine_TopSHJnt", "Shoulder Girdle", 
			2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_Neck_01SHJnt", "Neck 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_Neck_02SHJnt", "Neck 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_Neck_TopSHJnt", "Head", 3, 2, 1);
		// Here the jaw negates a 3 in the first trailing position.
		mMove.AddBone(1, 0, "Doberman_Head_JawSHJnt", "Jaw", -3, 1, 2);
		mMove.AddBone(0, 0, "Doberman_l_Ear_01SHJnt", "Left Ear Base", 3, 1, 2);
		mMove.AddBone(0, 0, "Doberman_r_Ear_01SHJnt", "Right Ear Base", 3, 1, 2);
		mMove.AddBone(0, 0, "Doberman_l_HindLeg_HipSHJnt", "Left Hip", 1, 
			2, 3);
		mMove.AddBone(1, 0, "Doberman_l_HindLeg_Knee1SHJnt", "Left Knee", 
			1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_l_HindLeg_Knee2SHJnt", "Left Ankle", 
			1, 2, 3);
		// Each hind leg has one more bone here, named "Ball", between the ankle and the toes.
		mMove.AddBone(1, 0, "Doberman_l_HindLeg_AnkleSHJnt", "Left Ball", 1,
			2, 3);
		mMove.AddBone(0, 0, "Doberman_l_HindLeg_BallSHJnt", "Left Toes", 1,
			3, 2);
		mMove.AddBone(0, 0, "Doberman_r_HindLeg_HipSHJnt", "Right Hip", 1, 
			2, 3);
		mMove.AddBone(1, 0, "Doberman_r_HindLeg_Knee1SHJnt", "Right Knee", 
			1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_r_HindLeg_Knee2SHJnt", "Right Ankle", 
			1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_r_HindLeg_AnkleSHJnt", "Right Ball", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Doberman_r_HindLeg_BallSHJnt", "Right Toes", 1,
			3, 2);
		// Each front leg begins with a clavicle bone that uses the spine's trailing order, 2, 1,
		// 3.
		mMove.AddBone(0, 0, "Doberman_l_Clavicle_01_01SHJnt", 
			"Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_l_FrontLeg_HipSHJnt", "Left Shoulder",
			1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_l_FrontLeg_KneeSHJnt", "Left Elbow", 
			1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_l_FrontLeg_AnkleSHJnt", "Left Ankle", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Doberman_l_FrontLeg_BallSHJnt", "Left Toes", 1,
			2, 3);
		mMove.AddBone(0, 0, "Doberman_r_Clavicle_01_01SHJnt", 
			"Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Doberman_r_FrontLeg_HipSHJnt", 
			"Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_r_FrontLeg_KneeSHJnt", "Right Elbow", 
			1, 2, 3);
		mMove.AddBone(1, 0, "Doberman_r_FrontLeg_AnkleSHJnt", "Right Ankle",
			1, 2, 3);
		mMove.AddBone(0, 0, "Doberman_r_FrontLeg_BallSHJnt", "Right Toes",
			1, 2, 3);
		// Only a single tail bone is registered, unlike the three and six bones in the other dogs.
		mMove.AddBone(0, 0, "Doberman_Tail_01_01SHJnt", "Tail Base", 2, 3, 
			1);
	}

	/// <summary>
	/// Stores the mannequin's components and the main camera's platform and background controls.
	/// GetAllData depends on all six being found.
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
