/*
 * Registers a pond turtle model with the mannequin setup. GetMainInfo writes static GlobalInfo
 * values, including the same purchase id and credit as the loggerhead turtle. GetAllData loads 49
 * bones, 39 animations and 10 skins onto the model's own components, then runs the turtle platform
 * and background setup, light intensity and a zero start offset. SetAllReferences must run before
 * GetAllData, since the fields GetAllData calls through are null until it fills them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TurtlePondJS : MonoBehaviour
{

	/// <summary>
	/// Set only by SetAllReferences; GetAllData and its Load methods dereference them directly.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	/// <summary>
	/// Writes only static GlobalInfo, so it can run before SetAllReferences, and it overwrites the
	/// previous model's entries.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Pond Turtle", "turtlepondjs", "TurtlePondJS/");
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		// Identical to the loggerhead turtle's id, so one purchase covers both turtle models.
		GlobalInfo.iap_full_version = "com.mivomex.turtlemannequin.fullversion";
		GlobalInfo.CreditInfo("Sample Artist", "https://assetstore.unity.com/packages/3d/characters/animals/complete-animals-pack-64924?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Model components are filled in the order bones, animations, skins; the camera-side calls
	/// follow.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();
		// Both camera components get their turtle setup separately; skipping either leaves it in
		// its previous state.
		mPlatform.LoadTurtle();
		mBackground.LoadTurtle();
		GlobalInfo.DefaultLightIntensity(1.3f);
		// A zero offset, the same as the loggerhead turtle.
		mData.SetRelativeStartPosition(0.0f, 0.0f, 0.0f);
    }

	void LoadSkins()
	{
		// Initializes skin creation before the AddSkin1 calls; ten of them follow, equal to the
		// last argument 10.
		mSkins.InitializeSkin1Creation("Skin", "mat_pondturtle_", "img_skin_pondturtle_", 1, 10);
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

		// Same setup values as the loggerhead turtle; 39 AddAnimation entries follow.
		mAnims.InitializeAnimationCreation(0, 0.5f);
		mAnims.AddAnimation("Idle", "Idle");
		mAnims.AddAnimation("WalkForward", "Walk Forward");
		mAnims.AddAnimation("WalkLeft", "Walk Left");
		mAnims.AddAnimation("WalkRight", "Walk Right");
		mAnims.AddAnimation("WalkBack", "Walk Back");
		mAnims.AddAnimation("TurnLeft", "Turn Left");
		mAnims.AddAnimation("TurnRight", "Turn Right");
		mAnims.AddAnimation("CrouchIdle", "Crouch Idle");
		mAnims.AddAnimation("CrouchWalkForward", "Crouch Walk Forward");
		mAnims.AddAnimation("CrouchWalkLeft", "Crouch Walk Left");
		mAnims.AddAnimation("CrouchWalkRight", "Crouch Walk Right");
		mAnims.AddAnimation("CrouchTurnLeft", "Crouch Turn Left");
		mAnims.AddAnimation("CrouchTurnRight", "Crouch Turn Right");
		mAnims.AddAnimation("CrouchWalkBack", "Crouch Walk Back");
		mAnims.AddAnimation("Swim", "Swim");
		mAnims.AddAnimation("SwimLeft", "Swim Left");
		mAnims.AddAnimation("SwimRight", "Swim Right");
		// The key and label differ here: "BiteDown" is listed under the label "Bite".
		mAnims.AddAnimation("BiteDown", "Bite");
		mAnims.AddAnimation("Eat", "Eat");
		mAnims.AddAnimation("Chewing", "Chewing");
		mAnims.AddAnimation("Close", "Close");
		mAnims.AddAnimation("Open", "Open");
		mAnims.AddAnimation("CrouchBite", "Crouch Bite");
		mAnims.AddAnimation("CrouchEat", "Crouch Eat");
		mAnims.AddAnimation("CrouchChewing", "Crouch Chewing");
		mAnims.AddAnimation("CrouchClose", "Crouch Close");
		mAnims.AddAnimation("CrouchOpen", "Crouch Open");
		// Unlike the loggerhead list, these keys keep a "PondTurtle" prefix that the labels drop.
		mAnims.AddAnimation("PondTurtleDefenseStart", "Defense Start");
		mAnims.AddAnimation("PondTurtleDefenseEnd", "Defense End");
		mAnims.AddAnimation("Hit", "Hit");
		mAnims.AddAnimation("Attack", "Attack");
		mAnims.AddAnimation("WalkAttack", "Walk Attack");
		mAnims.AddAnimation("WalkHit", "Walk Hit");
		mAnims.AddAnimation("CrouchHit", "Crouch Hit");
		mAnims.AddAnimation("CrouchAttack", "Crouch Attack");
		mAnims.AddAnimation("CrouchWalkAttack", "Crouch Walk Attack");
		mAnims.AddAnimation("CrouchWalkHit", "Crouch Walk Hit");
		mAnims.AddAnimation("Death", "Death");
		mAnims.AddAnimation("Rebirth", "Rebirth");
	}


	void LoadBones()
	{
		// Zero selects the first AddBone entry below, "Pelvis", as origin, so new bones must be
		// added after it.
		mMove.InitializeBonesOriginIndexIs(0);
		mMove.AddBone(0f, 0.0f, "Pelvis", "Pelvis", 3, 1, 2);
		mMove.AddBone(2f, 0.0f, "Neck.1", "Neck Base", 2, 3, 1);
		mMove.AddBone(2f, 0.0f, "Neck.2", "Neck", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Head", "Head", 1, 2, 3);
		mMove.AddBone(1f, 0.0f, "Jaw", "Jaw", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Tongue.1", "Tongue Base", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Tongue.3", "Tongue Tip", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Eye_L", "Left Eye", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Eye_R", "Right Eye", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "FirstEyelid_L", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "FirstEyelid_R", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "SecondEyelid_L", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0f, 0.0f, "SecondEyelid_R", "Bottom Eyelid", 3, 1, 2);
		// Chest, belly, elbows and knees pass 1f as first argument, like the jaw; the neck entries
		// pass 2f and the rest 0f.
		mMove.AddBone(1f, 0.0f, "pectoral", "Chest", 1, 3, 2);
		mMove.AddBone(1f, 0.0f, "pectoral.001", "Belly", 1, 3, 2);
		mMove.AddBone(0f, 0.0f, "Clavicle_L", "Left Clavicle", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "UpperArm_L", "Left Shoulder", 2, 3, 1);
		mMove.AddBone(1f, 0.0f, "Forearm_L", "Left Elbow", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Hand_L", "Left Hand", 2, 3, 1);
		// Front and hind toes, left and right, share the labels "Toe 1" to "Toe 5" and are told
		// apart only by bone name.
		mMove.AddBone(0f, 0.0f, "Finger_L.0", "Toe 1", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_L.1", "Toe 2", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_L.2", "Toe 3", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_L.3", "Toe 4", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_L.4", "Toe 5", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Clavicle_R", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "UpperArm_R", "Right Shoulder", 2, 3, 1);
		mMove.AddBone(1f, 0.0f, "Forearm_R", "Right Elbow", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Hand_R", "Right Hand", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_R.0", "Toe 1", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_R.1", "Toe 2", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_R.2", "Toe 3", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_R.3", "Toe 4", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Finger_R.4", "Toe 5", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Thigh_L", "Left Thigh", 2, 3, 1);
		mMove.AddBone(1f, 0.0f, "Calf_L", "Left Knee", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Foot_L", "Left Foot", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Toe_L.0", "Toe 1", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Toe_L.1", "Toe 2", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Toe_L.2", "Toe 3", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Toe_L.3", "Toe 4", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Thigh_R", "Right Thigh", 2, 3, 1);
		mMove.AddBone(1f, 0.0f, "Calf_R", "Right Knee", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Foot_R", "Right Foot", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Toe_R.0", "Toe 1", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Toe_R.1", "Toe 2", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Toe_R.2", "Toe 3", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Toe_R.3", "Toe 4", 2, 1, 3);
		mMove.AddBone(0f, 0.0f, "Tail.1", "Tail Base", 2, 3, 1);
		mMove.AddBone(0f, 0.0f, "Tail.2", "Tail", 2, 3, 1);
	}

	/// <summary>
	/// Fills the six handles; GetComponent gives null for a component the object lacks, and
	/// Camera.main is null without a camera tagged MainCamera, so either case throws here or in
	/// GetAllData.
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
