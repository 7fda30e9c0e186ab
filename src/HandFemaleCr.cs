/*
 * Configures the female hand mannequin the same way as the other mannequin setups.
 * SetAllReferences caches the model and main-camera components. GetAllData then registers 21
 * bones, 14 animations and a single skin group of nine entries, always loads the human platform
 * and background, and sets the light with a zero start offset.
 */
using UnityEngine;

public class HandFemaleCr : MonoBehaviour 
{
	/// <summary>
	/// All six fields stay null until SetAllReferences runs. That method sits at the end of the
	/// class but must still be called before GetAllData.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;
	
	//--------------------------------------------------------
	//0. LoadMannequins: Resources -> ModelData.Start -> Model Creator
	//--------------------------------------------------------	
	
	public void GetMainInfo()
	{	GlobalInfo.LoadMannequinInfo (1, "Female Hand", "handfemalecr", "HandFemaleCr/");
		
		// A new array is assigned, replacing any tags set earlier by another mannequin.
		GlobalInfo.mannequinTags = new string[] {"quadrupedal","herbivore"};

		//IAP
		GlobalInfo.iap_full_version = "com.mivomex.handmannequin.fullversion";

		//CREDITS:
		GlobalInfo.CreditInfo 
		("CREATOR", "https://www.assetstore.unity3d.com/#!/content/77815?aid=YOUR_AFFILIATE_ID");
	}
	
	/// <summary>
	/// There is no AppTheme check here, so the human platform and background load under every
	/// theme.
	/// </summary>
	public void GetAllData()
	{	LoadBones(); 
		LoadAnimations();  
		LoadSkins();
		
		mPlatform.LoadHuman();
		mBackground.LoadHuman();
		
		//Default Light Intensity
		GlobalInfo.DefaultLightIntensity (1.3f, 0f, 0f, 0f);

		// The start offset is zero on all axes, unlike the 0.07 Y lift the adventure woman uses.
		mData.SetRelativeStartPosition (0f, 0f, 0f);
	}
	
	
	/// <summary>
	/// These titles are identical to those in HandMaleCr, so either hand mannequin sets the same
	/// app text.
	/// </summary>
	public void LoadTitleInfo()
	{	AppData.appData.appTitle = "Hand Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Hands for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Hand!";
	}
	
	/// <summary>
	/// This builds one group only, with no NewSkinObject call. Its nine entries match the 1 and 9
	/// passed here. The three tone entries "01", "02" and "03" are the only ones given labels:
	/// Light, Tan and Dark.
	/// </summary>
	private void LoadSkins ()
	{	mSkins.InitializeSkin1Creation ("Skin", "mat_handfemale_", "img_skin_handfemale_", 1, 9);//Skin, mat_#1_#2, img_skin_#1_type_tool, #1 mat, #2 mat
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
			
			mSkins.AddSkin1 ("01","Light");
			mSkins.AddSkin1 ("02","Tan");
			mSkins.AddSkin1 ("03","Dark");
		
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}
	
	private void LoadAnimations ()
	{	//additive bone is always the first one in the bones creation
		//shiftA is to move the charactr at the beginning from T-pose to an idle pose
		mAnims.InitializeAnimationCreation (0, 0.031f);// num add bone, shiftA
		//Common
		mAnims.AddAnimation ("female_neutral_pose_anim_01", "Neutral");
		mAnims.AddAnimation ("female_catch", "Catch");
		mAnims.AddAnimation ("female_catch_throw", "Throw");
		mAnims.AddAnimation ("female_pistol_shoot", "Shooting Gun");
		mAnims.AddAnimation ("female_indicating_pose", "Indicate");
		mAnims.AddAnimation ("female_sword_holding_pose", "Hold Item");
		mAnims.AddAnimation ("female_fist_clenching", "Clenching Fist");
		mAnims.AddAnimation ("female_fist_pose", "Fist");
		mAnims.AddAnimation ("female_pistol_holding_pose", "Hold Gun");
		mAnims.AddAnimation ("female_skill_shot_01", "Magic 1");
		mAnims.AddAnimation ("female_skill_shot_02", "Magic 2");
		mAnims.AddAnimation ("female_skill_self_shot_01", "Magic 3");
		mAnims.AddAnimation ("female_skill_shot_02_start", "Magic 4");
		mAnims.AddAnimation ("female_skill_shot_02_loop", "Magic 5");
	}
	
	/// <summary>
	/// Every row uses the axis triple 2, 1, 3 and end mark 0, and none carries a group label. The
	/// forearm and wrist are type 0 and all finger rows are type 1. The thumb has three rows, while
	/// each other finger has four, from metacarpal to distal.
	/// </summary>
	private void LoadBones ()
	{	//additive bone is always the first one in the bones creation
		mMove.InitializeBonesOriginIndexIs (1);
		mMove.AddBone (0, 0, "forearm", "Forearm", 2, 1, 3);//type 0 = positive, 0 = no end, Name inside a script, Name for the slider, direction, delete with parent
		mMove.AddBone (0, 0, "hand_joint", "Wrist", 2, 1, 3);//type 0 = positive, 0 = no end, Name inside a script, Name for the slider, direction, delete with parent
		
		// Thumb labels are shifted one stage from their script names: "thumb_prox" is shown as
		// "Thumb Metacarpal". Each name stays as written.
		mMove.AddBone (1, 0, "thumb_prox", "Thumb Metacarpal", 2, 1, 3);
		mMove.AddBone (1, 0, "thumb_inter", "Thumb Proximal", 2, 1, 3);
		mMove.AddBone (1, 0, "thumb_dist", "Thumb Distal", 2, 1, 3);
		mMove.AddBone (1, 0, "index_bone", "Index Metacarpal", 2, 1, 3);
		mMove.AddBone (1, 0, "index_prox", "Index Proximal", 2, 1, 3);
		mMove.AddBone (1, 0, "index_inter", "Index Middle", 2, 1, 3);
		mMove.AddBone (1, 0, "index_dist", "Index Distal", 2, 1, 3);
		mMove.AddBone (1, 0, "middle_bone", "Middle Metacarpal", 2, 1, 3);
		mMove.AddBone (1, 0, "middle_prox", "Middle Proximal", 2, 1, 3);
		mMove.AddBone (1, 0, "middle_inter", "Middle Middle", 2, 1, 3);
		mMove.AddBone (1, 0, "middle_dist", "Middle Distal", 2, 1, 3);
		mMove.AddBone (1, 0, "ring_bone", "Ring Metacarpal", 2, 1, 3);
		mMove.AddBone (1, 0, "ring_prox", "Ring Proximal", 2, 1, 3);
		mMove.AddBone (1, 0, "ring_inter", "Ring Middle", 2, 1, 3);
		mMove.AddBone (1, 0, "ring_dist", "Ring Distal", 2, 1, 3);
		mMove.AddBone (1, 0, "little_bone", "Little Metacarpal", 2, 1, 3);
		mMove.AddBone (1, 0, "little_prox", "Little Proximal", 2, 1, 3);
		mMove.AddBone (1, 0, "little_inter", "Little Middle", 2, 1, 3);
		mMove.AddBone (1, 0, "little_dist", "Little Distal", 2, 1, 3);
	}
	
	/// <summary>
	/// The model components come from the passed object, and the platform and background come from
	/// Camera.main. If Camera.main is null, because no camera is tagged MainCamera, this call
	/// throws.
	/// </summary>
	public void SetAllReferences (GameObject mann)
	{	mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
