/*
 * Registers the spinosaurus model through the same steps as PteranodonMu. GetMainInfo sets static
 * GlobalInfo data. GetAllData registers bones, animation clips and a single skin list on the
 * model's components, then loads the camera's platform and background. SetAllReferences fills the
 * six private fields and has to run before GetAllData or any loader. LoadTitleInfo writes the
 * app's title strings into the shared AppData.appData object and needs no references.
 */
using UnityEngine;

public class SpinosaurusBa: MonoBehaviour
{
    ModelMove mMove; ModelAnimator mAnims; ModelSkins mSkins; 
    PlatformControl mPlatform; BackgroundControl mBackground; ModelData mData;

    public void GetMainInfo()
    {
        GlobalInfo.LoadMannequinInfo(2, "Spinosaurus","spinosaurusba" ,"SpinosaurusBa/");
        // Four tags where PteranodonMu sets two; the new array replaces any earlier one.
        GlobalInfo.mannequinTags=new string[]{"bipedal","quadrupedal","aquatic","carnivore"};
        // A store product identifier where PteranodonMu passes "none".
        GlobalInfo.iap_full_version="com.mivomex.spinosaurusmannequin.fullversion";
        GlobalInfo.CreditInfo("Model Artist Two","https://assetstore.unity.com/packages/3d/characters/animals/spinosaurus-29029?aid=AFFILIATE_ID");
    }

    public void GetAllData()
    {
        LoadBones();
        LoadAnimations();
        LoadSkins();
        mPlatform.LoadDinosaur();
        mBackground.LoadDinosaur();
        GlobalInfo.DefaultLightIntensity(1.3f, 0, 0, 0);
        // Only the 0.2f third argument differs from PteranodonMu's call.
        mData.SetRelativeStartPosition(0,0,0.2f,true,0,0,0);
        
    }

    // Load all Skins
    public void LoadSkins()
    {
        
        // One skin object with 14 entries, matching the 1 and 14 passed here; with no
        // NewSkinObject call, every entry below goes to that one object.
        mSkins.InitializeSkin1Creation("Skin", "mat_spino_", "img_skin_spinosaurusba_",1,14);
        mSkins.AddSkin1("common_smooth");
        mSkins.AddSkin1("mannequin");
        // The seven numbered skins carry shown labels; named ones pass one string.
        mSkins.AddSkin1("1" , "Normal Green Blue");
        mSkins.AddSkin1("2" , "Normal Red");
        mSkins.AddSkin1("3" , "Normal Green");
        mSkins.AddSkin1("4" , "Turqoise");
        mSkins.AddSkin1("5" , "Green");
        mSkins.AddSkin1("6" , "Red");
        mSkins.AddSkin1("7" , "Purple");
        mSkins.AddSkin1("blackandwhite");
        mSkins.AddSkin1("metallic");
        mSkins.AddSkin1("gold");
        mSkins.AddSkin1("common_toon_20");
        mSkins.AddSkin1("common_silhouette");
               
    }

    // Load animations
    void LoadAnimations()
    {
        // Same starting values as PteranodonMu; the clip names below carry no prefix, each paired
        // with its shown label.
        mAnims.InitializeAnimationCreation(0,0.031f);
        mAnims.AddAnimation("idle","Idle");
        mAnims.AddAnimation("idleLookLeft","Idle Look Left");
        mAnims.AddAnimation("idleLookRight","Idle Look Right");
        mAnims.AddAnimation("roar1","Roaring 1");
        mAnims.AddAnimation("roar2","Roaring 2");
        mAnims.AddAnimation("threatning","Threaten");
        mAnims.AddAnimation("eat","Eat");
        mAnims.AddAnimation("walk","Walk");
        mAnims.AddAnimation("run","Run");
        mAnims.AddAnimation("turnLeft","Turn Left");
        mAnims.AddAnimation("turnRight","Turn Right");
        mAnims.AddAnimation("headPush","Head Swipe");
        mAnims.AddAnimation("attackHigh1","High Attack 1");
        mAnims.AddAnimation("attackHigh2","High Attack 2");
        mAnims.AddAnimation("attackLow1","Low Attack 1");
        mAnims.AddAnimation("attackLow2","Low Attack 2");
        mAnims.AddAnimation("hitChest","Hit Chest");
        mAnims.AddAnimation("hitHead","Hit Head");
        mAnims.AddAnimation("stun","Stunned");
        mAnims.AddAnimation("die1","Death 1");
        mAnims.AddAnimation("die2","Death 2");
    }

    //////////////////////////////////////////////Load Model Skeleton/////////////////////////////
    void LoadBones()
    {
        // Origin mode 1 here against 2 in PteranodonMu; set once before the bones.
        mMove.InitializeBonesOriginIndexIs(1);// 0 random, 1, first object, 2 tj charactercontroller

        mMove.AddBone(0, 0, "hip","Pelvis",1,-3,2);
        // Second argument 1 without a trailing string; the first tagged run begins at neck1.
        mMove.AddBone(0, 1, "spine2","Spine",-1,3,2);
        mMove.AddBone(0, 0, "spine3","Shoulder Girdle",2,3,1);

        mMove.AddBone(0, 1, "neck1","Neck Base",2,3,1,"Head & Neck");
        mMove.AddBone(0, 0, "neck2","Neck",2,1,-3);

        mMove.AddBone(0, 0, "head","Head",3,1,2);
        mMove.AddBone(1, 1, "jaw","Jaw",-1,3,2);
        mMove.AddBone(0, 1, "tongue1","Tongue Base",2,3,1,"Tongue");
        mMove.AddBone(0, 0, "tongue2","Tongue 1",2,3,1);
        mMove.AddBone(0, 0, "tonguet3","Tongue 2",2,3,1);
        mMove.AddBone(0, 0, "tongue4","Tongue 3",2,3,1);
        mMove.AddBone(0, 0, "tongue5","Tongue Tip",2,3,1);

        mMove.AddBone(0, 1, "left_eye","Left Eye",2,3,1);
        mMove.AddBone(0, 1, "right_eye","Right Eye",-2,3,-1);

        // Shoulders and the spine fin pass four signed values before the trailing string; the
        // fourth is 1 on the left shoulder, -1 on the right and -2 on every fin bone.
        mMove.AddBone(0, 1, "left_arm","Left Shoulder",-1,-2,3,1,"Left Arm");
        mMove.AddBone(1, 0, "lef_forearm","Left Elbow",-1,2,-3);
        mMove.AddBone(0, 0, "left_hand","Left Wrist",-1,-2,3);
        mMove.AddBone(1, 1, "left_finger11","Left Finger",-1,2,-3,"Left Fingers");
        mMove.AddBone(1, 0, "left_finger12","Left Finger",-1,2,-3);
        mMove.AddBone(1, 0, "left_finger21","Left Finger",-1,2,-3);
        mMove.AddBone(1, 0, "left_finger22","Left Finger",-1,2,-3);
        mMove.AddBone(1, 0, "left_finger31","Left Finger",-1,2,-3);
        mMove.AddBone(1, 0, "left_finger32","Left Finger",-1,2,-3);

        mMove.AddBone(0, 1, "right_arm","Right Shoulder",1,-2,-3,-1,"Right Arm");
        mMove.AddBone(1, 0, "lef_forearm 1","Right Elbow",1,2,3);
        mMove.AddBone(0, 0, "right_hand","Right Wrist",1,-2,-3);
        mMove.AddBone(1, 1, "right_finger11","Right Finger",1,2,3,"Right Fingers");
        mMove.AddBone(1, 0, "right_finger12","Right Finger",1,2,3);
        mMove.AddBone(1, 0, "right_finger21","Right Finger",1,2,3);
        mMove.AddBone(1, 0, "right_finger22","Right Finger",1,2,3);
        mMove.AddBone(1, 0, "right_finger31","Right Finger",1,2,3);
        mMove.AddBone(1, 0, "right_finger32","Right Finger",1,2,3);

        mMove.AddBone(0, 1, "left_leg","Left Thigh",-1,-2,3,"Left Leg");
        mMove.AddBone(1, 0, "left_tibia","Left Knee",-1,-2,3);
        mMove.AddBone(0, 0, "left_ankle","Left Ankle",-1,2,-3);
        mMove.AddBone(0, 0, "left_feet","Left Toes",-1,2,-3);
        mMove.AddBone(1, 1, "left_feetFing11","Toe 1",-1,2,-3,"Left Toes");
        mMove.AddBone(1, 0, "left_feetFing12","Toe 1 Tip",-1,2,-3);
        mMove.AddBone(1, 0, "left_feetFing21","Toe 2",-1,2,-3);
        mMove.AddBone(1, 0, "left_feetFing22","Toe 2 Tip",-1,2,-3);
        mMove.AddBone(1, 0, "left_feetFing41","Toe 3",-1,2,-3);
        mMove.AddBone(1, 0, "left_feetFing23","Toe 3 Tip",-1,2,-3);

        // Each right-leg triple is the left one with the first and third signs flipped, for
        // example Left Thigh -1, -2, 3 against Right Thigh 1, -2, -3.
        mMove.AddBone(0, 1, "right_leg","Right Thigh",1,-2,-3,"Right Leg");
        mMove.AddBone(1, 0, "right_tibia","Right Knee",1,-2,-3);
        mMove.AddBone(0, 0, "right_ankle","Right Ankle",1,2,3);
        mMove.AddBone(0, 0, "right_feet","Right Toes",1,2,3);
        mMove.AddBone(1, 1, "right_feetFing11","Toe 1",1,2,3,"Right Toes");
        mMove.AddBone(1, 0, "right_feetFing12","Toe 1 Tip",1,2,3);
        mMove.AddBone(1, 0, "right_feetFing21","Toe 2",1,2,3);
        mMove.AddBone(1, 0, "right_feetFing22","Toe 2 Tip",1,2,3);
        mMove.AddBone(1, 0, "right_feetFing31","Toe 3",1,2,3);
        mMove.AddBone(1, 0, "right_feetFing32","Toe 3 Tip",1,2,3);

        // Five tail bones, tagged from the base.
        mMove.AddBone(0, 1, "Tail1","Tail Base",2,3,1,"Tail");
        mMove.AddBone(0, 0, "tail2","Tail 1",2,3,1);
        mMove.AddBone(0, 0, "tail3","Tail 2",2,3,1);
        mMove.AddBone(0, 0, "tail4","Tail 3",2,3,1);
        mMove.AddBone(0, 0, "tail5","Tail Tip",2,3,1);
        
        // The fin bones are the only ones whose first argument is 2.
        mMove.AddBone(2, 1, "sail1","Spine Fin 1",1,-2,-3,-2,"Spine Fin");
        mMove.AddBone(2, 0, "sail3","Spine Fin 2",1,-2,-3,-2);
        mMove.AddBone(2, 0, "sail5","Spine Fin 3",1,-2,-3,-2);
        mMove.AddBone(2, 0, "sail6","Spine Fin 4",1,-2,-3,-2);
    }

    public void LoadTitleInfo()
    {
        // Writes into the shared AppData.appData instance, so whichever call runs last sets the
        // shown titles.
        AppData.appData.appTitle="Spinosaurus Mannequin";
        AppData.appData.appSubTitle="Adjustable 3D Spinosaurus for Artists.";
        AppData.appData.appSelectMannequinTitle="Choose an Spinosaurus!";
    }

    // Get references to Gameobjet components
    public void SetAllReferences(GameObject mann)
    {
        // GetComponent runs on mann, so a missing component leaves its field null and a later
        // loader call through it throws.
        mMove = mann.GetComponent<ModelMove>();
        mAnims = mann.GetComponent<ModelAnimator>();
        mSkins = mann.GetComponent<ModelSkins>();
        mData = mann.GetComponent<ModelData>();
        // Both controls come from the camera tagged MainCamera; with none in the scene Camera.main
        // is null and these lines throw.
        mPlatform = Camera.main.GetComponent<PlatformControl>();
        mBackground = Camera.main.GetComponent<BackgroundControl>();
    }
}
