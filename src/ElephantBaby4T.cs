/*
 * Configures the baby elephant mannequin by writing data into shared components. GetMainInfo and
 * LoadTitleInfo use no fields; they only write to the static GlobalInfo and AppData.
 * SetAllReferences caches the model's move, animator, skin and data components plus the main
 * camera's platform and background controls. GetAllData feeds bones, animations and skins into
 * those cached components, picks the Africa scene and sets light and start position. It therefore
 * depends on SetAllReferences having run first. The setup otherwise mirrors ElephantAfrican4T; the
 * differences are one fewer trunk bone, different ear and tail triples, and a reordered animation
 * list without the leg attack.
 */
using UnityEngine;

public class ElephantBaby4T : MonoBehaviour
{
    //MOVES
    private ModelMove mMove;
    private ModelAnimator mAnims;
    private ModelSkins mSkins;

    //BACKGROUND AND PLATFORM
    private PlatformControl mPlatform;
    private BackgroundControl mBackground;

    //DATA
    private ModelData mData;

    //STARTING DATA
    public void GetMainInfo()
    {
        // The third argument is the lower-case class name and the fourth is the class name plus a
        // slash, the same pattern the other mannequin classes follow.
        GlobalInfo.LoadMannequinInfo(1, "Baby Elephant", "elephantbaby4t", "ElephantBaby4T/");

        // Assigns a fresh array, replacing any tags left by the previously loaded mannequin
        // instead of adding to them.
        GlobalInfo.mannequinTags = new string[] { "quadrupedal", "herbivore" };

        // This is the same id ElephantAfrican4T writes, so the two elephants share one
        // full-version id.
        GlobalInfo.iap_full_version = "com.mivomex.elephantmannequin.fullversion";

        // Passes the author name and a store page link for the credits.
        GlobalInfo.CreditInfo("4Toon Studios", "https://assetstore.unity.com/packages/3d/african-animal-baby-elephant-full-version-99125?aid=AFFILIATE_ID");
    }

    public void GetAllData()
    {
        // Bones, animations and skins all go through components cached by SetAllReferences. The
        // Africa platform, background and light calls that follow act on the camera and on global
        // state, so they affect the whole scene.
        LoadBones();
        LoadAnimations();
        LoadSkins();

        //AFRICAN PLATFORM
        mPlatform.LoadAfrica();

        //BACKGROUND
        mBackground.LoadAfrica();

        //Ajust Shadow and Light for the mannequins
        GlobalInfo.DefaultLightIntensity(1.3f);

        //READJUST MANNEQUIN POSITION TO START AT MIDDLE - NEGATIVE values means adjust local position
        mData.SetRelativeStartPosition(0f, 0f, 0f);
    }

    /// <summary>
    /// Writes the same three app-wide strings as ElephantAfrican4T, so switching between the two
    /// elephants leaves the titles unchanged.
    /// </summary>
    public void LoadTitleInfo()
    {
        AppData.appData.appTitle = "Elephant Mannequin";
        AppData.appData.appSubTitle = "Adjustable 3D Elephants for Artists.";
        AppData.appData.appSelectMannequinTitle = "Choose an Elephant!";
    }

    //Configs Skins
    void LoadSkins()
    {
        //FIRST SKIN
        mSkins.InitializeSkin1Creation("Skin", "mat_baby_elephant_", "img_thumb_baby_elephant_", 1, 9);

        // Nine AddSkin1 calls follow, matching the 9 passed as the last argument above. Counting
        // from zero, "wet" is at 3 and common_silhouette at 8; adding or removing a skin without
        // changing that 9 breaks the match.
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Normal");
        mSkins.AddSkin1("wet", "Wet");
        mSkins.AddSkin1("pink", "Pink");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_3");
        mSkins.AddSkin1("common_silhouette");
    }

    //Configure the Animations
    void LoadAnimations()
    {
        //anims
        mAnims.InitializeAnimationCreation(0, 0.0001f);

        // Unlike ElephantAfrican4T, the first arguments carry no "// " or "loop" prefix. Bind Pose
        // comes first here, so Static Pose is at position 0 instead of 25, and positions differ
        // between the two elephant classes.
        mAnims.AddAnimation("Bind Pose", "Static Pose");
        mAnims.AddAnimation("Idle", "Enjoy Life");
        mAnims.AddAnimation("Walk", "Walk");
        mAnims.AddAnimation("Run", "Run");
        mAnims.AddAnimation("Turn Left", "Turn Left");
        mAnims.AddAnimation("Turn Right", "Turn Right");
        mAnims.AddAnimation("Strafe Left", "Strafe Left");
        mAnims.AddAnimation("Strafe Right", "Strafe Right");
        mAnims.AddAnimation("Swimming", "Swim");
        // Twenty-nine entries in total; there is no "Attack Left" entry, and the Hit entries come
        // before Run Attack and the two deaths, unlike the African order.
        mAnims.AddAnimation("Dousing with water", "Dousing with Water");

        // Lines below continue the same list; the blank line does not start a new group in the
        // call sequence, and positions keep counting from 10.
        mAnims.AddAnimation("Start Idle", "Raise Trunk");
        mAnims.AddAnimation("Idle Trumpet", "Sound Trumpet");
        mAnims.AddAnimation("Eating", "Eat");
        mAnims.AddAnimation("Lie Down", "Lay Down");
        mAnims.AddAnimation("Rest", "Rest");
        mAnims.AddAnimation("Sleep", "Sleep");
        mAnims.AddAnimation("Wake UP", "Wake Up");
        mAnims.AddAnimation("Attack", "Attack");
        mAnims.AddAnimation("Attack Back", "Attack Back");
        mAnims.AddAnimation("Fight", "Fight 1");
        mAnims.AddAnimation("Fight Idle", "Fight 2");
        mAnims.AddAnimation("Fight Idle01", "Fight 3");
        mAnims.AddAnimation("Hit Front", "Trunk Down");
        mAnims.AddAnimation("Hit Left", "Trunk Left");
        mAnims.AddAnimation("Hit Right", "Trunk Right");
        mAnims.AddAnimation("Hit Back", "Trunk Forward");
        mAnims.AddAnimation("Run Attack", "Run Attack");
        mAnims.AddAnimation("Death 01", "Death 1");
        // Death is the last entry, at position 28 counting from zero.
        mAnims.AddAnimation("Death", "Death 2");
    }

    //Config Bones
    void LoadBones()
    {
        //BONES---------
        mMove.InitializeBonesOriginIndexIs(2);

        // Forty bones are registered. Each call's last three arguments are a permutation of 1, 2
        // and 3, and the first argument is 1 only on the four lower-leg bones.
        mMove.AddBone(0, 0, "spine1_hiResSpine1", "Spine 1", 2, 1, 3);

        mMove.AddBone(0, 0, "spine1_hiResSpine2", "Spine 2", 2, 1, 3);

        mMove.AddBone(0, 0, "spine1_hiResSpine3", "Spine 3", 2, 1, 3);

        mMove.AddBone(0, 0, "spine1_hiResSpine4", "Spine 4", 2, 1, 3);
        mMove.AddBone(0, 0, "spine1_hiResSpine5", "Spine 5", 2, 1, 3);

        mMove.AddBone(0, 0, "head1_neck", "Neck", 2, 1, 3);
        // Head uses 3, 2, 1 where the spine and neck use 2, 1, 3; the jaw further down uses 3, 1,
        // 2.
        mMove.AddBone(0, 0, "head1_head", "Head", 3, 2, 1);

        // Eight trunk bones, ending at proboscis08; ElephantAfrican4T registers a ninth.
        mMove.AddBone(0, 0, "proboscis01", "Trunk 1", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis02", "Trunk 2", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis03", "Trunk 3", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis04", "Trunk 4", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis05", "Trunk 5", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis06", "Trunk 6", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis07", "Trunk 7", 2, 1, 3);
        mMove.AddBone(0, 0, "proboscis08", "Trunk 8", 2, 1, 3);
        mMove.AddBone(0, 0, "jaw", "Jaw", 3, 1, 2);

        // Ears pass 1, 2, 3 here, while ElephantAfrican4T passes 1, 3, 2 for the same bone names.
        mMove.AddBone(0, 0, "LeftEar01", "Left Ear", 1, 2, 3);
        mMove.AddBone(0, 0, "LeftEar02", "Left Ear Tip", 1, 2, 3);
        mMove.AddBone(0, 0, "RrightEar01", "Right Ear", 1, 2, 3);
        mMove.AddBone(0, 0, "RrightEar02", "Right Ear Tip", 1, 2, 3);

        mMove.AddBone(0, 0, "leftLeg1_LoResUpperLeg", "Left Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "leftLeg1_LoResLowerLeg", "Left Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "leftLeg1_LoResFoot", "Left Wrist", 1, 2, 3);
        mMove.AddBone(0, 0, "leftLeg1_LoResToe", "Left Toes", 1, 2, 3);

        mMove.AddBone(0, 0, "rightLeg1_LoResUpperLeg", "Shoulder", 1, 2, 3);
        mMove.AddBone(1, 0, "rightLeg1_LoResLowerLeg", "Elbow", 1, 2, 3);
        mMove.AddBone(0, 0, "rightLeg1_LoResFoot", "Wrist", 1, 2, 3);
        mMove.AddBone(0, 0, "rightLeg1_LoResToe", "Toes", 1, 2, 3);

        // Hips comes after both front legs, at position 28 by call order, one lower than in
        // ElephantAfrican4T because of the missing trunk bone.
        mMove.AddBone(0, 0, "spine1_hiResHips", "Hips", 1, 2, 3);

        mMove.AddBone(0, 0, "leftLeg2_LoResUpperLeg", "Left Thigh", 1, 2, 3);
        mMove.AddBone(1, 0, "leftLeg2_LoResLowerLeg", "Left Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "leftLeg2_LoResFoot", "Left Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "leftLeg2_LoResToe", "Left Toes", 1, 2, 3);

        mMove.AddBone(0, 0, "rightLeg2_LoResUpperLeg", "Right Thigh", 1, 2, 3);
        mMove.AddBone(1, 0, "rightLeg2_LoResLowerLeg", "Right Knee", 1, 2, 3);
        mMove.AddBone(0, 0, "rightLeg2_LoResFoot", "Right Ankle", 1, 2, 3);
        mMove.AddBone(0, 0, "rightLeg2_LoResToe", "Right Toes", 1, 2, 3);

        // All three tail bones pass 1, 2, 3, whereas ElephantAfrican4T gives its first two tail
        // bones 2, 1, 3.
        mMove.AddBone(0, 0, "tail1_Joint1", "Tail 1", 1, 2, 3);
        mMove.AddBone(0, 0, "tail1_Joint2", "Tail 2", 1, 2, 3);
        mMove.AddBone(0, 0, "tail1_Joint3", "Tail Tip", 1, 2, 3);
    }

    //------------ GET COMMON SCRIPTS / MANETQUIN TOGGLE SCRIPTS---
    public void SetAllReferences(GameObject mann)
    {
        // Unity's GetComponent returns null when the model lacks a component, so a missing one
        // fails later in GetAllData, not here.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();

        mData = mann.GetComponent<ModelData>();

        // Camera.main locates the camera tagged MainCamera. The platform and background controls
        // live there, not on the model, and are shared across mannequins.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
