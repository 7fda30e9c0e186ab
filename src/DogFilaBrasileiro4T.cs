/*
 * Sets up the mannequin app for one dog model. GetMainInfo and LoadTitleInfo write fixed names,
 * tags and labels into the shared static GlobalInfo and the AppData.appData instance. GetAllData
 * registers the model's bones, animations and skins and then prepares the scene. GetAllData reads
 * the component references cached by SetAllReferences, so SetAllReferences must run first on the
 * same instance, or the first call in LoadBones hits a null field. Each loader opens with an
 * initialize call and then adds entries one at a time.
 */
using UnityEngine;

public class DogFilaBrasileiro4T : MonoBehaviour
{
	//Variáveis de combonações de objetos
	PlatformControl mPlatform;
	/// <summary>
	/// Both controllers are read from Camera.main in SetAllReferences, not from the mannequin, so
	/// the main camera must carry PlatformControl and BackgroundControl.
	/// </summary>
	BackgroundControl mBackground;

	/// <summary>
	/// These four come from the mannequin GameObject and stay null until SetAllReferences runs.
	/// Every loader below goes through them.
	/// </summary>
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	ModelData mData;

	/// <summary>
	/// Touches only static, shared values, so it does not depend on SetAllReferences and can run
	/// before the components are cached. The tag array is replaced outright on each call.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Fila Brasileiro", "dogfila4t", "DogFila4T/");
		GlobalInfo.mannequinTags = new string[2] { "quadrupedal", "herbivore" };
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Fills model data before touching the scene. Bones, animations and skins go through the
	/// cached model components. Then the park platform and background load on the camera
	/// controllers, lighting is reset, and the start position is set with 0 for each of its three
	/// numeric arguments.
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
	/// Writes the same three app-wide labels that the other dog setups write, straight into
	/// AppData.appData.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}

	/// <summary>
	/// InitializeSkin1Creation receives this breed's material and thumbnail name prefixes. Exactly
	/// ten AddSkin1 calls follow, the same count as the 10 passed as its last argument. Keys such
	/// as "normal1" carry a numeric suffix here and are passed as written, so renaming one changes
	/// what ModelSkins receives.
	/// </summary>
	void LoadSkins()
	{
		mSkins.InitializeSkin1Creation("Skin", "mat_filabrasileiro_", "img_thumb_skin_filabrasileiro_", 1, 10);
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
	/// Opens a fresh animation list, then adds 31 entries in this order. First arguments are passed
	/// verbatim, misspellings such as "Runing Fast" and "Stund Up" included, so correcting them
	/// changes the name ModelAnimator is asked for.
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

	/// <summary>
	/// InitializeBonesOriginIndexIs(3) opens the bone list before any AddBone call. The order is
	/// root, spine, shoulder girdle, neck, head, jaw, three ear bones per side, hind legs,
	/// clavicles with front legs, then tail. Only the jaw, hind knees and ankles, and front elbows
	/// and ankles pass 1 as the first argument.
	/// </summary>
	void LoadBones()
	{
		mMove.InitializeBonesOriginIndexIs(3);

		mMove.AddBone(0, 0, "Fila_ROOTSHJnt", "Fila Brasileiro", 2, 3, 1);

		mMove.AddBone(0, 0, "Fila_Spine_01SHJnt", "Spine 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Spine_02SHJnt", "Spine 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Spine_03SHJnt", "Spine 3", 2, 3, 1);

		mMove.AddBone(0, 0, "Fila_Spine_TopSHJnt", "Shoulder Girdle", 2, 3, 1);

		mMove.AddBone(0, 0, "Fila_Neck_01SHJnt", "Neck 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Neck_02SHJnt", "Neck 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Neck_TopSHJnt", "Head", 3, 2, 1);
		mMove.AddBone(1, 0, "Fila_Head_JawSHJnt", "Jaw", -1, 3, 2);

		mMove.AddBone(0, 0, "Fila_l_Ear_01SHJnt", "Left Ear Base", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_l_Ear01_AuxSHJnt", "Left Ear Mid", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_l_Ear02_AuxSHJnt", "Left Ear Tip", 1, 2, 3);

		mMove.AddBone(0, 0, "Fila_r_Ear_01SHJnt", "Right Ear Base", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_r_Ear01_AuxSHJnt", "Right Ear Mid", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_r_Ear02_AuxSHJnt", "Right Ear Tip", 1, 2, 3);

		mMove.AddBone(0, 0, "Fila_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
		// Hind toes pass 3, 1, 2 as the last three numbers, while the front toes below pass 1, 2,
		// 3.
		mMove.AddBone(0, 0, "Fila_l_HindLeg_AnkleSHJnt", "Left Toes", 3, 1, 2);

		mMove.AddBone(0, 0, "Fila_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_r_HindLeg_AnkleSHJnt", "Right Toes", 3, 1, 2);

		mMove.AddBone(0, 0, "Fila_l_Clavicle_AuxSHJnt", "Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Fila_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		// The labels "Left Ankle" and "Left Toes" also appear on the hind leg, so only the joint
		// name strings tell these bones apart.
		mMove.AddBone(1, 0, "Fila_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_l_FrontLeg_BallSHJnt", "Left Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "Fila_r_Clavicle_AuxSHJnt", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Fila_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Fila_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Fila_r_FrontLeg_BallSHJnt", "Right Toes", 1, 2, 3);

		mMove.AddBone(0, 0, "Fila_Tail_01_01SHJnt", "Tail Base", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Tail_01_02SHJnt", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Tail_01_03SHJnt", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Tail_01_04SHJnt", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Fila_Tail_01_05SHJnt", "Tail Tip", 2, 3, 1);
	}

	/// <summary>
	/// Caches components from the given mannequin and from the main camera. GetComponent yields
	/// null when a component is absent. Camera.main is null when no enabled camera is tagged
	/// MainCamera, and the last two lines then throw. Call it again whenever a different mannequin
	/// object is used.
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
