/*
 * Loads a second raptor model in the same pattern. GetMainInfo writes static GlobalInfo, while
 * GetAllData registers bones, 31 animation clips and 9 skins through components cached by
 * SetAllReferences, which must run first. The class has no LoadTitleInfo, so it sets no AppData
 * title strings.
 */
using UnityEngine;

public class VelociraptorBa : MonoBehaviour {

	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo (2, "Velociraptor", "velociraptorba", "VelociraptorBa/");
		GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };
		// Stores the literal "none" as the full-version id instead of a package-style id.
		GlobalInfo.iap_full_version = "none";
		GlobalInfo.CreditInfo ("Model Studio Two", "https://assetstore.unity.com/packages/3d/characters/animals/velociraptor-38212?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// Runs bones, animations and skins, then platform, background, light and start position. Each
	/// call except the light one needs a field set by SetAllReferences.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadDinosaur ();
		mBackground.LoadDinosaur ();
		GlobalInfo.DefaultLightIntensity (1.3f);
		mData.SetRelativeStartPosition (0, 0, 0, true);
	}

	public void LoadSkins()
	{
		// The final 9 matches the nine AddSkin1 calls below. Only the numbered skins "1" to "3"
		// pass a display label.
		mSkins.InitializeSkin1Creation ("Skin", "mat_raptor_", "img_skin_velociraptorba_", 1, 9);

		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("1","Coloration A");
		mSkins.AddSkin1("2","Coloration B");
		mSkins.AddSkin1("3","Coloration C");
		mSkins.AddSkin1 ("metallic");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_5");
		mSkins.AddSkin1 ("common_silhouette");
	}

	void LoadAnimations()
	{
		// The keys are camelCase and often differ from their labels: "hideOut" is shown as
		// "Pounce" and "Take 001" as "Straight Pose".
		mAnims.InitializeAnimationCreation (0, 0.031f);
		mAnims.AddAnimation("idle","Idle");
		mAnims.AddAnimation("walkN","Walk");
		mAnims.AddAnimation("runN","Run");
		mAnims.AddAnimation("turnLeft","Turn Left");
		mAnims.AddAnimation("turnRight","Turn Right");
		mAnims.AddAnimation("strafeLeft","Strafe Left");
		mAnims.AddAnimation("strafeRight","Strafe Right");
		mAnims.AddAnimation("attack1","Attack 1");
		mAnims.AddAnimation("attack2","Attack 2");
		mAnims.AddAnimation("attack3","Attack 3");
		mAnims.AddAnimation("attack4","Attack 4");
		mAnims.AddAnimation("attack5","Attack 5");
		mAnims.AddAnimation("chargeStart","Charge");
		mAnims.AddAnimation("chargeAborted","Stop");
		mAnims.AddAnimation("hideIn","Hide");
		mAnims.AddAnimation("hideOut","Pounce");
		mAnims.AddAnimation("jump","Jump");
		mAnims.AddAnimation("eat","Eat");
		mAnims.AddAnimation("lookAround","Look Around");
		mAnims.AddAnimation("smell","Sniff");
		mAnims.AddAnimation("threat","Threat");
		mAnims.AddAnimation("hitChest","Hit Chest");
		mAnims.AddAnimation("hitHead","Hit Head");
		mAnims.AddAnimation("hitProjected","Hit by Shot");
		mAnims.AddAnimation("climb","Climb");
		mAnims.AddAnimation("drown","Drown");
		mAnims.AddAnimation("dieToRagdoll1","Die 1");
		mAnims.AddAnimation("dieToRagdoll2","Die 2");
		mAnims.AddAnimation("dieToRagdoll3","Die 3");
		mAnims.AddAnimation("dieToRagdoll4","Die 4");
		mAnims.AddAnimation("Take 001","Straight Pose");
	}

	void LoadBones()
	{
		mMove.InitializeBonesOriginIndexIs (2);
		mMove.AddBone (0, 0, "skeleton:pelvis", "Pelvis", 2, 3, 1);
		mMove.AddBone (0, 1, "skeleton:spine1", "Spine 1", 2, 3, 1, "Spine");
		mMove.AddBone (0, 0, "skeleton:spine2", "Spine 2", 2, 3, 1);
		// Neck 1 carries the "Head & Neck" label with 0 as its second integer, while Neck 2 next
		// to it has the 1.
		mMove.AddBone (0, 0, "skeleton:neck1", "Neck 1", 2, 3, 1, "Head & Neck");
		mMove.AddBone (0, 1, "skeleton:neck2", "Neck 2", 2, 3, 1);
		mMove.AddBone (0, 0, "skeleton:neck3", "Neck 3", 2, 3, 1);
		mMove.AddBone (0, 0, "skeleton:head", "Head", -1, 2, -3);
		mMove.AddBone (1, 1, "skeleton:jaw", "Jaw", -3, -1, 2);

		mMove.AddBone (0, 1, "skeleton:Larm", "Left Shoulder", -3, -2, -1, "Left Arm");
		mMove.AddBone (1, 0, "skeleton:Lforearm", "Left Elbow", -3, 2, 1);
		mMove.AddBone (0, 0, "skeleton:Lhand", "Left Hand", -3, 2, 1);
		// Finger labels and "Claws" repeat on both hands, so only the skeleton:L/R name tells the
		// sides apart.
		mMove.AddBone (1, 1, "skeleton:LfingerA1", "Index Knuckle", -1, -2, 3, "Claws");
		mMove.AddBone (1, 0, "skeleton:LfingerA2", "Index Mid", -1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerA3", "Index Claw",-1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerB1", "Mid Knuckle", -1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerB2", "Mid Mid",-1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerB3", "Mid Claw", -1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerC1", "Pinky Knuckle",-1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerC2", "Pinky Mid", -1, -2, 3);
		mMove.AddBone (1, 0, "skeleton:LfingerC3", "Pinky Claw",-1, -2, 3);

		// Each right-side triple flips the sign of the first and third values of its left-side
		// partner. For example, Left Shoulder -3, -2, -1 becomes Right Shoulder 3, -2, 1, and the
		// finger values -1, -2, 3 become 1, -2, -3.
		mMove.AddBone (0, 1, "skeleton:Rarm", "Right Shoulder",3, -2, 1, "Right Arm");
		mMove.AddBone (1, 0, "skeleton:Rforearm", "Right Elbow", 3, 2, -1);
		mMove.AddBone (0, 0, "skeleton:Rhand", "Right Hand",  3, 2, -1);
		mMove.AddBone (1, 1, "skeleton:RfingerA1", "Index Knuckle", 1, -2, -3, "Claws");
		mMove.AddBone (1, 0, "skeleton:RfingerA2", "Index Mid",  1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerA3", "Index Claw", 1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerB1", "Mid Knuckle", 1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerB2", "Mid Mid",  1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerB3", "Mid Claw",  1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerC1", "Pinky Knuckle", 1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerC2", "Pinky Mid", 1, -2, -3);
		mMove.AddBone (1, 0, "skeleton:RfingerC3", "Pinky Claw",  1, -2, -3);

		mMove.AddBone (0, 1, "skeleton:Lleg1", "Left Thigh", -3, 2, 1, "Left Leg");
		mMove.AddBone (1, 0, "skeleton:Lleg2", "Left Knee", -3, -2, -1);
		mMove.AddBone (0, 0, "skeleton:Lleg3", "Left Ankle", -3, 2, 1);
		mMove.AddBone (1, 1, "skeleton:Lfoot1", "Left Foot",  -3, 2, 1, "Toes");
		// Claw and Toes keep 1, 2, 3 on both feet, unlike the mirrored leg bones above them.
		mMove.AddBone (0, 0, "skeleton:Lclaw", "Claw", 1, 2, 3);
		mMove.AddBone (1, 0, "skeleton:Lfoot2", "Toes", 1, 2, 3);

		mMove.AddBone (0, 1, "skeleton:Rleg1", "Right Thigh", 3, 2, -1, "Right Leg");
		mMove.AddBone (1, 0, "skeleton:Rleg2", "Right Knee", 3, -2, 1);
		mMove.AddBone (0, 0, "skeleton:Rleg3", "Right Ankle", 3, 2, -1);
		mMove.AddBone (1, 1, "skeleton:Rfoot1", "Right Foot", 3, 2, -1, "Toes");
		mMove.AddBone (0, 0, "skeleton:Rclaw","Claw", 1, 2, 3);
		mMove.AddBone (1, 0, "skeleton:Rfoot2", "Toes", 1, 2, 3);

		// Tail 1 and Tail 3 have 1 as their second integer and each carries a group label. The
		// other four tail bones have 0 and no label.
		mMove.AddBone (0, 1, "skeleton:tail1", "Tail 1", 2, 3, 1, "Tail Base");
		mMove.AddBone (0, 0, "skeleton:tail2", "Tail 2", 2, 3, 1);
		mMove.AddBone (0, 1, "skeleton:tail3", "Tail 3", 2, 3, 1, "Tail End");
		mMove.AddBone (0, 0, "skeleton:tail4", "Tail 4", 2,3, 1);
		mMove.AddBone (0, 0, "skeleton:tail5", "Tail 5", 2,3, 1);
		mMove.AddBone (0, 0, "skeleton:tail6", "Tail 6", 2, 3, 1);
	}

	public void SetAllReferences( GameObject mann )
	{
		// A missing component leaves its field null without any check here; the error surfaces
		// when GetAllData or LoadSkins runs.
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		// This throws if no enabled camera is tagged MainCamera, because Camera.main is then null.
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
