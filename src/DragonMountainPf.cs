/*
 * Describes one mannequin model, a mountain dragon, and fills a mannequin object with its bones,
 * animation clips and skins. GetMainInfo and LoadTitleInfo write only to static or shared app
 * state, so they can run at any time. GetAllData works through the component handles that
 * SetAllReferences fills, so SetAllReferences must run first with the mannequin object. If it has
 * not run, the handles are still null and the first loader throws a NullReferenceException.
 */
using UnityEngine;

public class DragonMountainPf : MonoBehaviour
{
    /// <summary>
    /// Handles to the working components. The last two come from the main camera and the rest from
    /// the mannequin object. They are assigned only in SetAllReferences, and every private loader
    /// below depends on them.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    /// <summary>
    /// Needs none of the handles above. It writes the catalog entry, tags, purchase identifier and
    /// credit into static GlobalInfo members.
    /// </summary>
    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(1, "Mountain Dragon", "dragonmountainpf", "DragonMountainPf/");
        // The array is replaced on each call, not appended to, so the tags belong to whichever
        // mannequin ran GetMainInfo last.
        GlobalInfo.mannequinTags = new string[2]{ "quadrupedal", "herbivore" };
        GlobalInfo.iap_full_version = "com.mivomex.dragonmannequin.fullversion";
        GlobalInfo.CreditInfo("Protofactor", "https://www.assetstore.unity3d.com/#!/content/459?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Loads the bones, animations and skins onto the mannequin's components first. It then reaches
    /// the two camera components, and last sets the global light and the start position. A
    /// component that SetAllReferences could not find shows up here as a null reference at the
    /// first call that uses it.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        // These two calls go to components found on Camera.main, not on the mannequin object.
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        // The light values go through the static class, so they are not kept on this mannequin's
        // components.
        GlobalInfo.DefaultLightIntensity(1.3f, 0f, 0f, 0f);
        mData.SetRelativeStartPosition(0f, 0f, 0f, true, 0f, 0f, 0f);     
    }

    /// <summary>
    /// Writes the app-wide titles onto the shared AppData.appData instance. Like GetMainInfo it
    /// needs no handles, but it throws if AppData.appData has not been assigned yet.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Dragon Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Dragons for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose a Dragon!";
    }

    /// <summary>
    /// Builds a single skin list. The initializer runs first and the entries are then appended in
    /// the order listed. The last initializer argument, 10, equals the number of AddSkin1 calls
    /// below, so check it when adding or removing a skin. Entries with a second argument carry a
    /// display label and the others pass only a name. The common_ entries are also used by
    /// VelociraptorMu.
    /// </summary>
    void LoadSkins()
    {
        mSkins.InitializeSkin1Creation("Skin", "mat_m_dragon_", "img_skin_dragon_", 1, 10);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("normal", "Normal");
        mSkins.AddSkin1("stone", "Stone");
        mSkins.AddSkin1("golden", "Golden");
        mSkins.AddSkin1("fire", "Fire");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Each call pairs a clip name with the label shown for it. The clip names start with both
    /// lower and upper case letters, for example idleBreathe and FlyStationary, so copy them
    /// exactly as written.
    /// </summary>
    void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("idleBreathe", "Idle");
        mAnims.AddAnimation("idleLookAround", "Look Around");
        mAnims.AddAnimation("walk", "Walk");
        mAnims.AddAnimation("run", "Run");
        mAnims.AddAnimation("takeOffToFlyStationary", "Take Flight");
        mAnims.AddAnimation("FlyStationary", "Fly Stationary");
        mAnims.AddAnimation("FlyStationarySpitFireBall", "Fly Spit Fire");
        mAnims.AddAnimation("FlyStationarySpreadFire", "Fly Spread Fire");
        mAnims.AddAnimation("FlyStationaryToLanding", "Stationary to Landing");
        mAnims.AddAnimation("FlyStationaryToFall", "Stationary to Fall");
        mAnims.AddAnimation("takeOffToGlide", "Take off to Glide");
        mAnims.AddAnimation("glide", "Gliding");
        mAnims.AddAnimation("flyNormal", "Fly");
        mAnims.AddAnimation("glidePosToLanding", "Land");
        mAnims.AddAnimation("bite", "Bite");
        mAnims.AddAnimation("biteGrabThrow", "Bite Throw");
        mAnims.AddAnimation("ClawsAttack2HitComboForward", "Claw Attack");
        mAnims.AddAnimation("spitFireBall", "Spit Fire");
        mAnims.AddAnimation("spreadFire", "Spread Fire");
        mAnims.AddAnimation("turn90Left", "Turn Left");
        mAnims.AddAnimation("turn90Right", "Turn Right");
        mAnims.AddAnimation("death", "Death");
        mAnims.AddAnimation("flyNormalToFall", "Fly to Fall");
        mAnims.AddAnimation("falling", "Falling");
        mAnims.AddAnimation("deathHitTheGround", "Falling Death");
    }

    /// <summary>
    /// Bones are registered in listing order after the initializer. The order runs spine and neck
    /// up to the head, then the jaw, both arms with fingers, both wings, both legs with toes, and
    /// finally the tail. Transform names are unique, and the last three arguments of each call are
    /// always some ordering of 1, 2 and 3.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);
        // Throughout this file the second argument is 0. The first argument is 1 only for the jaw,
        // elbows, fingers, wing elbows, knees, feet and toes.
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Pelvis", "Pelvis", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Spine", "Lower Back", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Spine1", "Mid Back", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Spine2", "Upper Back", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Neck", "Shoulder Girdle", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Neck1", "Neck 1", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Neck2", "Neck 2", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Neck3", "Neck 3", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Neck4", "Neck 4", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Neck5", "Neck 5", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Head", "Head", 2, 3, 1);
        // The transform named Ponytail1 is the one presented as Jaw; only the display label tells
        // the user what it is.
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ Ponytail1", "Jaw", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ L Clavicle", "Left Clavicle", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ L UpperArm", "Left Shoulder", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Forearm", "Left Elbow", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ L Hand", "Left Wrist", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger0", "Left Finger 1a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger01", "Left Finger 1b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger02", "Left Finger 1c", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger1", "Left Finger 2a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger11", "Left Finger 2b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger12", "Left Finger 2c", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger2", "Left Finger 3a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger21", "Left Finger 3b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger22", "Left Finger 3c", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger3", "Left Finger 4a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger31", "Left Finger 4b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Finger32", "Left Finger 4c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ R Clavicle", "Right Clavicle", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ R UpperArm", "Right Shoulder", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Forearm", "Right Elbow", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ R Hand", "Right Wrist", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger0", "Right Finger 1a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger01", "Right Finger 1b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger02", "Right Finger 1c", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger1", "Right Finger 2a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger11", "Right Finger 2b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger12", "Right Finger 2c", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger2", "Right Finger 3a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger21", "Right Finger 3b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger22", "Right Finger 3c", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger3", "Right Finger 4a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger31", "Right Finger 4b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Finger32", "Right Finger 4c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_ARM", "Left Wing Shoulder", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_WING_L_FOREARM", "Left Wing Elbow", 1, 3, 2);
        // Both wing hands use the order 2, 1, 3, unlike the 1, 3, 2 of the wing bones around them.
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_HAND", "Left Wing Hand", 2, 1, 3);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_A_1", "Left Wing Thumb 1a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_A_2", "Left Wing Thumb 1b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_B_1", "Left Wing Finger 1a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_B_2", "Left Wing Finger 1b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_B_3", "Left Wing Finger 1c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_C_1", "Left Wing Finger 2a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_C_2", "Left Wing Finger 2b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_C_3", "Left Wing Finger 2c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_D_1", "Left Wing Finger 3a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_D_2", "Left Wing Finger 3b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_L_FINGER_D_3", "Left Wing Finger 3c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_ARM", "Right Wing Shoulder", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_WING_R_FOREARM", "Right Wing Elbow", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_HAND", "Right Wing Hand", 2, 1, 3);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_A_1", "Right Wing Thumb 1a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_A_2", "Right Wing Thumb 1b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_B_1", "Right Wing Finger 1a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_B_2", "Right Wing Finger 1b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_B_3", "Right Wing Finger 1c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_C_1", "Right Wing Finger 2a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_C_2", "Right Wing Finger 2b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_C_3", "Right Wing Finger 2c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_D_1", "Right Wing Finger 3a", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_D_2", "Right Wing Finger 3b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_WING_R_FINGER_D_3", "Right Wing Finger 3c", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ L Thigh", "Left Thigh", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Calf", "Left Knee", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ L HorseLink", "Left Ankle", 1, 3, 2);
        // Both feet use 2, 3, 1, the same as the spine and tail, rather than the 1, 3, 2 of the
        // rest of the leg.
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Foot", "Left Foot", 2, 3, 1);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Toe1", "Left Thumb a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Toe11", "Left Thumb b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Toe0", "Left Fingers a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ L Toe01", "Left Fingers b", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ R Thigh", "Right Thigh", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Calf", "Right Knee", 1, 3, 2);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ R HorseLink", "Right Ankle", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Foot", "Right Foot", 2, 3, 1);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Toe1", "Right Thumb a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Toe11", "Right Thumb b", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Toe0", "Right Fingers a", 1, 3, 2);
        mMove.AddBone(1, 0, "MOUNTAIN_DRAGON_ R Toe01", "Right Fingers b", 1, 3, 2);
        // The tail chain runs from Tail to Tail13. The last bone is labeled Tail Tip instead of
        // carrying a number.
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail", "Tail Base", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail1", "Tail 1", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail2", "Tail 2", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail3", "Tail 3", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail4", "Tail 4", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail5", "Tail 5", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail6", "Tail 6", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail7", "Tail 7", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail8", "Tail 8", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail9", "Tail 9", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail10", "Tail 10", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail11", "Tail 11", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail12", "Tail 12", 2, 3, 1);
        mMove.AddBone(0, 0, "MOUNTAIN_DRAGON_ Tail13", "Tail Tip", 2, 3, 1);
    }

    /// <summary>
    /// Must be called with the mannequin object before GetAllData. GetComponent returns null when a
    /// component is absent. Camera.main is null when no enabled camera is tagged MainCamera, and
    /// then the two camera lookups throw right here. The camera is read only once, so a later
    /// camera change is not picked up until this method runs again.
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
}
