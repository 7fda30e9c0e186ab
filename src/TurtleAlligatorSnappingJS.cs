/*
 * Sets up the alligator snapping turtle model, in the same shape as the other model classes.
 * GetMainInfo writes the title, tags, store identifier and credit into static GlobalInfo.
 * GetAllData registers 47 bones, 47 animations and ten skins on the model's components, then
 * applies platform, background, light and start position. It calls the same LoadTurtle methods as
 * the green sea turtle class, so changes there affect both. SetAllReferences has to run first,
 * since every field GetAllData touches is assigned only there.
 */
using UnityEngine;

public class TurtleAlligatorSnappingJS : MonoBehaviour {

	/// <summary>
	/// Null until SetAllReferences assigns them from the model object and the main camera.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Alligator Snapping Turtle", "turtlealligatorsnappingjs", "TurtleAlligatorSnappingJS/");
		// Replaces the static tag array that any previously set-up model left behind.
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		// This is the same identifier string that the green sea turtle class assigns; the tortoise
		// class assigns a different one.
		GlobalInfo.iap_full_version = "com.mivomex.turtlemannequin.fullversion";
		GlobalInfo.CreditInfo("Sam Rivers", "https://assetstore.unity.com/packages/3d/characters/animals/complete-animals-pack-64924?aid=YOUR_AFFILIATE_ID");
	}

	public void GetAllData()
	{
		// Dereferences the cached components without checks, so a missing component or a skipped
		// SetAllReferences call surfaces here as a NullReferenceException.
		LoadBones();
		LoadAnimations();
		LoadSkins();
		// Shared with the green sea turtle class; the tortoise class calls LoadTortoise instead.
		mPlatform.LoadTurtle();
		mBackground.LoadTurtle();
		GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
	}

	private void LoadSkins()
	{
		// The material and image prefixes are used exactly as given. The final argument equals the
		// ten AddSkin1 calls that follow.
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

	private void LoadAnimations()
	{
		// 47 animations follow. Most walk, turn and attack actions appear twice: once plain and
		// once as a Crouch-prefixed key. Keys are passed unchanged, so keep their spelling as it
		// stands even where the label reads differently.
		mAnims.InitializeAnimationCreation(0, 0.5f);
		mAnims.AddAnimation("Idle1", "Idle 1");
		mAnims.AddAnimation("WalkForward", "Walk Forward");
		mAnims.AddAnimation("WalkLeft", "Walk Left");
		mAnims.AddAnimation("WalkRight", "Walk Right");
		mAnims.AddAnimation("WalkBack", "Walk Back");
		mAnims.AddAnimation("TurnRight", "Turn Right");
		mAnims.AddAnimation("TurnLeft", "Turn Left");
		mAnims.AddAnimation("SwimDown", "Swim Down");
		mAnims.AddAnimation("SwimForward", "Swim Forward");
		mAnims.AddAnimation("SwimLeft", "Swim Left");
		mAnims.AddAnimation("SwimRight", "Swim Right");
		mAnims.AddAnimation("SwimUp", "Swim Up");
		mAnims.AddAnimation("CrouchIdle", "Crouch Idle");
		mAnims.AddAnimation("CrouchBiteDown", "Crouch Bite Down");
		mAnims.AddAnimation("CrouchEatLoop", "Crouch Eat Loop");
		mAnims.AddAnimation("CrouhEat", "Crouch Eat");
		mAnims.AddAnimation("BiteDown", "Bite Down");
		mAnims.AddAnimation("Eat", "Eat");
		mAnims.AddAnimation("EatLoop", "Eat Loop");
		mAnims.AddAnimation("SideStepLeft", "Side Step Left");
		mAnims.AddAnimation("SideStepRight", "Side Step Right");
		mAnims.AddAnimation("SitDown", "Sit Down");
		mAnims.AddAnimation("StandUp", "Stand Up");
		mAnims.AddAnimation("CrouchWalkForward", "Crouch Walk Forward");
		mAnims.AddAnimation("CrouchWalkLeft", "Crouch Walk Left");
		mAnims.AddAnimation("CrouchWalkRight", "Crouch Walk Right");
		mAnims.AddAnimation("CrouchWalkBack", "Crouch Walk Back");
		mAnims.AddAnimation("CrouchTurnLeft", "Crouch Turn Left");
		mAnims.AddAnimation("CrouchTurnRight", "Crouch Turn Right");
		mAnims.AddAnimation("CrouchAmbush", "Crouch Ambush");
		mAnims.AddAnimation("CrouchAttack", "Crouch Attack");
		mAnims.AddAnimation("CrouchBite", "Crouch Bite");
		mAnims.AddAnimation("CrouchClawAttack", "Crouch Claw Attack");
		mAnims.AddAnimation("CrouchHit", "Crouch Hit");
		mAnims.AddAnimation("CrouchWalkAttack", "Crouch Walk Attack");
		mAnims.AddAnimation("CrouchWalkHit", "Crouch Walk Hit");
		mAnims.AddAnimation("CrouchWalkClawAttack", "Crouch Walk Claw Attack");
		mAnims.AddAnimation("ClawAttack", "Claw Attack");
		mAnims.AddAnimation("WalkAttack", "Walk Attack");
		mAnims.AddAnimation("WalkClawAttack", "Walk Claw Attack");
		mAnims.AddAnimation("WalkHit", "Walk Hit");
		mAnims.AddAnimation("Ambush", "Ambush");
		mAnims.AddAnimation("Attack", "Attack");
		mAnims.AddAnimation("Bite", "Bite");
		mAnims.AddAnimation("Hit", "Hit");
		mAnims.AddAnimation("Down", "Down");
		mAnims.AddAnimation("Rebirth", "Rebirth");
	}

	private void LoadBones()
	{
		// 47 bones follow. The two neck bones pass 2 as the first argument, the jaw, elbow and
		// knee bones pass 1, and every other bone passes 0.
		mMove.InitializeBonesOriginIndexIs(0);
		mMove.AddBone(0, 0, "Pelvis", "Pelvis", 3, 1, 2);
		mMove.AddBone(2, 0, "Neck.1", "Neck Base", 2, 3, 1);
		mMove.AddBone(2, 0, "Neck.2", "Neck", 2, 3, 1);
		mMove.AddBone(0, 0, "Head", "Head", 2, 3, 1);
		mMove.AddBone(1, 0, "Jaw", "Jaw", 1, 3, 2);
		mMove.AddBone(0, 0, "Tongue.1", "Tongue Base", 2, 3, 1);
		mMove.AddBone(0, 0, "Tongue.2", "Tongue Back Tip", 2, 3, 1);
		mMove.AddBone(0, 0, "Tongue.3", "Tongue Front Tip", 2, 3, 1);
		mMove.AddBone(0, 0, "EyeParent_L", "Left Eye", 2, 1, 3);
		mMove.AddBone(0, 0, "EyeParent_R", "Right Eye", 2, 1, 3);
		mMove.AddBone(0, 0, "Clavicle_L", "Left Clavicle", 2, 3, 1);
		mMove.AddBone(0, 0, "UpperArm_L", "Left Shoulder", 2, 3, 1);
		mMove.AddBone(1, 0, "Forearm_L", "Left Elbow", 2, 3, 1);
		mMove.AddBone(0, 0, "Hand_L", "Left Hand", 2, 3, 1);
		// Toe 1 to Toe 5 are reused as labels on both front feet and both hind feet. Only the bone
		// name keeps each of these twenty entries distinct.
		mMove.AddBone(0, 0, "Finger_L.0", "Toe 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_L.1", "Toe 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_L.2", "Toe 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_L.3", "Toe 4", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_L.4", "Toe 5", 2, 3, 1);
		mMove.AddBone(0, 0, "Clavicle_R", "Right Clavicle", 2, 3, 1);
		mMove.AddBone(0, 0, "UpperArm_R", "Right Shoulder", 2, 3, 1);
		// Differs from Forearm_L only in the negative middle value.
		mMove.AddBone(1, 0, "Forearm_R", "Right Elbow", 2, -3, 1);
		mMove.AddBone(0, 0, "Hand_R", "Right Hand", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_R.0", "Toe 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_R.1", "Toe 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_R.2", "Toe 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_R.3", "Toe 4", 2, 3, 1);
		mMove.AddBone(0, 0, "Finger_R.4", "Toe 5", 2, 3, 1);
		mMove.AddBone(0, 0, "Thigh_L", "Left Thigh", 2, 3, 1);
		mMove.AddBone(1, 0, "Calf_L", "Left Knee", 2, 3, 1);
		mMove.AddBone(0, 0, "Foot_L", "Left Foot", 2, 3, 1);
		// The left hind toe bone names do not follow one pattern, unlike the right side. They are
		// passed exactly as written.
		mMove.AddBone(0, 0, "Toe_L..2", "Toe 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_L.0", "Toe 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_L.001", "Toe 3", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_L.3", "Toe 4", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_L.4", "Toe 5", 2, 1, 3);
		mMove.AddBone(0, 0, "Thigh_R", "Right Thigh", 2, 3, 1);
		mMove.AddBone(1, 0, "Calf_R", "Right Knee", 2, 3, 1);
		mMove.AddBone(0, 0, "Foot_R", "Right Foot", 2, 3, 1);
		mMove.AddBone(0, 0, "Toe_R.0", "Toe 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_R.1", "Toe 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_R.2", "Toe 3", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_R.3", "Toe 4", 2, 1, 3);
		mMove.AddBone(0, 0, "Toe_R.4", "Toe 5", 2, 1, 3);
		// Three tail segments are listed here, against two in the tortoise and one in the green
		// sea turtle.
		mMove.AddBone(0, 0, "Tail.1", "Tail Base", 2, 3, 1);
		mMove.AddBone(0, 0, "Tail.2", "Tail Mid", 2, 3, 1);
		mMove.AddBone(0, 0, "Tail.3", "Tail Tip", 2, 3, 1);
	}

	public void SetAllReferences(GameObject mann)
	{
		// GetComponent yields null for a missing component. Nothing checks for that, so the error
		// appears only when GetAllData runs.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		// Throws if no camera is tagged MainCamera, leaving the platform and background fields
		// null.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
