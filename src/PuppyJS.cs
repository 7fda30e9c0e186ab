using UnityEngine;

//is attached to the Mannequin
public class PuppyJS : MonoBehaviour {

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
		// All four ids share the "puppyjs" key and "PuppyJS/" folder. Only the display name
		// changes, so the breeds differ only in name here.
		if(_puppyID == 0){GlobalInfo.LoadMannequinInfo(   1, "Shih Tzu", "puppyjs", "PuppyJS/"   );}
		if(_puppyID == 1){GlobalInfo.LoadMannequinInfo(   1, "Boston Terrier", "puppyjs", "PuppyJS/"   );}
		if(_puppyID == 2){GlobalInfo.LoadMannequinInfo(   1, "Cocker Spaniel", "puppyjs", "PuppyJS/"   );}
		if (_puppyID == 3) {GlobalInfo.LoadMannequinInfo(1, "Malamute", "puppyjs", "PuppyJS/");}
		GlobalInfo.mannequinTags	 = new string[]	{ "quadrupedal", "pet" }; 	//Type = "Stand", "Sit", "Humanoid", "Fish", "Quadruped", "Bird", "Insect" + various tags that describe it. You can have as many tags.
		// PuppyTT sets this same string, so both puppy sets fall in one purchase group. Changing
		// it in only one file splits them apart.
		GlobalInfo.iap_full_version = "com.mivomex.puppymannequin.fullversion";	//Any Mannequins where iap_full_version is the same will be available and adjustable. This acts like a group of mannequins.
		GlobalInfo.CreditInfo("Northwind Models", "https://www.assetstore.unity3d.com/#!/content/67056?aid=YOUR_AFFILIATE_ID");
	}

	//*Call all Load functions*
	public void GetAllData () {
		// Bones and animations are registered before the platform, background, light and start
		// position are applied.
		LoadBones();	//Get Bone/Joint Data
		LoadAnimations();	//Load Animation Data
		// The platform and background come from the main camera, not from the mannequin, so a
		// scene without those components fails here.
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
		mAnims.InitializeAnimationCreation(0, .0001f);	//Bones are not attached, so there is no need to stop this. But you still need to set this up.
		mAnims.AddAnimation("Idle", "Stay");
		mAnims.AddAnimation("Walk", "Walk");
		mAnims.AddAnimation("Run", "Run");
		mAnims.AddAnimation("Jump", "Jump");
		mAnims.AddAnimation("Play", "Play");
		mAnims.AddAnimation("Sit", "Sit");
		mAnims.AddAnimation("Barking", "Barking");
		mAnims.AddAnimation("Eat", "Eat");
		mAnims.AddAnimation("Sleep", "Sleep");
	}

	/// Sets the Puppy	  FUNCTIONS======
	void LoadBones () {
		// Bones are added in order from the origin index, so the list order below fixes each
		// joint's index. Reordering it shifts those indices.
		mMove.InitializeBonesOriginIndexIs(1);	//The Origin Bone Index starts at 1 since 0 is 'Skeleton'
		// The last three arguments are always some order of 1, 2 and 3, chosen per bone.
		mMove.AddBone(0, 0, "Bip001 Pelvis",	"Pelvis",	2, 3, 1);
		mMove.AddBone(0, 0, "Bip001 Spine1",	"Mid Back",	2, 3, 1);
		mMove.AddBone(0, 0, "Bip001 Neck",	"Higher Back",	2, 3, 1);
		mMove.AddBone(0, 0, "Bip001 Head",	"Head",	2, 3, 1);
		mMove.AddBone(0, 0, "Bip001 Ponytail1",	"Jaw",	1, 3, 2);

		mMove.AddBone(0, 0, "Bip001 L Clavicle",	"Left Clavicle",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 L UpperArm",	"Left Shoulder",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 L Forearm",	"Left Elbow",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 L Hand",	"Left Paw",	1, 3, 2);

		mMove.AddBone(0, 0, "Bip001 R Clavicle",	"Right Clavicle",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 R UpperArm",	"Right Shoulder",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 R Forearm",	"Right Elbow",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 R Hand",	"Right Paw",	1, 3, 2);

		mMove.AddBone(0, 0, "Bip001 L Thigh",	"Left Thigh",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 L Calf",	"Left Knee",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 L Foot",	"Left Ankle",	2, 3, 1);
		mMove.AddBone(0, 0, "Bip001 L Toe0",	"Left Paw",	1, 3, 2);

		mMove.AddBone(0, 0, "Bip001 R Thigh",	"Right Thigh",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 R Calf",	"Right Knee",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 R Foot",	"Right Ankle",	2, 3, 1);
		mMove.AddBone(0, 0, "Bip001 R Toe0",	"Right Paw",	1, 3, 2);
		mMove.AddBone(0, 0, "Bip001 Tail",	"Tail",	1, 3, 2);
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
