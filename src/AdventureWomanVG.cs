/*
 * Configures one full-body female mannequin by feeding fixed tables into the components on the
 * spawned model and on the main camera. SetAllReferences must run first with the spawned
 * mannequin, since it fills the component fields every other step goes through. GetAllData then
 * registers the bone sliders, the animation list and the skin groups, picks the platform and
 * background for the current theme, and sets the light and the start offset. GetMainInfo and
 * LoadTitleInfo write only static GlobalInfo and AppData.appData values, so they need no
 * references.
 */
using UnityEngine;

public class AdventureWomanVG : MonoBehaviour 
{
	/// <summary>
	/// These fields start null and are set only in SetAllReferences. GetAllData and every private
	/// Load method dereference them, so calling those before SetAllReferences throws a
	/// NullReferenceException.
	/// </summary>
	private ModelMove mMove;
	private ModelAnimator mAnims;
	private ModelSkins mSkins;
	private ModelAdjustableFeatures mAdjf;
	private PlatformControl mPlatform;
	private BackgroundControl mBackground;
	private ModelData mData;
	
	//--------------------------------------------------------
	//0. LoadMannequins: Resources -> ModelData.Start -> Model Creator
	//--------------------------------------------------------	
	
	public void GetMainInfo()
	{	GlobalInfo.LoadMannequinInfo (2, "Adventure Woman", "adventurewomanvg", "AdventureWomanVG/");
	
		// A new array is assigned, so tags set earlier by another mannequin are replaced, not
		// merged.
		GlobalInfo.mannequinTags = new string[] {"bipedal","omnivore","human"};
		
		//IAP
		GlobalInfo.iap_full_version = "com.mivomex.femalemannequin.fullversion";
		
		//CREDITS:
		GlobalInfo.CreditInfo 
		("Vertigo Games", "https://assetstore.unity.com/packages/3d/characters/humanoids/extreme-adventure-character-pack-10560?aid=YOUR_AFFILIATE_ID");	
	}

	/// <summary>
	/// Needs SetAllReferences to have run. Bones, animations and skins all go through the cached
	/// model components. The platform and background calls go through the components taken from
	/// Camera.main.
	/// </summary>
	public void GetAllData()
	{	LoadBones(); 
		LoadAnimations();  
		LoadSkins();
		
		// An AppTheme of 1 selects the dinosaur platform and background. Every other value, 0
		// included, falls to the human pair, so both controls always load matching scenery.
		if (GlobalInfo.AppTheme == 1) 
		{mPlatform.LoadDinosaur();
			mBackground.LoadDinosaur();
		}
		else
		{mPlatform.LoadHuman();
			mBackground.LoadHuman();
		}
		
		//Default Light Intensity
		GlobalInfo.DefaultLightIntensity (1.3f, 0f, 0f, 0f);
		//Offset the mannequin in Y by 0.07
		mData.SetRelativeStartPosition (0f, 0.07f, 0f);
	}
	
	/// <summary>
	/// Only static strings are written here and no component field is read, so this can run before
	/// SetAllReferences.
	/// </summary>
	public void LoadTitleInfo()
	{	AppData.appData.appTitle = "Female Mannequin";
		AppData.appData.appSubTitle = "Adjustable 3D Female Model for Artists.";
		AppData.appData.appSelectMannequinTitle = "Choose a Mannequin!";
	}
	
	/// <summary>
	/// Model components come from the object passed in, while platform and background come from
	/// Camera.main. If no camera is tagged MainCamera, Camera.main is null and the GetComponent
	/// call on it throws. A component missing from the mannequin leaves its field null, and that
	/// only fails later inside GetAllData.
	/// </summary>
	public void SetAllReferences (GameObject mann)
	{	mMove = mann.GetComponent<ModelMove> ();
		mAnims = mann.GetComponent<ModelAnimator> ();
		mSkins = mann.GetComponent<ModelSkins> ();
		mData = mann.GetComponent<ModelData> ();
		mPlatform = Camera.main.GetComponent<PlatformControl> ();
		mBackground = Camera.main.GetComponent<BackgroundControl> ();
	}

	/// <summary>
	/// Builds four skin groups of seven entries each: the group opened by this call plus one group
	/// per NewSkinObject below. The 4 and 7 passed here agree with those counts. If a group or an
	/// entry is added or removed, these numbers no longer match the lists.
	/// </summary>
	private void LoadSkins ()
	{	mSkins.InitializeSkin1Creation ("Skin", "mat_adwoman_", "img_skin_adventurewomanvg_", 4, 7);//Skin, mat_#1_#2, img_skin_#1_type_tool, #1 mat, #2 mat
				mSkins.AddSkin1 ("common_smooth");
				mSkins.AddSkin1 ("common_smooth");
				
				// The third slot of each group is the only one given a second argument, "Normal",
				// together with its own key (hair, head, mask, body).
				mSkins.AddSkin1 ("hair","Normal");
				mSkins.AddSkin1 ("metallic");
				mSkins.AddSkin1 ("gold");
				mSkins.AddSkin1 ("common_toon_3");
				mSkins.AddSkin1 ("common_silhouette");
				
			// Ends the first group; the next seven calls make up the second one.
			mSkins.NewSkinObject ();
				mSkins.AddSkin1 ("common_smooth");
				mSkins.AddSkin1 ("common_smooth");
	
				mSkins.AddSkin1 ("head","Normal");
				// The two middle groups use the "common_metallic" and "common_gold" keys, while
				// the first and last groups pass the plain "metallic" and "gold".
				mSkins.AddSkin1 ("common_metallic");
				mSkins.AddSkin1 ("common_gold");
				mSkins.AddSkin1 ("common_toon_3");
				mSkins.AddSkin1 ("common_silhouette");
				
			mSkins.NewSkinObject ();
				mSkins.AddSkin1 ("common_smooth");
				mSkins.AddSkin1 ("common_smooth");

				mSkins.AddSkin1 ("mask","Normal");
				mSkins.AddSkin1 ("common_metallic");
				mSkins.AddSkin1 ("common_gold");
				mSkins.AddSkin1 ("common_toon_3");
				mSkins.AddSkin1 ("common_silhouette");
				
			// This is the fourth and last group. Its second slot is "mannequin", where the other
			// three groups repeat "common_smooth".
			mSkins.NewSkinObject ();
				mSkins.AddSkin1 ("common_smooth");
				mSkins.AddSkin1 ("mannequin");
				
				mSkins.AddSkin1 ("body","Normal");
				mSkins.AddSkin1 ("metallic");
				mSkins.AddSkin1 ("gold");
				mSkins.AddSkin1 ("common_toon_3");
				mSkins.AddSkin1 ("common_silhouette");
	}
	
	/// <summary>
	/// Each AddAnimation call appends one entry in the order written. The first string is handed on
	/// exactly as spelled, oddities such as "M_Strife_leftt" and "S_Hit_from_righ" included, and
	/// the second is the readable text. The 0.17 shift is this mannequin's value; both hand files
	/// pass 0.031.
	/// </summary>
	private void LoadAnimations ()
	{	//additive bone is always the first one in the bones creation
			//shiftA is to move the charactr at the beginning from T-pose to an idle pose
		mAnims.InitializeAnimationCreation (0, 0.17f);// num add bone, shiftA
			//Common
			mAnims.AddAnimation ("S_IDLE", "Stand Idle");
			mAnims.AddAnimation ("M_walk", "Walk");
			mAnims.AddAnimation ("M_Run", "Run");
			mAnims.AddAnimation ("RM_walk_turn_left_90", "Walk Left");
			mAnims.AddAnimation ("RM_walk_turn_right_90", "Walk Right");
			mAnims.AddAnimation ("M_Strife_leftt", "Walk Strafe Left");
			mAnims.AddAnimation ("M_Strife_right", "Walk Strafe Right");
			mAnims.AddAnimation ("M_Walking_back_A", "Walk Back 1");
			mAnims.AddAnimation ("M_Walking_back_B", "Walk Back 2");
			mAnims.AddAnimation ("M_Walking_With_Tourch", "Walk with Torch");
		
			mAnims.AddAnimation ("RM_Run_Turn_Left_90", "Run Turn Left");
			mAnims.AddAnimation ("RM_Run_Turn_Right_90", "Run Turn Right");
			mAnims.AddAnimation ("M_strafe_run_left", "Run Strafe Left");
			mAnims.AddAnimation ("M_strafe_run_right", "Run Strafe Right");
		
			mAnims.AddAnimation ("S_Hurray", "Cheer");
			mAnims.AddAnimation ("S_Greeting", "Wave");
			mAnims.AddAnimation ("S_Talking_A", "Talk 1");
			mAnims.AddAnimation ("S_Talking_B", "Talk 2");
			mAnims.AddAnimation ("S_salute_A", "Salute 1");
			mAnims.AddAnimation ("S_salute_B", "Salute 2");
			mAnims.AddAnimation ("S_Bowing", "Bow");
			mAnims.AddAnimation ("S_Explanation", "Explain");
			mAnims.AddAnimation ("S_yawn", "Yawn");
			mAnims.AddAnimation ("S_Reject", "Reject");
			mAnims.AddAnimation ("S_anger", "Anger");
			mAnims.AddAnimation ("M_Combat_general_mode", "Fight Ready");
			mAnims.AddAnimation ("S_Say_No", "Say No");
			mAnims.AddAnimation ("S_Thinking", "Thinking");
			mAnims.AddAnimation ("S_Shrugs", "Shrug");
			mAnims.AddAnimation ("S_warning", "Warn");
			mAnims.AddAnimation ("S_waving", "Dismiss");
			mAnims.AddAnimation ("S_Kiss", "Blow Kiss");
			mAnims.AddAnimation ("S_arm_kick_right", "Punch");
			mAnims.AddAnimation ("S_Prayer", "Pray 1");
			mAnims.AddAnimation ("S_Pray_A", "Pray 2");
			mAnims.AddAnimation ("S_Desperation", "Desperation");
			mAnims.AddAnimation ("S_Disappoined", "Disappointed");
			mAnims.AddAnimation ("S_boring", "Bored");
			mAnims.AddAnimation ("S_IDLE_A", "Cross Arms");
			mAnims.AddAnimation ("S_IDLE_B", "Hands on Hip");
			mAnims.AddAnimation ("S_IDLE_C", "Stand Guard");
			mAnims.AddAnimation ("S_IDLE_D", "Hands Together");
			mAnims.AddAnimation ("S_Turn_Left_90t", "Turn Left");
			mAnims.AddAnimation ("S_Turn_Right_90t", "Turn Right");
			mAnims.AddAnimation ("S_Looking_around", "Look Around");
			mAnims.AddAnimation ("S_pointing_A", "Pointing");
		
			mAnims.AddAnimation ("S_Eating", "Eat");
			mAnims.AddAnimation ("S_Drinking", "Drink");
		
			mAnims.AddAnimation ("S_Jump_standing", "Standing Jump");
			mAnims.AddAnimation ("M_Jump_Walking", "Walking Jump");
			mAnims.AddAnimation ("M_Dodge_Jump_Right_2X", "Dodge Right");
			mAnims.AddAnimation ("M_Dodge_Jump_Left_2X", "Dodge Left");		
			mAnims.AddAnimation ("M_Backflip", "Backflip");
			mAnims.AddAnimation ("M_Jump_down", "Jump Down");
			mAnims.AddAnimation ("M_Jump_runing_a", "Running Jump 1");	
			mAnims.AddAnimation ("M_Run_Jump", "Running Jump 2");
			mAnims.AddAnimation ("M_Jumping-jack", "Jumping Jack");
			mAnims.AddAnimation ("S_push_up_01", "Push Ups");
			
			mAnims.AddAnimation("M_Push_Object", "Push Object");
			mAnims.AddAnimation ("S_Digging_A", "Swing Axe");
			mAnims.AddAnimation ("S_Digging_B", "Shoveling");
			mAnims.AddAnimation ("S_From_Idle_To_Crouch", "Crouch Down");
			mAnims.AddAnimation ("S_Crouching", "Crouch");
			mAnims.AddAnimation ("M_Sneaking", "Sneak");
			mAnims.AddAnimation ("M_Crawling", "Crawl");
			mAnims.AddAnimation ("M_passing_under_obstacles", "Run Under Obstacle");
		
			mAnims.AddAnimation ("M_Roll_forward", "Roll Forward");
			mAnims.AddAnimation ("M_Roll_left", "Roll Left");
			mAnims.AddAnimation ("M_Roll_right", "Roll Right");
			mAnims.AddAnimation ("M_Roll_back", "Roll Back");
			
			mAnims.AddAnimation ("M_Climbing_wall", "Climb Wall");
			mAnims.AddAnimation ("M_Climbing_abyss_idle", "Climb Hang");
			mAnims.AddAnimation ("M_Climbing_abyss_left", "Climb Left");
			mAnims.AddAnimation ("M_Climbing_abyss_right", "Climb Right");
			mAnims.AddAnimation ("M_Climbing_ladder_down", "Climb Ladder Down");
			mAnims.AddAnimation ("M_Climbing_ladder_up", "Climb Ladder Up");
			mAnims.AddAnimation ("RM_Climbing_Leader_Finish", "Climb Finish");
			mAnims.AddAnimation ("M_Climbing_rope", "Climb Rope");
			
			mAnims.AddAnimation ("M_falling_down", "Fall");
			mAnims.AddAnimation ("M_fly_forward", "Fly");
			mAnims.AddAnimation ("M_fly_left", "Fly Left");
			mAnims.AddAnimation ("M_fly_right", "Fly Right");
			
			mAnims.AddAnimation ("M_Swimming_Crawl", "Swim");
			mAnims.AddAnimation ("M_Swiming_OnPlace", "Swim Idle");
			mAnims.AddAnimation ("M_Swiming_Left", "Swim Left");
			mAnims.AddAnimation ("M_Swiming_right", "Swim Right");
			mAnims.AddAnimation ("M_Swiming_Back", "Swim Back");
			mAnims.AddAnimation ("M_Swiming_Breaststroke", "Swim Breaststroke");
		
			mAnims.AddAnimation ("S_Use_object", "Pick Item");
			mAnims.AddAnimation ("S_making_item", "Using Item");
			// The label "Recieve Item" is spelled this way in the data and is passed on exactly as
			// written.
			mAnims.AddAnimation ("S_Panhandle", "Recieve Item");
			mAnims.AddAnimation ("S_Tracking", "Looking for Item");
			mAnims.AddAnimation ("S_Pick_object", "Pick up Item");
			mAnims.AddAnimation ("S_Throwing", "Throw Item");

			mAnims.AddAnimation ("S_sit_down", "Sit Down");
			mAnims.AddAnimation ("S_Sitting", "Sit");
			mAnims.AddAnimation ("S_Sitinhg_Talking_A", "Sit and Talk");
			mAnims.AddAnimation ("S_Stretching", "Stretch");
			mAnims.AddAnimation ("S_Going_asleep", "Go to Sleep");
			mAnims.AddAnimation ("S_Sleeping", "Sleeping");
			mAnims.AddAnimation ("S_Waking_up", "Wake Up");
			
			mAnims.AddAnimation ("S_Hit_from_front", "Pushed");
			mAnims.AddAnimation ("S_Hit_from_left", "Pushed Left");
			mAnims.AddAnimation ("S_Hit_from_righ", "Pushed Right");
			mAnims.AddAnimation ("S_Hit_from_back", "Pushed Forward");
			mAnims.AddAnimation ("S_Dying_A", "Death 1");
			mAnims.AddAnimation ("S_Dying_B", "Death 2");
			
			// This is the last entry: the "MECANIM" key, shown as "Straight Pose".
			mAnims.AddAnimation ("MECANIM", "Straight Pose");
	}
	
	/// <summary>
	/// Rows are registered top to bottom, trunk first, then head and brows, then the arms with
	/// their fingers, then the legs. Rows whose last argument is a string carry the group label,
	/// such as "Spine", "Left Arm" or "Index Finger", which is attached at that row.
	/// </summary>
	private void LoadBones ()
	{	//additive bone is always the first one in the bones creation
		mMove.InitializeBonesOriginIndexIs (2);
				mMove.AddBone (0, 0, "Hips", "Pelvis", 2, -3, -1);//type 0 = positive, 0 = no end, Name inside a script, Name for the slider, direction, delete with parent
				mMove.AddBone (0, 1, "Spine", "Spine 1", 2, -3, -1, "Spine");//type 1 = negative, 1 = end mark, Name inside a script, Name for the slider, direction, delete with parent, OpenWithMoreDetail
				mMove.AddBone (0, 0, "Spine1", "Spine 2", 2, -3, -1);
				mMove.AddBone (0, 0, "Spine2", "Chest", -1, -2, 3);
				mMove.AddBone (0, 1, "Neck", "Neck", 2, -3, -1, "Head & Neck");
				mMove.AddBone (0, 0, "Head", "Head", -1, -2, 3);
				mMove.AddBone (1, 1, "Jaw", "Jaw", 1, -3, 2);
				mMove.AddBone (0, 1, "LeftEye", "Left Eye", 2, -3, -1, "Eyes");
				mMove.AddBone (0, 0, "RightEye", "Right Eye", 2, -3, -1);
				
				// The six brow rows are the only ones with type 2 and an extra integer 1 before
				// the optional label. The first brow on each side carries that side's label.
				mMove.AddBone (2, 1, "LeftBrow1", "Left Brow 1", 2, -3, -1, 1, "Left Brow");
				mMove.AddBone (2, 0, "LeftBrow2", "Left Brow 2", 2, -3, -1, 1);
				mMove.AddBone (2, 0, "LeftBrow3", "Left Brow 3", 2, -3, -1, 1);
				mMove.AddBone (2, 1, "RightBrow1", "Right Brow 1", 2, -3, -1, 1, "Right Brow");
				mMove.AddBone (2, 0, "RightBrow2", "Right Brow 2", 2, -3, -1, 1);
				mMove.AddBone (2, 0, "RightBrow3", "Right Brow 3", 2, -3, -1, 1);
				
				mMove.AddBone (0, 1, "LeftShoulder", "Left Clavicle", -1, 2, -3, "Left Arm");
				mMove.AddBone (0, 0, "LeftArm", "Left Arm", 1, 2, 3);
				mMove.AddBone (1, 1, "LeftForeArm", "Left Forearm", 1, 2, 3);
				mMove.AddBone (0, 1, "LeftHand", "Left Hand", 1, 2, 3);
							
				// Each finger takes three rows. The first has type 0, end mark 1 and the finger
				// label; the next two have type 1 and end mark 0.
				mMove.AddBone (0, 1, "LeftHandIndex1", "Index 1", 1, 2, 3, "Index Finger");
				mMove.AddBone (1, 0, "LeftHandIndex2", "Index 2", 1, 2, 3);
				mMove.AddBone (1, 0, "LeftHandIndex3", "Index 3", 1, 2, 3);
				mMove.AddBone (0, 1, "LeftHandMiddle1", "Middle 1", 1, 2, 3, "Middle Finger");
				mMove.AddBone (1, 0, "LeftHandMiddle2", "Middle 2", 1, 2, 3);
				mMove.AddBone (1, 0, "LeftHandMiddle3", "Middle 3", 1, 2, 3);
				mMove.AddBone (0, 1, "LeftHandPinky1", "Pinky 1", 1, 2, 3, "Pinky Finger");
				mMove.AddBone (1, 0, "LeftHandPinky2", "Pinky 2", 1, 2, 3);
				mMove.AddBone (1, 0, "LeftHandPinky3", "Pinky 3", 1, 2, 3);
				mMove.AddBone (0, 1, "LeftHandRing1", "Ring 1", 1, 2, 3, "Ring Finger");
				mMove.AddBone (1, 0, "LeftHandRing2", "Ring 2", 1, 2, 3);
				mMove.AddBone (1, 0, "LeftHandRing3", "Ring 3", 1, 2, 3);
				mMove.AddBone (0, 1, "LeftHandThumb1", "Thumb 1", 1, 2, 3, "Thumb");
				mMove.AddBone (1, 0, "LeftHandThumb2", "Thumb 2", 1, 2, 3);
				mMove.AddBone (1, 0, "LeftHandThumb3", "Thumb 3", 1, 2, 3);

				// The right side mirrors the left by negating the first and third of the three
				// axis numbers. The left clavicle -1, 2, -3 becomes 1, 2, 3 here, and the left arm
				// 1, 2, 3 becomes -1, 2, -3.
				mMove.AddBone (0, 1, "RightShoulder", "Right Clavicle", 1, 2, 3, "Right Arm");
				mMove.AddBone (0, 0, "RightArm", "Right Arm", -1, 2, -3);
				mMove.AddBone (1, 1, "RightForeArm", "Right Forearm", -1, 2, -3);
				mMove.AddBone (0, 1, "RightHand", "Right Hand", -1, 2, -3);
		
				// Finger labels such as "Index 1" repeat those of the left hand, so only the
				// script name tells the two sides apart.
				mMove.AddBone (0, 1, "RightHandIndex1", "Index 1", -1, 2, -3, "Index Finger");
				mMove.AddBone (1, 0, "RightHandIndex2", "Index 2", -1, 2, -3);
				mMove.AddBone (1, 0, "RightHandIndex3", "Index 3", -1, 2, -3);
				mMove.AddBone (0, 1, "RightHandMiddle1", "Middle 1", -1, 2, -3, "Middle Finger");
				mMove.AddBone (1, 0, "RightHandMiddle2", "Middle 2", -1, 2, -3);
				mMove.AddBone (1, 0, "RightHandMiddle3", "Middle 3", -1, 2, -3);
				mMove.AddBone (0, 1, "RightHandPinky1", "Pinky 1", -1, 2, -3, "Pinky Finger");
				mMove.AddBone (1, 0, "RightHandPinky2", "Pinky 2", -1, 2, -3);
				mMove.AddBone (1, 0, "RightHandPinky3", "Pinky 3", -1, 2, -3);
				mMove.AddBone (0, 1, "RightHandRing1", "Ring 1", -1, 2, -3, "Ring Finger");
				mMove.AddBone (1, 0, "RightHandRing2", "Ring 2", -1, 2, -3);
				mMove.AddBone (1, 0, "RightHandRing3", "Ring 3", -1, 2, -3);
				mMove.AddBone (0, 1, "RightHandThumb1", "Thumb 1", -1, 2, -3, "Thumb");
				mMove.AddBone (1, 0, "RightHandThumb2", "Thumb 2", -1, 2, -3);
				mMove.AddBone (1, 0, "RightHandThumb3", "Thumb 3", -1, 2, -3);

				// The legs follow the same mirroring: the left thigh 1, -2, -3 becomes the right
				// thigh -1, -2, 3, and the left toes -3, -2, -1 become 3, -2, 1.
				mMove.AddBone (0, 1, "LeftUpLeg", "Left Thigh", 1, -2, -3, "Left Leg");
				mMove.AddBone (1, 0, "LeftLeg", "Left Knee", 1, -2, -3);
				mMove.AddBone (0, 0, "LeftFoot", "Left Foot", 1, -2, -3);
				mMove.AddBone (1, 1, "LeftToeBase", "Left Toes", -3, -2, -1);

				mMove.AddBone (0, 1, "RightUpLeg", "Right Thigh", -1, -2, 3, "Right Leg");
				mMove.AddBone (1, 0, "RightLeg", "Right Knee", -1, -2, 3);
				mMove.AddBone (0, 0, "RightFoot", "Right Foot", -1, -2, 3);
				mMove.AddBone (1, 1, "RightToeBase", "Right Toes", 3, -2, 1);
	}
}
