/*
 * Sets up the wolf mannequin. GetMainInfo and LoadTitleInfo write its picker entry, tags,
 * full-version reference, credit and titles into static app data. GetAllData registers its bones,
 * animations and skins on the model's components and loads the forest platform and background.
 * SetAllReferences must run first with the mannequin GameObject, because GetAllData reaches the
 * model and the main camera only through the fields it fills. GetAllData calls the three private
 * loaders in bone, animation, skin order, then the camera-side loaders, then sets the light and
 * start position.
 */
using UnityEngine;

public class Wolf4T : MonoBehaviour 
{
	//all the parts need to function in the app.
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	#region Information
	/// <summary>
	/// Writes only to static GlobalInfo and uses none of the fields, so it can run before
	/// SetAllReferences. Each call replaces mannequinTags with a new two-entry array rather than
	/// adding to it.
	/// </summary>
	public void GetMainInfo()
	{
		//The first string is the name of the mannquin that will be displayed in the picker.
		//The second string is the name of the Art Class that will access all of the information of the mannequin.
		//The third string is the reference to the folder the prefab is in. For example if the class was "HumanFM" and it was in the folder "Mannequins/Human/HumanFM" then the string would be "Human/HumanFM"
		GlobalInfo.LoadMannequinInfo(1, "Wolf", "wolf4t","Wolf4T/");
		
		//This is the tags that will display where the mannequin works the best.
		GlobalInfo.mannequinTags = new string[]{"quadrupedal", "carnivore"};
		//If there is a full version of the app, this is the reference to find it in the app store.
		GlobalInfo.iap_full_version = "com.mivomex.wolfmannequin.fullversion";
		//If this reference is used you need to give the name of the developer and a link to the website they use.
		GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/characters/animals/forest-animal-wolf-full-38511?aid=AFFILIATE_ID");
	}
	
	/// <summary>
	/// Each of the six fields is dereferenced here or in the loaders called here. Calling this
	/// before SetAllReferences, or with a mannequin missing one of the components, throws
	/// NullReferenceException. The mannequin's loaders run first, then the forest platform and
	/// background load on the camera, then the light and start position are set.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadForest ();
		mBackground.LoadForest ();
		GlobalInfo.DefaultLightIntensity(1.3f,0,0,0);
		mData.SetRelativeStartPosition (0,0,0,true,0,0,0);
	}
	
	/// <summary>
	/// Sets the app-level titles through the static AppData.appData instance, which must already
	/// exist; it uses no field of this class.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Wolf Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Wolves for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Wolf!";
	}
	#endregion

	#region Skin Functions
	/// <summary>
	/// Skins are added in two groups separated by NewSkinObject, each with eight AddSkin1 calls.
	/// The 2 and 8 passed to InitializeSkin1Creation equal these group and entry counts, so
	/// changing how many entries there are leaves the arguments unequal to those counts unless they
	/// change too.
	/// </summary>
	void LoadSkins()
	{
		//Initialize Skins. 
		//Skin 1 is a material skin that swaps the material on the mannequin.
		//The string to search for textures in the Resources folder, and how many textures for this material are in on model.
		mSkins.InitializeSkin1Creation("Skin","mat_wolf_","img_skin_wolf_",2,8);

		//Default 
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1 ("mannequin");

		// The same first string is passed three times here; only the second string tells these
		// entries apart.
		mSkins.AddSkin1 ("common_transparent","Normal");
		mSkins.AddSkin1 ("common_transparent","Grey");
		mSkins.AddSkin1 ("common_transparent","Black");

		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");


		// Every AddSkin1 after this call goes into the second group. Its eight entries follow the
		// first group's order, and only the three coloured slots differ: they name "1", "2" and
		// "3" where the first group repeats common_transparent, under the same display names
		// Normal, Grey and Black.
		mSkins.NewSkinObject();

		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("1","Normal");
		mSkins.AddSkin1 ("2","Grey");
		mSkins.AddSkin1 ("3","Black");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");
		mSkins.AddSkin1 ("common_silhouette");
	}
	#endregion
	
	#region Animations Functions
	/// <summary>
	/// Animations are added one call at a time, in the order listed, after a single
	/// InitializeAnimationCreation call. The first string of each pair is passed exactly as
	/// written, including spellings such as "Diging" or "Stund Up", while the second is a separate
	/// string that is worded differently.
	/// </summary>
	void LoadAnimations()
	{
		mAnims.InitializeAnimationCreation(0,0.031f);
		mAnims.AddAnimation("Bind Pose","Straight Pose");
		mAnims.AddAnimation("Idle","Idle");
		mAnims.AddAnimation("Fight Idle 01","Fight Ready");
		mAnims.AddAnimation("Start Howling","Start Howling");
		mAnims.AddAnimation("Howling","Howling");
		mAnims.AddAnimation("End Howling","End Howling");
		mAnims.AddAnimation("Start Seating Howling","Start Seated Howl");
		mAnims.AddAnimation("Seating Howling","Seated Howl");
		mAnims.AddAnimation("End Howling","End Seating Howl");
		mAnims.AddAnimation("Start Idlle Seating","Sit Down");
		mAnims.AddAnimation("Idle Seating","Sitting");
		mAnims.AddAnimation("Enjoy Seating","Enjoy Sitting 1");
		mAnims.AddAnimation("Barking Seating","Enjoy Sitting 2");
		mAnims.AddAnimation("End Idle Seating","End Sit");
		mAnims.AddAnimation("Start Eating","Start Eating");
		mAnims.AddAnimation("Eating","Eat & Shake");
		mAnims.AddAnimation("Eating 01","Eat");
		mAnims.AddAnimation("Barking","Chew Food");
		mAnims.AddAnimation("End Eating","End Eating");		
		mAnims.AddAnimation("Drinking","Drinking");		
		mAnims.AddAnimation("Enjoy Stunding","Barking");		
		mAnims.AddAnimation("Enjoy Lying","Crouching Bark");		
		mAnims.AddAnimation("Diging","Digging");		
		mAnims.AddAnimation("Start Scraching","Start Scratching");		
		mAnims.AddAnimation("Scraching","Scratching");		
		mAnims.AddAnimation("End Scraching","End Scratching");		
		mAnims.AddAnimation("Strat Rest","Start Resting");		
		mAnims.AddAnimation("Rest","Rest");		
		mAnims.AddAnimation("Sleeping","Sleeping");		
		mAnims.AddAnimation("Stund Up","Wake Up");		
		mAnims.AddAnimation("Turn Left","Turn Left");		
		mAnims.AddAnimation("Turn Right","Turn Right");		
		mAnims.AddAnimation("Walking","Walk");		
		mAnims.AddAnimation("Walking looking round","Walking Look Around");		
		mAnims.AddAnimation("Walking Smell","Walk Tracking");		
		mAnims.AddAnimation("Walk Back","Walk Back");		
		mAnims.AddAnimation("Run","Run");		
		mAnims.AddAnimation("Runing Fast","Run Fast");		
		mAnims.AddAnimation("Walk Run Left 90N","Run Left");		
		mAnims.AddAnimation("Walk Run Right 90N","Run Right");		
		mAnims.AddAnimation("Run Forward_Back","Run Turn Quick");		
		mAnims.AddAnimation("Run Stop","Run Stop Quick");		
		mAnims.AddAnimation("Creeping","Creep");		
		mAnims.AddAnimation("Crawling","Crawling");		
		mAnims.AddAnimation("Stop Crawling","Stay Crouched");		
		mAnims.AddAnimation("Strafe Left","Strafe Left");		
		mAnims.AddAnimation("Strafe Right","Strafe Right");		
		mAnims.AddAnimation("Roll Left","Roll Left");		
		mAnims.AddAnimation("Roll_Right","Roll Right");		
		mAnims.AddAnimation("Swiming","Swimming");		
		mAnims.AddAnimation("Jumping","Jumping");		
		mAnims.AddAnimation("Jumping UP","Jumping Up");		
		mAnims.AddAnimation("Jumping Down","Jumping Down");		
		mAnims.AddAnimation("Start Walk Two Legs","Start Two Leg Walk");		
		mAnims.AddAnimation("Walk Legs","Walk Two Legs");		
		mAnims.AddAnimation("End Walk Two Legs","End Two Legs Walk");		
		mAnims.AddAnimation("Fight Idle","Threaten");		
		mAnims.AddAnimation("Attack Jaw","Bite & Shake");		
		mAnims.AddAnimation("Attack Jaw 01","Bite & Shake 2");		
		mAnims.AddAnimation("Jump Attack","Jump Attack");		
		mAnims.AddAnimation("Attack Left Leg","Attack Left Swipe");		
		mAnims.AddAnimation("Attack Right Leg","Attack Right Swipe");		
		mAnims.AddAnimation("Attack Two Legs","Attack Claws");		
		mAnims.AddAnimation("Hit Left","Hit Left");		
		mAnims.AddAnimation("Hit Right","Hit Right");		
		mAnims.AddAnimation("Hit Front","Hit Front");		
		mAnims.AddAnimation("Hit Back","Hit Back");		
		mAnims.AddAnimation("Pissing","Mark Territory");		
		mAnims.AddAnimation("Sheeting","Deficate");		
		mAnims.AddAnimation("Start To Dancing","Start Dancing");		
		mAnims.AddAnimation("Dancing","Dancing");		
		mAnims.AddAnimation("End Dancing","End Dancing");		
		mAnims.AddAnimation("Death Left Side","Death Left Side");		
		mAnims.AddAnimation("Death Right Side","Death Right Side");		
		mAnims.AddAnimation("Death Left Rolling","Death Left Rolling");		

	}
	#endregion
	
	#region Bone Functions
	/// <summary>
	/// Calls InitializeBonesOriginIndexIs once, then AddBone for each joint, grouped as spine and
	/// head, ears, front legs, hind legs and tail. In every call the three numbers after the two
	/// strings are some ordering of 1, 2 and 3; only the pelvis and the jaw pass a fourth number.
	/// </summary>
	void LoadBones()
	{
		mMove.InitializeBonesOriginIndexIs(2);
		
		mMove.AddBone(0,0,"Dalmatian_ROOTSHJnt", "Pelvis",2,3,1,-3);
		mMove.AddBone(0,0,"Dalmatian_Spine_01SHJnt", "Lower Spine",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Spine_02SHJnt", "Mid Spine",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Spine_03SHJnt", "Upper Spine",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Spine_TopSHJnt", "Shoulder Girdle",2,3,1);
		
		mMove.AddBone(0,0,"Dalmatian_Neck_01SHJnt", "Neck Base",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Neck_02SHJnt", "Neck",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Neck_TopSHJnt", "Head",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Head_JawSHJnt", "Jaw",1,3,2,5);
		
		mMove.AddBone(0,0,"Dalmatian_l_Ear_01SHJnt", "Left Ear",1,3,2);
		mMove.AddBone(0,0,"Dalmatian_l_Ear01_AuxSHJnt", "Left Ear Tip",1,3,2);

		mMove.AddBone(0,0,"Dalmatian_r_Ear_01SHJnt", "Right Ear",1,3,2);
		mMove.AddBone(0,0,"Dalmatian_r_Ear01_AuxSHJnt", "Right Ear Tip",1,3,2);

		mMove.AddBone(0,0,"Dalmatian_l_Clavicle_AuxSHJnt", "Left Clavicle",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_l_FrontLeg_HipSHJnt", "Left Shoulder",1,2,3);
		// The first argument is 1 only for the elbow and carpal of each front leg and for the knee
		// and ankle of each hind leg; every other bone passes 0.
		mMove.AddBone(1,0,"Dalmatian_l_FrontLeg_KneeSHJnt", "Left Elbow",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_l_FrontLeg_AnkleSHJnt", "Left Carpal",1,2,3);
		mMove.AddBone(0,0,"Dalmatian_l_FrontLeg_BallSHJnt", "Left Paw",1,2,3);

		mMove.AddBone(0,0,"Dalmatian_r_Clavicle_AuxSHJnt", "Right Clavicle",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_r_FrontLeg_HipSHJnt", "Right Shoulder",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_r_FrontLeg_KneeSHJnt", "Right Elbow",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_r_FrontLeg_AnkleSHJnt", "Right Carpal",1,2,3);
		mMove.AddBone(0,0,"Dalmatian_r_FrontLeg_BallSHJnt", "Right Paw",1,2,3);

		mMove.AddBone(0,0,"Dalmatian_l_HindLeg_HipSHJnt", "Left Hip",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_l_HindLeg_Knee1SHJnt", "Left Knee",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_l_HindLeg_Knee2SHJnt", "Left Ankle",1,2,3);
		mMove.AddBone(0,0,"Dalmatian_l_HindLeg_AnkleSHJnt", "Left Paw",3,2,1);
		mMove.AddBone(0,0,"Dalmatian_l_HindLeg_BallSHJnt", "Left Toes",1,2,3);

		mMove.AddBone(0,0,"Dalmatian_r_HindLeg_HipSHJnt", "Right Hip",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_r_HindLeg_Knee1SHJnt", "Right Knee",1,2,3);
		mMove.AddBone(1,0,"Dalmatian_r_HindLeg_Knee2SHJnt", "Right Ankle",1,2,3);
		mMove.AddBone(0,0,"Dalmatian_r_HindLeg_AnkleSHJnt", "Right Paw",3,2,1);
		mMove.AddBone(0,0,"Dalmatian_r_HindLeg_BallSHJnt", "Right Toes",1,2,3);

		mMove.AddBone(0,0,"Dalmatian_Tail_01_01SHJnt", "Tail Base",1,3,2);
		mMove.AddBone(0,0,"Dalmatian_Tail_01_02SHJnt", "Tail 1",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Tail_01_03SHJnt", "Tail 2",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Tail_01_04SHJnt", "Tail 3",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Tail_01_05SHJnt", "Tail 4",2,3,1);
		mMove.AddBone(0,0,"Dalmatian_Tail_01_06SHJnt", "Tail 5",1,3,2);
		mMove.AddBone(0,0,"Dalmatian_Tail_01_07SHJnt", "Tail Tip",1,3,2);




		}
	#endregion

	#region Set References
	/// <summary>
	/// Must be given the mannequin GameObject before GetAllData runs. GetComponent returns null for
	/// a missing component, and Camera.main returns null when no enabled camera is tagged
	/// MainCamera, so either case leaves a field null until GetAllData dereferences it.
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
	#endregion
}
