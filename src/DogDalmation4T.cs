/*
 * Sets up the dalmation mannequin the same way as the other dog classes. It registers the model in
 * GlobalInfo, loads its bones, clips and skins into the model's components, and loads the park
 * scene. SetAllReferences must run before GetAllData, because the loaders and scene calls use the
 * component fields it fills. GetMainInfo and LoadTitleInfo touch only static data. The class
 * differs from the others only in the literal names, counts and trailing values it passes.
 */
using UnityEngine;

public class DogDalmation4T : MonoBehaviour
{
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	/// <summary>
	/// Writes this model's id, folder, tags, purchase id and credit into GlobalInfo. The tags are
	/// replaced, not merged, on each call.
	/// </summary>
	public void GetMainInfo()
	{
		GlobalInfo.LoadMannequinInfo(1, "Dalmation", "dalmation4t", 
			"DogDalmation4T/");
		GlobalInfo.mannequinTags = new string[2] {"quadrupedal", 
			"herbivore"};
		// The purchase id is shared with the other dog classes.
		GlobalInfo.iap_full_version = "com.mivomex.dogmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/dog-big-pack-105660?aid=YOUR_AFFILIATE_ID");
	}

	/// <summary>
	/// Runs the three loaders before setting up the park platform and background, then sets the
	/// light intensity to 1.3 and passes zeros for all six numeric start-position arguments.
	/// </summary>
	public void GetAllData()
	{
		LoadBones();
		LoadAnimations();
		LoadSkins();
		mPlatform.LoadPark();
		mBackground.LoadPark();
		GlobalInfo.DefaultLightIntensity(1.3f);
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);
	}

	/// <summary>
	/// Writes the same titles that every dog class writes.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Dog Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Dogs for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Dog!";
	}

	private void LoadSkins()
	{
		// The asset prefixes here spell the breed differently from the class name and the id in
		// GetMainInfo. They are literal keys, so each string must stay as written. The final 10
		// equals the ten AddSkin1 calls that follow.
		mSkins.InitializeSkin1Creation("Skin", "mat_dalmatian_", 
			"img_thumb_skin_dalmatian_", 1, 10);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		// Ids that have a second string get that string as their name; the rest go by the id
		// alone.
		mSkins.AddSkin1("normal1", "Normal");
		mSkins.AddSkin1("wet1", "Wet");
		mSkins.AddSkin1("toon1", "Toon");
		mSkins.AddSkin1("unlit1", "Unlit");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}

	private void LoadAnimations()
	{
		// The first string of each call is kept exactly as written, even where the spelling reads
		// oddly, and an optional second string replaces it as the name. Some calls repeat the same
		// text in both places.
		mAnims.InitializeAnimationCreation(0, 0.364f);
		mAnims.AddAnimation("Idle");
		mAnims.AddAnimation("Walking", "Walk");
		mAnims.AddAnimation("Runing Fast", "Run");
		mAnims.AddAnimation("Walk Back", "Walk Back");
		mAnims.AddAnimation("Strafe Left");
		mAnims.AddAnimation("Strafe Right");
		mAnims.AddAnimation("Jumping", "Jump");
		mAnims.AddAnimation("Diging", "Digging");
		mAnims.AddAnimation("Swiming", "Swimming");
		mAnims.AddAnimation("Barking", "Bark");
		mAnims.AddAnimation("Start Eating");
		mAnims.AddAnimation("Eating");
		mAnims.AddAnimation("End Eating");
		mAnims.AddAnimation("Start Go To Sleep", "Start Sleeping");
		mAnims.AddAnimation("Sleeping");
		// The first string is the one the Dachshund maps to "Stand Up"; here it is renamed "Wake
		// Up".
		mAnims.AddAnimation("Stund Up", "Wake Up");
		mAnims.AddAnimation("Fight Idle", "Fight Ready");
		mAnims.AddAnimation("Attack Jaw 01", "Attack 1");
		mAnims.AddAnimation("Attack Jaw", "Attack 2");
		mAnims.AddAnimation("Hit Left");
		mAnims.AddAnimation("Hit Right");
		mAnims.AddAnimation("Hit Front");
		mAnims.AddAnimation("Hit Back");
		mAnims.AddAnimation("Death Left Side");
		mAnims.AddAnimation("Death Right Side");
		// The last clip is renamed "Straight Pose" to match the same entry in the Doberman list.
		mAnims.AddAnimation("Bind Pose", "Straight Pose");
	}

	private void LoadBones()
	{
		// This dog passes 3 here where the Dachshund passes 1; the value is copied as given.
		mMove.InitializeBonesOriginIndexIs(3);
		// The trailing values on each bone are a reordering of 1, 2 and 3. The Jaw bone has one of
		// them negated. The first argument is 1 only for the jaw, knees, elbows and ankles.
		mMove.AddBone(0, 0, "Dalmatian_ROOTSHJnt", "Dalmatian", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Spine_01SHJnt", "Spine 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Spine_02SHJnt", "Spine 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Spine_03SHJnt", "Spine 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Spine_TopSHJnt", "Shoulder Girdle",
			2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Neck_01SHJnt", "Neck 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Neck_02SHJnt", "Neck 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Neck_TopSHJnt", "Head", 3, 2, 1);
		// The negated first trailing value here, -1, differs from the Doberman jaw, which uses -3.
		mMove.AddBone(1, 0, "Dalmatian_Head_JawSHJnt", "Jaw", -1, 3, 2);
		// Each ear has three bones, base, mid and tip, all with the same trailing values.
		mMove.AddBone(0, 0, "Dalmatian_l_Ear_01SHJnt", "Left Ear Base", 1, 
			2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_Ear01_AuxSHJnt", "Left Ear Mid", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_Ear02_AuxSHJnt", "Left Ear Tip", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_Ear_01SHJnt", "Right Ear Base",
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_Ear01_AuxSHJnt", "Right Ear Mid", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_Ear02_AuxSHJnt", "Right Ear Tip", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_HipSHJnt", "Left Hip", 1,
			2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_HindLeg_Knee1SHJnt", "Left Knee", 
			1, 2, 3);
		// The second knee joint of each hind leg gets the name "Ankle", and the joint below it
		// gets "Toes".
		mMove.AddBone(1, 0, "Dalmatian_l_HindLeg_Knee2SHJnt", "Left Ankle",
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_HindLeg_AnkleSHJnt", "Left Toes", 
			3, 1, 2);
		mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_HipSHJnt", "Right Hip",
			1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_r_HindLeg_Knee1SHJnt", "Right Knee", 
			1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_r_HindLeg_Knee2SHJnt", "Right Ankle"
			, 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_HindLeg_AnkleSHJnt", "Right Toes",
			3, 1, 2);
		// Each front leg starts with a clavicle bone whose trailing order, 2, 1, 3, differs from
		// the leg bones below it.
		mMove.AddBone(0, 0, "Dalmatian_l_Clavicle_AuxSHJnt", 
			"Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_HipSHJnt", "Left Shoulder"
			, 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_FrontLeg_KneeSHJnt", "Left Elbow",
			1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_l_FrontLeg_AnkleSHJnt", "Left Ankle"
			, 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_l_FrontLeg_BallSHJnt", "Left Toes", 
			1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_Clavicle_AuxSHJnt", 
			"Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_HipSHJnt", 
			"Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_r_FrontLeg_KneeSHJnt", 
			"Right Elbow", 1, 2, 3);
		mMove.AddBone(1, 0, "Dalmatian_r_FrontLeg_AnkleSHJnt", 
			"Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "Dalmatian_r_FrontLeg_BallSHJnt", "Right Toes", 
			1, 2, 3);
		// The tail runs through six bones named Base, 1 to 4 and Tip, all with the same trailing
		// values.
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_01SHJnt", "Tail Base", 2, 
			3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_02SHJnt", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_03SHJnt", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_04SHJnt", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_05SHJnt", "Tail 4", 2, 3, 1);
		mMove.AddBone(0, 0, "Dalmatian_Tail_01_06SHJnt", "Tail Tip", 2, 3, 
			1);
	}

	/// <summary>
	/// Caches the components that the loaders use. The model components come from the mannequin
	/// object and the scene controls from Camera.main, so none of them is looked up again later.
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
