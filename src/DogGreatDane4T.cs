/*
 * Sets up the Great Dane mannequin along the same path as the other dog setups. GetMainInfo and
 * LoadTitleInfo write fixed static info and title labels. SetAllReferences caches the components,
 * and GetAllData uses them to register bones, animations and skins before loading the park scene.
 * SetAllReferences must run before GetAllData on the same instance, or the loaders dereference
 * null fields.
 */
using UnityEngine;

public class DogGreatDane4T : MonoBehaviour
{
	//Variáveis de combonações de objetos
	PlatformControl mPlatform;
	/// <summary>
	/// Taken from Camera.main in SetAllReferences rather than from the mannequin.
	/// </summary>
	BackgroundControl mBackground;

	/// <summary>
	/// These four stay null until SetAllReferences reads them from the mannequin GameObject.
	/// </summary>
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	ModelData mData;

	/// <summary>
	/// Depends on no cached field. The tag array is replaced on each call.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Great Dane", "doggreatdane4t", "DogGreatDane4T/");
		GlobalInfo.mannequinTags = new string[2] { "quadrupedal", "herbivore" };
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Bones, animations and skins load first, then the park platform, background, lighting and a
	/// start position with 0 for each numeric argument.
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

	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}

	/// <summary>
	/// Ten AddSkin1 calls match the 10 passed here. Keys reuse the numeric-suffixed form such as
	/// "normal1".
	/// </summary>
	void LoadSkins()
	{
		mSkins.InitializeSkin1Creation("Skin", "mat_greatdane_", "img_thumb_skin_greatdane_", 1, 10);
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
	/// Opens a fresh animation list and adds the same 31 entries, in the same order, as the Fila
	/// Brasileiro setup. First arguments stay verbatim, misspellings included.
	/// </summary>
	void LoadAnimations()
	{
		mAnims.InitializeAnimationCreation(0);
		mAnims.AddAnimation("Idle");
		mAnims.AddAnimation("Walking", "Walk");
		mAnims.AddAnimation("Runing Fast", "Run");
		mAnims.AddAnimation("Strafe Left");
		mAnims.AddAnimation("Strafe Right");
		mAnims.AddAnimation("Walk Back");
		mAnims.AddAnimation("Crawling");
		mAnims.AddAnimation("Stop Crawling");
		mAnims.AddAnimation("Jumping");
		mAnims.AddAnimation("Swiming", "Swimming");
		mAnims.AddAnimation("Diging", "Digging");
		mAnims.AddAnimation("Barking");
		mAnims.AddAnimation("Stund Up", "Stand Up");
		mAnims.AddAnimation("Dance");
		mAnims.AddAnimation("Start Eating");
		mAnims.AddAnimation("Eating");
		mAnims.AddAnimation("End Eating");
		mAnims.AddAnimation("Start Go To Sleep", "Go to Sleep");
		mAnims.AddAnimation("Sleeping");
		mAnims.AddAnimation("Fight Idle", "Fight Ready");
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
		// Opens the bone list with origin index 3. No ear bones are registered for this breed, so
		// the hind legs follow the jaw directly.
		mMove.InitializeBonesOriginIndexIs(3);

		mMove.AddBone(0, 0, "Dane_ROOTSHJnt", "Great Dane", 2, 3, 1);

		mMove.AddBone(0, 0, "Dane_Spine_01SHJnt", "Spine 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Spine_02SHJnt", "Spine 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Spine_03SHJnt", "Spine 3", 2, 3, 1);

		mMove.AddBone(0, 0, "Dane_Spine_TopSHJnt", "Shoulder Girdle", 2, 3, 1);

		mMove.AddBone(0, 0, "Dane_Neck_01SHJnt", "Neck 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Neck_02SHJnt", "Neck 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Neck_TopSHJnt", "Head", 3, 2, 1);
		mMove.AddBone(1, 0, "Dane_Head_JawSHJnt", "Jaw", -1, 3, 2);

		mMove.AddBone(0, 0, "Dane_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
		// Hind toes pass 3, 2, 1 as the last three numbers here, where the other two setups pass
		// 3, 1, 2.
		mMove.AddBone(0, 0, "Dane_l_HindLeg_AnkleSHJnt", "Left Toes", 3, 2, 1);

		mMove.AddBone(0, 0, "Dane_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dane_r_HindLeg_AnkleSHJnt", "Right Toes", 3, 2, 1);

		mMove.AddBone(0, 0, "Dane_l_Clavicle_AuxSHJnt", "Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Dane_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dane_l_FrontLeg_BallSHJnt", "Left Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "Dane_r_Clavicle_AuxSHJnt", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Dane_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Dane_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dane_r_FrontLeg_BallSHJnt", "Right Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "Dane_Tail_01_01SHJnt", "Tail Base", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Tail_01_02SHJnt", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Tail_01_03SHJnt", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Tail_01_04SHJnt", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Dane_Tail_01_05SHJnt", "Tail Tip", 2, 3, 1);
	}

	/// <summary>
	/// Caches components from the mannequin and from Camera.main. A null Camera.main makes the last
	/// two lines throw, and an absent component leaves its field null.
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
