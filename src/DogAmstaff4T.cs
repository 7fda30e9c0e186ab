/*
 * Sets up an Amstaff dog mannequin through the same three-step flow as the other mannequins.
 * SetAllReferences caches the mannequin's components and the main camera's platform and background
 * controls. GetAllData uses those fields to register bones, animations and skins and to load the
 * park scenery, so it must come after SetAllReferences. The credit line is written in
 * LoadTitleInfo rather than GetMainInfo, so GlobalInfo gets it only when the title step runs.
 */
using UnityEngine;

public class DogAmstaff4T : MonoBehaviour 
{

	/// <summary>
	/// These fields are null until SetAllReferences assigns them, and every loader in GetAllData
	/// uses them.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;

	private ModelData mData;




	/// <summary>
	/// Writes only static GlobalInfo data. The tags array is replaced on each call, not merged.
	/// </summary>
	public void GetMainInfo()
	{
		// Load Mannequin Info//
		GlobalInfo.LoadMannequinInfo (1, "Amstaff", "dogamstaff4t", "DogAmstaff4T/");

		// Actions Tags //
		GlobalInfo.mannequinTags = new string[2] 
		{
			"quadrupedal",
			"herbivore"
		};


		// Replaces any purchase id that an earlier mannequin left in GlobalInfo.
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
	}




	/// <summary>
	/// Precondition: SetAllReferences has run. Otherwise LoadBones dereferences a null mMove and
	/// throws NullReferenceException. Rig data is registered first, then the park scenery, the
	/// light and the start position.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		
		mPlatform.LoadPark ();
		mBackground.LoadPark ();

		GlobalInfo.DefaultLightIntensity (1.3f, 0, 0, 0);
		mData.SetRelativeStartPosition (0, 0,  0, true, 0, 0, 0);
	}
	
	
	
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!"; 
		
		// The credit is set here, not in GetMainInfo, so it reaches GlobalInfo only when
		// LoadTitleInfo is called.
		GlobalInfo.CreditInfo ("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=YOUR_AFFILIATE_ID");
	}





	void LoadSkins()
	{
		// The trailing 14 equals the number of AddSkin1 calls below. Keep it in step when editing
		// the list.
		mSkins.InitializeSkin1Creation ("Skin", "mat_amstaff_", "img_skin_amstaff_", 1, 14);

		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal1", "Normal");
		mSkins.AddSkin1 ("wet1", "Wet");
		mSkins.AddSkin1 ("toon1", "Toon");
		mSkins.AddSkin1 ("unlit1", "Unlit");
		mSkins.AddSkin1 ("normal2", "Normal 2");
		mSkins.AddSkin1 ("wet2", "Wet 2");
		mSkins.AddSkin1 ("toon2", "Toon 2");
		mSkins.AddSkin1 ("unlit2", "Unlit 2");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}






	// Adding animations with already specified names.
	// Here we are setting each animation's speed Multiplier making them more realistic.
	void LoadAnimations()
	{
		// The value is passed as a float literal. The first argument is 0, as in the other
		// loaders.
		mAnims.InitializeAnimationCreation (0, 0.05949979f);
		
		// An empty second string leaves an entry with only its first string. Other entries supply
		// a different one, such as "Walking" with "Walk".
		mAnims.AddAnimation ("Idle", "");
		mAnims.AddAnimation ("Walking", "Walk");
		mAnims.AddAnimation ("Runing Fast", "Run");
		mAnims.AddAnimation ("Strafe Left", "");
		mAnims.AddAnimation ("Strafe Right", "");
		mAnims.AddAnimation ("Walk Back", "");
		mAnims.AddAnimation ("Crawling", "");
		mAnims.AddAnimation ("Stop Crawling", "");
		mAnims.AddAnimation ("Jumping", "");
		mAnims.AddAnimation ("Swiming", "Swimming");
		mAnims.AddAnimation ("Diging", "Digging"); 
		mAnims.AddAnimation ("Barking", "");
		mAnims.AddAnimation ("Stund Up", "Stand Up");
		mAnims.AddAnimation ("Dance", "");
		mAnims.AddAnimation ("Start Eating", "");
		mAnims.AddAnimation ("Eating", "");
		mAnims.AddAnimation ("End Eating", "");
		mAnims.AddAnimation ("Start Go To Sleep", "Go to Sleep");
		mAnims.AddAnimation ("Sleeping", "");
		mAnims.AddAnimation ("Fight Idle", "Fight Ready");
		mAnims.AddAnimation ("Fight Idle 01", "Fight Ready 2");
		mAnims.AddAnimation ("Attack Jaw", "Attack 1");
		mAnims.AddAnimation ("Attack Jaw 01", "Attack 2");
		// This entry repeats its first string as the second instead of passing an empty string.
		mAnims.AddAnimation ("Jump Attack", "Jump Attack");
		mAnims.AddAnimation ("Hit Left", "");
		mAnims.AddAnimation ("Hit Right", "");
		mAnims.AddAnimation ("Hit Front", "");
		mAnims.AddAnimation ("Hit Back", "");
		mAnims.AddAnimation ("Death Left Side", "");
		mAnims.AddAnimation ("Death Right Side", "");
		mAnims.AddAnimation ("Bind Pose", "Straight Pose");
	}





	// Add Bones//
	void LoadBones()
	{
		mMove.InitializeBonesOriginIndexIs (3);
		
		// The first entry is the root joint, labelled "Amstaff" even though its joint string
		// carries a different prefix. Triples are 2,3,1 for spine, neck and tail; 3,2,1 for the
		// head; 1,2,3 for the leg joints; 2,1,3 for the clavicles.
		mMove.AddBone (0, 0, "Dalmatian_ROOTSHJnt", "Amstaff", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Spine_01SHJnt", "Spine 1", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Spine_02SHJnt", "Spine 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Spine_03SHJnt", "Spine 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Spine_TopSHJnt", "Shoulder Girdle", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Neck_01SHJnt", "Neck 1", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Neck_02SHJnt", "Neck 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Neck_TopSHJnt", "Head", 3, 2, 1);
		// This is the only entry with a fifth integer (5), so AddBone must have an overload or an
		// optional parameter that accepts it. It is also the only non-limb entry whose first
		// argument is 1.
		mMove.AddBone (1, 0, "Dalmatian_Head_JawSHJnt", "Jaw", 1, 3, 2, 5);
		
		mMove.AddBone (0, 0, "Dalmatian_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		// Besides the knees and elbows, each hind leg's second knee joint and each front ankle
		// also pass 1. That gives eight limb entries with 1, plus the jaw.
		mMove.AddBone (1, 0, "Dalmatian_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Dalmatian_l_HindLeg_AnkleSHJnt", "Left Toes", 1, 2, 3);

		mMove.AddBone (0, 0, "Dalmatian_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Dalmatian_r_HindLeg_AnkleSHJnt", "Right Toes", 1, 2, 3);
		
		mMove.AddBone (0, 0, "Dalmatian_l_Clavicle_AuxSHJnt", "Left Clavicle", 2, 1, 3);
		mMove.AddBone (0, 0, "Dalmatian_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Dalmatian_l_FrontLeg_BallSHJnt", "Left Toes", 1, 2, 3);

		mMove.AddBone (0, 0, "Dalmatian_r_Clavicle_AuxSHJnt", "Right Clavicle", 2, 1, 3);
		mMove.AddBone (0, 0, "Dalmatian_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone (1, 0, "Dalmatian_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Dalmatian_r_FrontLeg_BallSHJnt", "Right Toes", 1, 2, 3);
		
		mMove.AddBone (0, 0, "Dalmatian_Tail_01_01SHJnt", "Tail Base", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Tail_01_02SHJnt", "Tail 1", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Tail_01_03SHJnt", "Tail 2", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Tail_01_04SHJnt", "Tail 3", 2, 3, 1);
		mMove.AddBone (0, 0, "Dalmatian_Tail_01_05SHJnt", "Tail Tip", 2, 3, 1);
	}
	





	// Get Script references
	public void SetAllReferences(GameObject mann)
	{
		// GetComponent yields null for a missing component, and the error then appears only when
		// GetAllData uses that field.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}

	
}
