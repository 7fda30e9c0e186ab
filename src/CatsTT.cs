/*
 * Sets up one of three cat mannequin variants (thin, normal, puffy) that share one rig, animation
 * list and skin list. GetMainInfo picks the variant from its integer argument and writes static
 * GlobalInfo data. SetAllReferences caches components from the mannequin object and the main
 * camera. GetAllData then registers 39 bones, 39 animations and 20 skins and loads the pet
 * platform and background, so it has to follow SetAllReferences. The variant number is not stored
 * anywhere, so nothing after GetMainInfo depends on it.
 */
using UnityEngine;

public class CatsTT : MonoBehaviour 
{

	/// <summary>
	/// These fields are null until SetAllReferences runs, and GetAllData's loaders dereference all
	/// of them.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;

	private ModelData mData;


	// IAPs//
	public const string iap_full_version = "com.mivomex.catmannequin.fullversion";
	public const string iap_bronze = "com.mivomex.catmannequin.bronze";
	public const string iap_silver = "com.mivomex.catmannequin.silver";
	public const string iap_gold = "com.mivomex.catmannequin.gold";






	/// <summary>
	/// Values 0, 1 and 2 select the thin, normal and puffy variant, and all three use the same
	/// folder string. Any other value skips LoadMannequinInfo entirely, leaving whatever an earlier
	/// call stored in GlobalInfo. The tags, purchase id and credit are still written in that case.
	/// </summary>
	public void GetMainInfo(int _catType)
	{
		// Load Mannequin Info//
		if (_catType == 0) {
			GlobalInfo.LoadMannequinInfo (1, "Thin Cat", "thincattt", "CatTT/");
		}
		// These are separate if statements, not else-if, but the tested values are distinct, so at
		// most one branch runs per call.
		if (_catType == 1) {
			GlobalInfo.LoadMannequinInfo (1, "Normal Cat", "normalcattt", "CatTT/");
		}
		if (_catType == 2) {
			GlobalInfo.LoadMannequinInfo (1, "Puffy Cat", "puffycattt", "CatTT/");
		}


		// Actions Tags //
		GlobalInfo.mannequinTags = new string[2] 
		{
			"quadrupedal",
			"herbivore"
		};


		// Copies the class constant, so the stored id cannot drift from iap_full_version.
		GlobalInfo.iap_full_version = iap_full_version;
		
		GlobalInfo.CreditInfo ("Ts-Time", "https://www.assetstore.unity3d.com/#!/content/26662?aid=YOUR_AFFILIATE_ID");
	}




	/// <summary>
	/// Precondition: SetAllReferences must run first, or LoadBones throws on a null mMove. The same
	/// bones, animations and skins are registered whichever variant GetMainInfo chose.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		
		mPlatform.LoadPet ();
		mBackground.LoadPet ();

		GlobalInfo.DefaultLightIntensity (1.3f, 0, 0, 0);
		mData.SetRelativeStartPosition (0, 0,  0, true, 0, 0, 0);
	}
	
	
	
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Cat Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Cats for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Cat!"; 
	}





	void LoadSkins()
	{
		// The final argument, 20, equals the number of AddSkin1 calls below. Change it whenever
		// the list grows or shrinks.
		mSkins.InitializeSkin1Creation ("Skin", "mat_cat_", "img_skin_cat_", 1, 20);

		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("a", "000000000");
		mSkins.AddSkin1 ("b", "000000000");
		mSkins.AddSkin1 ("c", "000000000");
		mSkins.AddSkin1 ("d", "000000000");
		mSkins.AddSkin1 ("e", "000000000");
		mSkins.AddSkin1 ("f", "000000000");
		mSkins.AddSkin1 ("g", "000000000");
		mSkins.AddSkin1 ("h", "000000000");
		mSkins.AddSkin1 ("i", "000000000");
		mSkins.AddSkin1 ("j", "000000000");
		mSkins.AddSkin1 ("k", "000000000");
		mSkins.AddSkin1 ("l", "000000000");
		mSkins.AddSkin1 ("m", "000000000");
		mSkins.AddSkin1 ("n", "000000000");
		mSkins.AddSkin1 ("o", "000000000");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}






	// Adding animations with already specified names.
	// Here we are setting each animation's speed Multiplier making them more realistic.
	void LoadAnimations()
	{
		// The value is passed as a float literal. The first argument is 0, as in the other
		// mannequin loaders.
		mAnims.InitializeAnimationCreation (0, 0.031f);

		// Unlike the other mannequins, every cat entry supplies a non-empty second string, for
		// example "A_run" paired with "Running".
		mAnims.AddAnimation ("idleBreathe", "Idle");
		
		mAnims.AddAnimation ("A_idle", "Standing");
		mAnims.AddAnimation ("A_walk", "Walking");
		mAnims.AddAnimation ("A_run", "Running");

		mAnims.AddAnimation ("A_jump_start", "Jump Start");
		mAnims.AddAnimation ("A_jump_loop", "In Air");
		mAnims.AddAnimation ("A_jump_end", "Landing");

		mAnims.AddAnimation ("A_swim_walk", "Swimming");

		// Transition clips named XtoY mostly sit right before the clip of the pose they lead into,
		// as with AtoC before C_idle and AtoF before F_idle. The list therefore reads in pose
		// order.
		mAnims.AddAnimation ("AtoC", "Crouch Down");
		mAnims.AddAnimation ("C_idle", "Crouching");

		mAnims.AddAnimation ("AtoB", "Stand to Sit");

		mAnims.AddAnimation ("B_idle", "Sitting");
		
		mAnims.AddAnimation ("AtoF", "Stand to Laying");
		mAnims.AddAnimation ("F_idle", "Laying Down");

		mAnims.AddAnimation ("E_play", "Playing on Back");
		mAnims.AddAnimation ("B_play", "Playing Catch");
		mAnims.AddAnimation ("C_play_b", "String Toy Trap");
		mAnims.AddAnimation ("C_play", "Roll and Swipe");

		mAnims.AddAnimation ("C_wiggle", "Ready to Pounce");

		mAnims.AddAnimation ("A_punch_R", "Pat Swipe");

		mAnims.AddAnimation ("A_pole_start", "Start Scratch");
		mAnims.AddAnimation ("A_pole_loop", "Scratching");

		mAnims.AddAnimation ("A_smell", "Sniff");
		mAnims.AddAnimation ("A_eat", "Eat");
		mAnims.AddAnimation ("A_dig", "Dig");
		mAnims.AddAnimation ("A_cry", "Meow");
		mAnims.AddAnimation ("B_cry", "Sitting Meow");

		mAnims.AddAnimation ("B_picks", "Scratch Ear");
		mAnims.AddAnimation ("B_wash", "Lick Front Paw");
		mAnims.AddAnimation ("B_wash_b", "Lick Back Paw");
		mAnims.AddAnimation ("BtoD", "Stand Up");

		mAnims.AddAnimation ("D_idle", "Standing Up");

		mAnims.AddAnimation ("CtoE", "Roll Over");
		mAnims.AddAnimation ("E_idle", "Laying on Back");

		mAnims.AddAnimation ("D_chodai", "Plead");

		mAnims.AddAnimation ("CtoF", "Lay on Side");
		mAnims.AddAnimation ("F_sleep", "Sleep 1");
		mAnims.AddAnimation ("E_sleep", "Sleep 2");
		mAnims.AddAnimation ("C_sleep", "Sleep 3");

	}





	// Add Bones//
	void LoadBones()
	{
		// Bones are registered in this order: spine to head and face (jaw, tongue, ears), then
		// front legs, hind legs, tail and eyelids.
		mMove.InitializeBonesOriginIndexIs (2);

		// The integer triples follow a pattern: 2,1,3 for spine, neck, head, ears and the upper
		// joints of each leg; 3,1,2 for jaw, tongue, toes, feet, tail and eyelids. Unlike the
		// camel, no cat leg joint uses 1,2,3.
		mMove.AddBone (0, 0, "cu_cat_spine_joint", "Pelvis", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_spine1_joint", "Lower Back", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_spine2_joint", "Mid Back", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_spine3_joint", "Shoulder Girdle", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_neck_joint", "Neck 1", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_neck2_joint", "Neck 2", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_head_joint", "Head", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_jaw_joint", "Jaw", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_tongue_joint", "Tongue Back", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_tongue2_joint", "Tongue Mid", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_tongue3_joint", "Tongue Tip", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_L_ear_joint", "Left Ear", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_R_ear_joint", "Right Ear", 2, 1, 3);

		mMove.AddBone (0, 0, "cu_cat_L_shoulder_joint", "Left Clavicle", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_L_arm_joint", "Left Shoulder", 2, 1, 3);
		// The first argument is 1 only on the two elbow and two knee entries.
		mMove.AddBone (1, 0, "cu_cat_L_forearm_joint", "Left Elbow", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_L_hand_joint", "Left Wrist", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_L_finger_joint", "Left Toes", 3, 1, 2);

		mMove.AddBone (0, 0, "cu_cat_R_shoulder_joint", "Right Clavicle", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_R_arm_joint", "Right Shoulder", 2, 1, 3);
		mMove.AddBone (1, 0, "cu_cat_R_forearm_joint", "Right Elbow", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_R_hand_joint", "Right Wrist", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_R_finger_joint", "Right Toes", 3, 1, 2);

		mMove.AddBone (0, 0, "cu_cat_L_upleg_joint", "Left Thigh", 2, 1, 3);
		mMove.AddBone (1, 0, "cu_cat_L_leg_joint", "Left Knee", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_L_foot_joint", "Left Ankle", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_L_toe_joint", "Left Foot", 3, 1, 2);
		
		mMove.AddBone (0, 0, "cu_cat_R_upleg_joint", "Right Thigh", 2, 1, 3);
		mMove.AddBone (1, 0, "cu_cat_R_leg_joint", "Right Knee", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_R_foot_joint", "Right Ankle", 2, 1, 3);
		mMove.AddBone (0, 0, "cu_cat_R_toe_joint", "Right Foot", 3, 1, 2);

		mMove.AddBone (0, 0, "cu_cat_tail_joint", "Tail 1", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_tail2_joint", "Tail 2", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_tail3_joint", "Tail 3", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_tail4_joint", "Tail 4", 3, 1, 2);

		mMove.AddBone (0, 0, "cu_cat_L_eye_down_joint", "Left Lower Eyelid", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_L_eye_up_joint", "Left Upper Eyelid", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_R_eye_down_joint", "Right Lower Eyelid", 3, 1, 2);
		mMove.AddBone (0, 0, "cu_cat_R_eye_up_joint", "Right Upper Eyelid", 3, 1, 2);
	}
	





	// Get Script references
	public void SetAllReferences(GameObject mann)
	{
		// A missing component gives null here without an error. The exception comes later, when
		// GetAllData dereferences that field.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		
		// Camera.main is null when no camera carries the MainCamera tag, and GetComponent on it
		// then throws.
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}

	
}
