/*
 * Registers a loggerhead sea turtle model with the mannequin setup. GetMainInfo writes static
 * GlobalInfo values and needs no fields. GetAllData then loads 40 bones, 27 animations and 10
 * skins onto the model's components, switches the camera's platform and background to their turtle
 * setup, and sets light and a zero start offset. SetAllReferences has to run first, because
 * GetAllData calls through fields that are null until it does.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TurtleLoggerheadSeaJS : MonoBehaviour
{

	/// <summary>
	/// Filled only by SetAllReferences; every Load method uses them without a null check.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	/// <summary>
	/// Touches only static GlobalInfo, so each call replaces the values of any model registered
	/// earlier.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Loggerhead Sea Turtle", "turtleloggerheadseajs", "TurtleLoggerheadSeaJS/");
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		// The pond turtle passes the same purchase id and credit, so both turtle models share one
		// full-version unlock.
		GlobalInfo.iap_full_version = "com.mivomex.turtlemannequin.fullversion";
		GlobalInfo.CreditInfo("Sample Artist", "https://assetstore.unity.com/packages/3d/characters/animals/complete-animals-pack-64924?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Bones, animations and skins are loaded in that order before the camera-side platform and
	/// background calls.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();
		// LoadTurtle replaces the ocean setup the orca uses; the pond turtle makes the same pair
		// of calls.
		mPlatform.LoadTurtle();
		mBackground.LoadTurtle();
		GlobalInfo.DefaultLightIntensity(1.3f);
		// All three offsets are zero.
		mData.SetRelativeStartPosition(0.0f,0.0f,0.0f);
    }

	void LoadSkins()
	{

		// Skin creation is initialized before the ten AddSkin1 calls below, whose count equals the
		// final argument 10.
		mSkins.InitializeSkin1Creation("Skin", "mat_loggerseaturtle_", "img_skin_loggerseaturtle_", 1, 10);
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

	void LoadAnimations()
	{

		// Precedes the 27 AddAnimation calls; each pairs a key without spaces with a spaced label.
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


	void LoadBones()
	{
		// Zero makes the origin the first AddBone entry below, "Pelvis", so it must stay first in
		// the list.
		mMove.InitializeBonesOriginIndexIs(0);
		mMove.AddBone(0f, 0.0f, "Pelvis", "Pelvis", 3, 1, 2);
		// The two neck entries are the only ones here whose first argument is 2f; the jaw uses 1f
		// and every other entry 0f.
		mMove.AddBone(2f, 0.0f, "Neck.1", "Neck Base", 2, 3, 1);
		mMove.AddBone(2f, 0.0f, "Neck.2", "Neck Mid", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Head", "Head", 1, 2, 3);
		mMove.AddBone(1f, 0.0f, "Jaw", "Jaw", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Tongue.1", "Tongue Base", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Tongue.3", "Tongue Tip", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Eye_L", "Left Eye", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Eye_R", "Right Eye", 2, 1, 3);
		// Left and right eyelid and fin entries share the same display name and differ only in the
		// bone name.
		mMove.AddBone(0f, 0.0f, "FirstEyelid_L", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "FirstEyelid_R", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "SecondEyelid_L", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "SecondEyelid_R", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "UpperArm_L", "Left Shoulder", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Forearm_L", "Left Elbow", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Forearm_L.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Hand_L", "Left Hand", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Finger_L.0", "Left Fingers", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Finger_L.001", "Fin 4", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Finger_L.002", "Fin 3", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Hand_L.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "UpperArm_R", "Right Shoulder", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Forearm_R", "Right Elbow", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Forearm_R.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Hand_R", "Right Hand", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Finger_R.0", "Right Fingers", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Finger_R.001", "Fin 4", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Finger_R.002", "Fin 3", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Hand_R.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Calf_L", "Left Leg", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Calf_L.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Foot_L", "Left Flipper", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Foot_L.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Toe_L.3", "Fin 3", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Calf_R", "Right Leg", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Calf_R.001", "Fin 1", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Foot_R", "Right Flipper", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Foot_R.001", "Fin 2", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Toe_R.3", "Fin 2", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "Tail.1", "Tail", 2, 3, 1);
	}

	/// <summary>
	/// Caches four components from the given object and the platform and background controls from
	/// the main camera; a missing component leaves its field null and GetAllData throws on it.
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
