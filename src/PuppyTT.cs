using UnityEngine;

//is attached to the Mannequin
public class PuppyTT : MonoBehaviour {

	//Mannequin References----
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	//ahr. Is Optional----
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	//*ObjectDisplay Preferences  = GetMannequinInformation()*----
	public void GetMainInfo(int _puppyID) {
		// Unlike PuppyJS, each breed here has its own model key, while all share the "PuppyTT/"
		// folder.
		if(_puppyID == 0){GlobalInfo.LoadMannequinInfo(   1, "Corgi", "puppycorgitt", "PuppyTT/"   );}
		if(_puppyID == 1){GlobalInfo.LoadMannequinInfo(   1, "Husky", "puppyhuskytt", "PuppyTT/"   );}
		if(_puppyID == 2){GlobalInfo.LoadMannequinInfo(   1, "Shiba", "puppyshibatt", "PuppyTT/"   );}
		if(_puppyID == 3){GlobalInfo.LoadMannequinInfo(   1, "White Husky", "puppywhitehuskytt", "PuppyTT/"   );}
		GlobalInfo.mannequinTags	 = new string[]	{ "quadrupedal", "pet" }; 	//Type = "Stand", "Sit", "Humanoid", "Fish", "Quadruped", "Bird", "Insect" + various tags that describe it. You can have as many tags.
		// This is the same string PuppyJS uses, which keeps both puppy sets in one purchase group.
		GlobalInfo.iap_full_version = "com.mivomex.puppymannequin.fullversion";	//Any Mannequins where iap_full_version is the same will be available and adjustable. This acts like a group of mannequins.
		GlobalInfo.CreditInfo("Fable Craft", "https://www.assetstore.unity3d.com/#!/content/17183?aid=YOUR_AFFILIATE_ID");
	}

	//*Call all Load functions*
	public void GetAllData () {
		LoadBones();	//Get Bone/Joint Data
		LoadAnimations();	//Load Animation Data
		mPlatform.LoadPark();
		mBackground.LoadPark();
		GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);	//You can change the default light powah
		mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);	//You can alter the starting default positions
	}
	//*Showing app titles*
	public void LoadTitleInfo () {
		AppData.appData.appTitle = "Puppy Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Puppies for Drawing.";
		AppData.appData.appSelectMannequinTitle = "Choose a Puppy!";
	}

	//Load The Animations
	void LoadAnimations () {
		// Clip names use A_, B_ and C_ prefixes by group. Labels are what users see, so a clip
		// name must match the model while the label can change freely.
		mAnims.InitializeAnimationCreation(0, .0001f);	//Bones are not attached, so there is no need to stop this. But you still need to set this up.
		mAnims.AddAnimation("A_idle", "Stay");
		mAnims.AddAnimation("A_walk", "Walk");
		mAnims.AddAnimation("A_run", "Run");
		mAnims.AddAnimation("A_jump", "Jump");
		mAnims.AddAnimation("A_cry", "Bark");
		mAnims.AddAnimation("A_play", "Jump Catch");

		// The AtoB and CtoSleep clips sit between the groups, so keep the model's clip names
		// intact when renaming labels.
		mAnims.AddAnimation("B_sit_high", "Standing Up");
		mAnims.AddAnimation("AtoB", "Sit");
		mAnims.AddAnimation("B_idle", "Sitting Down");
		mAnims.AddAnimation("B_cry", "Sitting Bark");
		mAnims.AddAnimation("B_paw", "Paw Swipe");
		mAnims.AddAnimation("A_eat", "Eat");

		mAnims.AddAnimation("C_idle", "Lay Down");
		mAnims.AddAnimation("CtoSleep", "Go to Sleep");
		mAnims.AddAnimation("C_sleep", "Sleep");
	}

	/// Sets the Puppy	  FUNCTIONS======
	void LoadBones () {
		// Each bone's index follows the order of the AddBone calls, counted from 1. Inserting a
		// bone in the middle moves every index after it.
		mMove.InitializeBonesOriginIndexIs(1);	//The Origin Bone Index starts at 1 since 0 is 'Skeleton'
		// The spine and neck use the order 2, 1, 3, while the head and most tail bones use 2, 3,
		// 1. The order is set per bone, not per model.
		mMove.AddBone(0, 0, "cu_puppy_spine",	"Back",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_spine1",	"Mid Back",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_spine2",	"Higher Back",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_neck0",	"Neck 1",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_neck1",	"Neck 2",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_head",	"Head",	2, 3, 1);
		mMove.AddBone(0, 0, "cu_puppy_jaw",	"Jaw",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_tongue",	"Tongue Back",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_tongue1",	"Tongue Tip",	3, 1, 2);

		mMove.AddBone(0, 0, "cu_puppy_L_ear",	"Left Ear",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_R_ear",	"Right Ear",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_L_eye_up",	"Left Upper Eye Lid",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_L_eye_down",	"Left Lower Eye Lid",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_R_eye_up",	"Right Upper Eye Lid",	3, 1, 2);
		mMove.AddBone(0, 0, "cu_puppy_R_eye_down",	"Right Lower Eye Lid",	3, 1, 2);

		mMove.AddBone(0, 0, "cu_puppy_L_shoulder",	"Left Clavicle",	1, 3, 2);
		mMove.AddBone(0, 0, "cu_puppy_L_arm",	"Left Shoulder",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_L_forearm",	"Left Elbow",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_L_hand",	"Left Wrist",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_L_finger",	"Left Paw",	3, 1, 2);

		mMove.AddBone(0, 0, "cu_puppy_R_shoulder",	"Right Clavicle",	1, 3, 2);
		mMove.AddBone(0, 0, "cu_puppy_R_arm",	"Right Shoulder",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_R_forearm",	"Right Elbow",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_R_hand",	"Right Wrist",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_R_finger",	"Right Paw",	3, 1, 2);

		mMove.AddBone(0, 0, "cu_puppy_hips",	"Hips",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_L_leg",	"Left Thigh",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_L_knee",	"Left Knee",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_L_foot",	"Left Ankle",	1, 3, 2);
		mMove.AddBone(0, 0, "cu_puppy_L_toe",	"Left Foot",	1, 3, 2);

		mMove.AddBone(0, 0, "cu_puppy_R_leg",	"Right Thigh",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_R_knee",	"Right Knee",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_R_foot",	"Right Ankle",	2, 1, 3);
		mMove.AddBone(0, 0, "cu_puppy_R_toe",	"Right Paw",	3, 1, 2);

		mMove.AddBone(0, 0, "cu_puppy_tail0",	"Tail 1",	2, 3, 1);
		mMove.AddBone(0, 0, "cu_puppy_tail1",	"Tail 2",	2, 3, 1);
		mMove.AddBone(0, 0, "cu_puppy_tail2",	"Tail 3",	2, 3, 1);
		mMove.AddBone(0, 0, "cu_puppy_tail3",	"Tail 4",	2, 1, 3);
	}

	//Get the References in the Mannequin
	public void SetAllReferences(GameObject mann){
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}

}
