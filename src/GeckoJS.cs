/*
 * Describes one posable gecko model to shared controller components. GetMainInfo writes its
 * catalog entry into static GlobalInfo members, and SetAllReferences caches the model's components
 * and two main-camera components. GetAllData then fills the cached components with one skin list,
 * an animation list and an 80-entry bone list, and calls the gecko-specific platform and
 * background loaders. SetAllReferences must run first, because GetAllData dereferences every
 * cached field.
 */
using UnityEngine;

public class GeckoJS : MonoBehaviour
{
	// BONES SCRIPTS
	ModelMove mMove;
	/// <summary>
	/// All six stay null until SetAllReferences runs.
	/// </summary>
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	public void GetMainInfo ()
	{
		// Overwrites the same static GlobalInfo members that any other model's GetMainInfo sets,
		// replacing the tag array each time it runs.
		GlobalInfo.LoadMannequinInfo (1, "Gecko", "geckojs", "GeckoJS/");
		GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
		GlobalInfo.iap_full_version = "com.mivomex.geckomannequin.fullversion";
		GlobalInfo.CreditInfo ("Kenta Morimoto", "https://creator.example/publisher");
	}


	/// <summary>
	/// A failure in any loader leaves the earlier steps applied and skips the rest, including the
	/// light and start-position calls.
	/// </summary>
	public void GetAllData ()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadGecko ();
		mBackground.LoadGecko ();

		GlobalInfo.DefaultLightIntensity (1.3f);
		mData.SetRelativeStartPosition (0, 0.0f, 0, true);
	}


	// SKINS ------------------------------------------------------------
	void LoadSkins ()
	{
		// The 1 and 11 agree with the single skin object and the eleven AddSkin1 calls below; no
		// NewSkinObject call follows.
		mSkins.InitializeSkin1Creation ("Skin", "mat_gecko_", "img_skin_gecko_", 1, 11);
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal", "Normal");
		mSkins.AddSkin1 ("green", "Green");
		mSkins.AddSkin1 ("blue", "Blue");
		mSkins.AddSkin1 ("yellow", "Yellow");
		mSkins.AddSkin1 ("orange", "Orange");
		mSkins.AddSkin1 ("white", "White");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}




	// ANIMATIONS ------------------------------------------------------------
	void LoadAnimations ()
	{
		// Three entries (RestPose, Idle1, Idle2) take the idle role before WalkForward, so this
		// list has no entry keyed Idle.
		mAnims.InitializeAnimationCreation (0);

		// BASICS
		mAnims.AddAnimation ("RestPose", "Resting");
		mAnims.AddAnimation ("Idle1", "Idle Lick Eye");
		mAnims.AddAnimation ("Idle2", "Idle Bask");
		mAnims.AddAnimation ("WalkForward", "Walk");
		mAnims.AddAnimation ("WalkLeft", "Walk Left");
		mAnims.AddAnimation ("WalkRight", "Walk Right");
		mAnims.AddAnimation ("RunForward", "Run");
		mAnims.AddAnimation ("RunLeft", "Run Left");
		mAnims.AddAnimation ("RunRight", "Run Right");
		mAnims.AddAnimation ("Jump", "Jump");
		mAnims.AddAnimation ("Fall", "Fall");
		mAnims.AddAnimation ("LookLeft", "Look Left");
		mAnims.AddAnimation ("LookRight", "Look Right");
		mAnims.AddAnimation ("LookUp", "Look Up");
		mAnims.AddAnimation ("Attack", "Attack");
		mAnims.AddAnimation ("AttackJump1", "Attack Jump 1");
		mAnims.AddAnimation ("AttackJump2", "Attack Jump 2");
		mAnims.AddAnimation ("Hit", "Hit");
		mAnims.AddAnimation ("WalkBack", "Walk Back");
		mAnims.AddAnimation ("Down", "Fall Down");
	}





	// BONES ---------------------------------------------------------------
	// BONES ---------------------------------------------------------------
	void LoadBones ()
	{
		//MANNEQUIN
		mMove.InitializeBonesOriginIndexIs (3);
		// Index, size, name, picture, 2zero 1one for vertical horizontal, channel of turn, Pelvis 0,Spine 1,

		mMove.AddBone (0, 0, "Bone", "Pelvis", 2, 1, 3); //0 pelvis

		// Every call here passes seven arguments, including Pelvis above. The trailing counts stop
		// at 15; continued, gularskin is 16, the left arm 17 to 29, the right arm 30 to 42, the
		// left leg 43 to 55, the right leg 56 to 68, the tail 69 to 76 and the belly entries 77 to
		// 79.
		mMove.AddBone (0, 0, "Bone.001", "Spine 1", 2, 1, 3); //1spine1
		mMove.AddBone (0, 0, "Bone.002", "Spine 2", 2, 1, 3); //2spine2
		mMove.AddBone (0, 0, "Bone.003", "Spine 3", 2, 1, 3);//3spine3
		mMove.AddBone (0, 0, "Bone.004", "Neck Base", 2, 1, 3); //4neck1
		mMove.AddBone (0, 0, "Bone.005", "Neck", 2, 1, 3); //5neck2
		mMove.AddBone (0, 0, "Bone.006", "Head", 2, 1, 3); //6head

		mMove.AddBone (1, 0, "Bone.007", "Jaw", 3, 1, 2); //7jaw

		mMove.AddBone (0, 0, "Bone.008", "Tongue Base", 2, 1, 3);//8
		mMove.AddBone (2, 0, "Bone.009", "Tongue 1", 2, 1, 3);//9
		mMove.AddBone (2, 0, "Bone.010", "Tongue 2", 2, 1, 3);//10
		mMove.AddBone (0, 0, "Bone.011", "Tongue Tip", 2, 1, 3);//11

		// The Bone.NNN strings do not follow call order: the eyelids use Bone.078 and Bone.079
		// beside eyes Bone.029 and Bone.050. When editing, keep each string paired with its label
		// rather than renumbering.
		mMove.AddBone (0, 0, "Bone.078", "Left Eyelid", 2, 1, 3);//12
		mMove.AddBone (0, 0, "Bone.029", "Left Eye", 2, 1, 3);//13
		mMove.AddBone (0, 0, "Bone.079", "Left Eyelid", 2, 1, 3);//14
		mMove.AddBone (0, 0, "Bone.050", "Right Eye", 2, 1, 3);//15

		mMove.AddBone (2, 0, "Bone.028", "Throwt Size", 2, 1, 3); //gularskin

		mMove.AddBone (0, 0, "Bone.020", "Left Shoulder", 2, 1, 3);
		// Elbows, wrists, knees and ankles pass 3, 1 as their last two arguments, where the other
		// limb bones pass 1, 3.
		mMove.AddBone (1, 0, "Bone.021", "Left Elbow", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.022", "Left Wrist", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.023", "Finger 1 Base", 2, 1, 3);
		// On the left side, tip strings count down while bases count up: finger bases are Bone.023
		// to Bone.027 and tips run Bone.048 down to Bone.044. The left foot repeats this, but the
		// right hand and foot run in plain sequence.
		mMove.AddBone (1, 0, "Bone.048", "Finger 1 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.024", "Finger 2 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.047", "Finger 2 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.025", "Finger 3 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.046", "Finger 3 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.026", "Finger 4 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.045", "Finger 4 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.027", "Finger 5 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.044", "Finger 5 Tip", 2, 1, 3);

		mMove.AddBone (0, 0, "Bone.051", "Right Shoulder", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.052", "Right Elbow", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.053", "Right Wrist", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.054", "Finger 1 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.055", "Finger 1 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.056", "Finger 2 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.057", "Finger 2 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.058", "Finger 3 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.059", "Finger 3 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.060", "Finger 4 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.061", "Finger 4 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.062", "Finger 5 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.063", "Finger 5 Tip", 2, 1, 3);

		mMove.AddBone (0, 0, "Bone.031", "Left Hip", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.032", "Left Knee", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.033", "Left Ankle", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.034", "Toe 1 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.043", "Toe 1 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.035", "Toe 2 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.042", "Toe 2 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.036", "Toe 3 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.041", "Toe 3 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.037", "Toe 4 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.040", "Toe 4 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.038", "Toe 5 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.039", "Toe 5 Tip", 2, 1, 3);

		mMove.AddBone (0, 0, "Bone.065", "Right Hip", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.066", "Right Knee", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.067", "Right Ankle", 2, 3, 1);
		mMove.AddBone (0, 0, "Bone.068", "Toe 1 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.069", "Toe 1 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.070", "Toe 2 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.071", "Toe 2 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.072", "Toe 3 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.073", "Toe 3 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.074", "Toe 4 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.075", "Toe 4 Tip", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.076", "Toe 5 Base", 2, 1, 3);
		mMove.AddBone (1, 0, "Bone.077", "Toe 5 Tip", 2, 1, 3);

		mMove.AddBone (0, 0, "Bone.012", "Tail Base", 2, 1, 3);
		mMove.AddBone (0, 0, "Bone.013", "Tail 1", 2, 1, 3);
		// From Tail 2 on, the last three arguments become 1, 0, 1, in place of the 2, 1, 3 used by
		// Tail Base and Tail 1.
		mMove.AddBone (0, 0, "Bone.014", "Tail 2", 1, 0, 1);
		mMove.AddBone (0, 0, "Bone.015", "Tail 3", 1, 0, 1);
		mMove.AddBone (0, 0, "Bone.016", "Tail 4", 1, 0, 1);
		mMove.AddBone (0, 0, "Bone.017", "Tail 5", 1, 0, 1);
		mMove.AddBone (0, 0, "Bone.018", "Tail 6", 1, 0, 1);
		mMove.AddBone (0, 0, "Bone.019", "Tail Tip", 1, 0, 1);

		// The three belly entries come after the tail, at counts 77 to 79, and each uses its own
		// argument triple.
		mMove.AddBone (2, 0, "Bone.030", "Left Belly", 1, 3, 2);
		mMove.AddBone (2, 0, "Bone.064", "Right Belly", 1, 3, 2);
		mMove.AddBone (2, 0, "Bone.049", "Belly", 3, 1, 2);
	}





	/// <summary>
	/// Camera.main is the first enabled camera tagged MainCamera; without one, the last two lines
	/// throw. A repeat call with another object replaces every reference.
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
