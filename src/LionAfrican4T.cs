/*
 * Describes one mannequin model to the shared app. GetMainInfo and LoadTitleInfo write identity,
 * tags, product identifier, credit and title text into static GlobalInfo and AppData state.
 * GetAllData registers this rig's bones, animation clips and skins with components on the
 * mannequin object, then picks the Africa platform and background. SetAllReferences must run
 * before GetAllData, because it is the only place the six component fields are filled. GetMainInfo
 * and LoadTitleInfo read no fields, so they can run at any time. Values they assign directly
 * (tags, product identifier, title strings) replace what any earlier model class wrote.
 */
using UnityEngine;
using AppCollection;


public class LionAfrican4T : MonoBehaviour {
	/// <summary>
	/// Four of these come from the mannequin object and two (mPlatform, mBackground) from the main
	/// camera. All stay null until SetAllReferences runs.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo(){
		GlobalInfo.LoadMannequinInfo(1,"African Lion","lionafrican4t","LionAfrican4T");
		// Assigns a new two-element array instead of adding to the old one, so tags from a
		// previously described model do not carry over.
		GlobalInfo.mannequinTags = new string[2]{"quadrupedal","herbivore"};
		GlobalInfo.iap_full_version = "com.mivomex.lionmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://www.assetstore.unity3d.com/#!/content/41389?aid=AFFILIATE_ID");
	}
	/// <summary>
	/// Every step below dereferences a field filled by SetAllReferences. A null field throws
	/// NullReferenceException at that step, leaving the earlier registrations done and the later
	/// ones not.
	/// </summary>
	public void GetAllData(){
		LoadBones();
		LoadAnimations();
		LoadSkins();
		mPlatform.LoadAfrica();
		mBackground.LoadAfrica();
		GlobalInfo.DefaultLightIntensity(1.3f);
		// Placed last, so it runs only after the bones, animations and skins above have been
		// registered.
		mData.SetRelativeStartPosition();
	}
	public void LoadTitleInfo(){
		AppData.appData.appTitle = "Lion Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Lions for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Lion!";
	}
	private void LoadSkins(){
		// The trailing 8 equals the number of AddSkin1 calls that follow. Only some of those calls
		// pass a second, capitalised label ("Normal", "Stone"); the rest pass only the key.
		mSkins.InitializeSkin1Creation("Skin","mat_4toon_male_lion_","img_skin_4toon_male_lion_",1,8);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal","Normal");
		mSkins.AddSkin1("stone","Stone");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}
	private void LoadAnimations(){
		// Thirty-three AddAnimation calls follow, each with two strings that need not match, such
		// as "Hit Back" paired with "Roaring 1".
		mAnims.InitializeAnimationCreation(0,0.5f);
		mAnims.AddAnimation("Walk","Walking");
		mAnims.AddAnimation("Walk Turn Left","Walking Left");
		mAnims.AddAnimation("Walk Turn Right","Walking Right");
		mAnims.AddAnimation("Runing Fast","Running");
		mAnims.AddAnimation("Run Turn Left","Running Left");
		mAnims.AddAnimation("Run Turn Right","Running Right");
		mAnims.AddAnimation("Creeping","Sneaking");
		mAnims.AddAnimation("Jumping","Jumping");
		mAnims.AddAnimation("Jump UP","Jump Up");
		mAnims.AddAnimation("Jump Down","Jump Down");
		mAnims.AddAnimation("Strafe Left","Strafe Left");
		mAnims.AddAnimation("Strafe Right","Strafe Right");
		mAnims.AddAnimation("Turn Left","Turn Left");
		mAnims.AddAnimation("Turn Right","Turn Right");
		mAnims.AddAnimation("Swimming","Swimming");
		mAnims.AddAnimation("Hit Back", "Roaring 1");
		mAnims.AddAnimation("Fight Idle", "Roaring 2");
		mAnims.AddAnimation("Trapping", "Roaring 3");
		mAnims.AddAnimation("Attack Jaw","Bite");
		mAnims.AddAnimation("Seating Attack Paw","Seated Attack");
		mAnims.AddAnimation("Attack Right Paw","Swipe");
		mAnims.AddAnimation("Hit Front", "Ready");
		mAnims.AddAnimation("Agresive Eating","Catch and Eat");
		mAnims.AddAnimation("Idle Seating", "Sitting");
		mAnims.AddAnimation("Start Rest","Start Rest");
		mAnims.AddAnimation("Rest","Rest");
		mAnims.AddAnimation("Go To Sleep From Rest","Go to Sleep");
		mAnims.AddAnimation("Sleeping", "Sleep");
		mAnims.AddAnimation("Start Eating","Start Eating");
		mAnims.AddAnimation("Eating","Eating");
		mAnims.AddAnimation("Drinking","Drinking");
		mAnims.AddAnimation("Lying Eating","Lying Eating");
		mAnims.AddAnimation("Death 01","Death");
		}
	private void LoadBones(){
		// Counted from zero over the AddBone calls below, index 3 is Tiger_Spine_03SHJnt ("Spine
		// 3"). Inserting a bone above that call would change which entry this index lands on.
		mMove.InitializeBonesOriginIndexIs(3);
		// Across all 35 calls, the first argument is 1 only for the jaw, elbows and knees. The
		// last three arguments are always a permutation of 1, 2 and 3. Display names repeat ("Left
		// Toes" labels both a front and a hind ball joint), so only the transform name tells those
		// entries apart.
		mMove.AddBone(0,0,"Tiger_ROOTSHJnt","Pelvis",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_01SHJnt","Spine 1",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_02SHJnt","Spine 2",2,1,3);
		mMove.AddBone(0,0,"Tiger_Spine_03SHJnt","Spine 3",2,1,3);
		mMove.AddBone(0, 0, "Tiger_Spine_04SHJnt", "Spine 4", 2, 1, 3);
		mMove.AddBone(0,0,"Tiger_Spine_TopSHJnt", "Shoulder Girdle",2,1,3);
		mMove.AddBone(0,0,"Tiger_Neck_01SHJnt", "Neck 1", 2, 1, 3);
		mMove.AddBone(0,0,"Tiger_Neck_02SHJnt", "Neck 2", 2, 1, 3);
		mMove.AddBone(0,0,"Tiger_Neck_TopSHJnt","Head",2,3,1);
		mMove.AddBone(1,0,"Tiger_Head_JawSHJnt","Jaw",3,1,2);
		mMove.AddBone(0,0,"Tiger_l_Clavicle_01_01SHJnt","Left Clavicle",2,1,3);
		mMove.AddBone(0,0,"Tiger_l_FrontLeg_HipSHJnt","Left Shoulder",1,2,3);
		mMove.AddBone(1, 0, "Tiger_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
		mMove.AddBone(0,0,"Tiger_l_FrontLeg_AnkleSHJnt","Left Wrist",1,2,3);
		mMove.AddBone(0, 0, "Tiger_l_FrontLeg_BallSHJnt", "Left Toes", 1, 2, 3);
		mMove.AddBone(0, 0, "Tiger_r_Clavicle_01_01SHJnt", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Tiger_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "Tiger_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
		mMove.AddBone(0, 0, "Tiger_r_FrontLeg_AnkleSHJnt", "Right Wrist", 1, 2, 3);
		mMove.AddBone(0,0,"Tiger_r_FrontLeg_BallSHJnt","Right Toes",1,2,3);
		mMove.AddBone(0, 0, "Tiger_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Tiger_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "Tiger_l_HindLeg_Knee2SHJnt", "Left Heel", 1, 2, 3);
		mMove.AddBone(0,0,"Tiger_l_HindLeg_AnkleSHJnt","Left Paw",3,2,1);
		mMove.AddBone(0, 0, "Tiger_l_HindLeg_BallSHJnt", "Left Toes", 1, 2, 3);
		mMove.AddBone(0, 0, "Tiger_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
		mMove.AddBone(1, 0, "Tiger_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "Tiger_r_HindLeg_Knee2SHJnt", "Right Heel", 1, 2, 3);
		mMove.AddBone(0, 0, "Tiger_r_HindLeg_AnkleSHJnt", "Right Paw", 3, 2, 1);
		mMove.AddBone(0,0,"Tiger_r_HindLeg_BallSHJnt","Right Toes",1,2,3);	
		mMove.AddBone(0, 0, "Tiger_Tail_01_01SHJnt", "Tail 1", 2, 1, 3);
		mMove.AddBone(0, 0, "Tiger_Tail_01_02SHJnt", "Tail 2", 2, 1, 3);
		mMove.AddBone(0, 0, "Tiger_Tail_01_03SHJnt", "Tail 3", 2, 1, 3);
		mMove.AddBone(0, 0, "Tiger_Tail_01_04SHJnt", "Tail 4", 2, 1, 3);
		mMove.AddBone(0,0,"Tiger_Tail_01_05SHJnt","Tail 5",2,1,3);
	}
	/// <summary>
	/// Camera.main is null when no enabled camera is tagged MainCamera, and then the two camera
	/// lookups throw here. GetComponent yields null for a missing component, so a missing component
	/// surfaces later in GetAllData rather than here.
	/// </summary>
	public void SetAllReferences(GameObject mann){
		mMove = mann.GetComponent<ModelMove>();
		mAnims = mann.GetComponent<ModelAnimator>();
		mSkins = mann.GetComponent<ModelSkins>();
		mData = mann.GetComponent<ModelData>();
		mPlatform = Camera.main.GetComponent<PlatformControl>();
		mBackground = Camera.main.GetComponent<BackgroundControl>();
	}
}
