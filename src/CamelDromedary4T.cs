/*
 * Sets up a dromedary camel mannequin by passing fixed data to shared components and static
 * settings. SetAllReferences caches four components from the mannequin object and two from the
 * main camera. GetAllData then uses those cached fields to register bones, animations and skins
 * and to load the desert platform and background, so it has to run after SetAllReferences.
 * GetMainInfo and LoadTitleInfo write only static GlobalInfo and AppData members, so they need no
 * cached references and can run at any point.
 */
using UnityEngine;

public class CamelDromedary4T : MonoBehaviour 
{

	/// <summary>
	/// These component fields stay null until SetAllReferences fills them, and every loader called
	/// from GetAllData dereferences them.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	
	/// <summary>
	/// These come from the main camera, not the mannequin. If the scene has no camera tagged
	/// MainCamera, Camera.main is null and SetAllReferences throws a NullReferenceException.
	/// </summary>
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;

	private ModelData mData;




	/// <summary>
	/// Touches only static GlobalInfo state. Each call replaces mannequinTags with a new
	/// two-element array instead of appending to the old one.
	/// </summary>
	public void GetMainInfo()
	{
		// Load Mannequin Info//
		GlobalInfo.LoadMannequinInfo (1, "Dromedary Camel", "cameldromedary4t", "CamelDromedary4T/");

		// Actions Tags //
		GlobalInfo.mannequinTags = new string[2] 
		{
			"quadrupedal",
			"herbivore"
		};

		// Overwrites any purchase id that an earlier mannequin left in GlobalInfo.
		GlobalInfo.iap_full_version = "com.mivomex.camelmannequin.fullversion";

		GlobalInfo.CreditInfo ("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/animals/camel-bundle-2-pcs-24272?aid=YOUR_AFFILIATE_ID");
	}




	/// <summary>
	/// Precondition: SetAllReferences has already run on the mannequin object. Otherwise the first
	/// LoadBones call reaches a null mMove and throws. The rig data is registered first, then the
	/// scenery, the light and the start position.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		
		mPlatform.LoadDesert ();
		mBackground.LoadDesert ();

		GlobalInfo.DefaultLightIntensity (1.3f, 0, 0, 0);
		mData.SetRelativeStartPosition (0, 0,  0, true, 0, 0, 0);
	}
	
	
	
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Camel Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Camel for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Camel!";
	}





	void LoadSkins()
	{
		// The last argument, 14, equals the number of AddSkin1 calls that follow. Keep the two in
		// step when a skin is added or removed.
		mSkins.InitializeSkin1Creation ("Skin", "mat_dromedary_", "img_thumb_skin_dromedary_", 1, 14);

		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		// Some entries pass a second string next to the name, such as "normal1" with "Normal". The
		// rest use the one-argument form.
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
		mSkins.AddSkin1 ("common_toon_10");
		mSkins.AddSkin1 ("common_silhouette");
	}






	// Adding animations with already specified names.
	// Here we are setting each animation's speed Multiplier making them more realistic.
	void LoadAnimations()
	{
		// 27f/32f is a constant float expression that the compiler evaluates to 0.84375.
		mAnims.InitializeAnimationCreation (0, 27f/32f);
		
		// Most entries pass an empty second string. Only a few supply a different one, such as
		// "Fight Idle" paired with "Aggression" or "Bind Pose" with "Straight Pose".
		mAnims.AddAnimation ("Idle", "");
		mAnims.AddAnimation ("Walk", "");
		mAnims.AddAnimation ("Run", "");
		mAnims.AddAnimation ("Lie Down", "");
		mAnims.AddAnimation ("Rest Lying", "");
		mAnims.AddAnimation ("Stand Up", "Stand up");

		mAnims.AddAnimation ("Start Eating", "");
		mAnims.AddAnimation ("Eating", "");
		mAnims.AddAnimation ("End Eating", "");

		mAnims.AddAnimation ("Fight Idle", "Aggression");
		mAnims.AddAnimation ("Attack Bite", "");
		mAnims.AddAnimation ("Attack Head", "");
		mAnims.AddAnimation ("Attack Leg", "");

		mAnims.AddAnimation ("Hit Left", "");
		mAnims.AddAnimation ("Hit Right", "");
		mAnims.AddAnimation ("Hit Front", "");
		mAnims.AddAnimation ("Hit Back", "");

		mAnims.AddAnimation ("Death", "");

		mAnims.AddAnimation ("Bind Pose", "Straight Pose");
	}





	// Add Bones//
	void LoadBones()
	{
		mMove.InitializeBonesOriginIndexIs (3);
		
		// Each entry pairs a rig joint string with a label and three integers. Root, head, jaw and
		// tail use 3,1,2; spine, neck and clavicles use 2,1,3; leg joints use 1,2,3.
		mMove.AddBone (0, 0, "Camel_1humpM2015_ROOTSHJnt", "Camel Dromedary", 3, 1, 2);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Spine_01SHJnt", "Spine 1", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Spine_02SHJnt", "Spine 2", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Spine_03SHJnt", "Spine 3", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Spine_04SHJnt", "Spine 4", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Spine_TopSHJnt", "Shoulder Girdle", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Neck_01SHJnt", "Neck 1", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Neck_02SHJnt", "Neck 2", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Neck_TopSHJnt", "Head", 3, 1, 2);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Head_JawSHJnt", "Jaw", 3, 1, 2);
		
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		// The first argument is 1 only on the four knee and elbow entries and 0 on all the others.
		mMove.AddBone (1, 0, "Camel_1humpM2015_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		// Each hind-leg label is shifted one joint from its rig name: Knee2 shows as Ankle, Ankle
		// as Ball, Ball as Toes. Labels such as "Left Ankle" and "Left Toes" appear again on the
		// front leg, so only the joint string is distinct per entry.
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_HindLeg_AnkleSHJnt", "Left Ball", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_HindLeg_BallSHJnt", "Left Toes", 1, 2, 3);

		mMove.AddBone (0, 0, "Camel_1humpM2015_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		mMove.AddBone (1, 0, "Camel_1humpM2015_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_HindLeg_AnkleSHJnt", "Right Ball", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_HindLeg_BallSHJnt", "Right Toes", 1, 2, 3);
		
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_Clavicle_01_01SHJnt", "Left Clavicle", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
		mMove.AddBone (1, 0, "Camel_1humpM2015_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_l_FrontLeg_BallSHJnt", "Left Toes", 1, 2, 3);
		
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_Clavicle_01_01SHJnt", "Right Clavicle", 2, 1, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone (1, 0, "Camel_1humpM2015_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone (0, 0, "Camel_1humpM2015_r_FrontLeg_BallSHJnt", "Right Toes", 1, 2, 3);
		
		mMove.AddBone (0, 0, "Camel_1humpM2015_Tail_01_01SHJnt", "Tail 1", 3, 1, 2);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Tail_01_02SHJnt", "Tail 2", 3, 1, 2);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Tail_01_03SHJnt", "Tail 3", 3, 1, 2);
		mMove.AddBone (0, 0, "Camel_1humpM2015_Tail_01_04SHJnt", "Tail 4", 3, 1, 2);
	}
	




	// Get Script references
	public void SetAllReferences(GameObject mann)
	{
		// GetComponent returns null when the mannequin lacks that component. The failure then
		// shows up later in GetAllData, not here.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}

	
}
