/*
 * Sets up the green sea turtle model. GetMainInfo writes its title, tags, store identifier and
 * credit into static GlobalInfo. GetAllData registers 40 bones, 27 animations and ten skins, then
 * calls the same LoadTurtle platform and background methods as the alligator snapping turtle
 * class. SetAllReferences must run before GetAllData, because GetAllData reads the cached
 * components without null checks.
 */
using UnityEngine;

public class TurtleGreenSeaJS : MonoBehaviour {

	/// <summary>
	/// Assigned only by SetAllReferences, from the model object and the main camera.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Green Sea Turtle", "turtlegreenseajs", "TurtleGreenSeaJS/");
		// A new array each call, replacing the tags left by whatever model was set up before.
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		GlobalInfo.iap_full_version = "com.mivomex.turtlemannequin.fullversion";
		GlobalInfo.CreditInfo("Sam Rivers", "https://assetstore.unity.com/packages/3d/characters/animals/complete-animals-pack-64924?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// Fails with NullReferenceException if SetAllReferences has not run, or if it found a
	/// component missing.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();
		// Shared with the alligator snapping turtle class.
		mPlatform.LoadTurtle();
		mBackground.LoadTurtle();
		GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
	}

	private void LoadSkins()
	{
		// The final argument, 10, equals the number of AddSkin1 calls below.
		mSkins.InitializeSkin1Creation("Skin", "mat_greenseaturtle_", "img_skin_greenseaturtle_", 1, 10);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal", "Normal");
		mSkins.AddSkin1("wet", "Wet");
		mSkins.AddSkin1("albedo", "Color Only");
		mSkins.AddSkin1("toon", "Toon");
		mSkins.AddSkin1("unlit", "Unlit");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	private void LoadAnimations()
	{
		// 27 animations follow, split into land clips and Swim-prefixed clips. Each has its own
		// death and rebirth pair.
		mAnims.InitializeAnimationCreation(0, 0.5f);
		mAnims.AddAnimation("Idle", "Idle");
		mAnims.AddAnimation("WalkForward", "Walk Forward");
		mAnims.AddAnimation("WalkLeft", "Walk Left");
		mAnims.AddAnimation("WalkRight", "Walk Right");
		mAnims.AddAnimation("WalkBack", "Walk Back");
		mAnims.AddAnimation("Bite", "Bite");
		mAnims.AddAnimation("Chewing", "Chewing");
		mAnims.AddAnimation("Sleep", "Sleep");
		mAnims.AddAnimation("Attack", "Attack");
		mAnims.AddAnimation("Hit", "Hit");
		mAnims.AddAnimation("SwimIdle", "Swim Idle");
		mAnims.AddAnimation("SwimForward", "Swim Forward");
		mAnims.AddAnimation("SwimLeft", "Swim Left");
		mAnims.AddAnimation("SwimRight", "Swim Right");
		mAnims.AddAnimation("SwimUp", "Swim Up");
		mAnims.AddAnimation("SwimDown", "Swim Down");
		mAnims.AddAnimation("SwimDownBank", "Swim Down Bank");
		mAnims.AddAnimation("SwimLeftBank", "Swim Left Bank");
		mAnims.AddAnimation("SwimRightBank", "Swim Right Bank");
		mAnims.AddAnimation("SwimUpBank", "Swim Up Bank");
		mAnims.AddAnimation("SwimAttack", "Swim Attack");
		mAnims.AddAnimation("SwimHit", "Swim Hit");
		mAnims.AddAnimation("LandDeath", "Land Death");
		mAnims.AddAnimation("LandRebirth", "Land Rebirth");
		mAnims.AddAnimation("SwimDeath", "Swim Death");
		mAnims.AddAnimation("Float", "Float");
		mAnims.AddAnimation("SwimRebirth", "Swim Rebirth");
	}

	private void LoadBones()
	{
		// 40 bones follow. The neck bones pass 2 as the first argument and Jaw passes 1. Unlike
		// the other two classes, the elbow and leg bones here pass 0.
		mMove.InitializeBonesOriginIndexIs(0);
		mMove.AddBone(0, 0, "Pelvis", "Pelvis", 3, 1, 2);
		mMove.AddBone(2, 0, "Neck.1", "Neck Base", 2, 3, 1);
		mMove.AddBone(2, 0, "Neck.2", "Neck Mid", 2, 3, 1);
		mMove.AddBone(0, 0, "Head", "Head", 1, 2, 3);
		mMove.AddBone(1, 0, "Jaw", "Jaw", 1, 3, 2);
		mMove.AddBone(0, 0, "Tongue.1", "Tongue Base", 1, 3, 2);
		mMove.AddBone(0, 0, "Tongue.3", "Tongue Tip", 1, 3, 2);
		mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 1, 3);
		mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, 3);
		mMove.AddBone(0, 0, "FirstEyelid_L", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "FirstEyelid_R", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "SecondEyelid_L", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "SecondEyelid_R", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "UpperArm_L", "Left Shoulder", 2, 1, 3);
		mMove.AddBone(0, 0, "Forearm_L", "Left Elbow", 2, 1, 3);
		// Fin labels repeat across left and right and across front and hind limbs, so several
		// bones share each label such as Fin 1. The bone name keeps them apart.
		mMove.AddBone(0, 0, "Forearm_L.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0, 0, "Hand_L", "Left Hand", 2, 1, 3);
		mMove.AddBone(0, 0, "Finger_L.0", "Left Fingers", 2, 1, 3);
		mMove.AddBone(0, 0, "Finger_L.001", "Fin 4", 3, 1, 2);
		mMove.AddBone(0, 0, "Finger_L.002", "Fin 3", 3, 1, 2);
		mMove.AddBone(0, 0, "Hand_L.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0, 0, "UpperArm_R", "Right Shoulder", 2, 1, 3);
		mMove.AddBone(0, 0, "Forearm_R", "Right Elbow", 2, 1, 3);
		mMove.AddBone(0, 0, "Forearm_R.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0, 0, "Hand_R", "Right Hand", 2, 1, 3);
		mMove.AddBone(0, 0, "Finger_R.0", "Right Fingers", 2, 1, 3);
		mMove.AddBone(0, 0, "Finger_R.001", "Fin 4", 3, 1, 2);
		mMove.AddBone(0, 0, "Finger_R.002", "Fin 3", 3, 1, 2);
		mMove.AddBone(0, 0, "Hand_R.001", "Fin 2", 3, 1, 2);
		// No thigh bones are listed; each hind limb starts at its Calf bone.
		mMove.AddBone(0, 0, "Calf_L", "Left Leg", 2, 3, 1);
		mMove.AddBone(0, 0, "Calf_L.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0, 0, "Foot_L", "Left Flipper", 2, 1, 3);
		mMove.AddBone(0, 0, "Foot_L.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0, 0, "Toe_L.3", "Fin 3", 3, 1, 2);
		mMove.AddBone(0, 0, "Calf_R", "Right Leg", 2, 3, 1);
		mMove.AddBone(0, 0, "Calf_R.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0, 0, "Foot_R", "Right Flipper", 2, 1, 3);
		mMove.AddBone(0, 0, "Foot_R.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0, 0, "Toe_R.3", "Fin 3", 3, 1, 2);
		mMove.AddBone(0, 0, "Tail.1", "Tail", 2, 3, 1);
	}

	public void SetAllReferences(GameObject mann)
	{
		// GetComponent returns null when the model lacks the component, and nothing here checks
		// for it.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		// Camera.main is null when no camera is tagged MainCamera, and this call then throws.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
