using UnityEngine;

/// <summary>
/// Configures the Asian tiger model. Its methods only fill shared registries, so they have no
/// effect until SetAllReferences has been called with the model object.
/// </summary>
public class Tiger4T : MonoBehaviour 
{
	//all the parts need to function in the app.
	ModelMove mMove;
	ModelAnimator mAnims;
	ModelSkins mSkins;
	PlatformControl mPlatform;
	BackgroundControl mBackground;
	ModelData mData;

	#region Information
	public void GetMainInfo()
	{
		//The first string is the name of the mannquin that will be displayed in the picker.
		//The second string is the name of the Art Class that will access all of the information of the mannequin.
		//The third string is the reference to the folder the prefab is in. For example if the class was "HumanFM" and it was in the folder "Mannequins/Human/HumanFM" then the string would be "Human/HumanFM"
		GlobalInfo.LoadMannequinInfo(1, "Asian Tiger", "tigerasian4t","TigerAsian4T/");
		
		//This is the tags that will display where the mannequin works the best.
        GlobalInfo.mannequinTags = new[] { "quadrupedal", "herbivore" };
		//If there is a full version of the app, this is the reference to find it in the app store.
		GlobalInfo.iap_full_version = "com.mivomex.tigermannequin.fullversion";
		//If this reference is used you need to give the name of the developer and a link to the website they use.
		GlobalInfo.CreditInfo("4Toon Studios", "https://www.assetstore.unity3d.com/#!/content/49994?aid=AFFILIATE_ID");
	}
	
	/// <summary>
	/// Each step here writes into components fetched by SetAllReferences, so that call must come
	/// first or these fields are still null.
	/// </summary>
	public void GetAllData()
	{
		// Bones are loaded before animations and skins, and this order is kept the same in every
		// model class.
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadJungle ();
		mBackground.LoadJungle ();
		// Called on GlobalInfo directly, so it does not depend on any component reference.
		GlobalInfo.DefaultLightIntensity(1.3f,0,0,0);
		// Passes zero for all six offsets together with true, the same call the other models make.
		mData.SetRelativeStartPosition (0,0,0,true,0,0,0);
	}
	
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "Tiger Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Tigers for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Tiger!";
	}
	#endregion

	#region Skin Functions
	/// <summary>
	/// Every AddSkin1 call below joins the skin set started by InitializeSkin1Creation, so that
	/// call has to come first.
	/// </summary>
	void LoadSkins()
	{
		//Initialize Skins
		//Skin 1 is a material skin that swaps the material on the mannequin.
		//The string to search for textures in the Resources folder, and how many textures for this material are in on model.
		mSkins.InitializeSkin1Creation("Skin","mat_asian_tiger_","img_skin_asian_tiger_",1,9);
		// Only some skins pass a second string. The entries without one rely on the name alone.
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal","Normal");
		mSkins.AddSkin1 ("white","White");
		mSkins.AddSkin1 ("wet","Wet");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");

		// The blank line above only separates this entry; the silhouette still belongs to the same
		// skin set.
		mSkins.AddSkin1 ("common_silhouette");
	}
	#endregion
	
	#region Animations Functions
	/// <summary>
	/// The first string of each AddAnimation call is the clip's own name and the second is the
	/// label users see, so a misspelt first string must stay as it is to match the clip.
	/// </summary>
	void LoadAnimations()
	{
		//For all or most animations.
		mAnims.InitializeAnimationCreation(0,0.5f);

		//Add animations in this format.
		mAnims.AddAnimation( "Walk", "Walking");
		mAnims.AddAnimation( "Walk Turn Left", "Walking Left");
		mAnims.AddAnimation( "Walk Turn Right", "Walking Right");
		
		
		// "Runing Fast" keeps the clip's own spelling, and the label shown is "Running".
		mAnims.AddAnimation("Runing Fast", "Running");
		mAnims.AddAnimation("Run Turn Left", "Running Left");
		mAnims.AddAnimation("Run Turn Right", "Running Right");
		
		mAnims.AddAnimation("Creeping", "Sneaking");
		
		mAnims.AddAnimation("Jumping", "Jumping");
		mAnims.AddAnimation("Jump UP", "Jump Up");
		mAnims.AddAnimation("Jump Down", "Jump Down");
		
		mAnims.AddAnimation("Strafe Left", "Strafe Left");
		mAnims.AddAnimation("Strafe Right", "Strafe Right");
		
		mAnims.AddAnimation("Turn Left", "Turn Left");
		mAnims.AddAnimation("Turn Right", "Turn Right");
		
		mAnims.AddAnimation("Swimming", "Swimming");
		
		// The clip names and labels do not follow one rule: "Hit Back" is shown as "Roaring 1".
		// The first string is only ever a lookup key.
		mAnims.AddAnimation("Hit Back", "Roaring 1");
		mAnims.AddAnimation("Fight Idle", "Roaring 2");
		mAnims.AddAnimation("Trapping", "Roaring 3");

		mAnims.AddAnimation("Attack Jaw", "Bite");
		mAnims.AddAnimation("Seating Attack Paw", "Seated Attack");
		mAnims.AddAnimation("Attack Right Paw", "Swipe");

		mAnims.AddAnimation("Hit Front", "Ready");

        mAnims.AddAnimation("Agresive Eating", "Catch and Eat");

		mAnims.AddAnimation("Idle Seating", "Sitting");

		mAnims.AddAnimation("Start Rest", "Start Rest");
		mAnims.AddAnimation("Rest", "Rest");
		mAnims.AddAnimation("Go To Sleep From Rest", "Go to Sleep");
		mAnims.AddAnimation("Sleeping", "Sleep");

		mAnims.AddAnimation("Start Eating", "Start Eating");
		mAnims.AddAnimation("Eating", "Eating");
		mAnims.AddAnimation("Drinking", "Drinking");
		mAnims.AddAnimation("Lying Eating", "Lying Eating");

		mAnims.AddAnimation("Death 01", "Death");
	}
	#endregion
	
	#region Bone Functions
	/// <summary>
	/// The value given to InitializeBonesOriginIndexIs differs from model to model, 3 here and 2 in
	/// the other two, so it is set for each model rather than shared.
	/// </summary>
	void LoadBones()
	{
		mMove.InitializeBonesOriginIndexIs(3);

		// In each AddBone call the first string is the joint name in the model's hierarchy and the
		// second is its label. The three numbers after them are a different permutation of 1, 2
		// and 3 for different joints, so they are set per joint.
		mMove.AddBone(0,0,"Tiger_ROOTSHJnt", "Pelvis",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_01SHJnt", "Spine 1",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_02SHJnt", "Spine 2",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_03SHJnt", "Spine 3",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_04SHJnt", "Spine 4",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_TopSHJnt", "Shoulder Girdle",2,1,3);

		mMove.AddBone(0,0,"Tiger_Neck_01SHJnt", "Neck 1",2,1,3);
		mMove.AddBone(0,0,"Tiger_Neck_02SHJnt", "Neck 2",2,1,3);
		// The head uses 2,3,1 and the jaw uses 3,1,2, unlike the 2,1,3 used along the spine.
		mMove.AddBone(0,0,"Tiger_Neck_TopSHJnt", "Head",2,3,1);
		// Of the first two numbers, only the first is ever 1, and only on hinge-like joints such
		// as the jaw, elbows and knees.
		mMove.AddBone(1,0,"Tiger_Head_JawSHJnt", "Jaw",3,1,2);

		mMove.AddBone(0,0,"Tiger_l_Clavicle_01_01SHJnt", "Left Clavicle",2,1,3);
		mMove.AddBone(0,0,"Tiger_l_FrontLeg_HipSHJnt", "Left Shoulder",1,2,3);
		mMove.AddBone(1,0,"Tiger_l_FrontLeg_KneeSHJnt", "Left Elbow",1,2,3);
		mMove.AddBone(0,0,"Tiger_l_FrontLeg_AnkleSHJnt", "Left Wrist",1,2,3);
		// The front and hind toes both use the "Left Toes" label, so labels are not unique within
		// this model.
		mMove.AddBone(0,0,"Tiger_l_FrontLeg_BallSHJnt", "Left Toes",1,2,3);

		mMove.AddBone(0,0,"Tiger_r_Clavicle_01_01SHJnt", "Right Clavicle",2,1,3);
		mMove.AddBone(0,0,"Tiger_r_FrontLeg_HipSHJnt", "Right Shoulder",1,2,3);
		mMove.AddBone(1,0,"Tiger_r_FrontLeg_KneeSHJnt", "Right Elbow",1,2,3);
		mMove.AddBone(0,0,"Tiger_r_FrontLeg_AnkleSHJnt", "Right Wrist",1,2,3);
		mMove.AddBone(0,0,"Tiger_r_FrontLeg_BallSHJnt", "Right Toes",1,2,3);

		mMove.AddBone(0,0,"Tiger_l_HindLeg_HipSHJnt", "Left Hip",1,2,3);
		mMove.AddBone(1,0,"Tiger_l_HindLeg_Knee1SHJnt", "Left Knee",1,2,3);
		mMove.AddBone(0,0,"Tiger_l_HindLeg_Knee2SHJnt", "Left Heel",1,2,3);
		mMove.AddBone(0,0,"Tiger_l_HindLeg_AnkleSHJnt", "Left Paw",3,2,1);
		mMove.AddBone(0,0,"Tiger_l_HindLeg_BallSHJnt", "Left Toes",1,2,3);

		mMove.AddBone(0,0,"Tiger_r_HindLeg_HipSHJnt", "Right Hip",1,2,3);
		mMove.AddBone(1,0,"Tiger_r_HindLeg_Knee1SHJnt", "Right Knee",1,2,3);
		mMove.AddBone(0,0,"Tiger_r_HindLeg_Knee2SHJnt", "Right Heel",1,2,3);
		mMove.AddBone(0,0,"Tiger_r_HindLeg_AnkleSHJnt", "Right Paw",3,2,1);
		mMove.AddBone(0,0,"Tiger_r_HindLeg_BallSHJnt", "Right Toes",1,2,3);

        mMove.AddBone(0, 0, "Tiger_Tail_01_01SHJnt", "Tail 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Tiger_Tail_01_02SHJnt", "Tail 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Tiger_Tail_01_03SHJnt", "Tail 3", 2, 1, 3);
        mMove.AddBone(0, 0, "Tiger_Tail_01_04SHJnt", "Tail 4", 2, 1, 3);
        mMove.AddBone(0, 0, "Tiger_Tail_01_05SHJnt", "Tail 5", 2, 1, 3);
    }
    #endregion

    #region Set References
    /// <summary>
    /// Model components are taken from the given object, while platform and background controls
    /// come from the main camera. This needs a camera tagged MainCamera carrying both components.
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
