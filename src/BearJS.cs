/*
 * Describes one mannequin, a bear, to the shared app code. GetMainInfo and LoadTitleInfo write
 * only to static GlobalInfo and AppData state, so they can run before any model exists. GetAllData
 * fills the model's bone, animation and skin components and sets up the scene through fields that
 * SetAllReferences caches. SetAllReferences must therefore run first, or the first call through a
 * null field throws a NullReferenceException. Everything specific to the bear is carried in
 * literal arguments; the method shapes match the camel class.
 */
using UnityEngine;
using UnityEngine.UI;

public class BearJS : MonoBehaviour
{

    /// <summary>
    /// Sets the static GlobalInfo entries for this mannequin: the mannequin record, its tag array,
    /// the iap_full_version string and the credit. It touches no instance field, so it needs no
    /// earlier SetAllReferences call.
    /// </summary>
    public void GetMainInfo()
    {

        GlobalInfo.LoadMannequinInfo(1, "Brown Bear", "bearjs", "BearJS/");
        GlobalInfo.mannequinTags = new string[] { ""};
        GlobalInfo.iap_full_version = "com.mivomex.bearmannequin.fullversion";

        GlobalInfo.CreditInfo("Sample Artist", "https://www.assetstore.unity3d.com/#!/content/69149?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Fills the model in a fixed sequence: bones, then animations, then skins, then the
    /// camera-side platform and background, lighting and start position. Each line goes through a
    /// field set by SetAllReferences. A component that GetComponent did not find is null here, and
    /// the call on it throws.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        // Both camera components load their forest setup; the camel class calls LoadDesert at this
        // point, and the light and start-position values below are the same in both classes.
        this.mPlatform.LoadForest();
        this.mBackground.LoadForest();
        GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
        this.mData.SetRelativeStartPosition(0f, 0, 0f, true, 0f, 0f, 0f);
    }

    /// <summary>
    /// Writes the title, subtitle and selection heading strings into the shared AppData.appData
    /// instance. Like GetMainInfo, it needs no cached component.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Bear Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Bears for Artists.";

        AppData.appData.appSelectMannequinTitle = "Choose a Bear!";
    }

    void LoadSkins()
    {
        // The final argument, 10, equals the number of AddSkin1 calls that follow. Adding or
        // removing a skin leaves the two out of step unless this count changes as well.
        mSkins.InitializeSkin1Creation("Skin", "mat_bear_", "img_thumb_bear_", 1, 10);

        // Three entries here and the three at the end pass a single string. The four in between
        // also pass a caption string as a second argument.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("common_toon_3");

        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("polar", "Polar");
        mSkins.AddSkin1("blueice", "Blue");
        mSkins.AddSkin1("stone", "Stone");

        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // Registers 18 animations, each as a pair of strings: a first string without spaces and a
        // spaced caption.
        mAnims.InitializeAnimationCreation(0, 0.031f);

        mAnims.AddAnimation("Idle", "Idle");
        mAnims.AddAnimation("WalkForward", "Walk");
        mAnims.AddAnimation("RunForward", "Run");
        mAnims.AddAnimation("Attack", "Attack");
        mAnims.AddAnimation("WalkAttack", "Walk Attack");
        mAnims.AddAnimation("RunAttack", "Run Attack");
        mAnims.AddAnimation("TurnLeft", "Turn Left");
        mAnims.AddAnimation("TurnRight", "Turn Right");
        mAnims.AddAnimation("WalkLeft", "Walk Left");       
        mAnims.AddAnimation("WalkRight", "Walk Right");
        mAnims.AddAnimation("RunLeft", "Run Left");
        mAnims.AddAnimation("RunRight", "Run Right");       
        mAnims.AddAnimation("StandUp", "Stand Up");
        mAnims.AddAnimation("StandIdle", "Standing");
        mAnims.AddAnimation("StandAttack", "Stand Attack");
        mAnims.AddAnimation("SwimForward", "Swim");
        mAnims.AddAnimation("Rebirth", "Laying Get Up");
        mAnims.AddAnimation("Death", "Death");

    }

    /// <summary>
    /// Registers every bear bone with one AddBone call each, grouped by body region. The first
    /// argument is 1 for the pelvis, jaw, both elbows and both knees, 2 for the two belly bones and
    /// 0 for all others. The second argument is 0 throughout.
    /// </summary>
    void LoadBones()
    {
            mMove.InitializeBonesOriginIndexIs(2);
            //							Instances, 	Name, 				Caption, 	Up, Str, Rt

            //   Upper Torso :

            mMove.AddBone(1, 0, "Pelvis", 		    "Spine Base", 		2, 1, 3);//    position of pelvis = spine hip base	
            // The spine, neck and head chain all pass 2, 1, 3 in the three positions the column
            // note labels Up, Str and Rt.
            mMove.AddBone(0, 0, "Spine.1", 		    "Lower Back", 		2, 1, 3);//    bottom spine
            mMove.AddBone(0, 0, "Spine.2", 		    "Mid Back", 		2, 1, 3); //   middle spine
            mMove.AddBone(0, 0, "Spine.3", 		    "Shoulder Girdle", 	2, 1, 3); //   shoulder spine
            mMove.AddBone(0, 0, "Neck.1", 		    "Neck 1", 			2, 1, 3); //   bottom of neck
            mMove.AddBone(0, 0, "Neck.2", 		    "Neck 2", 			2, 1, 3); //   middle of neck
            mMove.AddBone(0, 0, "Head", 		    "Head", 			2, 1, 3);//    top of neck
            mMove.AddBone(1, 0, "Joe", 			    "Jaw", 			    3, 1, 2);
            // The jaw lip bones use the ordering 2, 3, 1 rather than the 2, 1, 3 of most body
            // bones, and so do Mouth_L and Mouth_R below.
            mMove.AddBone(0, 0, "Joe_L", 		    "Jaw Left Lip", 	2, 3, 1);
            mMove.AddBone(0, 0, "Joe_R", 		    "Jaw Right Lip", 	2, 3, 1);

            //	Jaw

            mMove.AddBone(0, 0, "Mouth_L", 		    "Mouth Left Lip", 	2, 3, 1);//mouth left
            mMove.AddBone(0, 0, "Mouth_R", 		    "Mouth Right Lip", 	2, 3, 1);//mouth right

            //	Tongue


            mMove.AddBone(0, 0, "Tongue.1",		    "Tongue Back", 		3, 1, 2);
            mMove.AddBone(0, 0, "Tongue.2", 	    "Tongue Mid", 		3, 1, 2);
            mMove.AddBone(0, 0, "Tongue.003", 	    "Tongue Tip", 		3, 1, 2);//tongue 3

            //	Face

            mMove.AddBone(0, 0, "Ear_L", 		    "Left Ear", 		3, 1, 1);
            mMove.AddBone(0, 0, "Ear_R", 		    "Right Ear", 		3, 1, 1);
            mMove.AddBone(0, 0, "Eye_L", 		    "Left Eye", 		2, 1, 3);
            mMove.AddBone(0, 0, "Eye_R", 		    "Right Eye", 		2, 1, 3);
            // The eyelids pass mirrored orderings by side: 3, 2, 1 on the left and 1, 2, 3 on the
            // right.
            mMove.AddBone(0, 0, "LowerEyelid_L", 	"Left Lower Eyelid",3, 2, 1);
            mMove.AddBone(0, 0, "LowerEyelid_R", 	"Right Lower Eyelid", 1, 2, 3);
            mMove.AddBone(0, 0, "UpperEyelid_L", 	"Left Upper Eyelid",3, 2, 1);
            mMove.AddBone(0, 0, "UpperEyelid_R", 	"Right Upper Eyelid", 1, 2, 3);

            //    Arms:	

            mMove.AddBone(0, 0, "Clavicle_L", 	    "Left Clavicle", 	2, 1, 3);//clavicle left
            mMove.AddBone(0, 0, "UpperArm_L", 	    "Left Shoulder", 	2, 1, 3);//shldr left
            mMove.AddBone(1, 0, "Forearm_L", 	    "Left Elbow", 		2, 1, 3);//elbow left
            mMove.AddBone(0, 0, "Hand_L", 		    "Left Paw", 	    2, 1, 3);//hand left
            // Paw bones are listed in the order 00, 3, 4, 10, 20 with captions Toe 1, 4, 5, 2, 3.
            // The caption number therefore does not follow the position in the list, and the same
            // holds on the right side.
            mMove.AddBone(0, 0, "Finger.00_L", 	    "Left Toe 1", 		2, 1, 3);//thumb left
            mMove.AddBone(0, 0, "Finger.3_L", 	    "Left Toe 4", 		2, 1, 3);//finger1 left
            mMove.AddBone(0, 0, "Finger.4_L", 	    "Left Toe 5", 		2, 1, 3);//finger2 left
            mMove.AddBone(0, 0, "Finger.10_L", 	    "Left Toe 2", 		2, 1, 3);//finger3 left
            mMove.AddBone(0, 0, "Finger.20_L", 	    "Left Toe 3", 		2, 1, 3);//finger4 left

            mMove.AddBone(0, 0, "Clavicle_R", 	    "Right Clavicle", 	2, 1, 3);//clavicle right
            mMove.AddBone(0, 0, "UpperArm_R", 	    "Right Shoulder", 	2, 1, 3);//shldr right
            mMove.AddBone(1, 0, "Forearm_R", 	    "Right Elbow", 		2, 1, 3);//elbow right
            mMove.AddBone(0, 0, "Hand_R", 		    "Right Paw", 	    2, 1, 3);//hand right
            mMove.AddBone(0, 0, "Finger.00_R", 	    "Right Toe 1", 		2, 1, 3);//thumb right
            mMove.AddBone(0, 0, "Finger.3_R", 	    "Right Toe 4", 		2, 1, 3);//finger1 right
            mMove.AddBone(0, 0, "Finger.4_R", 	    "Right Toe 5", 		2, 1, 3);//finger2 right
            mMove.AddBone(0, 0, "Finger.10_R", 	    "Right Toe 2", 		2, 1, 3);//finger3 right
            mMove.AddBone(0, 0, "Finger.20_R", 	    "Right Toe 3", 		2, 1, 3);//finger4 right


            //		Legs

            mMove.AddBone(0, 0, "Thigh_L",          "Left Thigh", 		2, 1, 3);//thigh left
            mMove.AddBone(1, 0, "Calf_L", 		    "Left Knee", 		2, 1, 3);//calf left
            mMove.AddBone(0, 0, "HorseLink_L", 	    "Left Ankle", 		2, 1, 3);//foot left
            mMove.AddBone(0, 0, "Toe.0_L", 		    "Left Toe 1", 		2, 1, 3);//toe 1 left
            mMove.AddBone(0, 0, "Toe.1_L", 		    "Left Toe 2", 		2, 1, 3);//toe 2 left
            mMove.AddBone(0, 0, "Toe.2_L",			"Left Toe 3", 		2, 1, 3);//toe 3 left
            mMove.AddBone(0, 0, "Toe.3_L", 		    "Left Toe 4", 		2, 1, 3);//toe 4 left
            mMove.AddBone(0, 0, "Toe.4_L", 		    "Left Toe 5", 		2, 1, 3);//toe 5 left

            mMove.AddBone(0, 0, "Thigh_R", 		    "Right Thigh", 		2, 1, 3);//thigh right
            mMove.AddBone(1, 0, "Calf_R", 		    "Right Knee", 		2, 1, 3); //calf right
            mMove.AddBone(0, 0, "HorseLink_R", 	    "Right Ankle", 		2, 1, 3);//foot right
            mMove.AddBone(0, 0, "Toe.0_R", 		    "Right Toe 1", 		2, 1, 3);//toe 1 right
            mMove.AddBone(0, 0, "Toe.1_R", 		    "Right Toe 2", 		2, 1, 3);//toe 2 right
            mMove.AddBone(0, 0, "Toe.2_R", 		    "Right Toe 3", 		2, 1, 3);//toe 3 right
            mMove.AddBone(0, 0, "Toe.3_R", 		    "Right Toe 4", 		2, 1, 3);//toe 4 right
            mMove.AddBone(0, 0, "Toe.4_R", 		    "Right Toe 5", 		2, 1, 3);//toe 5 right
     
      //    Tail
      mMove.AddBone(0, 0, "Tail", 			        "Tail Base", 		2, 1, 3);
      mMove.AddBone(0, 0, "Tail.001", 				"Tail Tip", 		2, 1, 3);
		
      //    Stomach

      mMove.AddBone(2, 0, "Belly_L", 			    "Left Belly", 		1, 3, 2);//belly left
      mMove.AddBone(2, 0, "Belly_R", 			    "Right Belly", 		1, 3, 2);//belly right

  }

    /// <summary>
    /// Caches four components from the mannequin object and two from the main camera. GetComponent
    /// returns null for an absent component, which surfaces later when GetAllData uses it.
    /// Camera.main is null when no camera has the MainCamera tag, and then the two camera lookups
    /// throw here.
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

    /// <summary>
    /// These fields are assigned only by SetAllReferences and stay null until it runs.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;

    PlatformControl mPlatform;
    BackgroundControl mBackground;

    ModelData mData;
}
