/*
 * Configures one of three horse breeds, chosen by an integer 0, 1 or 2, on top of bones and
 * animations shared by all three. SetAllReferences caches the model's components and the main
 * camera's platform and background controls, and it must run before GetAllData. GetMainInfo and
 * GetAllData each take the breed number. The first picks the name strings and writes global
 * defaults, and the second picks which body skin list to build.
 */
using UnityEngine;

public class HorsesMA : MonoBehaviour
{
    /// <summary>
    /// Null until SetAllReferences assigns them. Every one is used by GetAllData or the skin
    /// loaders it calls.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    public void GetMainInfo(int _horseType)
    {
        // A value outside 0 to 2 matches none of these tests, so LoadMannequinInfo is not called
        // at all. The tags, purchase id, skin defaults and credit below are still written.
        if (_horseType == 0) { GlobalInfo.LoadMannequinInfo(1, "Arabian","horsearabianma","HorseArabianMA/"); }
        if (_horseType == 1) { GlobalInfo.LoadMannequinInfo(1, "Thoroughbred", "horsethoroughbredma", "HorseThoroughbredMA/"); }
        if (_horseType == 2) { GlobalInfo.LoadMannequinInfo(1, "Clydesdale", "horseclydesdalema", "HorseClydesdaleMA/"); }

        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.horsemannequin.fullversion";
        // Among these setups only the horse assigns default_skin_option_1 and _2, and it does so
        // for every breed.
        GlobalInfo.default_skin_option_1 = 3;
        GlobalInfo.default_skin_option_2 = 0;
        GlobalInfo.CreditInfo("MalberS Animations", "https://www.assetstore.unity3d.com/#!/content/79902?aid=YOUR_AFFILIATE_ID");
    }

    public void GetAllData(int _horseType)
    {
        LoadBones();
        LoadAnimations();

        // This test differs from GetMainInfo. Any value other than 0 or 1 lands in the else
        // branch, so 2, and also 5 or -1, load the Clydesdale list.
        if (_horseType == 0 || _horseType == 1) { LoadSkinsArabianThoroughbred(); } //arabian or thoroughbred
        else { LoadSkinsClydesdale(); } //clydesdale

        // Horse platform and background sets, taken from the main camera's controls.
        mPlatform.LoadHorse();
        mBackground.LoadHorse();
        GlobalInfo.DefaultLightIntensity(1.3f);
        // The gorilla and hippo pass zeros here, but the horse start placement uses 0.57 and 0.03
        // in the first two slots. The boolean and the last three values match theirs.
        mData.SetRelativeStartPosition(0.57f, 0.03f, 0, true, 0, 0, 0);
    }

    public void LoadTitleInfo()
    {
        // Shared titles, so the last setup to call this decides them.
        AppData.appData.appTitle = "Horse Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Horses for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Horse!";
    }

    /// <summary>
    /// This loader is public, unlike the bone and animation loaders, so other classes can call it.
    /// Arabian and Thoroughbred share this "mat_horse2_" list.
    /// </summary>
    public void LoadSkinsArabianThoroughbred()
    {
        // Eleven keys follow. Here "common_toon_3" comes second, while the Clydesdale list places
        // it near the end.
        mSkins.InitializeSkin1Creation("Skin", "mat_horse2_", "img_skin_horse2_", 1, 14);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("mannequin");
        // The coat colours carry labels. "palomino" appears only in this list, and "toon_brown"
        // only in the Clydesdale and hair lists.
        mSkins.AddSkin1("brown", "Brown");
        mSkins.AddSkin1("light_brown", "Light Brown");
        mSkins.AddSkin1("palomino", "Palomino");
        mSkins.AddSkin1("white", "White");
        mSkins.AddSkin1("black", "Black");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_silhouette");
        LoadHorseHair();
    }

    /// <summary>
    /// Also public. It builds the Clydesdale body list with the "mat_clydesdale_" and
    /// "img_skin_clydesdale_" prefixes, and its eleven keys include "toon_brown" in place of
    /// "palomino".
    /// </summary>
    public void LoadSkinsClydesdale()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_clydesdale_", "img_skin_clydesdale_", 1, 11);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("black", "Black");
        mSkins.AddSkin1("brown", "Brown");
        mSkins.AddSkin1("light_brown", "Light Brown");
        mSkins.AddSkin1("toon_brown", "Toon Brown");
        mSkins.AddSkin1("white", "White");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
        LoadHorseHair();
    }

    /// <summary>
    /// Called at the end of both body-skin loaders, so every breed shares one mane and tail
    /// material list with the "mat_horsehair_" prefix, as the second skin option.
    /// </summary>
    public void LoadHorseHair()
    {
        // Uses the Skin2 methods, so these keys go to a list separate from the body list built
        // just before. The hair keys include "grey" and "blonde", which no body list here uses.
        mSkins.InitializeSkin2Creation("Skin", "mat_horsehair_", "img_skin_horsehair_", 1, 14);
        mSkins.AddSkin2("common_smooth");
        mSkins.AddSkin2("common_toon_3");
        mSkins.AddSkin2("mannequin");
        mSkins.AddSkin2("grey", "Grey");
        mSkins.AddSkin2("black", "Black");
        mSkins.AddSkin2("blonde", "Blonde");
        mSkins.AddSkin2("brown", "Brown");
        mSkins.AddSkin2("toon_brown", "Toon Brown");
        mSkins.AddSkin2("blackandwhite");
        mSkins.AddSkin2("gold");
        mSkins.AddSkin2("common_silhouette");
    }

    void LoadAnimations()
    {
        // Thirty-eight clips, the longest list in these setups.
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Walking", "Walking");
        mAnims.AddAnimation("Walking Left", "Walking Left");
        mAnims.AddAnimation("Walking Right", "Walking Right");
        mAnims.AddAnimation("Trotting", "Trotting");
        mAnims.AddAnimation("Trotting Left", "Trotting Left");
        mAnims.AddAnimation("Trotting Right", "Trotting Right");
        mAnims.AddAnimation("Trotting Jump", "Trotting Jump");
        mAnims.AddAnimation("Cantering", "Cantering");
        mAnims.AddAnimation("Cantering Left", "Cantering Left");
        mAnims.AddAnimation("Cantering Right", "Cantering Right");
        mAnims.AddAnimation("Galloping", "Galloping");
        mAnims.AddAnimation("Galloping Left", "Galloping Left");
        mAnims.AddAnimation("Galloping Right", "Galloping Right");
        mAnims.AddAnimation("Galloping Jump", "Galloping Jump");
        mAnims.AddAnimation("Galloping Stop", "Galloping Stop");
        mAnims.AddAnimation("Sprinting", "Sprinting");
        mAnims.AddAnimation("Sprinting Left", "Sprinting Left");
        mAnims.AddAnimation("Sprinting Right", "Sprinting Right");
        mAnims.AddAnimation("Sprinting Jump", "Sprinting Jump");
        mAnims.AddAnimation("Falling Recover", "Falling Recover");
        mAnims.AddAnimation("Swimming", "Swimming");
        // Several first strings use different wording from their second, such as "WalkBack" with
        // "Walking Backwards". The pairing comes only from these calls.
        mAnims.AddAnimation("WalkingDown", "Walking Downhill");
        mAnims.AddAnimation("Idle Decline", "Standing Incline");
        mAnims.AddAnimation("WalkingUp", "Walking Uphill");
        mAnims.AddAnimation("Idle Incline", "Standing Decline");
        mAnims.AddAnimation("WalkBack", "Walking Backwards");
        mAnims.AddAnimation("Idle01", "Standing");
        mAnims.AddAnimation("Idle02 HeadShake", "Stand Head Shake");
        mAnims.AddAnimation("Idle03 Look", "Stand Look Around");
        mAnims.AddAnimation("Idle04 Step", "Stand Stamp");
        mAnims.AddAnimation("Neigh", "Rearing Neigh");
        mAnims.AddAnimation("Sleep Enter", "Go to Sleep");
        mAnims.AddAnimation("Sleep Idle", "Sleeping");
        mAnims.AddAnimation("Eating", "Eating");
        mAnims.AddAnimation("Attack Back Legs", "Back Legs Buck");
        mAnims.AddAnimation("Attack Back Leg", "Back Leg Kick");
        mAnims.AddAnimation("Attack Front Legs", "Front Leg Attack");
        mAnims.AddAnimation("Death", "Death");
    }

    void LoadBones()
    {
        // The origin index is 1 here, and the pelvis is again the first bone added.
        mMove.InitializeBonesOriginIndexIs(1);
        // Most names have a space after "Horsi_", but the ear and jaw entries do not, so copy each
        // string exactly as it stands.
        mMove.AddBone(0, 0, "Horsi_ Pelvis", "Pelvis", 2, 3, 1);
        mMove.AddBone(0, 0, "Horsi_ Spine1", "Back", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_ Spine2", "Shoulder Girdle", 2, 3, 1);
        mMove.AddBone(0, 0, "Horsi_ Neck1", "Neck", 2, 3, 1);
        mMove.AddBone(0, 0, "Horsi_ Head", "Head", 2, 3, 1);
        mMove.AddBone(0, 0, "Horsi_Ear L", "Left Ear", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_Ear R", "Right Ear", 1, 3, 2);
        // The jaw passes a fourth trailing number, 3, which no other AddBone call in these setups
        // has.
        mMove.AddBone(1, 0, "Horsi_Jaw", "Jaw", 1, 3, 2, 3);
        
        // The front legs run Shoulder, Elbow, Knee, Foot. Knee and Foot take first argument 1. The
        // clavicle uses ordering 1, 2, 3 and the others use 1, 3, 2.
        mMove.AddBone(0, 0, "Horsi_ L Clavicle", "Left Shoulder", 1, 2, 3);
        mMove.AddBone(0, 0, "Horsi_ L UpperArm", "Left Elbow", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ L Forearm", "Left Knee", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ L Hand", "Left Foot", 1, 3, 2);

        mMove.AddBone(0, 0, "Horsi_ R Clavicle", "Right Shoulder", 1, 2, 3);
        mMove.AddBone(0, 0, "Horsi_ R UpperArm", "Right Elbow", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ R Forearm", "Right Knee", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ R Hand", "Right Foot", 1, 3, 2);  

        // The hind legs run Hip, Stifle, Hock, Foot. Hock and Foot take first argument 1, and only
        // the foot switches to 2, 3, 1.
        mMove.AddBone(0, 0, "Horsi_ L Thigh", "Left Hip", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_ L Calf", "Left Stifle", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ L HorseLink", "Left Hock", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ L Foot", "Left Foot", 2, 3, 1);

        mMove.AddBone(0, 0, "Horsi_ R Thigh", "Right Hip", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_ R Calf", "Right Stifle", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ R HorseLink", "Right Hock", 1, 3, 2);
        mMove.AddBone(1, 0, "Horsi_ R Foot", "Right Foot", 2, 3, 1);

        // Four tail joints close the list, each with first argument 0 and ordering 1, 3, 2.
        mMove.AddBone(0, 0, "Horsi_ Tail", "Tail", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_ Tail1", "Tail 1", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_ Tail2", "Tail 2", 1, 3, 2);
        mMove.AddBone(0, 0, "Horsi_ Tail3", "Tail 3", 1, 3, 2);
    }

    public void SetAllReferences(GameObject mann)
    {
        // GetComponent yields null for a missing component, and the error then appears inside
        // GetAllData.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Camera.main is the first enabled camera tagged MainCamera, so both controls must sit on
        // that camera.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }

}
