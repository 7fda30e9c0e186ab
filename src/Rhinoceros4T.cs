/*
 * Registers the rhinoceros rig with the shared mannequin app, using the same call sequence as the
 * lion classes. GetMainInfo and LoadTitleInfo write static identity and title data under
 * rhinoceros-specific strings. SetAllReferences caches the mannequin and main-camera components.
 * GetAllData then loads 29 bones, 15 animation clips and 12 skins and selects the Africa scenery.
 * GetAllData depends on SetAllReferences having run first.
 */
using UnityEngine;
using AppCollection;


public class Rhinoceros4T : MonoBehaviour {
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo(){
		GlobalInfo.LoadMannequinInfo(1,"Rhinoceros","rhinoceros4t","Rhinoceros4T/");
		GlobalInfo.mannequinTags = new string[2]{"quadrupedal","herbivore"};
		// This product identifier string differs from the one all three lion classes share.
		GlobalInfo.iap_full_version = "com.mivomex.rhinocerosmannequin.fullversion";
		GlobalInfo.CreditInfo("4Toon Studios", "https://www.assetstore.unity3d.com/#!/content/22032?aid=AFFILIATE_ID");
	}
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
		AppData.appData.appTitle = "Rhinoceros Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Rhinoceros for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Rhinoceros!";
	}
	private void LoadSkins(){
		// Twelve AddSkin1 calls follow, matching the final 12. Five of them pass a capitalised
		// label as a second argument.
		mSkins.InitializeSkin1Creation("Skin","mat_rhino_","img_skin_rhino_",1,12);
		mSkins.AddSkin1("common_smooth");
		mSkins.AddSkin1("mannequin");
		mSkins.AddSkin1("normal","Normal");
		mSkins.AddSkin1("dirt","Dirty");
		mSkins.AddSkin1("dusty","Dusty");
		mSkins.AddSkin1("blue","Blue");
		mSkins.AddSkin1("purp","Purple");
		mSkins.AddSkin1("stone","Stone");
		mSkins.AddSkin1("blackandwhite");
		mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_3");
		mSkins.AddSkin1("common_silhouette");
	}
	private void LoadAnimations(){
		// 0.031f is far smaller than the lion classes' values. Fifteen clips follow, with "Death"
		// and "Death 01" paired with "Death 1" and "Death 2".
		mAnims.InitializeAnimationCreation(0,0.031f);		
		mAnims.AddAnimation("Idle","Idle");
        mAnims.AddAnimation("Walk", "Walk");
		mAnims.AddAnimation("Run","Run");
		mAnims.AddAnimation("Run Attack","Run Attack");
		mAnims.AddAnimation("Attack Head Left","Attack Left");
		mAnims.AddAnimation("Attack Head Right","Attack Right");
		mAnims.AddAnimation("Ready","Ready");
		mAnims.AddAnimation("Eating","Eating 1");
		mAnims.AddAnimation("Idle Eating","Eating 2");
		mAnims.AddAnimation("Lie Down","Lie Down");
		mAnims.AddAnimation("Wake Up","Get Up");
		mAnims.AddAnimation("Walk Sniffing","Walk Sniffing");
		mAnims.AddAnimation("Walk Back","Walk Back");
		mAnims.AddAnimation("Death","Death 1");
		mAnims.AddAnimation("Death 01","Death 2");
	}
	private void LoadBones(){
		// Counted from zero, index 1 is spine1_loResSpine2 ("Back"). Inserting a bone before it
		// shifts which entry the index reaches.
		mMove.InitializeBonesOriginIndexIs(1);
		mMove.AddBone(0, 0, "spine1_loResSpine1", "Pelvis", 2, 1, 3);
		mMove.AddBone(0,0,"spine1_loResSpine2", "Back",2,1,3);
		mMove.AddBone(0, 0, "spine1_loResSpine3", "Shoulder Girdle",2,1,3);
		mMove.AddBone(0, 0, "head1_neck", "Neck", 2, 1, 3);
		mMove.AddBone(0, 0, "head1_head", "Head", 1, 2, 3);
		mMove.AddBone(0, 0, "Ear_Left", "Left Ear", 3, 1, 2);
		mMove.AddBone(0, 0, "Ear_Right", "Right Ear", 3, 1, 2);
		mMove.AddBone(1, 0, "Jaw", "Jaw", 3, 1, 2);
		// Front-leg labels sit one joint above the transform names: UpperLeg is labelled "Left
		// Clavicle", LowerLeg "Left Shoulder", Foot "Left Elbow" (flagged 1 like the other elbows)
		// and Toe "Left Foot".
		mMove.AddBone(0, 0, "leftLeg1_LoResUpperLeg", "Left Clavicle", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg1_LoResLowerLeg", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "leftLeg1_LoResFoot", "Left Elbow", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg1_LoResToe", "Left Foot", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResUpperLeg", "Right Clavicle", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResLowerLeg", "Right Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "rightLeg1_LoResFoot", "Right Elbow", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg1_LoResToe", "Right Foot", 1, 2, 3);
		// Hind-leg labels follow the transform names directly, and "Left Foot" repeats the front
		// toe's label.
		mMove.AddBone(0, 0, "leftLeg2_LoResUpperLeg", "Left Thigh", 1, 2, 3);
		mMove.AddBone(1, 0, "leftLeg2_LoResLowerLeg", "Left Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResFoot", "Left Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "leftLeg2_LoResToe", "Left Foot", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg2_LoResUpperLeg", "Right Thigh", 1, 2, 3);
		mMove.AddBone(1, 0, "rightLeg2_LoResLowerLeg", "Right Knee", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg2_LoResFoot", "Right Ankle", 1, 2, 3);
		mMove.AddBone(0, 0, "rightLeg2_LoResToe", "Right Foot", 1, 2, 3);
		// spine1_loResPelvis is labelled "Tail Base", while spine1_loResSpine1 above carries the
		// "Pelvis" label.
		mMove.AddBone(0, 0, "spine1_loResPelvis", "Tail Base", 2, 1, 3);
		mMove.AddBone(0, 0, "tail1_Joint1", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "tail1_Joint2", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "tail1_Joint3", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "tail1_Joint4", "Tail 4", 2, 3, 1);
	}
	/// <summary>
	/// Fills the six fields GetAllData reads. Camera.main must find a camera tagged MainCamera, or
	/// the last two lines throw.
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
