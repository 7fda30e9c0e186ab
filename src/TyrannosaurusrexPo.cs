/*
 * Describes a second Tyrannosaurus rex mannequin, with its own asset folder, bone names, animation
 * list and skin set. GetMainInfo and LoadTitleInfo write static identity and title text.
 * GetAllData loads bones, animations and skins into the mannequin's components, then calls
 * LoadDinosaur on the camera's platform and background controls. SetAllReferences has to run
 * before GetAllData or LoadSkins, since both dereference the fields it assigns. The registration
 * lists are plain call sequences, so the components receive entries in exactly the order written.
 */
using UnityEngine;

public class TyrannosaurusrexPo : MonoBehaviour
{
    /// <summary>
    /// The mannequin-side components come from the object passed to SetAllReferences, and the
    /// platform and background controls come from the main camera.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;


	private ModelData mData;

    /// <summary>
    /// Uses only static members, so it does not depend on SetAllReferences. Unlike
    /// TyrannosaurusrexMu, the full-version field gets a store product identifier string rather
    /// than "none".
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Tyrannosaurus rex", "tyrannosaurusrexpo","TyrannosaurusrexPo/");
        GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };
        GlobalInfo.iap_full_version = "com.mivomex.trexmannequin.fullversion";
        GlobalInfo.CreditInfo("Asset Studio Two", "https://www.assetstore.unity3d.com/#!/content/79392?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Runs the same sequence as TyrannosaurusrexMu.GetAllData. Every step dereferences a cached
    /// field and throws NullReferenceException if SetAllReferences has not run or a component was
    /// missing. After the mannequin-side loads, LoadDinosaur runs on the platform and background,
    /// the light intensity is set to 1.3, and ModelData receives the start position.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f);
		mData.SetRelativeStartPosition(0,0,0,true,0,0,0);


    }
    /// <summary>
    /// The last two arguments, 1 and 11, match the list below: a single group of eleven AddSkin1
    /// calls and no NewSkinObject. Four entries pass a second label string; the rest pass only the
    /// key.
    /// </summary>
    public void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_trexpo_", "img_skin_trexpo_", 1, 11);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("yellow", "Tan");
        mSkins.AddSkin1("dark", "Dark");
        mSkins.AddSkin1("red", "Red");
        mSkins.AddSkin1("green", "Green");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
		mSkins.AddSkin1("common_toon_20");
        mSkins.AddSkin1("common_silhouette");

        
    }

    /// <summary>
    /// InitializeAnimationCreation gets the same 0 and 0.031f as in TyrannosaurusrexMu. Then 23
    /// AddAnimation calls follow, each pairing an unprefixed string with a display label.
    /// </summary>
    void LoadAnimations()
    {
			mAnims.InitializeAnimationCreation (0, 0.031f);
			mAnims.AddAnimation ("Idle", "Stand");
            mAnims.AddAnimation("Walk", "Walk");
            mAnims.AddAnimation("Run", "Run");
            mAnims.AddAnimation("IdleRoar", "Roar");
            mAnims.AddAnimation("LongRoar", "Long Roar");
            mAnims.AddAnimation("AttackA", "Attack 1");
            mAnims.AddAnimation("AttackB", "Attack 2");
            mAnims.AddAnimation("Eat", "Eat");
            mAnims.AddAnimation("WalkArchL", "Walk Left");
            mAnims.AddAnimation("WalkArchR", "Walk Right");
            mAnims.AddAnimation("RunArchL", "Run Left");
            mAnims.AddAnimation("RunArchR", "Run Right");
            mAnims.AddAnimation("Turn90L", "Turn Left");
            mAnims.AddAnimation("Turn90R", "Turn Right");
            mAnims.AddAnimation("180L", "Turn Left 2");
            mAnims.AddAnimation("180R", "Turn Right 2");
            mAnims.AddAnimation("LookLeft", "Look Left");
            mAnims.AddAnimation("LookRight", "Look Right");
            mAnims.AddAnimation("LookUp", "Look Up");
            mAnims.AddAnimation("LookDown", "Look Down");
            mAnims.AddAnimation("HitA", "Get Hit A");
            mAnims.AddAnimation("HitB", "Get Hit B");
            mAnims.AddAnimation("DeathA", "Death");






    }

    /// <summary>
    /// Registration starts with InitializeBonesOriginIndexIs(3), where TyrannosaurusrexMu passes 2.
    /// The root call passes 0 and 0 and no group label, while Hips passes 1 without a label.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(3);
		mMove.AddBone(0, 0, "H_TRex_Spine_Root_C", "Pelvis", 2, 1, 3);
		mMove.AddBone(0, 1, "B_TRex_Spine_00", "Hips", 2, 3, 1);
		mMove.AddBone(0, 1, "B_TRex_Spine_01", "Lower Back", 2, 3, 1, "Spine");
		mMove.AddBone(0, 0, "B_TRex_Spine_02", "Mid Back", 2, 3, 1);
		mMove.AddBone(0, 1, "B_TRex_Spine_03", "Neck 1", 2, 3, 1, "Head & Neck");
		mMove.AddBone(0, 0, "B_TRex_Spine_04", "Neck 2", 2, 3, 1);
		mMove.AddBone(0, 0, "B_TRex_Spine_05", "Neck 3", 2, 3, 1);
		mMove.AddBone(0, 0, "B_TRex_Head_C", "Head", -1, 2, -3);
		mMove.AddBone(1, 1, "B_TRex_Jaw_C", "Jaw", -1, 3, 2);
		mMove.AddBone(0, 1, "B_TRex_Tongue_01_C", "Tongue Back", -2, -1, -3, "Tongue");
		mMove.AddBone(0, 0, "B_TRex_Tongue_02_C", "Tongue Mid", -2, -1, -3);
		mMove.AddBone(0, 0, "B_TRex_Tongue_03_C", "Tongue Tip", -2, -1, -3);
		mMove.AddBone(0, 1, "B_TRex_Eye_L", "Left Eye", 3, 1, 2);
		mMove.AddBone(1, 1, "B_TRex_Eyelid_Inf_L", "Left Lower Eye Lid", 1, 2, 3);
		mMove.AddBone(1, 1, "B_TRex_Eyelid_Sup_L", "Left Upper Eye Lid", 1, -2, 3);
		mMove.AddBone(0, 1, "B_TRex_Eye_R", "Right Eye", 1, 3, 2);
		mMove.AddBone(1, 1, "B_TRex_Eyelid_Inf_R", "Right Lower Eye Lid", -1, -2, 3);
		mMove.AddBone(1, 1, "B_TRex_Eyelid_Sup_R", "Right Upper Eye Lid", -1, -2, 3);
        // Most right-side arm and leg calls below negate the first and third values of their left
        // counterparts. For example, Left Clavicle (1, -2, -3) becomes Right Clavicle (-1, -2, 3),
        // and Left Thigh (1, 2, 3) becomes Right Thigh (-1, 2, -3).
        mMove.AddBone(0, 1, "B_TRex_Shoulder_L", "Left Clavicle", 1, -2, -3, "Left Arm");
		mMove.AddBone(0, 0, "B_TRex_Arm_L", "Left Shoulder", 1, 2, 3);
		mMove.AddBone(1, 0, "B_TRex_ForeArm_L", "Left Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "B_TRex_Wrist_L", "Left Wrist", 1, 2, 3);
		mMove.AddBone(0, 0, "B_TRex_Hand_L", "Left Knuckle", 1, 2, 3);
		mMove.AddBone(1, 1, "B_TRex_Finger_01_L", "Left Finger 1", 1, 2, 3, "Left Claws");
		mMove.AddBone(1, 0, "B_TRex_Finger_02_L", "Left Finger 2", 1, 2, 3);
		mMove.AddBone(0, 1, "B_TRex_Shoulder_R", "Right Clavicle", -1, -2, 3, "Right Arm");
		mMove.AddBone(0, 0, "B_TRex_Arm_R", "Right Shoulder", -1, 2, -3);
		mMove.AddBone(1, 0, "B_TRex_ForeArm_R", "Right Elbow", -1, 2, -3);
        mMove.AddBone(0, 0, "B_TRex_Wrist_R", "Right Wrist", -1, 2, -3);
		mMove.AddBone(1, 0, "B_TRex_Hand_R", "Right Knuckle", -1, 2, -3);
		mMove.AddBone(1, 1, "B_TRex_Finger_01_R", "Right Finger 1", -1, 2, -3, "Right Claws");
		mMove.AddBone(1, 0, "B_TRex_Finger_02_R", "Right Finger 2", -1, 2, -3);
		mMove.AddBone(0, 1, "B_TRex_Thigh_L", "Left Thigh", 1, 2, 3, "Left Leg");
		mMove.AddBone(1, 0, "B_TRex_Calf_L", "Left Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "B_TRex_Foot_L", "Left Ankle", 1, 2, 3);
		// The foot ball call passes 1, 0 and still carries a group label. The right foot's
		// matching call repeats the same value triple (-1, 3, 2) rather than negating it.
		mMove.AddBone(1, 0, "B_NonSkinned_Foot_L", "Left Toes", -1, 3, 2, "Left Foot Ball");
		mMove.AddBone(1, 1, "B_TRex_Toe_Mid_02_L", "Middle Toe", 1, 3, -2);
		// The group labels "Inner Toe" and "Outer Toe" are passed again for the right foot below,
		// so label text repeats across sides.
		mMove.AddBone(1, 1, "B_TRex_Toe_Int_01_L", "Right Toe", 1, 3, -2, "Inner Toe");
		mMove.AddBone(1, 0, "B_TRex_Toe_Int_02_L", "Right Toe Tip", 1, 3, -2);
		mMove.AddBone(1, 1, "B_TRex_Toe_Ext_01_L", "Left Toe", 1, 3, -2, "Outer Toe");
		mMove.AddBone(1, 0, "B_TRex_Toe_Ext_02_L", "Left Toe Tip", 1, 3, -2);
		mMove.AddBone(0, 1, "B_TRex_Thigh_R", "Right Thigh", -1, 2, -3, "Right Leg");
		mMove.AddBone(1, 0, "B_TRex_Calf_R", "Right Knee", -1, 2, -3);
        mMove.AddBone(0, 0, "B_TRex_Foot_R", "Right Ankle", -1, 2, -3);
		mMove.AddBone(1, 0, "B_TRex_Toe_Mid_01_R", "Right Toes", -1, 3, 2, "Right Foot Ball");
		mMove.AddBone(1, 1, "B_TRex_Toe_Mid_02_R", "Middle Toe", -1, 3, 2);
		mMove.AddBone(1, 1, "B_TRex_Toe_Int_01_R", "Left Toe", -1, 3, 2, "Inner Toe");
		mMove.AddBone(1, 0, "B_TRex_Toe_Int_02_R", "Left Toe Tip", -1, 3, 2);
		mMove.AddBone(1, 1, "B_TRex_Toe_Ext_01_R", "Right Toe", -1, 3, 2, "Outer Toe");
		mMove.AddBone(1, 0, "B_TRex_Toe_Ext_02_R", "Right Toe Tip", -1, 3, 2);
		// The tail base bone uses "Tail Base" as both its display string and its group label. The
		// six tail calls split into two groups of three.
		mMove.AddBone(0, 1, "B_TRex_Tail_00", "Tail Base", 2, -3, -1, "Tail Base");
		mMove.AddBone(0, 0, "B_TRex_Tail_01", "Tail 1", 2, -3, -1);
		mMove.AddBone(0, 0, "B_TRex_Tail_02", "Tail 2", 2, -3, -1);
		mMove.AddBone(0, 1, "B_TRex_Tail_03", "Tail 3", 2, -3, -1, "Tail End");
		mMove.AddBone(0, 0, "B_TRex_Tail_04", "Tail 4", 2, -3, -1);
		mMove.AddBone(0, 0, "B_TRex_Tail_05", "Tail Tip", 2, -3, -1);




    }
	/// <summary>
	/// Sets three display strings on the shared AppData.appData object and reads no instance field,
	/// so it does not depend on SetAllReferences.
	/// </summary>
	public void LoadTitleInfo()
	{
		AppData.appData.appTitle = "T-Rex Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D T-Rex for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose an T-Rex!";
	}
	/// <summary>
	/// Must run before GetAllData or LoadSkins. Camera.main is null when no camera is tagged
	/// MainCamera, and each GetComponent yields null when the component is absent.
	/// </summary>
	public void SetAllReferences(GameObject mann)
	{
		mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}
}
