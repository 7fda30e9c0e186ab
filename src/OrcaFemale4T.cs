/*
 * Registers a female orca model with the mannequin setup. GetMainInfo writes its title, tags,
 * purchase id and credit into the static GlobalInfo and uses no fields, so it can run at any time.
 * GetAllData fills the model's own components with 25 bones, 37 animations and 10 skins, then
 * switches the camera's platform and background to their ocean setup and sets the light and start
 * offset. SetAllReferences must run before GetAllData, because GetAllData calls through fields
 * that stay null until then.
 */
using UnityEngine;

public class OrcaFemale4T : MonoBehaviour
{
    /// <summary>
    /// Component handles cached by SetAllReferences; all six are null until it runs, and every Load
    /// method below dereferences them without a check.
    /// </summary>
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;
    private ModelData mData;

    /// <summary>
    /// Writes only static GlobalInfo state, so each call overwrites whatever the previously loaded
    /// model left there.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(1, "Female Orca", "orcafemale4t", "OrcaFemale4T/");
        // A new array replaces the previous tag list instead of adding to it.
        GlobalInfo.mannequinTags = new string[] { "aquatic", "carnivore" };
        GlobalInfo.iap_full_version = "com.mivomex.orcamannequin.fullversion";
        GlobalInfo.CreditInfo("Example Studios", "https://assetstore.unity.com/packages/3d/characters/animal-killer-whale-full-version-112832?aid=AFFILIATE_ID");
    }

    /// <summary>
    /// Model components are filled first (bones, then animations, then skins), then the two
    /// camera-side controls, with the start offset last.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        // Platform and background are separate components on the main camera, so each needs its
        // own LoadOcean call.
        mPlatform.LoadOcean();
        mBackground.LoadOcean();
        GlobalInfo.DefaultLightIntensity(1.3f);
        // The three offsets go straight through; the turtle models pass all zeros here, while this
        // model uses a nonzero first and second value.
        mData.SetRelativeStartPosition(-0.7f,  0.8312761f, 0.0f);
    }

    void LoadSkins()
    {

        // Skin creation is initialized before any AddSkin1 call; the ten AddSkin1 calls below
        // equal the 10 passed as the last argument.
        mSkins.InitializeSkin1Creation("Skin", "mat_femaleorca_", "img_skin_femaleorca_", 1, 10);

        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        // Entries given a second argument pass a display string with the key; the others pass the
        // key alone.
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("albedo", "Color Only");
        mSkins.AddSkin1("toon", "Toon");
        mSkins.AddSkin1("unlit", "Unlit");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {

        // Setup runs before the 37 AddAnimation entries; both turtle files pass 0.5f here instead
        // of 0.1f.
        mAnims.InitializeAnimationCreation(0, 0.1f);
        mAnims.AddAnimation("Swimming 01", "Floating");
        mAnims.AddAnimation("Swimming", "Swimming");
        // Many entries, like this one, pass an empty string as the second argument, while others
        // pass a separate label.
        mAnims.AddAnimation("Turn Left", "");
        mAnims.AddAnimation("Turn Right", "");
        mAnims.AddAnimation("Swimming Look", "Floating Look Right");
        mAnims.AddAnimation("Swimming Up", "");
        mAnims.AddAnimation("Swimming Down", "");
        mAnims.AddAnimation("Swimming Rising", "Swimming Spin");
        mAnims.AddAnimation("Swimming Diving", "Diving Spin");
        mAnims.AddAnimation("Swimming On Back", "");
        mAnims.AddAnimation("Jumping", "");
        mAnims.AddAnimation("Jumping High", "");
        mAnims.AddAnimation("Strafe Left", "");
        mAnims.AddAnimation("Strafe Right", "");
        mAnims.AddAnimation("Swimming With Jumping", "Swimming and Jumping");
        mAnims.AddAnimation("Sault On The Back", "Back Flip");
        mAnims.AddAnimation("Sault On The Front", "Front Flip");
        mAnims.AddAnimation("Swimming Vertical", "Vertical Swimming");
        mAnims.AddAnimation("Eating Vertical", "Vertical Eating");
        mAnims.AddAnimation("Swimming Back Vertical", "Vertical Backwards");
        mAnims.AddAnimation("Turn Left90 Vertical", "Vertical Turn Left");
        mAnims.AddAnimation("Turn Left360 Vertical", "Vertical Turn Left Fast");
        mAnims.AddAnimation("Turn Right90 Vertical", "Vertical Turn Right");
        mAnims.AddAnimation("Turn Right360 Vertical", "Vertical Turn Right Fast");
        mAnims.AddAnimation("Fight Idle", "");
        mAnims.AddAnimation("Attack Front Head", "");
        mAnims.AddAnimation("Attack Left", "");
        mAnims.AddAnimation("Attack Right", "");
        mAnims.AddAnimation("Attack Down", "");
        mAnims.AddAnimation("Hit", "");
        mAnims.AddAnimation("Hit Front", "");
        mAnims.AddAnimation("Hit Left", "");
        mAnims.AddAnimation("Hit Right", "");
        mAnims.AddAnimation("Death", "");
        mAnims.AddAnimation("Death01", "Death 2");
        mAnims.AddAnimation("Death Drifting", "");
        mAnims.AddAnimation("Bind Pose", "");
    }


    void LoadBones()
    {
        // The index is set before any bone exists; counting the AddBone calls below from zero,
        // entry 15 is "Spine 5", so inserting or removing entries above it changes which bone sits
        // at 15.
        mMove.InitializeBonesOriginIndexIs(15);
        // Each call ends with three integers that form an ordering of 1, 2 and 3; the jaw entry is
        // the only one here with a negated value.
        mMove.AddBone(0f, 0.0f, "Delphin_ROOTSHJnt", "Orca", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Neck_01SHJnt", "Neck 1", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Neck_02SHJnt", "Neck 2", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Neck_TopSHJnt", "Head", 1, 3, 2);
        // This is the only entry in the list whose first argument is nonzero, and the only one
        // whose middle trailing value is negative (-3).
        mMove.AddBone(1f, 0.0f, "Delphin_Head_JawSHJnt", "Jaw", 1, -3, 2);
        mMove.AddBone(0f, 0.0f, "Delphin_l_Front_Fin_01_01SHJnt", "Left Flipper Base", 1, 3, 2);
        mMove.AddBone(0f, 0.0f, "Delphin_l_Front_Fin_01_02SHJnt", "Left Flipper Mid", 1, 2, 3);
        mMove.AddBone(0f, 0.0f, "Delphin_l_Front_Fin_01_03SHJnt", "Left Flipper Tip", 1, 2, 3);
        mMove.AddBone(0f, 0.0f, "Delphin_r_Front_Fin_01_01SHJnt", "Right Flipper Base", 1, 3, 2);
        mMove.AddBone(0f, 0.0f, "Delphin_r_Front_Fin_01_02SHJnt", "Right Flipper Mid", 1, 2, 3);
        mMove.AddBone(0f, 0.0f, "Delphin_r_Front_Fin_01_03SHJnt", "Right Flipper Tip", 1, 2, 3);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_01SHJnt", "Spine 1", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_02SHJnt", "Spine 2", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_03SHJnt", "Spine 3", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_04SHJnt", "Spine 4", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_05SHJnt", "Spine 5", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_06SHJnt", "Tail 1", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_07SHJnt", "Tail 2", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_08SHJnt", "Tail 3", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_09SHJnt", "Tail 4", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_10SHJnt", "Tail 5", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_11SHJnt", "Tail 6", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_12SHJnt", "Tail 7", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_13SHJnt", "Tail 8", 2, 3, 1);
        mMove.AddBone(0f, 0.0f, "Delphin_Tail_01_14SHJnt", "Tail End", 1, 3, 2);
    }

    /// <summary>
    /// Caches four components from the given object and two from Camera.main; GetComponent returns
    /// null for any component the object lacks, and GetAllData would then throw on first use.
    /// </summary>
    public void SetAllReferences(GameObject mann)
    {
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Camera.main finds the camera tagged MainCamera; if none exists it is null and these two
        // lines throw.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }

}
