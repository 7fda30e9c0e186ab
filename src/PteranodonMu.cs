/*
 * Registers the pteranodon model with shared mannequin services. GetMainInfo writes titles, tags,
 * a full-version identifier and a credit into the static GlobalInfo. GetAllData feeds bones,
 * animation clips and two skin lists into the model's ModelMove, ModelAnimator and ModelSkins
 * components, then has the camera's platform and background load and sets lighting and start
 * position. Those components sit in six private fields that only SetAllReferences fills. It
 * therefore has to run before GetAllData or any loader, or the first call through a null field
 * throws; GetMainInfo uses only static state and needs no references.
 */
using UnityEngine;

public class PteranodonMu: MonoBehaviour
{
    /// <summary>
    /// The model's own components; each stays null until SetAllReferences runs, and stays null
    /// afterwards if the object lacks that component.
    /// </summary>
    ModelMove mMove; ModelAnimator mAnims; ModelSkins mSkins; 
    /// <summary>
    /// mPlatform and mBackground come from the main camera rather than the model object; mData is
    /// the model's ModelData.
    /// </summary>
    PlatformControl mPlatform; BackgroundControl mBackground; ModelData mData;

    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Pteranodon","pteranodonmu" ,"PteranodonMu/");
        // Assigning a new array replaces whatever tags an earlier model set instead of adding to
        // them.
        GlobalInfo.mannequinTags=new string[]{"flying","carnivore"};
        // The literal "none" stands where SpinosaurusBa gives a store product identifier for its
        // full version.
        GlobalInfo.iap_full_version="none";
        // Passes the artist credit and a store page link as plain strings.
        GlobalInfo.CreditInfo("Model Artist One","https://assetstore.unity.com/packages/3d/characters/animals/jp-pteranodon-43091?aid=AFFILIATE_ID");
    }

    public void GetAllData()
    {
        // The three local loaders run first, each opening with its own Initialize call; then the
        // camera-side platform and background load, and light and start position come last. Every
        // step goes through a field from SetAllReferences.
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f, 0, 0, 0);
        // All offsets are zero here; SpinosaurusBa's call differs only by 0.2f in the third
        // argument.
        mData.SetRelativeStartPosition(0,0,0,true,0,0,0);
        
    }

    // Load all Skins
    public void LoadSkins()
    {
        
        // The last two arguments agree with the lists below: 2 skin objects with 12 AddSkin1 calls
        // each, one list before NewSkinObject and one after. This loader is public, unlike
        // LoadBones and LoadAnimations, so it can also run outside GetAllData.
        mSkins.InitializeSkin1Creation("Skin", "mat_ptera_", "img_skin_pteranodonmu_",2,12);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        // Numbered entries take a second string as their shown label; the named entries pass one
        // string.
        mSkins.AddSkin1("1" , "Rough A");
        mSkins.AddSkin1("2" , "Rough B");
        mSkins.AddSkin1("3" , "Rough C");
        mSkins.AddSkin1("4" , "Shiny A");
        mSkins.AddSkin1("5" , "Shiny B");
        mSkins.AddSkin1("6" , "Shiny C");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_35");
        mSkins.AddSkin1("common_silhouette");
        // Starts the second skin object. Its 12 entries line up by position with the first list:
        // common_smooth pairs with common_smooth, mannequin with the second common_smooth, the six
        // numbered skins each with eyes, and metallic, gold, toon and silhouette with their common
        // counterparts.
        mSkins.NewSkinObject();
        mSkins.AddSkin1("common_smooth");// object skin
        mSkins.AddSkin1("common_smooth"); //eyes
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("eyes");
        mSkins.AddSkin1("common_metallic");
        mSkins.AddSkin1("common_gold");
        mSkins.AddSkin1("common_toon_35");
        mSkins.AddSkin1("common_silhouette");
               
    }

    // Load animations
    void LoadAnimations()
    {
        // Opens animation registration; each AddAnimation below pairs a clip name in the Ptera|
        // form with the label shown for it.
        mAnims.InitializeAnimationCreation(0,0.031f);
        mAnims.AddAnimation("Ptera|Glide","Glide");
        mAnims.AddAnimation("Ptera|IdleA","Idle");
        mAnims.AddAnimation("Ptera|GlideGrowl","Glide Growl");
        mAnims.AddAnimation("Ptera|IdleB","Call");
        mAnims.AddAnimation("Ptera|idleC","Scratch");
        mAnims.AddAnimation("Ptera|IdleD","Jump");
        mAnims.AddAnimation("Ptera|Strafe","Strafe");
        mAnims.AddAnimation("Ptera|Takeoff","Take Off");
        mAnims.AddAnimation("Ptera|Statio","Fly Stationary");
        mAnims.AddAnimation("Ptera|StatioGrowl","Stationary Growl");
        mAnims.AddAnimation("Ptera|Flight","Fly");
        mAnims.AddAnimation("Ptera|FlyAtk","Fly Attack");
        mAnims.AddAnimation("Ptera|FlightGrowl","Flying Growl");
        mAnims.AddAnimation("Ptera|Fall","Fall");
        mAnims.AddAnimation("Ptera|Landing","Landing");
        mAnims.AddAnimation("Ptera|Walk","Walk");
        mAnims.AddAnimation("Ptera|Run","Run");
        mAnims.AddAnimation("Ptera|EatA","Eat 1");
        mAnims.AddAnimation("Ptera|EatB","Eat 2");
        mAnims.AddAnimation("Ptera|EatC","Eat 3");
        mAnims.AddAnimation("Ptera|ToSleep","Go to Sleep");
        mAnims.AddAnimation("Ptera|Sleep","Sleep");
        mAnims.AddAnimation("Ptera|Die1","Die 1");
        mAnims.AddAnimation("Ptera|Die2","Die 2");
        mAnims.AddAnimation("Ptera|Ptera","Straight Pose");

    }

    //////////////////////////////////////////////Load Model Skeleton/////////////////////////////
    void LoadBones()
    {
        // Set once, before the AddBone sequence.
        mMove.InitializeBonesOriginIndexIs(2);// 0 random, 1, first object, 2 tj charactercontroller       
        
        // Every AddBone passes two small integers, the rig bone name, a shown label and three
        // signed values that are always some arrangement of 1, 2 and 3. A trailing string appears
        // only on calls whose second argument is 1, such as Lower Spine 1 and Spine 1.
        mMove.AddBone(0, 0, "root", "Root", 2, 1, -3);
        mMove.AddBone(0, 1, "low spine0", "Lower Spine 1", -2, -1, -3, "Lower Spine");
        mMove.AddBone(0, 0, "low spine1", "Lower Spine 2", -2, -1, -3);
        mMove.AddBone(0, 0, "pelvis", "Pelvis", -2, -1, -3);

        mMove.AddBone(0, 1, "spine0", "Spine 1", 2, 1, -3, "Spine");
        mMove.AddBone(0, 0, "spine1", "Spine 2", 2, 1, -3);
        mMove.AddBone(0, 0, "spine2", "Spine 3", 2, 1, -3);

        mMove.AddBone(0, 1, "neck0", "Neck 1", 2, 1, -3, "Head & Neck");
        mMove.AddBone(0, 0, "neck1", "Neck 2", 2, 1, -3);
        mMove.AddBone(0, 0, "neck2", "Neck 3", 2, 1, -3);
        mMove.AddBone(0, 0, "neck3", "Neck 4", 2, 1, -3);
        mMove.AddBone(0, 0, "neck4", "Neck 5", 2, 1, -3);
        mMove.AddBone(0, 0, "neck5", "Neck 6", 2, 1, -3);
        mMove.AddBone(0, 0, "neck6", "Neck 7", 2, 1, -3);

       
        mMove.AddBone(0, 0, "head", "Head", -1, 2, -3);
        mMove.AddBone(0, 1, "left eye", "Left Eye", -2, -1, -3);
        mMove.AddBone(0, 1, "right eye", "Right Eye", 2, 1, -3);
        // Jaw and tongue switch the first argument to 1, the value the claws, membranes, knees and
        // toes also use.
        mMove.AddBone(1, 1, "jaw0", "Jaw", 3, 2, -1);
        mMove.AddBone(1, 1, "tongue0", "Tongue Base", 2, 1, -3, "Tongue");
        mMove.AddBone(1, 0, "tongue1", "Tongue Mid", 2, 1, -3);
        mMove.AddBone(1, 0, "tongue2", "Tongue Tip", 2, 1, -3);

        // Left and right wings share labels and values except Wing 5: left passes 3, -1, -2 and
        // right passes -3, 1, -2.
        mMove.AddBone(0, 1, "left wing0", "Left Shoulder", 1, 3, -2, "Left Wing");
        mMove.AddBone(0, 0, "left wing1", "Left Elbow", -1, -3, -2);
        mMove.AddBone(0, 0, "left wing2", "Left Wrist", -1, -3, -2);
        mMove.AddBone(0, 0, "left wing3", "Wing 4", -1, -3, -2);
        mMove.AddBone(0, 0, "left wing4", "Wing 5", 3, -1, -2);
        mMove.AddBone(0, 0, "left wing5", "Wing 6", 1, 3, -2);
        mMove.AddBone(0, 0, "left wing6", "Wing 7", 1, 3, -2);
        mMove.AddBone(0, 0, "left wing7", "Wing 8", 1, 3, -2);

        mMove.AddBone(1, 1, "left finger0", "Claw 1 Base", -1, 2, -3, "Left Claws");
        mMove.AddBone(1, 0, "left finger1", "Claw 1 Mid", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger2", "Claw 1 Tip", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger3", "Claw 2 Base", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger4", "Claw 2 Mid", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger5", "Claw 2 Tip", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger6", "Claw 3 Base", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger7", "Claw 3 Mid", -1, 2, -3);
        mMove.AddBone(1, 0, "left finger8", "Claw 3 Tip", -1, 2, -3);

        mMove.AddBone(1, 1, "left membrane0", "Wingflap 1", 3, -1, -2, "Left Wingflap");
        mMove.AddBone(1, 0, "left membrane1", "Wingflap 2", 3, -1, -2);
        // Wingflap 3 has second argument 1 again but, unlike Wingflap 1, carries no trailing
        // string; the right side repeats this.
        mMove.AddBone(1, 1, "left membrane2", "Wingflap 3", 3, -1, -2);
        mMove.AddBone(1, 0, "left membrane3", "Wingflap 4", 3, -1, -2);

        mMove.AddBone(0, 1, "right wing0", "Right Shoulder", 1, 3, -2, "Right Wing");
        mMove.AddBone(0, 0, "right wing1", "Right Elbow", -1, -3, -2);
        mMove.AddBone(0, 0, "right wing2", "Right Wrist", -1, -3, -2);
        mMove.AddBone(0, 0, "right wing3", "Wing 4", -1, -3, -2);
        mMove.AddBone(0, 0, "right wing4", "Wing 5", -3, 1, -2);
        mMove.AddBone(0, 0, "right wing5", "Wing 6", 1, 3, -2);
        mMove.AddBone(0, 0, "right wing6", "Wing 7", 1, 3, -2);
        mMove.AddBone(0, 0, "right wing7", "Wing 8", 1, 3, -2);

        mMove.AddBone(1, 1, "right finger0", "Claw 1 Base", -1, 2, -3, "Right Claws");
        mMove.AddBone(1, 0, "right finger1", "Claw 1 Mid", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger2", "Claw 1 Tip", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger3", "Claw 2 Base", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger4", "Claw 2 Mid", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger5", "Claw 2 Tip", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger6", "Claw 3 Base", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger7", "Claw 3 Mid", -1, 2, -3);
        mMove.AddBone(1, 0, "right finger8", "Claw 3 Tip", -1, 2, -3);

        mMove.AddBone(1, 1, "right membrane0", "Wingflap 1", 3, -1, -2, "Right Wingflap");
        mMove.AddBone(1, 0, "right membrane1", "Wingflap 2", 3, -1, -2);
        mMove.AddBone(1, 1, "right membrane2", "Wingflap 3", 3, -1, -2);
        mMove.AddBone(1, 0, "right membrane3", "Wingflap 4", 3, -1, -2);

        mMove.AddBone(0, 1, "left hips", "Left Hip", 1, -2, -3, "Left Leg");
        mMove.AddBone(1, 0, "left leg", "Left Knee", 1, -2, -3);
        mMove.AddBone(0, 0, "left foot", "Left Foot", 1, -2, -3);

        // Each foot is split into two tagged runs, toe0 to toe2 under Left Thumb and toe3 to toe11
        // under Left Claws, the same tag the wing finger run uses.
        mMove.AddBone(1, 1, "left toe0", "Toe 1 Base", 1, -2, -3, "Left Thumb");
        mMove.AddBone(1, 0, "left toe1", "Toe 1 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe2", "Toe 1 Tip", 1, -2, -3);
        mMove.AddBone(1, 1, "left toe3", "Toe 2 Base", 1, -2, -3, "Left Claws");
        mMove.AddBone(1, 0, "left toe4", "Toe 2 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe5", "Toe 2 Tip", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe6", "Toe 3 Base", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe7", "Toe 3 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe8", "Toe 3 Tip", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe9", "Toe 4 Base", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe10", "Toe 4 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "left toe11", "Toe 4 Tip", 1, -2, -3);

        mMove.AddBone(0, 1, "right hips", "Right Hip", 1, -2, -3, "Right Leg");
        mMove.AddBone(1, 0, "right leg", "Right Knee", 1, -2, -3);
        mMove.AddBone(0, 0, "right foot", "Right Foot", 1, -2, -3);

        mMove.AddBone(1, 1, "right toe0", "Toe 1 Base", 1, -2, -3, "Right Thumb");
        mMove.AddBone(1, 0, "right toe1", "Toe 1 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe2", "Toe 1 Tip", 1, -2, -3);
        mMove.AddBone(1, 1, "right toe3", "Toe 2 Base", 1, -2, -3, "Right Claws");
        mMove.AddBone(1, 0, "right toe4", "Toe 2 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe5", "Toe 2 Tip", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe6", "Toe 3 Base", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe7", "Toe 3 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe8", "Toe 3 Tip", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe9", "Toe 4 Base", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe10", "Toe 4 Mid", 1, -2, -3);
        mMove.AddBone(1, 0, "right toe11", "Toe 4 Tip", 1, -2, -3);

        // Tail closes the list with two bones.
        mMove.AddBone(0, 1, "tail0", "Tail 1", -2, -1, -3, "Tail");
        mMove.AddBone(0, 0, "tail1", "Tail 2", -2, -1, -3);
    }

    // Get references to Gameobjet components
    public void SetAllReferences(GameObject mann)
    {
        // GetComponent runs on the passed object, so mann must carry ModelMove, ModelAnimator,
        // ModelSkins and ModelData, or the matching field is null.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Camera.main is null when no camera is tagged MainCamera, and then these two lines throw.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
