/*
 * Describes one rigged Kentrosaurus model to the viewer. GetMainInfo writes its name, tags and
 * credit into static GlobalInfo fields. GetAllData registers bones, animation clips and skins with
 * the ModelMove, ModelAnimator and ModelSkins components on the model, then sets the platform,
 * background, light and start position. Only SetAllReferences assigns the six component fields, so
 * it has to run before GetAllData or LoadSkins; otherwise they dereference null fields and throw.
 * GetMainInfo reads none of these fields and can run at any time.
 */
using UnityEngine;

public class KentrosaurusMu : MonoBehaviour 
{
	/// <summary>
	/// These component fields stay null until SetAllReferences fills them, and nothing else in this
	/// class assigns them.
	/// </summary>
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	/// <summary>
	/// Writes only static GlobalInfo state, so running another model's GetMainInfo replaces these
	/// values; mannequinTags receives a fresh array on each call.
	/// </summary>
	public void GetMainInfo ()
	{
		GlobalInfo.LoadMannequinInfo (2, "Kentrosaurus", "kentrosaurusmu", "KentrosaurusMu/");
		GlobalInfo.mannequinTags = new string[]{"quadrupedal", "herbivore"};
		// Holds the literal "none" here, whereas both Mosasaurus classes assign the same product
		// identifier string to this field.
		GlobalInfo.iap_full_version = "none";
		GlobalInfo.CreditInfo ("Veldra", "https://assetstore.unity.com/packages/3d/characters/animals/jp-kentrosaurus-62607?aid=AFFILIATE_ID");
	}

	/// <summary>
	/// Loads bones, then animations, then skins before calling the camera's platform and background
	/// components; each of these calls goes through a field set by SetAllReferences.
	/// </summary>
	public void GetAllData ()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadDinosaur ();
		mBackground.LoadDinosaur ();
		GlobalInfo.DefaultLightIntensity (1.3f);
		// Every offset value is zero here, while both Mosasaurus classes pass nonzero first and
		// second values with the same true flag.
		mData.SetRelativeStartPosition (0f, 0f, 0f, true, 0f, 0f, 0f);
	}

	/// <summary>
	/// Public, unlike the bone and animation loaders, so outside code can rebuild the skin lists
	/// alone without registering bones or clips again.
	/// </summary>
	public void LoadSkins ()
	{
		// The arguments 2 and 12 agree with the lists below: there are two groups, split by
		// NewSkinObject, and each has exactly twelve AddSkin1 calls. Adding an entry to one group
		// without matching the other or these numbers breaks that agreement.
		mSkins.InitializeSkin1Creation ("Skin", "mat_kent_", "img_skin_kentrosaurusmu_", 2, 12);
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("1", "Rough A");
		mSkins.AddSkin1 ("2", "Rough B");
		mSkins.AddSkin1 ("3", "Rough C");
		mSkins.AddSkin1 ("4", "Shiny A");
		mSkins.AddSkin1 ("5", "Shiny B");
		mSkins.AddSkin1 ("6", "Shiny C");
		mSkins.AddSkin1 ("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_35");

		mSkins.AddSkin1 ("common_silhouette");

		// Opens the second group, whose entries line up by position with the first. The six "eyes"
		// entries sit in the slots of textures 1 to 6, and common_metallic and common_gold sit
		// under metallic and gold.
		mSkins.NewSkinObject ();

		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("common_smooth");
		mSkins.AddSkin1 ("eyes");
		mSkins.AddSkin1 ("eyes");
		mSkins.AddSkin1 ("eyes");
		mSkins.AddSkin1 ("eyes");
		mSkins.AddSkin1 ("eyes");
		mSkins.AddSkin1 ("eyes");
		mSkins.AddSkin1 ("common_metallic");
		mSkins.AddSkin1 ("common_gold");
		mSkins.AddSkin1 ("common_toon_35");

		// common_silhouette closes both groups, which brings each to its twelfth entry.
		mSkins.AddSkin1 ("common_silhouette");
	}

	void LoadAnimations ()
	{
		// Every AddAnimation call comes after this initializer; its second value differs from the
		// 0.1f used by both Mosasaurus classes.
		mAnims.InitializeAnimationCreation (0, 0.5769082f);

		mAnims.AddAnimation ("Kent|Idle1A", "Idle");
		mAnims.AddAnimation ("Kent|Atk0", "Tail Attack 1");
		mAnims.AddAnimation ("Kent|Atk1", "Tail Attack 2");
		mAnims.AddAnimation ("Kent|Atk2", "Head Attack 3");
		mAnims.AddAnimation ("Kent|AtkGrowl", "Slam Tail");
		mAnims.AddAnimation ("Kent|AtkIdle", "Wind Up Tail");
		mAnims.AddAnimation ("Kent|Walk", "Walk");
		mAnims.AddAnimation ("Kent|WalkGrowl", "Walk Growl");
		mAnims.AddAnimation ("Kent|Run", "Run");
		mAnims.AddAnimation ("Kent|RunGrowl", "Run Growl");
		mAnims.AddAnimation ("Kent|Idle1B", "Call");
		mAnims.AddAnimation ("Kent|Idle1C", "Swing Tail");
		mAnims.AddAnimation ("Kent|Idle2A", "Focus");
		mAnims.AddAnimation ("Kent|Idle2B", "Crouch");
		mAnims.AddAnimation ("Kent|Idle2C", "Shake Head");
		mAnims.AddAnimation ("Kent|Step1", "Step 1");
		mAnims.AddAnimation ("Kent|Step2", "Step 2");
		mAnims.AddAnimation ("Kent|Strafe1", "Strafe 1");
		mAnims.AddAnimation ("Kent|Strafe2", "Strafe 2");
		mAnims.AddAnimation ("Kent|EatA", "Eat 1");
		mAnims.AddAnimation ("Kent|EatB", "Eat 2");
		mAnims.AddAnimation ("Kent|EatC", "Eat 3");
		mAnims.AddAnimation ("Kent|ToSit", "Sit Down");
		mAnims.AddAnimation ("Kent|SitGrowl", "Sit Growl");
		mAnims.AddAnimation ("Kent|SitIdle", "Idle Sit");
		mAnims.AddAnimation ("Kent|Sleep", "Sleep");
		mAnims.AddAnimation ("Kent|Die1", "Die 1");
		mAnims.AddAnimation ("Kent|Die2", "Die 2");
		// Pairs "Kent|Kent" with the label "Straight Pose", the same label Mosasaurus4T gives its
		// "Bind pose" entry.
		mAnims.AddAnimation ("Kent|Kent", "Straight Pose");
	}

	void LoadBones ()
	{
		// Runs once before the first AddBone; each model passes its own value (2 here, 3 and 4 in
		// the Mosasaurus classes).
		mMove.InitializeBonesOriginIndexIs (2);
		// Bones are added in list order. An eighth string such as "Spine" or "Tail" appears only
		// on calls whose second argument is 1, but not every such call has one: pelvis, jaw0, both
		// eyes and both fingers0 bones carry none.
		mMove.AddBone (0, 0, "root", "Base", 2, 1, -3);
		mMove.AddBone (0, 1, "pelvis", "Pelvis", -2, -1, -3);
		mMove.AddBone (0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
		mMove.AddBone (0, 0, "spine1", "Spine 2", -2, -1, -3);
		mMove.AddBone (0, 0, "spine2", "Spine 3", -2, -1, -3);
		mMove.AddBone (0, 0, "spine3", "Spine 4", -2, -1, -3);
		mMove.AddBone (0, 0, "spine4", "Spine 5", -2, -1, -3);
		mMove.AddBone (0, 1, "neck0", "Neck 1", -2, -1, -3, "Neck & Head"); 
		mMove.AddBone (0, 0, "neck1", "Neck 2", -2, -1, -3);
		mMove.AddBone (0, 0, "neck2", "Neck 3", -2, -1, -3);
		mMove.AddBone (0, 0, "neck3", "Neck 4", -2, -1, -3);
		mMove.AddBone (0, 0, "head", "Head", -1, 2, -3);
		mMove.AddBone (1, 1, "jaw0", "Jaw", 3, -1, -2);
		mMove.AddBone (1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
		mMove.AddBone (1, 0, "tongue1", "Tongue 2", 2, 1, -3);	
		mMove.AddBone (1, 0, "tongue2", "Tongue 3", 2, 1, -3);
		mMove.AddBone (0, 1, "left eye", "Left Eye", -2, -1, -3);
		mMove.AddBone (0, 1, "right eye", "Right Eye", 2, 1, -3);
		mMove.AddBone (0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Front Leg");
		mMove.AddBone (1, 0, "left arm1", "Left Elbow", 3, -2, 1);
		mMove.AddBone (0, 0, "left hand", "Left Wrist", 3, -2, 1);
		mMove.AddBone (0, 1, "left fingers0", "Left Toes", 1, 3, -2);
		mMove.AddBone (0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Front Leg");
		mMove.AddBone (1, 0, "right arm1", "Right Elbow", 3, 2, -1);
		mMove.AddBone (0, 0, "right hand", "Right Wrist", 3, 2, -1);
		mMove.AddBone (0, 1, "right fingers0", "Right Toes", -1, -3, -2);
		mMove.AddBone (0, 1, "left hips", "Left Thigh", 3, 2, -1, "Left Back Leg");
		mMove.AddBone (1, 0, "left leg", "Left Knee", 3, 2, -1);
		mMove.AddBone (0, 0, "left foot", "Left Ankle", 3, -2, 1);
		mMove.AddBone (0, 1, "left toes0", "Left Toes", 1, 3, -2);
		mMove.AddBone (0, 1, "right hips", "Right Thigh", 3, 2, -1, "Right Back Leg");
		mMove.AddBone (1, 0, "right leg", "Right Knee", 3, 2, -1);
		mMove.AddBone (0, 0, "right foot", "Right Ankle", 3, 2, -1);	
		mMove.AddBone (0, 1, "right toes0", "Right Toes", -1, -3, -2);
		mMove.AddBone (0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail");
		mMove.AddBone (0, 0, "tail1", "Tail 2", -2, -1, -3);
		mMove.AddBone (0, 0, "tail2", "Tail 3", -2, -1, -3);
		mMove.AddBone (0, 0, "tail3", "Tail 4", -2, -1, -3);
		mMove.AddBone (0, 0, "tail4", "Tail 5", -2, -1, -3);
		mMove.AddBone (0, 0, "tail5", "Tail 6", -2, -1, -3);
		mMove.AddBone (0, 0, "tail6", "Tail 7", 2, 1, -3);
		mMove.AddBone (0, 0, "tail7", "Tail 8", 2, 1, -3);
		mMove.AddBone (0, 0, "tail8", "Tail 9", 2, 1, -3);
	}


	/// <summary>
	/// The four model components come from mann, but the platform and background come from
	/// Camera.main. GetComponent yields null for an absent component, and Camera.main is null
	/// without a camera tagged MainCamera. Either gap only surfaces when GetAllData uses the field.
	/// </summary>
	public void SetAllReferences (GameObject mann)
	{
		mMove = mann.GetComponent <ModelMove> ();
		mAnims = mann.GetComponent <ModelAnimator> ();
		mSkins = mann.GetComponent <ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
