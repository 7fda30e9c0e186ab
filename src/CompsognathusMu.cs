/*
 * Registers a small bipedal mannequin with shared global, model and camera components. GetMainInfo
 * stores its identity, tags and credit in GlobalInfo and needs no instance state. SetAllReferences
 * finds the movement, animation, skin and data components on the mannequin and two controls on the
 * main camera. GetAllData then uses them all, loading bones, clips and skins before the platform,
 * background, light and start position. Calling GetAllData before SetAllReferences throws on the
 * first null field.
 */
using UnityEngine;

public class CompsognathusMu : MonoBehaviour
{
    /// <summary>
    /// Null until SetAllReferences finds these components on the mannequin.
    /// </summary>
    ModelMove mMove;
    ModelAnimator mAnims;
    ModelSkins mSkins;

    /// <summary>
    /// Unlike the model-side components, these two come from Camera.main.
    /// </summary>
    PlatformControl mPlatform;
    BackgroundControl mBackground;
    ModelData mData;

    /// <summary>
    /// Works on static GlobalInfo only. The tags assignment discards any previous array.
    /// </summary>
    public void GetMainInfo()
    {
        // The folder path keeps the class name and a trailing slash, alongside a lowercase
        // identifier.
        GlobalInfo.LoadMannequinInfo(2, "Compsognathus", "compsognathusmu", "CompsognathusMu/");

        GlobalInfo.mannequinTags = new string[] { "bipedal", "carnivore" };

        GlobalInfo.iap_full_version = "none";
        GlobalInfo.CreditInfo("Sample Studio", "https://assetstore.unity.com/packages/3d/characters/animals/jp-compsognathus-45319?aid=YOUR_AFFILIATE_ID");
    }

    /// <summary>
    /// Loaders run first, because the camera-side controls and the start position follow them in
    /// this fixed order.
    /// </summary>
    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity();
        mData.SetRelativeStartPosition();
    }

    /// <summary>
    /// Two groups of 12 keys, matching the 2 and 12 passed to the initializer, with NewSkinObject
    /// marking where the second group begins. Matching positions pair up across the groups. This
    /// model uses common_toon_9 at position 11 in both groups, where the other mannequins shown use
    /// common_toon_60, so that key is set per model rather than shared.
    /// </summary>
    public void LoadSkins()
    {
        // The two prefixes are specific to this model. Numbered keys come with labels, and the
        // other keys come without.
        mSkins.InitializeSkin1Creation("Skin", "mat_comp_", "img_skin_compsognathusmu_", 2, 12);
        mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("mannequin");
        mSkins.AddSkin1("1", "Rough A"); mSkins.AddSkin1("2", "Rough B"); mSkins.AddSkin1("3", "Rough C"); mSkins.AddSkin1("4", "Shiny A"); mSkins.AddSkin1("5", "Shiny B"); mSkins.AddSkin1("6", "Shiny C");
        mSkins.AddSkin1("metallic"); mSkins.AddSkin1("gold"); mSkins.AddSkin1("common_toon_9"); mSkins.AddSkin1("common_silhouette");

        // Positions 3 to 8 of this group are eyes, opposite the six numbered skins of the first
        // group.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth"); mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes"); mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("common_metallic"); mSkins.AddSkin1("common_gold"); mSkins.AddSkin1("common_toon_9"); mSkins.AddSkin1("common_silhouette");
    }

    /// <summary>
    /// Thirty clips, each an identifier with the model name before a bar and then a label. The jump
    /// appears as separate start, in-air and land clips, and the running jump has its own start and
    /// land. Labels are independent of the identifiers: Die- is Get Up and GroundIdle is Dazed.
    /// </summary>
    void LoadAnimations()
    {
        mAnims.InitializeAnimationCreation(0, 0.031f);
        mAnims.AddAnimation("Comp|IdleA", "Idle");
        mAnims.AddAnimation("Comp|Walk", "Walk");
        mAnims.AddAnimation("Comp|Run", "Run");
        mAnims.AddAnimation("Comp|RunGrowl", "Run Growl");
        mAnims.AddAnimation("Comp|Strafe", "Strafe");
        mAnims.AddAnimation("Comp|IdleJumpStart", "Start Jump");
        mAnims.AddAnimation("Comp|JumpIdle", "In Air");
        mAnims.AddAnimation("Comp|IdleJumpEnd", "Land Jump");
        mAnims.AddAnimation("Comp|RunJumpStart", "Running Jump");
        mAnims.AddAnimation("Comp|RunJumpEnd", "Running Jump Land");
        mAnims.AddAnimation("Comp|IdleB", "Look Around");
        mAnims.AddAnimation("Comp|IdleC", "Roll On Back");
        mAnims.AddAnimation("Comp|IdleD", "Threaten");
        mAnims.AddAnimation("Comp|IdleE", "Call");
        mAnims.AddAnimation("Comp|GroundIdle", "Dazed");
        mAnims.AddAnimation("Comp|IdleAtk1", "Attack 1");
        mAnims.AddAnimation("Comp|IdleAtk2", "Attack 2");
        mAnims.AddAnimation("Comp|IdleAtk3", "Attack 3");
        mAnims.AddAnimation("Comp|RunAtk1", "Run Attack 1");
        mAnims.AddAnimation("Comp|RunAtk2", "Run Attack 2");
        mAnims.AddAnimation("Comp|GroundAtk", "Ground Attack");
        mAnims.AddAnimation("Comp|JumpAtk", "Jump Attack");
        mAnims.AddAnimation("Comp|EatA", "Eat 1");
        mAnims.AddAnimation("Comp|EatB", "Eat 2");
        mAnims.AddAnimation("Comp|EatC", "Eat 3");
        mAnims.AddAnimation("Comp|ToSleep", "Go to Sleep");
        mAnims.AddAnimation("Comp|Sleep", "Sleeping");
        mAnims.AddAnimation("Comp|Die", "Die 1");
        mAnims.AddAnimation("Comp|Die-", "Get Up");
        mAnims.AddAnimation("Comp|Comp", "Straight Pose");
    }

    /// <summary>
    /// Every call passes two 0-or-1 flags, name, label and a triple using 1, 2 and 3 once each with
    /// signs. The optional last argument, a group name, appears only where the second flag is 1.
    /// </summary>
    void LoadBones()
    {
        mMove.InitializeBonesOriginIndexIs(2);
        mMove.AddBone(0, 0, "root", "Root", 2, 1, -3);
        mMove.AddBone(0, 1, "pelvis", "Pelvis", -2, -1, -3);
        mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 3", 2, 1, -3);
        mMove.AddBone(0, 0, "spine3", "Spine 4", 2, 1, -3);
        mMove.AddBone(0, 0, "spine4", "Spine 5", 2, 1, -3);
        mMove.AddBone(0, 0, "spine5", "Spine 6", 2, 1, -3);
        mMove.AddBone(0, 1, "neck0", "Neck 1", 2, 1, -3, "Neck & Head");
        mMove.AddBone(0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone(0, 0, "neck3", "Neck 4", 2, 1, -3);
        mMove.AddBone(0, 0, "head", "Head", 1, -2, -3);
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, 3, -1);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        mMove.AddBone(1, 1, "jaw0", "Jaw", 3, 1, 2);
        mMove.AddBone(1, 1, "tongue0", "Tongue 1", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue 2", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue 3", 2, 1, -3);
        mMove.AddBone(0, 1, "left arm0", "Left Shoulder", 3, -2, 1, "Left Arm");
        mMove.AddBone(1, 0, "left arm1", "Left Elbow", 3, -2, 1);
        mMove.AddBone(0, 0, "left hand", "Left Hand", 3, -2, 1);
        // Claws form their own group per hand, with finger3 labelled Fingers and finger4 labelled
        // Claws, and both set the first flag.
        mMove.AddBone(1, 1, "left finger3", "Fingers", 3, -2, 1, "Claws");
        mMove.AddBone(1, 0, "left finger4", "Claws", 3, 2, -1);
        mMove.AddBone(0, 1, "right arm0", "Right Shoulder", 3, 2, -1, "Right Arm");
        mMove.AddBone(1, 0, "right arm1", "Right Elbow", 3, 2, -1);
        mMove.AddBone(0, 0, "right hand", "Right Hand", 3, 2, -1);
        mMove.AddBone(1, 1, "right finger3", "Fingers", 3, 2, -1, "Claws");
        mMove.AddBone(1, 0, "right finger4", "Claws", 3, 2, -1);
        // Each leg group runs from the hip through the toe tips, and every entry from the knee
        // down except the ankle sets the first flag. The Foot Ball entry then opens a nested Toes
        // group.
        mMove.AddBone(0, 1, "left leg0", "Left Hip", 3, -2, 1, "Left Leg");
        mMove.AddBone(1, 0, "left leg1", "Left Knee", 3, -2, 1);
        mMove.AddBone(0, 0, "left foot0", "Left Ankle", 3, -2, 1);
        mMove.AddBone(1, 0, "left foot1", "Left Foot", 3, -2, 1);
        mMove.AddBone(1, 1, "left foot2", "Foot Ball", -1, 2, -3, "Toes");
        mMove.AddBone(1, 0, "left toe0", "Toes", -1, 2, -3);
        mMove.AddBone(1, 0, "left toe1", "Toe Tips", -1, 2, -3);
        mMove.AddBone(0, 1, "right leg0", "Right Hip", 3, 2, -1, "Right Leg");
        mMove.AddBone(1, 0, "right leg1", "Right Knee", 3, 2, -1);
        mMove.AddBone(0, 0, "right foot0", "Right Ankle", 3, 2, -1);
        mMove.AddBone(1, 0, "right foot1", "Right Foot", 3, 2, -1);
        mMove.AddBone(1, 1, "right foot2", "Foot Ball", -1, 2, -3, "Toes");
        mMove.AddBone(1, 0, "right toe0", "Toes", -1, 2, -3);
        mMove.AddBone(1, 0, "right toe1", "Toe Tips", -1, 2, -3);
        // The tail splits into Tail Base, tail0 to tail4, and Tail End, tail5 to tail8.
        mMove.AddBone(0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail Base");
        mMove.AddBone(0, 0, "tail1", "Tail 2", -2, -1, -3);
        mMove.AddBone(0, 0, "tail2", "Tail 3", -2, -1, -3);
        mMove.AddBone(0, 0, "tail3", "Tail 4", -2, -1, -3);
        mMove.AddBone(0, 0, "tail4", "Tail 5", -2, -1, -3);
        mMove.AddBone(0, 1, "tail5", "Tail 6", -2, -1, -3, "Tail End");
        mMove.AddBone(0, 0, "tail6", "Tail 7", -2, -1, -3);
        mMove.AddBone(0, 0, "tail7", "Tail 8", -2, -1, -3);
        mMove.AddBone(0, 0, "tail8", "Tail 9", -2, -1, -3);
    }

    /// <summary>
    /// Missing components leave their fields null without an error here, so the error appears later
    /// when GetAllData uses them. A null Camera.main throws on the camera lines.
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
