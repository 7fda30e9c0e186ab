/*
 * Registers the male lion rig with the shared mannequin app. GetMainInfo and LoadTitleInfo set
 * static identity and title data, and SetAllReferences caches the mannequin and main-camera
 * components that GetAllData needs. GetAllData then loads 30 bones, 14 animation clips and 8 skins
 * and selects the Africa platform and background. The rig mirrors the female one but adds toe
 * bones to the hind legs.
 */
using UnityEngine;
using AppCollection;


public class LionMaleTa : MonoBehaviour {
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo(){
		GlobalInfo.LoadMannequinInfo(1,"Male Lion","lionmaleta","LionMaleTa/");
        // This class passes "carnivore" where the other lion classes pass "herbivore". The array
        // is replaced wholesale, not merged.
        GlobalInfo.mannequinTags = new string[2]{ "quadrupedal", "carnivore" };
		GlobalInfo.iap_full_version = "com.mivomex.lionmannequin.fullversion";
		GlobalInfo.CreditInfo("Techarts", "https://www.highend3d.com/3d-model/male-lion-3d-model");
	}
	/// <summary>
	/// Throws NullReferenceException if SetAllReferences has not filled the fields first. The start
	/// position is set only after registration finishes.
	/// </summary>
	public void GetAllData(){
		LoadBones();
		LoadAnimations();
		LoadSkins();
		mPlatform.LoadAfrica();
		mBackground.LoadAfrica();
		GlobalInfo.DefaultLightIntensity(1.3f);
		mData.SetRelativeStartPosition();
	}
	public void LoadTitleInfo(){
		AppData.appData.appTitle = "Lion Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Lions for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Lion!";
	}
	private void LoadSkins(){
		// The trailing 8 matches the eight AddSkin1 calls below.
		mSkins.InitializeSkin1Creation("Skin","mat_techarts_male_lion_","img_skin_techarts_male_lion_",1,8);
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
		// Fourteen clips follow, starting with "Idle1" labelled "Idle".
		mAnims.InitializeAnimationCreation(0,0.5f);		
		mAnims.AddAnimation("Idle1","Idle");
        mAnims.AddAnimation("Walk", "Walk");
		mAnims.AddAnimation("Run","Run");
		mAnims.AddAnimation("AggressiveIdle","Aggression");
		mAnims.AddAnimation("Roar","Roar");
		mAnims.AddAnimation("PounceAttack","Pounce Attack");
		mAnims.AddAnimation("BiteAttack","Bite Attack");
		mAnims.AddAnimation("ClawDownAttack","Claw Down Attack");
		mAnims.AddAnimation("SwipeAttack","Swipe Attack");
		mAnims.AddAnimation("Eating","Eating");
		mAnims.AddAnimation("Sleep","Sleep");
		mAnims.AddAnimation("GetUp","Get Up");
		mAnims.AddAnimation("FallToSide","Fall To Side");
		mAnims.AddAnimation("Die","Die");
	}
	private void LoadBones(){
		// Counted from zero, fifteen bones precede Bip01_Spine1 (the pelvis, four tail bones and
		// five per hind leg), so index 15 is "Mid Section".
		mMove.InitializeBonesOriginIndexIs(15);
		mMove.AddBone(0, 0, "Bip01_Pelvis", "Pelvis", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_01", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_02", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_03", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_04", "Tail 4", 2, 3, 1);
		mMove.AddBone(0, 0, "Bip01_L_Thigh", "Left Thigh", 1, 3, 2);
		mMove.AddBone(1, 0, "Bip01_L_Calf", "Left Knee", 1, 3, 2);
		mMove.AddBone(0,0,"Bip01_L_HorseLink","Left Heel",1,3,2);
		mMove.AddBone(0, 0, "Bip01_L_Foot", "Left Paw", 2, 3, 1);
		// Each hind leg here has a Toe0 bone, which the female rig lacks. That is why the spine
		// sits at index 15 rather than 13.
		mMove.AddBone(0,0,"Bip01_L_Toe0","Left Toes",1,3,2);
		mMove.AddBone(0, 0, "Bip01_R_Thigh", "Right Thigh", 1, 3, 2);
		mMove.AddBone(1, 0, "Bip01_R_Calf", "Right Knee", 1, 3, 2);
		mMove.AddBone(0,0,"Bip01_R_HorseLink","Right Heel",1,3,2);
		mMove.AddBone(0, 0, "Bip01_R_Foot", "Right Paw", 2, 3, 1);
		mMove.AddBone(0,0,"Bip01_R_Toe0","Right Toes",1,3,2);
		mMove.AddBone(0,0,"Bip01_Spine1","Mid Section",2,3,1);
		mMove.AddBone(0,0,"Bip01_Neck","Shoulder Girdle",2,3,1);
		mMove.AddBone(0, 0, "Bip01_L_Clavicle", "Left Clavicle", 2, 3, 1);
		mMove.AddBone(0, 0, "Bip01_L_UpperArm", "Left Shoulder", 1, 3, 2);
		// The forearms use the seven-argument form, without the extra 2 the female rig passes.
		mMove.AddBone(1, 0, "Bip01_L_Forearm", "Left Elbow", 1, 3, 2);
		// Hand and Finger0 reuse the labels "Left Paw" and "Left Toes" already given to the hind
		// Foot and Toe0.
		mMove.AddBone(0,0,"Bip01_L_Hand","Left Paw",1,2,3);
		mMove.AddBone(0, 0, "Bip01_L_Finger0", "Left Toes", 1, 2, 3);
		mMove.AddBone(0, 0, "Bip01_R_Clavicle", "Right Clavicle", 2, 3, 1);
		mMove.AddBone(0, 0, "Bip01_R_UpperArm", "Right Shoulder", 1, 3, 2);
		mMove.AddBone(1, 0, "Bip01_R_Forearm", "Right Elbow", 1, 3, 2);
		mMove.AddBone(0,0,"Bip01_R_Hand","Right Paw",1,2,3);
		mMove.AddBone(0, 0, "Bip01_R_Finger0", "Right Toes", 1, 2, 3);
		mMove.AddBone(0,0,"Bip01_Neck1","Neck",2,3,1);
		mMove.AddBone(0,0,"Bip01_Head","Head",2,3,1);
		mMove.AddBone(1,0,"BN_Mouth_01","Jaw",2,3,1);

	}
	/// <summary>
	/// Four components are read from the mannequin object and two from Camera.main, all before
	/// GetAllData is used.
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
