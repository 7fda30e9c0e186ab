/*
 * Describes one posable crocodile model to shared controller components. GetMainInfo writes the
 * model's catalog entry into static GlobalInfo members. SetAllReferences caches the ModelMove,
 * ModelAnimator, ModelSkins and ModelData components of the given model object, plus the
 * PlatformControl and BackgroundControl on the main camera. GetAllData then fills those components
 * with bone, animation and skin tables and applies the scene settings. GetAllData reads the cached
 * fields, so SetAllReferences must run before it; GetMainInfo touches no fields and can run at any
 * time.
 */
using UnityEngine;

public class CrocodileNileJS : MonoBehaviour
{
	// BONES SCRIPTS
	ModelMove mMove;
	/// <summary>
	/// These references stay null until SetAllReferences assigns them. GetComponent also leaves one
	/// null when the object lacks that component, and the Load methods then throw
	/// NullReferenceException on first use.
	/// </summary>
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	/// <summary>
	/// Writes only static state. A second call, or another model's GetMainInfo, overwrites the same
	/// GlobalInfo members, and the tags field gets a fresh two-element array each time rather than
	/// being appended to.
	/// </summary>
	public void GetMainInfo ()
	{
		GlobalInfo.LoadMannequinInfo (1, "Nile Crocodile", "crocodilenilejs", "CrocodileNileJS/");
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		// Reverse-domain identifier stored in iap_full_version; each model class sets its own
		// value here.
		GlobalInfo.iap_full_version = "com.mivomex.crocodilemannequin.fullversion";
		GlobalInfo.CreditInfo ("Kenta Morimoto", "https://creator.example/packages/animals-pack");
	}


	/// <summary>
	/// Runs the three table loaders, then the species-specific platform and background setup. Each
	/// step dereferences a cached component, so a missing one stops the sequence at that step with
	/// the earlier steps already applied.
	/// </summary>
	public void GetAllData ()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();

		mPlatform.LoadCrocodile ();
		mBackground.LoadCrocodile ();

		GlobalInfo.DefaultLightIntensity (1.3f);
		mData.SetRelativeStartPosition (0, 0.0f, 0, true);
	}



	// SKINS ------------------------------------------------------------
	void LoadSkins ()
	{
		// CROCODILE 1
		mSkins.InitializeSkin1Creation ("Skin", "mat_crocodile_", "img_skin_crocodile_", 2, 14);
		// The 2 and 14 passed to InitializeSkin1Creation above agree with what follows: two skin
		// objects (this one and the one after NewSkinObject), with fourteen AddSkin1 calls each.
		// Single-argument calls pass no second string; the rest pass one, e.g. normalwet is paired
		// with Wet.
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal", "Normal");
		mSkins.AddSkin1 ("normalwet", "Wet");
		mSkins.AddSkin1 ("green", "Green");
		mSkins.AddSkin1 ("greenwet", "Green Wet");
		mSkins.AddSkin1 ("dark", "Dark");
		mSkins.AddSkin1 ("blue", "Blue");
		mSkins.AddSkin1 ("ultragreen", "Ultra Green");
		mSkins.AddSkin1 ("yellow", "Yellow");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");

		// EYES
		mSkins.NewSkinObject ();
		// The second object's list repeats the body list entry for entry, in the same order and
		// with the same second strings, so position n here lines up with position n above. Several
		// variants reuse one eye texture: normaleye serves Normal and Wet, greeneye serves Green
		// and Green Wet, and blueeye serves Blue and Ultra Green.
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normaleye", "Normal");
		mSkins.AddSkin1 ("normaleye", "Wet");
		mSkins.AddSkin1 ("greeneye", "Green");
		mSkins.AddSkin1 ("greeneye", "Green Wet");
		mSkins.AddSkin1 ("darkeye", "Dark");
		mSkins.AddSkin1 ("blueeye", "Blue");
		mSkins.AddSkin1 ("blueeye", "Ultra Green");
		mSkins.AddSkin1 ("yelloweye", "Yellow");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}




	// ANIMATIONS ------------------------------------------------------------
	void LoadAnimations ()
	{
		// CROCODILE
		mAnims.InitializeAnimationCreation (0);

		// BASICS
		mAnims.AddAnimation ("Idle", "Idle");
		// Each call appends a key and a second string that can differ from the key freely, e.g.
		// Hit with Toss Food or SitDown with Go To Sleep. Every call follows
		// InitializeAnimationCreation(0) above.
		mAnims.AddAnimation ("WalkForward", "Walk");
		mAnims.AddAnimation ("WalkLeft", "Walk Turn Left");
		mAnims.AddAnimation ("WalkRight", "Walk Turn Right");
		mAnims.AddAnimation ("TurnLeft", "Walk Turn Sharp Left");
		mAnims.AddAnimation ("TurnRight", "Walk Turn Sharp Right");
		mAnims.AddAnimation ("Attack", "Sideways Bite");
		mAnims.AddAnimation ("Hit", "Toss Food");
		mAnims.AddAnimation ("WalkAttack", "Walking Bite");
		mAnims.AddAnimation ("SitDown", "Go To Sleep");
		mAnims.AddAnimation ("Sleep", "Sleep");
		mAnims.AddAnimation ("WakeUp", "Wake up");
		mAnims.AddAnimation ("RollLeft", "Roll Left");
		mAnims.AddAnimation ("RollRight", "Roll Right");
		mAnims.AddAnimation ("Rebirth", "Roll Upright");

		// SWIM TYPE
		mAnims.AddAnimation ("SwimForward", "Swim");
		mAnims.AddAnimation ("SwimIdle", "Waiting in Water...");
		mAnims.AddAnimation ("SwimDown", "Swim Turn Down");
		mAnims.AddAnimation ("SwimLeft", "Swim Turn Left");
		mAnims.AddAnimation ("SwimRight", "Swim Turn Right");
		mAnims.AddAnimation ("SwimUp", "Swim Turn Up");
		mAnims.AddAnimation ("SwimAttack", "Swimming Bite");
		mAnims.AddAnimation ("SwimRebirth", "Water Splash");
		mAnims.AddAnimation ("SwimStraight", "Swimming Glide");
		mAnims.AddAnimation ("SwimRollLeft", "Swim Roll Left");
		mAnims.AddAnimation ("SwimRollLeftDown", "Swim Roll Left Down");
		mAnims.AddAnimation ("SwimRollLeftTurnLeft", "Swim Roll Left Turn Left");
		mAnims.AddAnimation ("SwimRollLeftTurnRight", "Swim Roll Left Turn Right");
		mAnims.AddAnimation ("SwimRollLeftUp", "SwimRollLeftUp");
		mAnims.AddAnimation ("SwimRollRight", "Swim Roll Right");
		mAnims.AddAnimation ("SwimRollRightDown", "Swim Roll Right Down");
		mAnims.AddAnimation ("SwimRollRightTurnLeft", "Swim Roll Right Turn Left");
		mAnims.AddAnimation ("SwimRollRightTurnRight", "Swim Roll Right Turn Right");
		mAnims.AddAnimation ("SwimRollRightUp", "Swim Roll Right Up");
		mAnims.AddAnimation ("WalkBack", "Walk Back");
		mAnims.AddAnimation ("WalkBackLeft", "Walk Back Left");
		mAnims.AddAnimation ("WalkBackRight", "Walk Back Right");
		mAnims.AddAnimation ("WalkBackAttack", "Walk Back Bite");

		// POSES
		mAnims.AddAnimation ("SwimRollRightPose", "Pose: Swim Roll Right");
		// Pose entries use the same AddAnimation call as the moving clips; within this method only
		// the Pose: prefix in the second string sets them apart.
		mAnims.AddAnimation ("SwimRollLeftPose", "Pose: Swim Roll Left");
		mAnims.AddAnimation ("RollRightTurnRightPose", "Pose: Roll Right Turn Right");
		mAnims.AddAnimation ("RollRightTurnLeftPose", "Pose: Roll Right Turn Left");
		mAnims.AddAnimation ("RollRightTDownPose", "Pose: Roll Right Turn Down");
		mAnims.AddAnimation ("RollRightUpPose", "Pose: Roll Right Turn Up");

		mAnims.AddAnimation ("RollLeftTurnRightPose", "Pose: Roll Left Turn Right");
		mAnims.AddAnimation ("RollLeftTurnLeftPose", "Pose: Roll Left Turn Left");
		mAnims.AddAnimation ("RollLeftDownPose", "Pose: Roll Left Down");
		mAnims.AddAnimation ("RollLeftUpPose", "Pose: Roll Left Up");

		// SPECIAL
		mAnims.AddAnimation ("WalkHit", "Walk Get Hit");
		mAnims.AddAnimation ("WalkBackHit", "Walk Back Hit");
		mAnims.AddAnimation ("SwimHit", "Swim Get Hit");
		mAnims.AddAnimation ("SwimDeath", "Swimming Death");
		mAnims.AddAnimation ("Float", "Dead in water");
		mAnims.AddAnimation ("Death", "Death");
	}





	// BONES ---------------------------------------------------------------
	// BONES ---------------------------------------------------------------
	void LoadBones ()
	{
		//MANNEQUIN
		mMove.InitializeBonesOriginIndexIs (3);
		// Index, size, name, picture, 2zero 1one for vertical horizontal, channel of turn, Pelvis 0,Spine 1,
		mMove.AddBone (2, 0, "Pelvis", "Pelvis", 3); //0 pelvis
		// Pelvis above passes five arguments, as do Head, Gularskin and Berry; the other calls
		// pass seven, so two AddBone overloads are in use. The trailing counts start at zero and
		// reach 75, for 76 calls.
		mMove.AddBone (0, 0, "Spine.1", "Spine 1", 2, 1, 3); //1spine1
		mMove.AddBone (0, 0, "Spine.2", "Spine 2", 2, 1, 3); //2spine2
		mMove.AddBone (0, 0, "Spine.3", "Spine 3", 2, 1, 3);//3spine3
		mMove.AddBone (0, 0, "Neck.1", "Neck 1", 2, 1, 3); //4neck1
		mMove.AddBone (0, 0, "Neck.2", "Neck 2", 2, 1, 3); //5neck2
		mMove.AddBone (0, 0, "Head", "Head", 3); //6head
		mMove.AddBone (1, 0, "Jaw", "Jaw", 3, -1, 2); //7jaw
		mMove.AddBone (0, 0, "Eye_L", "Left Eye", 2, 1, 3);//8
		mMove.AddBone (0, 0, "Eye_R", "Right Eye", 2, 1, 3);//9
		// Left and right eyelids share one second string per pair (Top Eyelid, Bottom Eyelid,
		// Protective Eyelid), so only the third argument tells the two sides apart.
		mMove.AddBone (0, 0, "FirstEyelid_L", "Top Eyelid", 2, 1, 3);//10
		mMove.AddBone (0, 0, "FirstEyelid_R", "Top Eyelid", 2, 1, 3);//11
		mMove.AddBone (0, 0, "SecondEyelid_L", "Bottom Eyelid", 2, 1, 3);//12
		mMove.AddBone (0, 0, "SecondEyelid_R", "Bottom Eyelid", 2, 1, 3);//13
		mMove.AddBone (0, 0, "ThirdEyelid_L", "Protective Eyelid", 2, 1, 3);//14
		mMove.AddBone (0, 0, "ThirdEyelid_R", "Protective Eyelid", 2, 1, 3);//15
		mMove.AddBone (2, 0, "Gularskin", "Throwt", 3); //16gularskin
		mMove.AddBone (2, 0, "Berry", "Belly", 3); //17belly
		mMove.AddBone (2, 0, "Breast_L", "Left Belly", 1, 2, 3); //18breast l
		mMove.AddBone (2, 0, "Breast_R", "Right Belly", 1, 2, 3); //19breast r
		mMove.AddBone (0, 0, "Clavicle_L", "Left Clavicle", 1, 2, 3); //20
		mMove.AddBone (0, 0, "UpperArm_L", "Left Shoulder", 2, 1, 3); //21
		mMove.AddBone (1, 0, "Forearm_L", "Left Elbow", 2, 1, 3);//22
		mMove.AddBone (0, 0, "Hand_L", "Left Hand", 2, 1, 3);//23
		mMove.AddBone (1, 0, "Finger_L.01", "Finger 1 Base", 2, 1, 3);//24
		// Each Tip passes -1 as its sixth argument where its Base passes 1, and this pattern
		// repeats on every finger and toe on both sides.
		mMove.AddBone (1, 0, "Finger_L.02", "Finger 1 Tip", 2, -1, 3);//25
		mMove.AddBone (1, 0, "Finger_L.11", "Finger 2 Base", 2, 1, 3);//26
		mMove.AddBone (1, 0, "Finger_L.12", "Finger 2 Tip", 2, -1, 3);//27
		mMove.AddBone (1, 0, "Finger_L.21", "Finger 3 Base", 2, 1, 3);//28
		mMove.AddBone (1, 0, "Finger_L.22", "Finger 3 Tip", 2, -1, 3);//29
		mMove.AddBone (1, 0, "Finger_L.31", "Finger 4 Base", 2, 1, 3);//30
		mMove.AddBone (1, 0, "Finger_L.32", "Finger 4 Tip", 2, -1, 3);//31
		mMove.AddBone (1, 0, "Finger_L.41", "Finger 5 Base", 2, 1, 3);//32
		mMove.AddBone (1, 0, "Finger_L.42", "Finger 5 Tip", 2, -1, 3);//33
		mMove.AddBone (0, 0, "Clavicle_R", "Right Clavicle", 2, 1, 3); //34
		mMove.AddBone (0, 0, "UpperArm_R", "Right Shoulder", 2, 1, 3); //35
		mMove.AddBone (1, 0, "Forearm_R", "Right Elbow", 2, 1, 3);//36
		mMove.AddBone (0, 0, "Hand_R", "Right Hand", 2, 1, 3);//37
		mMove.AddBone (1, 0, "Finger_R.01", "Finger 1 Base", 2, 1, 3);//38
		mMove.AddBone (1, 0, "Finger_R.02", "Finger 1 Tip", 2, -1, 3);//39
		mMove.AddBone (1, 0, "Finger_R.11", "Finger 2 Base", 2, 1, 3);//40
		mMove.AddBone (1, 0, "Finger_R.12", "Finger 2 Tip", 2, -1, 3);//41
		mMove.AddBone (1, 0, "Finger_R.21", "Finger 3 Base", 2, 1, 3);//42
		mMove.AddBone (1, 0, "Finger_R.22", "Finger 3 Tip", 2, -1, 3);//43
		mMove.AddBone (1, 0, "Finger_R.31", "Finger 4 Base", 2, 1, 3);//44
		mMove.AddBone (1, 0, "Finger_R.32", "Finger 4 Tip", 2, -1, 3);//45
		mMove.AddBone (1, 0, "Finger_R.41", "Finger 5 Base", 2, 1, 3);//46
		mMove.AddBone (1, 0, "Finger_R.42", "Finger 5 Tip", 2, -1, 3);//47

		// Hind legs follow the forelimbs, left side then right. Each leg is a hip, knee, ankle and
		// four toes with base and tip, and the toe strings start at .11 where the finger strings
		// start at .01.
		mMove.AddBone (0, 0, "Thigh_L", "Left Hip", 2, 1, 3);//48
		mMove.AddBone (1, 0, "Calf_L", "Left Knee", 2, 1, 3);//49
		mMove.AddBone (0, 0, "Foot_L", "Left Ankle", 2, 1, 3);//50
		mMove.AddBone (1, 0, "Toe_L.11", "Toe 1 Base", 2, 1, 3);//51
		mMove.AddBone (1, 0, "Toe_L.12", "Toe 1 Tip", 2, -1, 3);//52
		mMove.AddBone (1, 0, "Toe_L.21", "Toe 2 Base", 2, 1, 3);//53
		mMove.AddBone (1, 0, "Toe_L.22", "Toe 2 Tip", 2, -1, 3);//54
		mMove.AddBone (1, 0, "Toe_L.31", "Toe 3 Base", 2, 1, 3);//55
		mMove.AddBone (1, 0, "Toe_L.32", "Toe 3 Tip", 2, -1, 3);//56
		mMove.AddBone (1, 0, "Toe_L.41", "Toe 4 Base", 2, 1, 3);//57
		mMove.AddBone (1, 0, "Toe_L.42", "Toe 4 Tip", 2, -1, 3);//58

		mMove.AddBone (0, 0, "Thigh_R", "Right Hip", 2, 1, 3);//59
		mMove.AddBone (1, 0, "Calf_R", "Right Knee", 2, 1, 3);//60
		mMove.AddBone (0, 0, "Foot_R", "Right Ankle", 2, 1, 3);//61
		mMove.AddBone (1, 0, "Toe_R.11", "Toe 1 Base", 2, 1, 3);//62
		mMove.AddBone (1, 0, "Toe_R.12", "Toe 1 Tip", 2, -1, 3);//63
		mMove.AddBone (1, 0, "Toe_R.21", "Toe 2 Base", 2, 1, 3);//64
		mMove.AddBone (1, 0, "Toe_R.22", "Toe 2 Tip", 2, -1, 3);//65
		mMove.AddBone (1, 0, "Toe_R.31", "Toe 3 Base", 2, 1, 3);//66
		mMove.AddBone (1, 0, "Toe_R.32", "Toe 3 Tip", 2, -1, 3);//67
		mMove.AddBone (1, 0, "Toe_R.41", "Toe 4 Base", 2, 1, 3);//68
		mMove.AddBone (1, 0, "Toe_R.42", "Toe 4 Tip", 2, -1, 3);//69

		// The six tail entries close the list at counts 70 to 75. Their labels run Tail Base, Tail
		// 1 to Tail 4 and Tail Tip, while the third-argument strings run Tail.1 to Tail.6.
		mMove.AddBone (0, 0, "Tail.1", "Tail Base", 2, 1, 3);//70
		mMove.AddBone (0, 0, "Tail.2", "Tail 1", 2, 1, 3);//71
		mMove.AddBone (0, 0, "Tail.3", "Tail 2", 2, 1, 3);//72
		mMove.AddBone (0, 0, "Tail.4", "Tail 3", 2, 1, 3);//73
		mMove.AddBone (0, 0, "Tail.5", "Tail 4", 2, 1, 3);//74
		mMove.AddBone (0, 0, "Tail.6", "Tail Tip", 2, 1, 3);//75

	}






	/// <summary>
	/// Looks up the model components on the given object and the scene components on Camera.main,
	/// the first enabled camera tagged MainCamera. If no such camera exists, Camera.main is null
	/// and the last two lines throw. Calling this again with another object replaces all six
	/// references.
	/// </summary>
	public void SetAllReferences (GameObject mann)
	{
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}


}
