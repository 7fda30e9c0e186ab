/*
 * Describes the Bactrian camel mannequin in the same shape as the bear. GetMainInfo and
 * LoadTitleInfo set static GlobalInfo and AppData values, and SetAllReferences caches components
 * from the model and the main camera. GetAllData then uses those components to register bones,
 * animations and skins and to load the desert platform and background. SetAllReferences must run
 * before GetAllData, since every field GetAllData touches is null until then.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamelBactrian4T : MonoBehaviour
{

    public void GetMainInfo()
    {

        GlobalInfo.LoadMannequinInfo(1, "Bactrian Camel", "camelbactrian4t", "CamelBactrian4T/");
        // Two tags are passed here, where the bear passes a one-element array.
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.camelmannequin.fullversion";

        GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/camel-bundle-2-pcs-24272?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Follows the bear's sequence: bones, animations, skins, then scene setup with the desert
    /// variants. Every call goes through a cached field. It throws a NullReferenceException if
    /// SetAllReferences was not called first or found no matching component.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();

        this.mPlatform.LoadDesert();
        this.mBackground.LoadDesert();
        GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
        this.mData.SetRelativeStartPosition(0f, 0, 0f, true, 0f, 0f, 0f);
    }

    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Camel Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Camel for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Camel!";
    }

    void LoadSkins()
    {
        // The final argument, 14, equals the number of AddSkin1 calls below, so changing the list
        // means changing this count too.
        mSkins.InitializeSkin1Creation("Skin", "mat_bactrian_", "img_thumb_skin_bactrian_", 1, 14);

        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");

        // The eight species skins come as two sets of four (normal, wet, toon and unlit), numbered
        // 1 and 2, each with a caption.
        mSkins.AddSkin1("normal1", "Normal");
        mSkins.AddSkin1("wet1", "Wet");
        mSkins.AddSkin1("toon1", "Toon");
        mSkins.AddSkin1("unlit1", "Unlit");
        mSkins.AddSkin1("normal2", "Normal 2");
        mSkins.AddSkin1("wet2", "Wet 2");
        mSkins.AddSkin1("toon2", "Toon 2");
        mSkins.AddSkin1("unlit2", "Unlit 2");

        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_10");
        mSkins.AddSkin1("common_silhouette");
    }

    void LoadAnimations()
    {
        // Registers 19 animations. Only Stand Up, Fight Idle and Bind Pose pass a non-empty second
        // argument.
        mAnims.InitializeAnimationCreation(0, 0.364f);

        mAnims.AddAnimation("Idle", "");
        mAnims.AddAnimation("Walk", "");
        mAnims.AddAnimation("Run", "");
        mAnims.AddAnimation("Lie Down", "");
        mAnims.AddAnimation("Rest Lying", "");
        mAnims.AddAnimation("Stand Up", "Stand up");
        mAnims.AddAnimation("Start Eating", "");
        mAnims.AddAnimation("Eating", "");
        mAnims.AddAnimation("End Eating", "");
        mAnims.AddAnimation("Fight Idle", "Aggression");
        mAnims.AddAnimation("Attack Bite", "");
        mAnims.AddAnimation("Attack Head", "");
        mAnims.AddAnimation("Attack Leg", "");
        mAnims.AddAnimation("Hit Left", "");
        mAnims.AddAnimation("Hit Right", "");
        mAnims.AddAnimation("Hit Front", "");
        mAnims.AddAnimation("Hit Back", "");
        mAnims.AddAnimation("Death", "");

        mAnims.AddAnimation("Bind Pose", "Straight Pose");
    }

    void LoadBones()
    {
        // Registers 31 camel bones. The first argument is 1 only on the two hind knees and the two
        // front elbows; every other bone passes 0.
        mMove.InitializeBonesOriginIndexIs(2);
     //                                    Instances, 	Name, 				Caption, 	Up, Str, Rt

        mMove.AddBone(0, 0, "Cammel_Rig03_ROOTSHJnt", "Bactrian Camel", 2, 1, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_Spine_01SHJnt", "Spine Lower", 2, 1, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_Spine_02SHJnt", "Spine Mid", 2, 1, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_Spine_TopSHJnt", "Shoulder Girdle", 2, 1, 3);
        // The neck and head joints pass 3, 2, 1 in the last three positions, the jaw passes 3, 1,
        // 2, and the spine and humps pass 2, 1, 3.
        mMove.AddBone(0, 0, "Cammel_Rig03_Neck_01SHJnt", "Neck 1", 3, 2, 1);
        mMove.AddBone(0, 0, "Cammel_Rig03_Neck_02SHJnt", "Neck 2", 3, 2, 1);
        mMove.AddBone(0, 0, "Cammel_Rig03_Neck_TopSHJnt", "Head", 3, 2, 1);
        mMove.AddBone(0, 0, "Cammel_Rig03_Head_JawSHJnt", "Jaw", 3, 1, 2);
        mMove.AddBone(0, 0, "hump1", "Hump 1", 2, 1, 3);
        mMove.AddBone(0, 0, "hump2", "Hump 2", 2, 1, 3);

        // Leg joints pass 1, 2, 3, except the clavicles, which pass 2, 1, 3 like the spine.
        mMove.AddBone(0, 0, "Cammel_Rig03_l_HindLeg_HipSHJnt", "Left Hip", 1, 2, 3);
        mMove.AddBone(1, 0, "Cammel_Rig03_l_HindLeg_Knee1SHJnt", "Left Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_l_HindLeg_Knee2SHJnt", "Left Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_l_HindLeg_AnkleSHJnt", "Left Toes", 1, 2, 3);

        mMove.AddBone(0, 0, "Cammel_Rig03_r_HindLeg_HipSHJnt", "Right Hip", 1, 2, 3);
        mMove.AddBone(1, 0, "Cammel_Rig03_r_HindLeg_Knee1SHJnt", "Right Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_r_HindLeg_Knee2SHJnt", "Right Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_r_HindLeg_AnkleSHJnt", "Right Toes", 1, 2, 3);

        mMove.AddBone(0, 0, "Cammel_Rig03_l_Clavicle_01_01SHJnt", "Left Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_l_FrontLeg_HipSHJnt", "Left Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "Cammel_Rig03_l_FrontLeg_KneeSHJnt", "Left Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_l_FrontLeg_AnkleSHJnt", "Left Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_l_FrontLeg_BallSHJnt", "Left Foot", 1, 2, 3);

        mMove.AddBone(0, 0, "Cammel_Rig03_r_Clavicle_01_01SHJnt", "Right Clavicle", 2, 1, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_r_FrontLeg_HipSHJnt", "Right Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "Cammel_Rig03_r_FrontLeg_KneeSHJnt", "Right Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_r_FrontLeg_AnkleSHJnt", "Right Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "Cammel_Rig03_r_FrontLeg_BallSHJnt", "Right Foot", 1, 2, 3);


        // Tail joints use 2, 3, 1, an ordering no other camel bone uses.
        mMove.AddBone(0, 0, "Cammel_Rig03_Tail_01_01SHJnt", "Tail Base", 2, 3, 1);
        mMove.AddBone(0, 0, "Cammel_Rig03_Tail_01_02SHJnt", "Tail Mid", 2, 3, 1);
        mMove.AddBone(0, 0, "Cammel_Rig03_Tail_01_03SHJnt", "Tail Tip", 2, 3, 1);
    }

    /// <summary>
    /// Uses the same lookups as the bear. A missing component leaves its field null, while a
    /// missing main camera makes the last two lookups throw here.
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

    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;

    PlatformControl mPlatform;
    BackgroundControl mBackground;

    ModelData mData;
}
