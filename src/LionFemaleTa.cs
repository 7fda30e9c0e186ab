/*
 * Registers the female lion rig with the shared mannequin app, following the same sequence as the
 * other model classes. GetMainInfo and LoadTitleInfo set static identity and title data, and
 * SetAllReferences caches components from the mannequin and the main camera. GetAllData then loads
 * 35 bones, 13 animation clips and 8 skins before choosing the Africa scenery. Calling GetAllData
 * before SetAllReferences throws on the first null field it touches.
 */
using UnityEngine;
using AppCollection;


public class LionFemaleTa : MonoBehaviour {
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;

	public void GetMainInfo(){
		GlobalInfo.LoadMannequinInfo(1,"Female Lion","lionfemaleta","LionFemaleTa/");
		GlobalInfo.mannequinTags = new string[2]{"quadrupedal","herbivore"};
		GlobalInfo.iap_full_version = "com.mivomex.lionmannequin.fullversion";
		GlobalInfo.CreditInfo("Techarts", "https://www.highend3d.com/3d-model/female-lion-3d-model");
	}
	/// <summary>
	/// Uses all six cached fields, so these are only valid after SetAllReferences. The order
	/// matches the other model classes, with SetRelativeStartPosition run last, after registration.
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
		// The trailing 8 matches the eight AddSkin1 calls below. The material and image prefixes
		// differ from the male rig's only in "female".
		mSkins.InitializeSkin1Creation("Skin","mat_techarts_female_lion_","img_skin_techarts_female_lion_",1,8);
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
		// The second argument is 0.98f here, against 0.5f in the male lion classes. Thirteen clips
		// follow, each given as a pair of strings.
		mAnims.InitializeAnimationCreation(0,0.98f);		
		mAnims.AddAnimation("Walk","Walk");
		mAnims.AddAnimation("Run","Run");
		mAnims.AddAnimation("Roar","Roar");
		mAnims.AddAnimation("PounceAttack","Pounce Attack");
		mAnims.AddAnimation("ClawDownAttack","Claw Down Attack");
		mAnims.AddAnimation("DoubleClawAttack","Double Claw Attack");
		mAnims.AddAnimation("AggressiveIdle","Aggression");
		mAnims.AddAnimation("LayingIdle","Laying Down");
		mAnims.AddAnimation("Sleeping","Sleeping");
		mAnims.AddAnimation("FallToSide","Fall To Side");
		mAnims.AddAnimation("GetUp","Get Up");
		mAnims.AddAnimation("Dazed","Dazed");
		mAnims.AddAnimation("Die","Die");
	}
	private void LoadBones(){
		// Counted from zero, thirteen bones precede Bip01_Spine1 (the pelvis, four tail bones and
		// eight leg bones), so index 13 is "Lower Back". Adding or removing a bone above it shifts
		// that entry.
		mMove.InitializeBonesOriginIndexIs(13);
		mMove.AddBone(0, 0, "Bip01_Pelvis", "Pelvis", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_01", "Tail 1", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_02", "Tail 2", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_03", "Tail 3", 2, 3, 1);
		mMove.AddBone(0, 0, "BN_Tail_04", "Tail 4", 2, 3, 1);
		mMove.AddBone(0, 0, "Bip01_L_Thigh", "Left Thigh", 1, 3, 2);
		mMove.AddBone(1, 0, "Bip01_L_Calf", "Left Knee", 1, 3, 2);
		mMove.AddBone(0,0,"Bip01_L_HorseLink","Left Heel",1,3,2);
		mMove.AddBone(0, 0, "Bip01_L_Foot", "Left Paw", 2, 3, 1);
		mMove.AddBone(0, 0, "Bip01_R_Thigh", "Right Thigh", 1, 3, 2);
		mMove.AddBone(1, 0, "Bip01_R_Calf", "Right Knee", 1, 3, 2);
		mMove.AddBone(0,0,"Bip01_R_HorseLink","Right Heel",1,3,2);
		mMove.AddBone(0, 0, "Bip01_R_Foot", "Right Paw", 2, 3, 1);
		mMove.AddBone(0,0,"Bip01_Spine1","Lower Back",2,3,1);
		mMove.AddBone(0,0,"Bip01_Spine2","Mid Back",2,3,1);
		mMove.AddBone(0,0,"Bip01_Neck","Shoulder Girdle",2,3,1);
		mMove.AddBone(0, 0, "Bip01_L_Clavicle", "Left Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Bip01_L_UpperArm", "Left Shoulder", 1, 3, 2);
		// Only the two forearm calls pass a fourth argument, 2. The other 33 calls use the
		// seven-argument form.
		mMove.AddBone(1, 0, "Bip01_L_Forearm", "Left Elbow", 1, 3, 2, 2);
		mMove.AddBone(0,0,"Bip01_L_Hand","Left Wrist",1,2,3);
		// "Left Paw" is also the label of Bip01_L_Foot above, so labels alone do not identify a
		// bone in this list. The same holds for "Right Paw".
		mMove.AddBone(0, 0, "Bip01_L_Finger0", "Left Paw", 1, 2, 3);
		mMove.AddBone(0, 0, "Bip01_R_Clavicle", "Right Clavicle", 2, 1, 3);
		mMove.AddBone(0, 0, "Bip01_R_UpperArm", "Right Shoulder", 1, 3, 2);
		mMove.AddBone(1, 0, "Bip01_R_Forearm", "Right Elbow", 1, 3, 2, 2);
		mMove.AddBone(0,0,"Bip01_R_Hand","Right Wrist",1,2,3);
		mMove.AddBone(0, 0, "Bip01_R_Finger0", "Right Paw", 1, 2, 3);
		mMove.AddBone(0,0,"Bip01_Neck1","Neck",2,3,1);
		mMove.AddBone(0,0,"Bip01_Head","Head",2,3,1);
		mMove.AddBone(0,0,"BN_Ear_L_01","Left Ear",1,3,2);
		mMove.AddBone(0,0,"BN_Ear_R_01","Right Ear",1,2,3);
		mMove.AddBone(0,0,"BN_Eye_L_01","Left Eye Brow",2,3,1);
		mMove.AddBone(0,0,"BN_Eye_R_01","Right Eye Brow",2,3,1);
		mMove.AddBone(1,0,"BN_Mouth_01","Jaw",2,3,1);
		mMove.AddBone(0,0,"BN_Tongue_01","Tongue",1,3,2);
		mMove.AddBone(0,0,"BN_Tongue_02","Tongue Tip",1,3,2);
	}
	/// <summary>
	/// Mannequin components come from the given object, and the platform and background come from
	/// Camera.main. Both must exist before GetAllData runs.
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
