using UnityEngine;

/// <summary>
/// Configures the Bengal tiger model with the same public methods as the other model classes, so
/// whatever calls them can treat every model the same way.
/// </summary>
public class TigerTa : MonoBehaviour 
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
		GlobalInfo.LoadMannequinInfo(1, "Bengal Tiger", "tigerta","TigerTa/");
		
		//This is the tags that will display where the mannequin works the best.
        GlobalInfo.mannequinTags = new[] { "quadrupedal", "herbivore" };
		//If there is a full version of the app, this is the reference to find it in the app store.
		GlobalInfo.iap_full_version = "com.mivomex.tigermannequin.fullversion";
		//If this reference is used you need to give the name of the developer and a link to the website they use.
		GlobalInfo.CreditInfo("Techarts", "https://www.highend3d.com/3d-model/tiger-3d-model-83488");
	}
	
	/// <summary>
	/// Uses the same order as the other models. The fields read here are filled only by
	/// SetAllReferences.
	/// </summary>
	public void GetAllData()
	{
		LoadBones ();
		LoadAnimations ();
		LoadSkins ();
		mPlatform.LoadJungle ();
		mBackground.LoadJungle ();
		GlobalInfo.DefaultLightIntensity(1.3f,0,0,0);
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
	void LoadSkins()
	{
		//Initialize Skins
		//Skin 1 is a material skin that swaps the material on the mannequin.
		//The string to search for textures in the Resources folder, and how many textures for this material are in on model.
		mSkins.InitializeSkin1Creation("Skin","mat_bengal_tiger_","img_skin_bengal_tiger_",1,9);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1 ("mannequin");
		mSkins.AddSkin1 ("normal","Normal");
		mSkins.AddSkin1 ("white","White");
		mSkins.AddSkin1 ("wet","Wet");
		mSkins.AddSkin1 ("blackandwhite");
		mSkins.AddSkin1 ("gold");
		mSkins.AddSkin1 ("common_toon_3");

		mSkins.AddSkin1 ("common_silhouette");
	}
	#endregion
	
	#region Animations Functions
	void LoadAnimations()
	{
		//For all or most animations.
		mAnims.InitializeAnimationCreation(0,0.5f);

		//Add animations in this format.
		mAnims.AddAnimation( "Idle 1", "Idle 1");
		mAnims.AddAnimation( "Idle 2", "Idle 2");


		mAnims.AddAnimation( "Roar", "Roar");
		mAnims.AddAnimation( "Run", "Run");


	}
	#endregion
	
	#region Bone Functions
	void LoadBones()
	{
		// This rig is set to origin index 2, not the 3 used for the Asian tiger's rig.
		mMove.InitializeBonesOriginIndexIs(2);

		// Joint names here come from a different skeleton naming scheme from the other two models,
		// so these strings cannot be copied between them.
		mMove.AddBone(0,0,"Bip01_Pelvis", "Pelvis",2,1,3);
		mMove.AddBone(0,0,"Bip01_Spine", "Waist",2,1,3);
		mMove.AddBone(0,0,"Bip01_Spine1", "Lower Back",2,1,3);
		mMove.AddBone(0,0,"Bip01_Spine2", "Upper Back",2,1,3);
        mMove.AddBone(0, 0, "Bip01_Neck", "Neck",2,1,3);



        mMove.AddBone(0, 0, "Bip01_Head", "Head",3,1,2);
        // The joint named "Bip01_Ponytail1" is labelled "Jaw" and is the only joint in this model
        // whose first number is 1.
        mMove.AddBone(1, 0, "Bip01_Ponytail1", "Jaw",1,2,3);
        mMove.AddBone(0, 0, "Bone_Tongue_01", "Tongue",1,2,3);

        // The hind legs use 1,3,2 throughout, while the front paws and toes switch to 1,2,3.
        mMove.AddBone(0, 0, "Bip01_L_Thigh", "Left Thigh",1,3,2);
        mMove.AddBone(0, 0, "Bip01_L_Calf", "Left Knee",1,3,2);
        mMove.AddBone(0, 0, "Bip01_L_HorseLink", "Left Ankle",1,3,2);
        mMove.AddBone(0, 0, "Bip01_L_Foot", "Left Paw",1,3,2);
        mMove.AddBone(0, 0, "Bip01_L_Toe0", "Left Toes",1,3,2);

        mMove.AddBone(0, 0, "Bip01_R_Thigh", "Right Thigh",1,3,2);
        mMove.AddBone(0, 0, "Bip01_R_Calf", "Right Knee",1,3,2);
        mMove.AddBone(0, 0, "Bip01_R_HorseLink", "Right Ankle",1,3,2);
        mMove.AddBone(0, 0, "Bip01_R_Foot", "Right Paw",1,3,2);
        mMove.AddBone(0, 0, "Bip01_R_Toe0", "Right Toes",1,3,2);

        mMove.AddBone(0, 0, "Bip01_L_Clavicle", "Left Clavicle", 1, 3, 2);
        mMove.AddBone(0, 0, "Bip01_L_UpperArm", "Left Shoulder", 1, 3, 2);
        mMove.AddBone(0, 0, "Bip01_L_Forearm", "Left Elbow", 1, 3, 2);
        // "Left Paw" and "Left Toes" are also used as labels on the hind leg, so each label
        // appears twice.
        mMove.AddBone(0, 0, "Bip01_L_Hand", "Left Paw", 1, 2, 3);
        mMove.AddBone(0, 0, "Bip01_L_Finger0", "Left Toes", 1, 2, 3);

        mMove.AddBone(0, 0, "Bip01_R_Clavicle", "Right Clavicle", 1, 3, 2);
        mMove.AddBone(0, 0, "Bip01_R_UpperArm", "Right Shoulder", 1, 3, 2);
        mMove.AddBone(0, 0, "Bip01_R_Forearm", "Right Elbow", 1, 3, 2);
        mMove.AddBone(0, 0, "Bip01_R_Hand", "Right Paw", 1, 2, 3);
        mMove.AddBone(0, 0, "Bip01_R_Finger0", "Right Toes", 1, 2, 3);

        mMove.AddBone(0, 0, "Bip01_Tail", "Tail Base", 2, 1, 3);
        mMove.AddBone(0, 0, "Bip01_Tail1", "Tail 1", 2, 1, 3);
        mMove.AddBone(0, 0, "Bip01_Tail2", "Tail 2", 2, 1, 3);
        mMove.AddBone(0, 0, "Bip01_Tail3", "Tail 3", 2, 1, 3);

    

    }
    #endregion

    #region Set References
    /// <summary>
    /// Same lookups as the other models: the model's own components, plus controls on Camera.main.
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
