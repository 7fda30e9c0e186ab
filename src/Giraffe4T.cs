/*
 * Configures the giraffe mannequin by writing data into shared components. GetMainInfo and
 * LoadTitleInfo write identity, tags, a giraffe-specific purchase id, credits and titles into
 * static GlobalInfo and AppData. SetAllReferences caches model and main-camera components, and
 * GetAllData then uses them, so that call must come first. The data differs from the elephants:
 * the bone origin index is 0 with Pelvis registered first, 37 bones, 21 animations with a 0.5f
 * setting, and 11 skins.
 */
using UnityEngine;

public class Giraffe4T : MonoBehaviour
{
	//MOVES
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;

	//BACKGROUND AND PLATFORM
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;

	//DATA
	private ModelData mData;

	//STARTING DATA
	public void GetMainInfo()
	{
		// The third argument is the lower-case class name and the fourth the class name plus a
		// slash, the same pattern the elephant classes use.
		GlobalInfo.LoadMannequinInfo(1, "Giraffe", "giraffe4t", "Giraffe4T/");

		// A new array replaces any tags left by the previously loaded mannequin.
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

		// Unlike the two elephant classes, which share one id, this writes a giraffe-only
		// full-version id.
		GlobalInfo.iap_full_version = "com.mivomex.giraffemannequin.fullversion";
	
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/animals/african-animal-giraffe-full-56459?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// The loaders use components cached by SetAllReferences. The Africa platform, background and
	/// light settings that follow are the same calls the elephants make.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();

		//AFRICAN PLATFORM
		mPlatform.LoadAfrica();

		//BACKGROUND
		mBackground.LoadAfrica();

		//Ajust Shadow and Light for the mannequins
		GlobalInfo.DefaultLightIntensity(1.3f);

		//READJUST MANNEQUIN POSITION TO START AT MIDDLE - NEGATIVE values means adjust local position
		mData.SetRelativeStartPosition(0f, 0f, 0f);
	}

	/// <summary>
	/// Overwrites the app-wide titles left by any elephant mannequin with giraffe wording.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Giraffe Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Giraffes for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Giraffe!";
	}

	//Configs Skins
	void LoadSkins()
	{
		//FIRST SKIN
		mSkins.InitializeSkin1Creation("Skin", "mat_giraffe_", "img_thumb_giraffe_skin_", 1,11);

		// Eleven AddSkin1 calls follow, matching the 11 above. The trailing markers count from
		// zero, so "wet" is 3 and common_toon_9 is 9.
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal", "Normal");
		mSkins.AddSkin1("wet", "Wet");//3
		mSkins.AddSkin1("albedo", "Color Smooth");
		mSkins.AddSkin1("toon", "Toon");//5
		mSkins.AddSkin1("unlit", "Unlit");
		mSkins.AddSkin1("blackandwhite");//7
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_9");//9
		mSkins.AddSkin1("common_silhouette");
	}

	//Configure the Animations
	void LoadAnimations()
	{
		//anims
		mAnims.InitializeAnimationCreation(0, 0.5f);
		
		// Twenty-one entries; the setup call above passes 0.5f where the elephants pass 0.0001f.
		// Only Bind Pose, Walk, fight Idle and Lie Dawn carry a non-empty second argument. Here
		// Bind Pose is labelled Idle, whereas the elephants label their bind pose Static Pose.
		mAnims.AddAnimation("Bind Pose", "Idle");//0
		mAnims.AddAnimation("Walk", "Walk");
		mAnims.AddAnimation("Run", "");//2
		mAnims.AddAnimation("Walk Back", "");
		mAnims.AddAnimation("Eating", "");//4
		mAnims.AddAnimation("Start Drinking", "");
		mAnims.AddAnimation("Drinking", "");//6
		mAnims.AddAnimation("End Drinking", "");
		mAnims.AddAnimation("fight Idle", "Fight Mode");//8
		mAnims.AddAnimation("Attack Head", "");
		mAnims.AddAnimation("Attack Leg Back", "");//10
		mAnims.AddAnimation("Attack Legs Front", "");
		mAnims.AddAnimation("Hit Front", "");//12
		mAnims.AddAnimation("Hit Back", "");
		mAnims.AddAnimation("Hit Left", "");//14
		mAnims.AddAnimation("Hit Right", "");
		mAnims.AddAnimation("Lie Dawn", "Lie Down");//16
		mAnims.AddAnimation("Rest", "");
		mAnims.AddAnimation("Sleeping", "");//18
		mAnims.AddAnimation("Death", "");
		// Stand Up is last, at position 20, after Death.
		mAnims.AddAnimation("Stand Up", "");
	}

	//Config Bones
	void LoadBones()
	{
		//BONES---------
		mMove.InitializeBonesOriginIndexIs(0); //origin is the Pelvis

		// Pelvis is the first bone registered, position 0 by call order, which fits the 0 passed
		// to the origin call above. The elephants pass 2 there.
		mMove.AddBone(0, 0, "Giraffe_ROOTSHJnt", "Pelvis", 3, 1, 2);

		mMove.AddBone(0, 0, "Giraffe_Spine_01SHJnt", "Spine 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Spine_02SHJnt", "Spine 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Spine_03SHJnt", "Spine 3", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Spine_04SHJnt", "Spine 4", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Spine_TopSHJnt", "Spine 5", 2, 1, 3);

		mMove.AddBone(0, 0, "Giraffe_Neck_01SHJnt", "Neck 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Neck_02SHJnt", "Neck 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Neck_03SHJnt", "Neck 3", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Neck_04SHJnt", "Neck 4", 2, 1, 3);
		mMove.AddBone(0, 0, "Giraffe_Neck_05SHJnt", "Neck 5", 2, 1, 3);

		// The top neck joint is shown as Head and uses 3, 2, 1, the same triple the elephants give
		// their head.
		mMove.AddBone(0, 0, "Giraffe_Neck_TopSHJnt", "Head", 3, 2, 1);

		// Jaw passes 1 as its first argument, which the elephant jaws do not.
		mMove.AddBone(1, 0, "Giraffe_Head_JawSHJnt", "Jaw", 3, 1, 2);

		mMove.AddBone(0, 0, "Giraffe_l_Clavicle_01_01SHJnt", "Left Clavicle", 2, 1, 3);

		// The left shoulder passes 0 as its first argument while the right shoulder passes 1. From
		// the knee down, both front legs pass 1.
		mMove.AddBone(0, 0, "Giraffe_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_l_FrontLeg_AnkleSHJnt", "Left Wrist", 1, 2, 3);
		// Each foot bone uses 3, 2, 1, matching the head rather than the 1, 2, 3 of the other leg
		// bones.
		mMove.AddBone(1, 0, "Giraffe_l_FrontLeg_BallSHJnt", "Left Foot", 3, 2, 1);

		mMove.AddBone(0, 0, "Giraffe_r_Clavicle_01_01SHJnt", "Right Clavicle", 2, 1, 3);

		mMove.AddBone(1, 0, "Giraffe_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_FrontLeg_AnkleSHJnt", "Right Wrist", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_FrontLeg_BallSHJnt", "Right Foot", 3, 2, 1);

		// Hind legs register five bones each, with joints Knee1 and Knee2 shown as Knee and Ankle,
		// so joint names and display names do not line up one to one.
		mMove.AddBone(0, 0, "Giraffe_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_l_HindLeg_AnkleSHJnt", "Left Heel", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_l_HindLeg_BallSHJnt", "Left Foot", 3, 2, 1);

		mMove.AddBone(0, 0, "Giraffe_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_HindLeg_AnkleSHJnt", "Right Heel", 1, 2, 3);
		mMove.AddBone(1, 0, "Giraffe_r_HindLeg_BallSHJnt", "Right Foot", 3, 2, 1);

		// All four tail bones use 1, 3, 2.
		mMove.AddBone(0, 0, "Giraffe_Tail_01_01SHJnt", "Tail 1", 1, 3, 2);
		mMove.AddBone(0, 0, "Giraffe_Tail_01_02SHJnt", "Tail 2", 1, 3, 2);
		mMove.AddBone(0, 0, "Giraffe_Tail_01_03SHJnt", "Tail 3", 1, 3, 2);
		mMove.AddBone(0, 0, "Giraffe_Tail_01_04SHJnt", "Tail 4", 1, 3, 2);
	}

	//------------ GET COMMON SCRIPTS / MANETQUIN TOGGLE SCRIPTS---
	public void SetAllReferences(GameObject mann)
	{
		// GetComponent returns null when the model lacks a component, and the failure appears
		// later in GetAllData.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();

		mData = mann.GetComponent<ModelData>();

		// Both controls are fetched from the camera tagged MainCamera, so they are shared with
		// whichever mannequin loads next.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
