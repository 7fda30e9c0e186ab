/*
 * Sets up the red-footed tortoise model. GetMainInfo writes its title, tags, store identifier and
 * credit into the static GlobalInfo. GetAllData fills the model's bone, animation and skin lists,
 * then sets the platform, background, light intensity and start position. SetAllReferences must
 * run before GetAllData, because the six fields GetAllData reads are assigned only there and stay
 * null until then. GetMainInfo uses none of those fields, so it can run before either of them.
 */
using UnityEngine;

public class TortoiseRedFootedJS : MonoBehaviour {

	/// <summary>
	/// Component references cached by SetAllReferences. The first four come from the model object
	/// and the last two from the main camera.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Red Footed Tortoise", "tortoiseredfootedjs", "TortoiseRedFootedJS/");
		// Assigns a new array, replacing whatever tags were set before. The turtle classes write
		// the same static field.
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		GlobalInfo.iap_full_version = "com.mivomex.tortoisemannequin.fullversion";
		GlobalInfo.CreditInfo("Sam Rivers", "https://assetstore.unity.com/packages/3d/characters/animals/complete-animals-pack-64924?aid=YOUR_AFFILIATE_ID");
	}

	public void GetAllData()
	{
		// Uses all six cached fields. It throws NullReferenceException if SetAllReferences has not
		// run, or if any GetComponent lookup there returned null. Each loader calls its Initialize
		// method before its Add calls, so keep that order when adding entries.
		LoadBones();
		LoadAnimations();
		LoadSkins();
		mPlatform.LoadTortoise();
		mBackground.LoadTortoise();
		// These literal arguments, and those of the next call, are identical in all three model
		// classes.
		GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
	}

	private void LoadSkins()
	{
		// The final argument, 10, equals the number of AddSkin1 calls below. When a skin is added
		// or removed, check whether this value must change with it.
		mSkins.InitializeSkin1Creation("Skin", "mat_redfootedtortoise_", "img_skin_redfootedtortoise_", 1, 10);
		// Some entries pass only a key and others also pass a display string. Skins are registered
		// in the order listed here.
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
		// Precedes the 29 AddAnimation calls below. In each pair the first string is passed
		// unchanged, so keep its spelling as it stands even where it differs from the readable
		// label beside it.
		mAnims.InitializeAnimationCreation(0, 0.5f);
		mAnims.AddAnimation("Idle", "Idle");
		mAnims.AddAnimation("IdleLoockAround", "Idle Look Around");
		mAnims.AddAnimation("IdleSimple", "Idle Simple");
		mAnims.AddAnimation("IdleActive", "Idle Active");
		mAnims.AddAnimation("WalkForward", "Walk Forward");
		mAnims.AddAnimation("TurnLeft", "Turn Left");
		mAnims.AddAnimation("TurnRight", "Turn Right");
		mAnims.AddAnimation("SideStepLeft", "Side Step Left");
		mAnims.AddAnimation("SideStepRight", "Side Step Right");
		mAnims.AddAnimation("WalkBack", "Walk Back");
		mAnims.AddAnimation("SitDown", "Sit Down");
		mAnims.AddAnimation("StandUp", "Stand Up");
		mAnims.AddAnimation("Eat", "Eat");
		mAnims.AddAnimation("Chewing", "Chewing");
		mAnims.AddAnimation("BitDown", "Bite Down");
		mAnims.AddAnimation("ChewingDown", "Chewing Down");
		mAnims.AddAnimation("WalkAttack", "Walk Attack");
		mAnims.AddAnimation("WalkHit", "Walk Hit");
		mAnims.AddAnimation("Stretch", "Stretch");
		mAnims.AddAnimation("StretchIdle", "Stretch Idle");
		mAnims.AddAnimation("StretchEnd", "Stretch End");
		mAnims.AddAnimation("Attack", "Attack");
		mAnims.AddAnimation("Hit", "Hit");
		mAnims.AddAnimation("Death1", "Death 1");
		mAnims.AddAnimation("Death2", "Death 2");
		mAnims.AddAnimation("Death3", "Death 3");
		mAnims.AddAnimation("Rebirth1", "Rebirth 1");
		mAnims.AddAnimation("Rebirth2", "Rebirth 2");
		mAnims.AddAnimation("Rebirth3", "Rebirth 3");
	}

	private void LoadBones()
	{
		// 32 bones follow. The neck bones pass 2 as the first argument, the jaw, elbow and calf
		// bones pass 1, and all others pass 0. Jaw is the only entry here with a negative value
		// among its last three integers.
		mMove.InitializeBonesOriginIndexIs(0);
		mMove.AddBone(0, 0, "Pelvis", "Pelvis", 3, 1, 2);
		mMove.AddBone(2, 0, "Neck.1", "Neck Base", 2, 3, 1);
		mMove.AddBone(2, 0, "Neck.2", "Neck Mid", 2, 3, 1);
		mMove.AddBone(2, 0, "Neck.3", "Neck", 2, 3, 1);
		mMove.AddBone(0, 0, "Head", "Head", 1, 2, 3);
		mMove.AddBone(1, 0, "Jaw", "Jaw", 1, -3, 2);
		mMove.AddBone(0, 0, "Tongue.1", "Tongue Base", 1, 3, 2);
		mMove.AddBone(0, 0, "Tongue.3", "Tongue Tip", 1, 3, 2);
		mMove.AddBone(0, 0, "Eye_L", "Left Eye", 2, 1, 3);
		mMove.AddBone(0, 0, "Eye_R", "Right Eye", 2, 1, 3);
		mMove.AddBone(0, 0, "FirstEyelid_L", "Top Eyelid", 3, 1, 2);
		// Left and right share the label Top Eyelid, as the bottom and third eyelids do below.
		// Only the bone name tells each pair apart.
		mMove.AddBone(0, 0, "FirstEyelid_R", "Top Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "SecondEyelid_L", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "SecondEyelid_R", "Bottom Eyelid", 3, 1, 2);
		mMove.AddBone(0, 0, "ThirdEyelid_L", "Third Eyelid", 1, 2, 3);
		mMove.AddBone(0, 0, "ThirdEyelid_R", "Third Eyelid", 1, 2, 3);
		mMove.AddBone(0, 0, "Clavicle_L", "Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "UpperArm_L", "Left Shoulder", 2, 3, 1);
		mMove.AddBone(1, 0, "Forearm_L", "Left Elbow", 2, 3, 1);
		mMove.AddBone(0, 0, "Hand_L", "Left Hand", 2, 3, 1);
		mMove.AddBone(0, 0, "Clavicle_R", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "UpperArm_R", "Right Shoulder", 2, 3, 1);
		mMove.AddBone(1, 0, "Forearm_R", "Right Elbow", 2, 3, 1);
		mMove.AddBone(0, 0, "Hand_R", "Right Hand", 2, 3, 1);
		mMove.AddBone(0, 0, "Thigh_L", "Left Thigh", 1, 2, 1);
		mMove.AddBone(1, 0, "Calf_L", "Left Calf", 1, 2, 1);
		mMove.AddBone(0, 0, "Foot_L", "Left Foot", 3, 1, 2);
		mMove.AddBone(0, 0, "Thigh_R", "Right Thigh", 1, 2, 1);
		mMove.AddBone(1, 0, "Calf_R", "Right Calf", 1, 2, 1);
		mMove.AddBone(0, 0, "Foot_R", "Right Foot", 3, 1, 2);
		mMove.AddBone(0, 0, "Tail.1", "Tail Base", 2, 3, 1);
		mMove.AddBone(0, 0, "Tail.2", "Tail Tip", 2, 3, 1);
	}

	public void SetAllReferences(GameObject mann)
	{
		// GetComponent returns null when the object lacks that component. The failure shows up
		// only later, when GetAllData uses the field.
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		// Camera.main finds the camera tagged MainCamera. If there is none, this line throws and
		// neither the platform nor the background field is set.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
