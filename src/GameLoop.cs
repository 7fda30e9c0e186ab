/*
 * Drives a mannequin posing scene frame by frame. Once SetStartingValues sets gameLoaded, Update
 * reads touches and the Escape key, advances any open animation or showcase, ages the two
 * on-screen messages and switches the target frame rate. Touch positions become scaled,
 * edge-boosted and speed-curved deltas, and MouseEventPressed, MouseEventMoved and
 * MouseEventReleased route them by the static currentGameState and the integer currentSelection to
 * the model, camera, light, platform, background or grid controllers. Panel button callbacks
 * change those two values, open and close guiManager panels, and save or restore camera, platform
 * and background state around the showcase and menu screens. The menu codes in currentMenuState
 * drive OpenMenu and BackButton, and purchase, rewarded-ad and tutorial actions are passed to the
 * shared AppData, AdsMaster and Tutorial objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;


public class GameLoop : MonoBehaviour 
{

	public const int userInGame = 0;
	public const int userMenu = 0;

	/// <summary>
	/// Values held in the static currentGameState. MouseEventPressed, show_game_state and both
	/// branches of MouseEventReleased each list every one of them, so a new state needs a case in
	/// each of those switches, or it reaches the default and logs an error.
	/// </summary>
	public const int STATE_NOTHING_SELECTED = 0;
	public const int STATE_ADJUSTING_MODEL = 1;
	public const int STATE_IN_MENUS = 2;
	public const int STATE_ADJUSTSELECTED_UNIVERSAL = 3;
	public const int STATE_ADJUSTSELECTED_ALIGNED_AXIS = 4;
	public const int STATE_ADJUSTSELECTED_HORIZONTAL_AXIS = 5;
	public const int STATE_ADJUSTSELECTED_VERTICAL_AXIS = 6;
	public const int STATE_ADJUSTSELECTED_FREE = 7;
	public const int STATE_ADJUSTSELECTED_SCALE = 8;
	public const int STATE_ADJUSTSELECTED_MOVE_VERTICAL = 9;
	public const int STATE_ADJUSTSELECTED_MOVE_HORIZONTAL = 10;
	public const int STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL = 11;
	public const int STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED = 12;
	public const int STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL = 13;
	public const int STATE_CAMERA_PAN = 14;
	public const int STATE_CAMERA_MOVEAROUND = 15;
	public const int STATE_CAMERA_ZOOM = 16;
	public const int STATE_CAMERA_ANGLE = 17;
	public const int STATE_CAMERA_ROLL = 18;
	public const int STATE_CAMERA_DISTANCE = 19;
	public const int STATE_SCREENMOVE_POSITION = 20;
	public const int STATE_SCREENMOVE_SCALE = 21;
	public const int STATE_SCREENMOVE_ROTATE = 22;
	public const int STATE_SCREENMOVE_STRETCH = 23;
	public const int STATE_SPEED_CONTROL = 24;
	public const int STATE_SCROLLING = 25;
	public const int STATE_CHANGE_COLORS = 26;
	public const int STATE_SAVING_SCENE = 27;
	public const int STATE_SAVING_SCREENSHOT = 28;
	public const int STATE_ADJUSTING_FEATURES = 29;
	public const int STATE_DRAWING = 30;
	public const int STATE_EXITING_TO_MAIN_MENU = 31;
	
	/// <summary>
	/// Lowercase aliases that take their values from the state constants above and from Constants,
	/// so they follow any change to those sources.
	/// </summary>
	public const int state_loading = STATE_NOTHING_SELECTED;
	public const int state_game = STATE_ADJUSTING_MODEL;
	public const int state_select_none = Constants.SELECTEDTOADJUST_NOTHING;
	public const int state_select_joint = Constants.SELECTEDTOADJUST_LIMB;
	public const int state_select_model = Constants.SELECTEDTOADJUST_BODY;

	public const int JOINT_TYPE_FREE_JOINT = Constants.JointType_Free;
	public const int JOINT_TYPE_LEVER_JOINT = Constants.JointType_Lever;
	public const int JOINT_TYPE_DISTANCE_JOINT = Constants.JointType_Distance;

	// Signed axis codes: 1 right, 2 up, 3 forward.
	public const int LOCAL_AXIS_HORIZONTAL = 1;
	public const int LOCAL_AXIS_VERTICLE = 2;
	public const int LOCAL_AXIS_DEPTH = 3;

	// Collider colours, as ModelMove stores them: hidden, blue, yellow, green.
	public const int COLOR_INITIAL = 0;
	public const int COLOR_CONDITIONAL = 1;
	public const int COLOR_SELECTED = 2;
	public const int COLOR_CONDITONAL_GROUP = 3;

	public const float ANGLE_90_DEGREES = 90f;
	public const float DOUBLE_TAP_SPEED = Constants.DoubleClickTime;
	public const float INCREASE_BONE_ADJUSTMENT_AMOUNT = 1f;
	public const int COLLIDER_LAYER = 8;
	public const int BONE_GROUP_ID_GROUP_IN_SELECTOR = 1;

	// Tutorial lessons that ModelMove's actions advance.
	public const int tutorial_design_skeleton = Tutorial.TutorialState_limb_Select;
	public const int tutorial_select_group_by_double_tap = Tutorial.TutorialState_DoubleTapSelect;
	public const int tutorial_make_joint_rotations = Tutorial.TutorialState_limb_Universal;
	public const int tutorial_adjust_rotation_on_aligned_axis = Tutorial.TutorialState_limb_AlignedAxis;
	public const int tutorial_adjust_rotation_on_horizontal_axis = Tutorial.TutorialState_limb_HorizontalAxis;
	public const int tutorial_adjust_rotation_on_vertical_axis = Tutorial.TutorialState_limb_VerticalAxis;
	public const int tutorial_adjust_scale = Tutorial.TutorialState_limb_AdjustScale;
	public const int tutorial_adjust_aligned_position = Tutorial.TutorialState_limb_AdjustPosition;
	public const int tutorial_normalize_size = Tutorial.TutorialState_appearance_body_scale;
	public const int tutorial_snap_on_platform = Tutorial.TutorialState_appearance_body_rotate;
	public const int tutorial_flip_model = Tutorial.TutorialState_appearance_body_flip;

	/// <summary>
	/// Static capture flag. SetSelectionInfoMessage, display_selection_info_message and both
	/// notification methods read it to keep their message images closed while a capture runs.
	/// screenshot_captured_reactivate_buttons clears it again.
	/// </summary>
	public static bool taking_a_screenshot = false;
	
	/// <summary>
	/// One entry per mannequin, appended by SetModelReferences in registration order.
	/// selectedMannequin indexes it, and most handlers index it without checking, so the list must
	/// be non-empty before gameLoaded is set.
	/// </summary>
	public List<ModelData> modelData = new List<ModelData>();
	

	/// <summary>
	/// Static handle to this component. It stays null until SetPersistant runs.
	/// </summary>
	public static GameLoop persistant;


	/// <summary>
	/// Scene controllers this class drives. The input, menu and colour methods call them without
	/// null checks, so each must be assigned before gameLoaded is set.
	/// </summary>
	public Gameplay gameManager;
	public GUIManager guiManager;
	public Tutorial tutorial;
	public ScreenshotTaker screenshotTaker;

	public GridControl gridControl;
	public LightControl light0Control;
	public LightControl light1Control;
	public LightPointControl lightPoint0Control;
	public LightPointControl lightPoint1Control;

	
	public OptionButtons pnl_Options;
	

	public CamControl camControl;

	public PlatformControl platformControl;
	public BackgroundControl backgroundControl;

	public Material defaultMaterial;
	
	/// <summary>
	/// Index into modelData of the mannequin that input and menu actions act on.
	/// SetSelectedMannequin changes it and SetStartingValues resets it to 0.
	/// </summary>
	public int selectedMannequin = 0;
	
	public float animation_scroll_position = 1;

	/// <summary>
	/// Scroll position handed to guiManager whenever the adjustable features menu is rebuilt.
	/// </summary>
	public float adjustable_features_scroll_position = 1;

	/// <summary>
	/// Target frame rates while input is active and after a second without input. fps_current
	/// caches the rate last applied, so fps_changer sets Application.targetFrameRate only when the
	/// target differs. Both rates load from PlayerPrefs with a default of 30.
	/// </summary>
	public int fps_touching = 30;
	public int fps_notouching = 30;
	public int fps_current = 30;
	
	/// <summary>
	/// Update does nothing until SetStartingValues sets this, so no input is read before the
	/// mannequins and controllers are set up.
	/// </summary>
	public bool gameLoaded=false;

	/// <summary>
	/// Seconds left on the information notification. run_information_notification_message counts it
	/// down and acts only while it is above -1.
	/// </summary>
	public float information_notification_time=0;
	
	
	private string temp_save_marketing_screenshot_location = "";
	
	
	private int screenshot_feature_state = -1;
	

	//---------------INPUT----------
	public int productIAPChoice = 0;
	/// <summary>
	/// With productIAPChoice above, this holds the purchase option being shown: 2 is the selected
	/// mannequin's full version, 3 the subscription, 6 no ads and 7 the full version.
	/// ChangePurchaseOptionTo copies productIAPChoice into this field.
	/// </summary>
	public int iAP_currentlySelectedProduct = 0;
	

	/// <summary>
	/// Seconds since the last input event. Every press or move resets it to 0, and fps_changer adds
	/// Time.deltaTime each frame.
	/// </summary>
	private float fps_touch_down = 0;

	/// <summary>
	/// True in the posing scene and false in the drawing scene. The move, release and back handlers
	/// branch on it. currently_adjusting_feature is the feature index passed to modelAdjFeat while
	/// in STATE_ADJUSTING_FEATURES.
	/// </summary>
	public bool modelEditMode;
	public int currently_adjusting_feature;

	/// <summary>
	/// While either of these flags is true, Update advances the selected mannequin's animation
	/// every frame.
	/// </summary>
	public bool animationMenuIsOpen;
	public bool showcaseMenuIsOpen;
	/// <summary>
	/// pre_showcase_state_saved guards a one-time save of camera, platform, background and model
	/// pose when the showcase screens are entered. savedNewState makes OpenMenu(1) rebuild the
	/// load-state buttons only after a new save.
	/// </summary>
	public bool pre_showcase_state_saved;
	public bool savedNewState = true;
	
	
	private string getMarketingScreenLocation (){
		return temp_save_marketing_screenshot_location;
	}
	/// <summary>
	/// Assigns the first GameLoop component on this GameObject to the static persistant field.
	/// </summary>
	public 	void SetPersistant(){
		persistant = gameObject.GetComponent<GameLoop>();
	}

	// Update is called once per frame
	void Update () 
	{
		//MOUSE CONTROLS FROM PLAYER INPUT
		if(gameLoaded){
			// Input is handled before the animation step, so a speed or frame swipe made this
			// frame is already applied when AnimationUpdate runs.
			HandleUserInput ();
			if(animationMenuIsOpen || showcaseMenuIsOpen){
				modelData[selectedMannequin].modelAnim.AnimationUpdate();
			}
			run_information_notification_message ();
			display_selection_info_message();
			// Runs last, so any press or move handled this frame has already reset fps_touch_down
			// before the rate is chosen.
			fps_changer ();
		}

		
	}
	
	/// <summary>
	/// Reads touches each frame. It maps the Escape key, which Unity also reports for the Android
	/// back button, to BackButton.
	/// </summary>
	public void HandleUserInput(){
		GetTwoTouchInput();
		if(Input.GetKeyDown(KeyCode.Escape)){
			BackButton();
		}
	}
	

	
	/// <summary>
	/// Mouse version of the primary-touch path. A press seeds the current and previous positions
	/// and zeroes the edge push and the speed accumulator. A held button produces scaled deltas,
	/// and the first frame without the button fires a single release, because mouseReleased then
	/// latches true.
	/// </summary>
	public void GetMouseInput()
	{
		if(Input.GetMouseButtonDown (0)){
			// The ratios are recomputed on each press, so a rotation or resize between gestures is
			// picked up.
			GetScreenResolutionRatios ();
			touchX = Input.mousePosition.x;
			touchXPrevious = touchX;
			touchY = Input.mousePosition.y;
			touchYPrevious = touchY;
			screenBorderX = 0;
			screenBorderY = 0;
			currentXYSpeedDistance = 0;
			initialPress = true;
			mouseReleased = false;

			fps_touch_down = 0;
			MouseEventPressed();
		}
		else if(Input.GetMouseButton (0))//down
		{
			touchX = Input.mousePosition.x;
			// The delta is previous minus current, so moving right or up gives a negative value,
			// scaled into the 800-unit reference space. Example at ratio 0.5: x moving from 100 to
			// 120 gives (100 - 120) * 0.5 = -10.
			touchXChange = (touchXPrevious-touchX) * touchScaleRatio;
			touchXPrevious = touchX;

			touchY = Input.mousePosition.y;
			touchYChange = (touchYPrevious-touchY) * touchScaleRatio;
			touchYPrevious = touchY;
			// The edge push is computed before the speed curve because the curve adds
			// screenBorderX and screenBorderY into the final delta.
			ApplyCloseToBorderMovement();
			ApplyParabolicSpeedToMouseMovement();

			mouseReleased = false;

			fps_touch_down = 0;
			MouseEventMoved();
		}
		else if(mouseReleased == false){
			MouseEventReleased();
			mouseReleased = true;
		}

	}

	/// <summary>
	/// Maps screen pixels onto an 800-unit reference along the longer side. On 1600 x 900,
	/// touchScaleRatio is 800 / 1600 = 0.5 and resolutionMultiplierRatio is 1600 / 800 = 2, so the
	/// 30-unit edge band becomes 60 pixels. Both ratios stay 0 until the first press, so any delta
	/// computed before then is 0.
	/// </summary>
	private void GetScreenResolutionRatios ()
	{
		if(Screen.width>Screen.height){
			touchScaleRatio = 800f/(float)Screen.width;
			resolutionMultiplierRatio = (float)Screen.width/800f;
		}
		else{
			touchScaleRatio = 800f/(float)Screen.height;
			resolutionMultiplierRatio = (float)Screen.height/800f;
		}

	}


	/// <summary>
	/// initialPress becomes true on a press or when a second finger lands, and MouseEventMoved
	/// clears it, so controllers see true only on the first move of a gesture. touch_two_down marks
	/// an active second finger and switches the camera and grid drags to pinch behaviour.
	/// </summary>
	private bool initialPress  = false;
	private bool touch_two_down = false;


	/// <summary>
	/// Primary pointer position in pixels, its value from the previous frame, and the scaled
	/// per-frame delta that every move handler reads.
	/// </summary>
	private float touchX = 0;
	private float touchY = 0;
	private float touchXPrevious =0;
	private float touchYPrevious = 0;
	private float touchXChange = 0;
	private float touchYChange = 0;

	/// <summary>
	/// Second-finger counterparts. touch_two_previous_distance and touch_two_change_in_distance
	/// track the pinch span between the two fingers in reference units.
	/// </summary>
	private float initial_touch_two_x = 0;
	private float initial_touch_two_y = 0;
	private float touchTwoX =0;
	private float touchTwoY =0;
	private float touch_two_previous_x=0;
	private float touch_two_previous_y=0;
	private float touch_two_x_change=0;
	private float touch_two_y_change=0;

	private float touch_two_new_distance=0;
	private float touch_two_previous_distance =0;
	private float touch_two_change_in_distance=0;



	/// <summary>
	/// Edge push from ApplyCloseToBorderMovement, which ApplyParabolicSpeedToMouseMovement also
	/// adds into the delta. Each press resets both to 0.
	/// </summary>
	float screenBorderX=0;
	float screenBorderY=0;
	private float distanceDecay = 0;
	/// <summary>
	/// Speed accumulator in reference units. It is capped at 60, drained by 60 per second, and sets
	/// the strength of the speed curve.
	/// </summary>
	private float currentXYSpeedDistance = 0;


	/// <summary>
	/// Touch 0 drives the primary position and fires the press, move and release events. Touch 1
	/// only updates the second-finger position and the pinch span, except that its begin sets
	/// initialPress again and its end fires another release. Touch 0 is handled first, so in any
	/// frame the move handler sees the second finger's deltas from that finger's previous update. A
	/// Stationary touch 0 still calls MouseEventMoved with a delta near zero, which keeps the edge
	/// push and the frame-rate timer active while the finger rests.
	/// </summary>
	public void GetTwoTouchInput()
	{
		if(Input.touchCount>0){
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				GetScreenResolutionRatios();
				Debug.Log ("Android: 1st touch press event");
				
				touchX = Input.GetTouch(0).position.x;
				touchXPrevious = touchX;
				touchXChange = 0;
				
				touchY = Input.GetTouch(0).position.y;
				touchYPrevious = touchY;
				touchYChange = 0;
				
				screenBorderX = 0;
				screenBorderY = 0;
				currentXYSpeedDistance = 0;
				
				initialPress = true;

				fps_touch_down = 0;
				MouseEventPressed();
				// Seeds the second finger at once when two touches begin in one frame, including
				// the starting pinch span, so the first pinch change is measured from a real
				// distance and not from 0.
				if(Input.touchCount > 1){
					touchTwoX = Input.GetTouch(1).position.x;
					touch_two_x_change = 0;
					touch_two_previous_x = touchTwoX;

					touchTwoY = Input.GetTouch(1).position.y;
					touch_two_y_change = 0;
					touch_two_previous_y = touchTwoY;

					touch_two_previous_distance = GetDistance(touchX, touchY, touchTwoX, touchTwoY);
					touch_two_change_in_distance = 0;

					initialPress = true;

					touch_two_down = true;
				}
				


				
			}
			else if(Input.GetTouch(0).phase == TouchPhase.Moved ||Input.GetTouch(0).phase == TouchPhase.Stationary )//down
			{
				touchX = Input.GetTouch(0).position.x;
				touchXChange = (touchXPrevious-touchX) * touchScaleRatio;
				touchXPrevious = touchX;
				
				touchY = Input.GetTouch(0).position.y;
				touchYChange = (touchYPrevious-touchY) * touchScaleRatio;
				touchYPrevious = touchY;
				ApplyCloseToBorderMovement();
				ApplyParabolicSpeedToMouseMovement();
			
				fps_touch_down = 0;
				MouseEventMoved();
				
				
			}
			
			else if(Input.GetTouch(0).phase == TouchPhase.Ended||Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				Debug.Log ("1st touch release event");
				// When the primary finger lifts while another stays down, the primary coordinates
				// are reseeded from the second touch and the deltas zeroed. The next delta
				// measured against touchXPrevious therefore starts from that finger, not from
				// where the lifted finger was.
				if(Input.touchCount > 1){
					touchX = Input.GetTouch(1).position.x;
					touchXPrevious = touchX;
				
					touchY = Input.GetTouch(1).position.y;
					touchYPrevious = touchY;

					touchXChange = 0;
					touchYChange = 0;
				}
				// Clearing touch_two_down returns the move handlers to one-finger behaviour.
				touch_two_down = false;

				//Mouse not pressed
				MouseEventReleased();
				
				
			}
		}
		
		if(Input.touchCount>1){
			if(Input.GetTouch(1).phase == TouchPhase.Began)
			{
				Debug.Log ("2nd touch press event");
				initialPress = true;
				touchTwoX = Input.GetTouch(1).position.x;
				touch_two_previous_x = touchTwoX;
				touch_two_x_change = 0;

				touchTwoY = Input.GetTouch(1).position.y;
				touch_two_previous_y = touchTwoY;
				touch_two_y_change = 0;

				// The pinch span is measured against touchX and touchY, which the touch-0 block
				// has already updated this frame.
				touch_two_previous_distance = GetDistance(touchX, touchY, touchTwoX, touchTwoY);
				touch_two_change_in_distance = 0;

				touch_two_down = true;
			}
			else if(Input.GetTouch(1).phase == TouchPhase.Moved ||Input.GetTouch(1).phase == TouchPhase.Stationary )//down
			{
				touchTwoX = Input.GetTouch(1).position.x;
				touch_two_x_change = (touch_two_previous_x-touchTwoX) * touchScaleRatio;
				touch_two_previous_x = touchTwoX;
				
				touchTwoY = Input.GetTouch(1).position.y;
				touch_two_y_change = (touch_two_previous_y-touchTwoY) * touchScaleRatio;
				touch_two_previous_y = touchTwoY;

				touch_two_new_distance = GetDistance(touchX, touchY, touchTwoX, touchTwoY);
				// Previous minus new, so fingers spreading apart give a negative change and
				// fingers pinching together a positive one. The drawing scene negates the value
				// before zooming the grid, while the posing scene passes it to the camera
				// unchanged.
				touch_two_change_in_distance = touch_two_previous_distance - touch_two_new_distance;
				touch_two_previous_distance = touch_two_new_distance;
			}
			
			else if(Input.GetTouch(1).phase == TouchPhase.Ended||Input.GetTouch(1).phase == TouchPhase.Canceled)
			{
				Debug.Log ("2nd touch release event");
				
				//Mouse not pressed
				touch_two_down = false;
				// Lifting the second finger also fires MouseEventReleased, so a two-finger gesture
				// can produce one release per finger.
				MouseEventReleased();
				
				
			}
		}
		
	}

	/// <summary>
	/// Reshapes the delta by recent speed. The accumulator gains the length of this frame's delta
	/// (GetDistance applies touchScaleRatio again), is capped at 60 and loses 60 per second. Each
	/// axis then becomes edge push + delta/2 + delta * (speed/40)^2. Example at 30 fps, ratio 0.5
	/// and touchXChange -10: the accumulator gains 5, drains by 2 to 3, and the result is about
	/// -5.06. A sustained fast drag near 58 gives -5 - 10 * 2.10, about -26.
	/// </summary>
	public void ApplyParabolicSpeedToMouseMovement(){
		currentXYSpeedDistance += GetDistance (0, 0, touchXChange, touchYChange);
		if (currentXYSpeedDistance > 60) {
			currentXYSpeedDistance = 60;
		}
		// The drain uses Time.deltaTime, so decay is per second whatever the frame rate. The floor
		// at 0 keeps a pause from storing negative speed.
		currentXYSpeedDistance -= 60 * Time.deltaTime;
		if(currentXYSpeedDistance < 0){
			currentXYSpeedDistance = 0;
		}

		touchXChange = screenBorderX + (touchXChange / (2)) + touchXChange * ((currentXYSpeedDistance / 40) * (currentXYSpeedDistance / 40));
		touchYChange = screenBorderY + (touchYChange / (2)) + touchYChange * ((currentXYSpeedDistance / 40) * (currentXYSpeedDistance / 40));

	}
	/// <summary>
	/// Edge scrolling. Inside a band 30 reference units from any edge, the push is a third of how
	/// far the pointer is into the band, signed like a drag toward that edge, so a finger held
	/// still there keeps producing movement. Example with multiplier 2 on a 1600-pixel width: the
	/// right band starts at 1540, and touchX 1590 gives -(1590 - 1540) / 3, about -16.7. Here the
	/// push is added only when the delta points away from that edge, which shrinks motion back
	/// toward the centre.
	/// </summary>
	public void ApplyCloseToBorderMovement(){
		screenBorderX = 0;
		screenBorderY = 0;


		if (touchX > Screen.width - (30 * resolutionMultiplierRatio)) {
			screenBorderX = -(touchX - (Screen.width - (30 * resolutionMultiplierRatio))) / 3;
			
			if (touchXChange > 0) {
				touchXChange += screenBorderX;
			}
		} else if (touchX < (30 * resolutionMultiplierRatio)) {
			screenBorderX = -(touchX - (30 * resolutionMultiplierRatio)) / 3;
			if (touchXChange < 0) {
				touchXChange += screenBorderX;
			}
		}
		
		
		
		
		// The same formula as the right edge with the terms reordered: -(touchY - (Screen.height -
		// band)) / 3.
		if (touchY > Screen.height - (30 * resolutionMultiplierRatio)) {
			screenBorderY = -(-Screen.height + touchY + (30 * resolutionMultiplierRatio)) / 3;
			if (touchYChange > 0) {
				touchYChange += screenBorderY;
			}
		} else if (touchY < (30 * resolutionMultiplierRatio)) {
			screenBorderY = -(touchY - (30 * resolutionMultiplierRatio)) / 3;
			if (touchYChange < 0) {
				touchYChange += screenBorderY;
			}
		}
		
	}

	/// <summary>
	/// touchScaleRatio converts pixels to reference units and resolutionMultiplierRatio converts
	/// reference units to pixels. They are reciprocals, both set in GetScreenResolutionRatios.
	/// </summary>
	private float touchScaleRatio = 0;
	private float resolutionMultiplierRatio = 0;

	/// <summary>
	/// Euclidean distance between two pixel points, returned in reference units. Example: points 30
	/// and 40 pixels apart on the two axes are 50 pixels apart, which is 25 units at
	/// touchScaleRatio 0.5. It measures the pinch span, and with the origin as the first point the
	/// length of an already scaled delta.
	/// </summary>
	public float GetDistance(float x, float y, float xx, float yy){
		float change_x = xx - x; 
		float change_y = yy - y;

		return Mathf.Sqrt (change_x * change_x + change_y * change_y) * touchScaleRatio;
	}







	//DONT CHANGE ANYTHING
	//THE ENTIRE GAME RUNS ON THIS SYSTEM
	public void MouseEventPressed()
	{
		// Every mannequin tries to pick the limb under the pointer, not just the selected one. The
		// switch then lights the toolbar button of the active adjust, camera, screen-move or speed
		// state so it shows as held during the swipe. SwipeReleaseReturnToAdjustingModel clears
		// these highlights on release.
		int e;
		for(e = 0; e < modelData.Count; e++)
		{
			modelData[e].modelMove.TrySelectingLimb();
		}
		show_game_state();
		switch(currentGameState)
		{
		case STATE_ADJUSTSELECTED_ALIGNED_AXIS:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedAlignedAxis, true);
			break; 
			
		case STATE_CAMERA_PAN:            
			guiManager.SelectButton(guiManager.btn_CameraPan, true);
			break;             
		case STATE_CAMERA_MOVEAROUND:            
			guiManager.SelectButton(guiManager.btn_CameraMoveAround, true);
			break;
		case STATE_CAMERA_ZOOM:            
			guiManager.SelectButton(guiManager.btn_CameraZoom, true);
			break;             
		case STATE_CAMERA_ROLL:            
			guiManager.SelectButton(guiManager.btn_CameraRoll, true);
			break;     
		case STATE_CAMERA_DISTANCE:            
			guiManager.SelectButton(guiManager.btn_CameraDistance, true);
			break;   
			
		case STATE_ADJUSTSELECTED_UNIVERSAL:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedUniversal, true);
			break;

		case STATE_SPEED_CONTROL:            
			guiManager.SelectButton(guiManager.btn_AnimationMenu_SpeedControl, true);
			break;

			
			
		case STATE_ADJUSTSELECTED_VERTICAL_AXIS:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedVerticalAxis, true);
			break;
			
		case STATE_SCREENMOVE_POSITION:            
			guiManager.SelectButton(guiManager.btn_ScreenMovePosition, true);
			break;                         
		case STATE_SCREENMOVE_SCALE:            
			guiManager.SelectButton(guiManager.btn_ScreenMoveScale, true);
			break;                       
		case STATE_SCREENMOVE_ROTATE:            
			guiManager.SelectButton(guiManager.btn_ScreenMoveRotate, true);
			break;                      
		case STATE_SCREENMOVE_STRETCH:            
			guiManager.SelectButton(guiManager.btn_ScreenMoveStretch, true);
			break;    
			
			
			
		case STATE_ADJUSTSELECTED_HORIZONTAL_AXIS:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedHorizontalAxis, true);
			break;
		case STATE_ADJUSTSELECTED_FREE:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedFree, true);
			break;
		// Horizontal model moves share the universal button's highlight.
		case STATE_ADJUSTSELECTED_MOVE_HORIZONTAL:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedUniversal, true);
			break; 
			
		case STATE_ADJUSTSELECTED_MOVE_VERTICAL:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveVertical, true);

			break; 
		case STATE_ADJUSTSELECTED_SCALE:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedScale, true);
			break; 
			
		case STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveBoneAligned, true);
			break; 
		case STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveBoneHorizontal, true);
			break; 
		case STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL:            
			guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveBoneVertical, true);

			break; 
			
			
			
		case STATE_NOTHING_SELECTED: break;
		case STATE_ADJUSTING_MODEL: break;
		case STATE_IN_MENUS: break;
		case STATE_CAMERA_ANGLE: break;
		case STATE_SCROLLING: break;
		case STATE_CHANGE_COLORS: break;
		case STATE_SAVING_SCENE: break;
		case STATE_SAVING_SCREENSHOT: break;
		case STATE_ADJUSTING_FEATURES: break;
		case STATE_DRAWING: break;
		case STATE_EXITING_TO_MAIN_MENU: break;

		default: Debug.LogError ("Unidentified State in Mouse Pressed"); break;
		}
		// After HideButtons, the next press brings the draw-mode buttons back. That call also sets
		// STATE_DRAWING, after the state-based highlight above has already run.
		if (buttonsAreHidden) {
			activate_draw_mode_buttons ();
			buttonsAreHidden=false;
		}
	}
	/// <summary>
	/// Logs the name of the current state for debugging and changes nothing. An unlisted value is
	/// logged as an error.
	/// </summary>
	private void show_game_state(){
		switch(currentGameState)
		{
		case STATE_ADJUSTING_MODEL: Debug.Log ("STATE_ADJUSTING_MODEL"); break;
		case STATE_NOTHING_SELECTED: Debug.Log ("STATE_NOTHING_SELECTED"); break;

			
		case STATE_ADJUSTSELECTED_ALIGNED_AXIS: Debug.Log ("STATE_ADJUSTSELECTED_ALIGNED_AXIS"); break;
		case STATE_CAMERA_PAN: Debug.Log ("STATE_CAMERA_PAN"); break;
		case STATE_CAMERA_MOVEAROUND: Debug.Log ("STATE_CAMERA_MOVEAROUND"); break;
		case STATE_CAMERA_ZOOM: Debug.Log ("STATE_CAMERA_ZOOM"); break;
		case STATE_CAMERA_ANGLE: Debug.Log ("STATE_CAMERA_ANGLE"); break;
		case STATE_CAMERA_ROLL: Debug.Log ("STATE_CAMERA_ROLL"); break;
		case STATE_CAMERA_DISTANCE: Debug.Log ("STATE_CAMERA_DISTANCE"); break;
			
		case STATE_ADJUSTSELECTED_UNIVERSAL: Debug.Log ("STATE_ADJUSTSELECTED_UNIVERSAL"); break;

		case STATE_DRAWING: Debug.Log ("STATE_DRAWING"); break;
		case STATE_SAVING_SCENE: Debug.Log ("STATE_SAVING_SCENE"); break;
		case STATE_SAVING_SCREENSHOT: Debug.Log ("STATE_SAVING_SCREENSHOT"); break;
		case STATE_EXITING_TO_MAIN_MENU: Debug.Log ("STATE_EXITING_TO_MAIN_MENU"); break;

		case STATE_SPEED_CONTROL: Debug.Log ("STATE_SPEED_CONTROL"); break;

		case STATE_SCROLLING: Debug.Log ("STATE_SCROLLING"); break;
		case STATE_CHANGE_COLORS: Debug.Log ("STATE_CHANGE_COLORS"); break;

		
		case STATE_IN_MENUS: Debug.Log ("STATE_IN_MENUS"); break;
		case STATE_ADJUSTSELECTED_VERTICAL_AXIS: Debug.Log ("STATE_ADJUSTSELECTED_VERTICAL_AXIS"); break;

		case STATE_ADJUSTING_FEATURES: Debug.Log ("STATE_ADJUSTING_FEATURES"); break;

		case STATE_SCREENMOVE_POSITION: Debug.Log ("STATE_SCREENMOVE_POSITION"); break;
		case STATE_SCREENMOVE_SCALE: Debug.Log ("STATE_SCREENMOVE_SCALE"); break;
		case STATE_SCREENMOVE_ROTATE: Debug.Log ("STATE_SCREENMOVE_ROTATE"); break;
		case STATE_SCREENMOVE_STRETCH: Debug.Log ("STATE_SCREENMOVE_STRETCH"); break;
			
		case STATE_ADJUSTSELECTED_HORIZONTAL_AXIS: Debug.Log ("STATE_ADJUSTSELECTED_HORIZONTAL_AXIS"); break;
		case STATE_ADJUSTSELECTED_FREE: Debug.Log ("STATE_ADJUSTSELECTED_FREE"); break;
		case STATE_ADJUSTSELECTED_MOVE_HORIZONTAL: Debug.Log ("STATE_ADJUSTSELECTED_MOVE_MODEL_HORIZONTAL"); break;
		case STATE_ADJUSTSELECTED_MOVE_VERTICAL: Debug.Log ("STATE_ADJUSTSELECTED_MOVE_MODEL_VERTICAL"); break;
		case STATE_ADJUSTSELECTED_SCALE: Debug.Log ("STATE_ADJUSTSELECTED_SCALE"); break;
		case STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED: Debug.Log ("STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED"); break;
		case STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL: Debug.Log ("STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL"); break;
		case STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL: Debug.Log ("STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL"); break;
		
		default: Debug.LogError ("Unidentified State in Mouse Pressed"); break;
		}
	}
	/// <summary>
	/// Routes the current delta by currentGameState and, inside the adjust states, by
	/// currentSelection: 1 limb, 2 and 3 directional lights, 4 and 5 lamp lights, 6 body, 7
	/// platform, 8 background. Limb rotation in universal and free modes is damped to 0.6 of the
	/// delta, body rolls to 0.5 and body turns on the platform to 0.25. initialPress is cleared at
	/// the end, so only the first move after a press passes true.
	/// </summary>
	public void MouseEventMoved()
	{
		if(currentGameState == STATE_ADJUSTSELECTED_UNIVERSAL)
		{
			close_joint_menu();
			
			// Universal adjust acts only in the posing scene. In the drawing scene this state only
			// closes the joint menu.
			if(modelEditMode)
			{
				if(currentSelection == 1)
				{
					modelData[selectedMannequin].modelMove.BoneAdjustFree(touchXChange*0.6f, touchYChange*0.6f, initialPress);
				}
				if(currentSelection == 2)
				{
					SetSelectionInfoMessage("Directional Light 1 Angle\nSwipe Button in any Direction.", true, initialPress);
					light0Control.LightRotateAround(touchXChange, touchYChange, initialPress);
				}
				if(currentSelection == 3)
				{
					SetSelectionInfoMessage("Directional Light 2 Angle\nSwipe Button in any Direction.", true, initialPress);
					light1Control.LightRotateAround(touchXChange, touchYChange, initialPress);
				}
				if(currentSelection == 4)
				{
					SetSelectionInfoMessage("Lamp Light 1 Horizontal Position\nSwipe Button in any Direction.", true, initialPress);
					lightPoint0Control.LightAdjustPosition(touchXChange, touchYChange, initialPress);
				}
				if(currentSelection == 5)
				{
					SetSelectionInfoMessage("Lamp Light 2 Horizontal Position\nSwipe Button in any Direction.", true, initialPress);
					lightPoint1Control.LightAdjustPosition(touchXChange, touchYChange, initialPress);
				}
				if(currentSelection == 6)
				{
					SetSelectionInfoMessage("Move Body Around\nSwipe Button in any Direction.", true, initialPress);
					modelData[selectedMannequin].modelMove.ModelMoveHorizontally(touchXChange, touchYChange, initialPress);
				}
				// Platform type 0 tilts the platform on both axes, and type 1 sets the water depth
				// from vertical movement only. Other types ignore the swipe.
				if(currentSelection == 7)
				{
					if(platformControl.GetCurrentlySelectedPlatformType() == 0)
					{
						platformControl.AdjustPlatformAngle(touchXChange, touchYChange, initialPress);
					}
					if(platformControl.GetCurrentlySelectedPlatformType() == 1)
					{
						platformControl.AdjustWaterDepth(touchYChange, initialPress);
					}
				}
			}
		}
		if(currentGameState == STATE_ADJUSTSELECTED_FREE)
		{
			modelData[selectedMannequin].modelMove.BoneAdjustFreeForce(touchXChange*0.6f, touchYChange*0.6f, initialPress);
		}
		if(currentGameState == STATE_ADJUSTSELECTED_ALIGNED_AXIS)
		{
			close_joint_menu();
			if(currentSelection == 1 )
			{
				modelData[selectedMannequin].modelMove.BoneRotateAroundAlignedAxis(touchXChange, initialPress);
			}
			
			if(currentSelection == 2 )
			{
				SetSelectionInfoMessage("Directional Light 1 Brightness\nSwipe Button Left or Right.", true, initialPress);
				light0Control.light_intensity(touchXChange);
			}
			if(currentSelection == 3 )
			{
				SetSelectionInfoMessage("Directional Light 2 Brightness\nSwipe Button Left or Right.", true, initialPress);
				light1Control.light_intensity(touchXChange);
			}
			if(currentSelection == 4 )
			{
				SetSelectionInfoMessage("Lamp Light 1 Brightness\nSwipe Button Left or Right.", true, initialPress);
				lightPoint0Control.light_intensity(touchXChange);
			}
			if(currentSelection == 5 )
			{
				SetSelectionInfoMessage("Lamp Light 2 Brightness\nSwipe Button Left or Right.", true, initialPress);
				lightPoint1Control.light_intensity(touchXChange);
			}
			if(currentSelection == 6 )
			{
				SetSelectionInfoMessage("Do a Barrel Roll\nSwipe Button Left or Right.", true, initialPress);
				modelData[selectedMannequin].modelMove.ModelRotateOnAlignedAxis(-touchXChange*.5f, initialPress);
			}
		}
		
		if(currentGameState == STATE_ADJUSTSELECTED_HORIZONTAL_AXIS)
		{
			close_joint_menu();
			if(currentSelection == 1)
			{
				modelData[selectedMannequin].modelMove.BoneRotateAroundHorizontalAxis(touchYChange, initialPress);
			}   
			if(currentSelection == 6)
			{
				SetSelectionInfoMessage("Roll Forwards or Backwards\nSwipe Button Up or Down.", true, initialPress);
				modelData[selectedMannequin].modelMove.ModelRotateOnHorizontalAxis(touchYChange*.5f, initialPress);
			}     
			if(currentSelection == 7)
			{
				platformControl.AdjustPlatformHeight(touchYChange, initialPress);
			}
		} 
		
		if(currentGameState == STATE_ADJUSTSELECTED_VERTICAL_AXIS)
		{
			close_joint_menu();
			if(currentSelection == 1)
			{
				modelData[selectedMannequin].modelMove.BoneRotateAroundVerticalAxis(touchXChange, initialPress);
			}
			if(currentSelection == 6)
			{
				SetSelectionInfoMessage("Turn Body On Platform\nSwipe Button Left or Right.", true, initialPress);
				modelData[selectedMannequin].modelMove.ModelRotateOnPlatform(touchXChange*0.25f, initialPress);
			}   
			if(currentSelection == 7)
			{
				platformControl.AdjustPlatformRotation(touchXChange, initialPress);
			}
		} 
		
		
		
		if(currentGameState == STATE_ADJUSTSELECTED_MOVE_VERTICAL)
		{
			if(currentSelection == 4)
			{
				SetSelectionInfoMessage("Lamp Light 1 Vertical Position\nSwipe Button Up or Down.", true, initialPress);
				lightPoint0Control.LightAdjustVerticalPosition(touchYChange, initialPress);
			}
			if(currentSelection == 5)
			{
				SetSelectionInfoMessage("Lamp Light 2 Vertical Position\nSwipe Button Up or Down.", true, initialPress);
				lightPoint1Control.LightAdjustVerticalPosition(touchYChange, initialPress);
			}
			if(currentSelection == 6)
			{
				SetSelectionInfoMessage("Body Height\nSwipe Button Up or Down.", true, initialPress);
				modelData[selectedMannequin].modelMove.ModelAdjustHeight(touchXChange, touchYChange, initialPress);
			}
		}
		if(currentGameState == STATE_ADJUSTSELECTED_SCALE)
		{
			if(currentSelection == 1)
			{
				modelData[selectedMannequin].modelMove.BoneAdjustScale(touchXChange, initialPress);
			}
			if(currentSelection == 6)
			{
				SetSelectionInfoMessage("Scale Body Size\nSwipe Button Left or Right.", true, initialPress);
				modelData[selectedMannequin].modelMove.ModelAdjustScale(touchXChange, initialPress);
			}
		}
		
		
		if(currentGameState == STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED)
		{
			modelData[selectedMannequin].modelMove.BoneMoveAligned(touchXChange, initialPress);
		}
		if(currentGameState == STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL)
		{
			modelData[selectedMannequin].modelMove.BoneMoveHorizontal(touchXChange, initialPress);
		}
		if(currentGameState == STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL)
		{
			modelData[selectedMannequin].modelMove.BoneMoveVertical(touchYChange, initialPress);
		}
		
		// Default one-finger drag in the posing scene changes the camera angle, unless the press
		// started on a UI button. With a second finger it zooms by the pinch change and turns by
		// the average of both fingers' deltas.
		if(currentGameState == STATE_ADJUSTING_MODEL && modelEditMode && usertappedabutton == false)
		{
			if(touch_two_down == false)
			{
				// The hint appears only for a move of at least 1.5 units on an axis, so jitter
				// from a resting finger does not show it. The camera still receives every delta.
				if(Mathf.Abs (touchXChange) >= 1.5f || Mathf.Abs (touchYChange) >= 1.5f){
					SetSelectionInfoMessage("Camera Angle\nSwipe Button in any Direction.", true, true);
				}
				camControl.CameraAngle(touchXChange, touchYChange, true, initialPress);
			}
			else{
				SetSelectionInfoMessage("Camera Zoom", true, initialPress);
				camControl.CameraZoom(touch_two_change_in_distance, true, initialPress);
				camControl.CameraAngle((touchXChange+touch_two_x_change)/2, (touchYChange+touch_two_y_change)/2, true, initialPress);
			}
		}
		
		
		if(currentGameState == STATE_ADJUSTING_FEATURES )
		{
			close_joint_menu();
			modelData[selectedMannequin].modelAdjFeat.change_adjustable_features(touchXChange, touchYChange, currently_adjusting_feature, initialPress);
		}
		
		if(currentGameState == STATE_CAMERA_MOVEAROUND)
		{
			SetSelectionInfoMessage("Camera Move Around\nSwipe Button in any Direction.", true, initialPress);
			camControl.CameraMoveAround(touchXChange, touchYChange, true, initialPress);
		}
		
		if(currentGameState == STATE_CAMERA_PAN)
		{
			SetSelectionInfoMessage("Camera Pan\nSwipe Button in any Direction.", true, initialPress);
			camControl.CameraPan(touchXChange, touchYChange, true, initialPress);
		}
		
		if(currentGameState == STATE_CAMERA_ANGLE)
		{
			camControl.CameraAngle(touchXChange, touchYChange, true, initialPress);
		}
		if(currentGameState == STATE_CAMERA_DISTANCE)
		{
			SetSelectionInfoMessage("Camera Distance\nSwipe Button Up or Down.", true, initialPress);
			camControl.CameraDistance(touchYChange, true, initialPress);
		}
		
		if(currentGameState == STATE_CAMERA_ROLL)
		{
			SetSelectionInfoMessage("Camera Roll\nSwipe Button Up or Down.", true, initialPress);
			camControl.CameraRoll(touchYChange, true);
		}
		
		// Zoom moves the camera in the posing scene and the grid view in the drawing scene.
		if(currentGameState == STATE_CAMERA_ZOOM)
		{
			if(modelEditMode){
				SetSelectionInfoMessage("Camera Zoom\nSwipe Button Left or Right.", true, initialPress);
				camControl.CameraZoom (touchXChange, true, initialPress);
			}else{
				gridControl.change_drawscene_zoom (touchXChange, initialPress);
			}
		}
		// While the clip plays, horizontal swipes change its speed; while it is paused, they scrub
		// frames.
		if(currentGameState == STATE_SPEED_CONTROL)
		{   
			if( modelData[selectedMannequin].modelAnim.GetAnimationIsRunning() ){
				SetSelectionInfoMessage("Speed of: " + modelData[selectedMannequin].modelAnim.GetAnimationName() + "\nSwipe Button Left or Right.", true, initialPress);
				modelData[selectedMannequin].modelAnim.SwipeAnimationSpeed (touchXChange);
			}else{
				SetSelectionInfoMessage("Frame of: " + modelData[selectedMannequin].modelAnim.GetAnimationName() +"\nSwipe Button Left or Right.", true, initialPress);
				modelData[selectedMannequin].modelAnim.SwipeAnimationFrame (touchXChange);
			}
		}   
		
		// Drawing scene: one finger pans the grid view. Two fingers zoom by the negated pinch
		// change and pan by the average delta. Nothing happens if the press began on a button.
		if(currentGameState == STATE_DRAWING && usertappedabutton == false)
		{
			if(touch_two_down == false)
			{
				gridControl.change_drawscene_pan (touchXChange, touchYChange, initialPress);
			}
			else{
				
				gridControl.change_drawscene_zoom (-touch_two_change_in_distance, initialPress);
				gridControl.change_drawscene_pan ((touchXChange+touch_two_x_change)/2, (touchYChange+touch_two_y_change)/2, initialPress);
				
			}
 		}
		// In the showcase animation and skin menus (menu codes 5 and 6), a drag that did not start
		// on a button turns the camera through CameraAngle.
		if(currentGameState == STATE_IN_MENUS)
		{   
			if(currentMenuState == 6 || currentMenuState == 5)
			{             
				if(usertappedabutton == false)
				{
					camControl.CameraAngle(touchXChange, touchYChange, true, initialPress);         
				}
			}     
		}
		// Screen-move states adjust the grid when its menu is open and the background when it is
		// the selection (8). Both can apply to the same swipe.
		if(currentGameState == STATE_SCREENMOVE_POSITION)
		{
			if(gridControl.GetGridMenuIsOpen()){
				SetSelectionInfoMessage("Grid Position\nSwipe Button in any Direction.", true, initialPress);
				gridControl.GridPosition(touchXChange, touchYChange);
			}
			if(currentSelection == 8)
			{
				SetSelectionInfoMessage("Background Position\nSwipe Button in any Direction.", true, initialPress);
				backgroundControl.BackgroundPosition(touchXChange, touchYChange);
			}
		}
		if(currentGameState == STATE_SCREENMOVE_SCALE)
		{
			if(gridControl.GetGridMenuIsOpen()){
				SetSelectionInfoMessage("Grid Size\nSwipe Button Left or Right.", true, initialPress);
				gridControl.GridScale(touchXChange);
			}
			if(currentSelection == 8)
			{
				SetSelectionInfoMessage("Background Size\nSwipe Button Left or Right.", true, initialPress);
				backgroundControl.BackgroundScale(touchXChange);
			}
		}
		if(currentGameState == STATE_SCREENMOVE_ROTATE)
		{
			if(currentSelection == 8)
			{
				SetSelectionInfoMessage("Background Rotate\nSwipe Button Left or Right.", true, initialPress);
				backgroundControl.BackgroundRotate(touchXChange);
			}
		}
		if(currentGameState == STATE_SCREENMOVE_STRETCH)
		{
			if(currentSelection == 8)
			{
				SetSelectionInfoMessage("Background Stretch\nSwipe Button Up or Down.", true, initialPress);
				backgroundControl.BackgroundStretch(touchYChange);
			}
		}
		initialPress = false;
	}
	

	private bool mouseReleased = true;

	/// <summary>
	/// Ends a gesture. The selected mannequin and the camera are told the touch ended, the
	/// button-tap flag is cleared, and swipe states fall back to a resting state. In the drawing
	/// scene the camera angle, zoom and pan, nothing-selected, screen-move and most adjust states
	/// return to STATE_DRAWING, and the rest stay as they are. In the posing scene every state
	/// except drawing, menus, saving and exiting returns to STATE_ADJUSTING_MODEL. Tutorial
	/// progress is checked on each release outside the menus.
	/// </summary>
	public void MouseEventReleased()
	{
		Debug.Log ("MOUSE RELEASED. Current Game State: " + currentGameState);
		modelData[selectedMannequin].modelMove.ReleaseTouch();
		camControl.MouseReleased();
		// Cleared on every release, so a button tap blocks camera and grid drags only for the
		// gesture it started.
		usertappedabutton = false;
		if(modelEditMode == false)
		{
			switch(currentGameState)
			{
			case STATE_CAMERA_ANGLE: SwipeReleaseReturnToDrawState();
				break;

			case STATE_CAMERA_ZOOM: SwipeReleaseReturnToDrawState();
				break;
			case STATE_CAMERA_PAN: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_UNIVERSAL: SwipeReleaseReturnToDrawState();
				break;
				
			case STATE_NOTHING_SELECTED: SwipeReleaseReturnToDrawState();
				break;
			case STATE_SCREENMOVE_POSITION: SwipeReleaseReturnToDrawState();
				break;
			case STATE_SCREENMOVE_SCALE: SwipeReleaseReturnToDrawState();
				break;
			case STATE_SCREENMOVE_ROTATE: SwipeReleaseReturnToDrawState();
				break;
			case STATE_SCREENMOVE_STRETCH: SwipeReleaseReturnToDrawState();
				break;
				
			case STATE_ADJUSTSELECTED_HORIZONTAL_AXIS: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_FREE: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_MOVE_HORIZONTAL: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_MOVE_VERTICAL: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_SCALE: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL: SwipeReleaseReturnToDrawState();
				break;
			case STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL: SwipeReleaseReturnToDrawState();
				break;
				
				
			case STATE_ADJUSTING_MODEL: break;
			case STATE_IN_MENUS: break;
			case STATE_ADJUSTSELECTED_ALIGNED_AXIS: break; 
			case STATE_ADJUSTSELECTED_VERTICAL_AXIS: break;   
			case STATE_CAMERA_MOVEAROUND:break; 
			case STATE_CAMERA_ROLL: break;   
			case STATE_CAMERA_DISTANCE:break; 
			case STATE_SPEED_CONTROL: break; 
			case STATE_SCROLLING: break; 
			case STATE_CHANGE_COLORS: break; 
			case STATE_SAVING_SCENE: break; 
			case STATE_SAVING_SCREENSHOT: break; 
			case STATE_ADJUSTING_FEATURES: break;  
			case STATE_DRAWING: break;
			case STATE_EXITING_TO_MAIN_MENU:break;
				
			default: Debug.LogError ("Warning, State unaccounted for in mouse release."); break;
			}
		}
		else{
			switch(currentGameState)
			{
			case STATE_ADJUSTING_MODEL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_NOTHING_SELECTED: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_ALIGNED_AXIS: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CAMERA_PAN: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CAMERA_MOVEAROUND: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CAMERA_ZOOM: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CAMERA_ANGLE: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CAMERA_ROLL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CAMERA_DISTANCE: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_UNIVERSAL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_SPEED_CONTROL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_SCROLLING: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_CHANGE_COLORS: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_VERTICAL_AXIS: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTING_FEATURES: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_SCREENMOVE_POSITION: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_SCREENMOVE_SCALE: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_SCREENMOVE_ROTATE: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_SCREENMOVE_STRETCH: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_HORIZONTAL_AXIS: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_FREE: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_MOVE_HORIZONTAL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_MOVE_VERTICAL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_SCALE: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL: SwipeReleaseReturnToAdjustingModel();
				break;
			case STATE_ADJUSTSELECTED_MOVE_BONE_VERTICAL: SwipeReleaseReturnToAdjustingModel();
				break;
				
				
			case STATE_DRAWING: break;
			case STATE_IN_MENUS: break;
			case STATE_SAVING_SCENE: break;
			case STATE_SAVING_SCREENSHOT: break;
			case STATE_EXITING_TO_MAIN_MENU:break;

				
			default: Debug.LogError ("Warning, State unaccounted for in mouse release."); break;
			}
		} 
		
		

		if (Tutorial.tutorial_is_on && currentGameState != STATE_IN_MENUS) {
			tutorial_change_on_mouse_release ();
		}
	}
	
	/// <summary>
	/// Clears the highlight on every adjust, camera, screen-move and speed button, then makes
	/// STATE_ADJUSTING_MODEL current, which routes one-finger drags back to the camera.
	/// </summary>
	public void SwipeReleaseReturnToAdjustingModel()
	{
		guiManager.SelectButton(guiManager.btn_AdjustSelectedAlignedAxis, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedHorizontalAxis, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedVerticalAxis, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedUniversal, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedFree, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveVertical, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedScale, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveBoneAligned, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveBoneHorizontal, false);
		guiManager.SelectButton(guiManager.btn_AdjustSelectedMoveBoneVertical, false);

		guiManager.SelectButton(guiManager.btn_CameraPan, false);
		guiManager.SelectButton(guiManager.btn_CameraMoveAround, false);
		guiManager.SelectButton(guiManager.btn_CameraZoom, false);
		guiManager.SelectButton(guiManager.btn_CameraRoll, false);
		guiManager.SelectButton(guiManager.btn_CameraDistance, false);
		
		guiManager.SelectButton(guiManager.btn_ScreenMovePosition, false);
		guiManager.SelectButton(guiManager.btn_ScreenMoveScale, false);
		guiManager.SelectButton(guiManager.btn_ScreenMoveRotate, false);
		guiManager.SelectButton(guiManager.btn_ScreenMoveStretch, false);
		guiManager.SelectButton(guiManager.btn_AnimationMenu_SpeedControl, false);

		
		ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
	}
	
	/// <summary>
	/// Clears only the zoom, screen-move position and screen-move scale highlights before returning
	/// to STATE_DRAWING.
	/// </summary>
	public void SwipeReleaseReturnToDrawState()
	{
		guiManager.SelectButton(guiManager.btn_CameraZoom, false);
		guiManager.SelectButton(guiManager.btn_ScreenMovePosition, false);
		guiManager.SelectButton(guiManager.btn_ScreenMoveScale, false);

		ChangeCurrentGameState(STATE_DRAWING);
	}
	
	public void OpenScreenshotMenuIOS(){
	}


	public void OpenScreenshotMenuAndroid()
	{
	}




	public void TakeScreenshotIOS(bool transparentBackground)
	{
	}

	
	
	public void TakeScreenshotForAndroid(int location, bool transparentBackground, int sizeMultiplier)
	{
	}
	
	public void TakeScreenForDrawScene()
	{
	}
	
	public void TakeScreenshotForSaveGame()
	{
	}
	
	public void TakeScreenshotForMarketing()
	{
	}
	public void TakeScreenshotForThumbs()
	{
	}
	
	public void openScreenshotPanel()
	{
		screenshotTaker.OpenScreenshotPanel();
	}

	public void refresh_android_gallery()
	{
	}
	
	/// <summary>
	/// Runs after a capture. It restores the draw-mode toolbar, which also sets STATE_DRAWING,
	/// calls AdsMaster.ShowFakeAd, re-enables the grid, and clears taking_a_screenshot so messages
	/// can show again. Each mannequin then recomputes whether its renderer is on.
	/// </summary>
	public void screenshot_captured_reactivate_buttons(){
		activate_draw_mode_buttons();
		AdsMaster.adsMaster.ShowFakeAd ();
		gridControl.enable_after_screenshot ();
		taking_a_screenshot = false;
		for( int i = 0; i < modelData.Count; i++ )
			modelData[i].modelSkins.enable_or_disable_model_renderer();
	}

	//---------------------------------------------------------------
	//----------------------CALLBACKS FROM PANELS HERE
	//---------------------------------------------------------------
	public static bool showUnselectedJoints;
	/// <summary>
	/// Static joint display flags toggled by the joint panel buttons. Each toggle writes the new
	/// value to PlayerPrefs under the field's own name, LoadPlayerPrefs restores them, and every
	/// toggle calls MarkSelectedLimb to refresh the markers.
	/// </summary>
	public static bool showMultiSelectionJoints;
	public static bool showSelectedJoints;
	public int show_joints_state = 0;
	/// <summary>
	/// Toggles the joint options panel. The hint shows only when the panel opens, and the panel is
	/// redrawn either way. During the open-joint-menu lesson each click advances tutorial progress.
	/// </summary>
	public void user_clicked_joint_button()
	{
		joint_menu_is_open = !joint_menu_is_open;
		if(joint_menu_is_open){
			SetSelectionInfoMessage("Display Joints Options", true, true);
		}
		update_joint_panel ();
		
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == Tutorial.TutorialState_show_OpenJointMenu) {
			Tutorial.tutorial_int_progress++;
		}
	}
	/// <summary>
	/// Swipe handlers call this first, so starting a drag closes the joint panel.
	/// </summary>
	private  void close_joint_menu(){
		joint_menu_is_open = false;
		update_joint_panel ();
	}
	/// <summary>
	/// Static and shared by all instances. deactivate_all_buttons also clears it.
	/// </summary>
	public static bool joint_menu_is_open = false;

	
	/// <summary>
	/// Unlike the other two joint toggles, this one re-marks limbs on every mannequin, not just the
	/// selected one. PlayerPrefs.Save runs after each write, so the choice is on disk before the
	/// method returns.
	/// </summary>
	public void ToggleUnselectedJoints()
	{
		showUnselectedJoints = !showUnselectedJoints;
		if (showUnselectedJoints) {
			SetSelectionInfoMessage("Showing All Unselected Joints.", true, true);
			PlayerPrefs.SetInt ("showUnselectedJoints", 1);
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetInt("showUnselectedJoints", 0);
			PlayerPrefs.Save();
			SetSelectionInfoMessage("Hiding All Unselected Joints.", true, true);
		}
		update_joint_panel();
		int i;
		for (i = 0; i < modelData.Count; i++)
			modelData [i].modelMove.MarkSelectedLimb ();

		tutorial_state_update (38);
	}
	
	public void ToggleMultiSelectionJoints()
	{
		showMultiSelectionJoints = !showMultiSelectionJoints;
		if (showMultiSelectionJoints) {
			PlayerPrefs.SetInt("showMultiSelectionJoints", 1);
			PlayerPrefs.Save();
			SetSelectionInfoMessage("Showing Multiple Selection Joints.", true, true);
		} else {
			PlayerPrefs.SetInt("showMultiSelectionJoints", 0);
			PlayerPrefs.Save();
			SetSelectionInfoMessage("Hiding Multiple Selection Joints.", true, true);
		}
		update_joint_panel();

		modelData[selectedMannequin].modelMove.MarkSelectedLimb();
		tutorial_state_update (38);
		
	}
	
	public void ToggleSelectedJoints()
	{
		showSelectedJoints = !showSelectedJoints;
		if (showSelectedJoints) {
			PlayerPrefs.SetInt("showSelectedJoints", 1);
			PlayerPrefs.Save();
			SetSelectionInfoMessage("Showing Selected Joints.", true, true);
		} else {
			PlayerPrefs.SetInt("showSelectedJoints", 0);
			PlayerPrefs.Save();
			SetSelectionInfoMessage("Hiding Selected Joints.", true, true);
		}
		update_joint_panel();

		modelData[selectedMannequin].modelMove.MarkSelectedLimb();
		tutorial_state_update (38);

		
	}
	
	//JOINT PANEL
	private void update_joint_panel()
	{
		guiManager.UpdateJointPanel();
	}
	
	//EDIT MENU
	private bool buttonsAreHidden = false;

	public void user_clicked_link_model_to_platform()
	{
		platformControl.ToggleLinkModelToPlatform();
	}
	public void UpdateGridGUI()
	{
		gridControl.UpdateGridState();
	}
	public void UpdateGridScreenSize()
	{
		gridControl.UpdateGridSizeBasedOnScreenDimensions();
	}

	/// <summary>
	/// Builds the drawing-scene toolbar. It sets STATE_DRAWING, clears the button-tap flag and
	/// every panel, refreshes the model renderers, asks guiManager for the draw buttons, and
	/// reopens the tutorial panel when the tutorial is on.
	/// </summary>
	public void activate_draw_mode_buttons()
	{
		ChangeCurrentGameState(STATE_DRAWING);
		usertappedabutton = false;
		
		deactivate_all_buttons();
		
		for( int i = 0;i < modelData.Count; i++)
			modelData[i].modelSkins.enable_or_disable_model_renderer();
		
		guiManager.activate_draw_mode_buttons();
		
		if(Tutorial.tutorial_is_on) {
			guiManager.OpenMenu(guiManager.pnl_tutorial);
			update_current_tutorial_state();
		}
		
	}

	/// <summary>
	/// Hides every button. The next press restores them through MouseEventPressed, and AdsMaster
	/// hides its banner through HideBannerForFiveSeconds.
	/// </summary>
	public void HideButtons()
	{
		guiManager.DeactivateAllButtons();
		AdsMaster.adsMaster.HideBannerForFiveSeconds();
		buttonsAreHidden = true;
	}

	/// <summary>
	/// Rebuilds the posing-scene toolbar. UpdateCurrentSelectionTo(-1) at the end keeps the current
	/// selection but reruns its panel setup, so the toolbar matches what was selected before.
	/// </summary>
	public void activate_edit_mode_buttons()
	{

		int i;
		for (i = 0; i < modelData.Count; i++) {
			modelData[i].modelSkins.enable_or_disable_model_renderer ();
			modelData[i].modelMove.MarkSelectedLimb ();
		}
		guiManager.activate_edit_mode_buttons();
		
		if(Tutorial.tutorial_is_on) {
			guiManager.OpenMenu(guiManager.pnl_tutorial);
			update_current_tutorial_state();
		}
		
		UpdateCurrentSelectionTo(-1);
	}
	//TUTORIAL

	public void update_current_tutorial_state()
	{
		tutorial.update_current_tutorial_state ();
	}

	/// <summary>
	/// Passes a lesson code to Tutorial.TutorialStateUpdate together with the latest swipe deltas.
	/// Some callers pass the numeric values of STATE_ constants as the code.
	/// </summary>
	public void tutorial_state_update(int state){

		tutorial.TutorialStateUpdate (state, touchXChange, touchYChange);
	}

	public void tutorial_change_on_mouse_release(){
		
		tutorial.tutorial_change_on_mouse_release();
	}

	public void tutorial_mission_success()
	{
		
		tutorial.tutorial_mission_success ();
	}
	

	public void tutorial_position(int pos_id)
	{
		
		tutorial.tutorial_position (pos_id);
	}



	public void user_clicked_close_tutorial()
	{
		tutorial.user_clicked_close_tutorial ();
	}





////-------------------MENUS	

	public void OpenPurchaseMenu()
	{
		
		// Forces the posing scene, then hides the grid, sets menu code 4, pauses the animation,
		// clears buttons and messages, and opens the purchase panel. The showcase pose is then
		// applied, every mannequin except the selected one is hidden together with its colliders,
		// and the labels are filled for the current productIAPChoice.
		if(modelEditMode == false)
		{
			modelEditMode = true;
			activate_edit_mode_buttons();
			gridControl.initialize_editscene();
		}
		
		if(gridControl.GetGridIsOn()){
			gridControl.HideGrid();
		}
		
		ChangeCurrentGameState(STATE_IN_MENUS);
		currentMenuState = 4;
		pause_animation_for_menus();    
		deactivate_all_buttons();
		DisableInfoNotificationWhenOpeningAFullScreenMenu();

		guiManager.OpenMenu(guiManager.Menu_PurchaseMenu.gameObject);

		SaveModelStateAndSetShowcasePose();
		
		for( int i = 0; i < modelData.Count; i++ )
		{
			if( i != selectedMannequin ){
				modelData[i].modelSkins.SetModelRendererOn(false);
				modelData[i].modelMove.HideAllColliders();
			}
		}
		
		UpdatePurchaseMenuBasedOnPurchases();
		ChangePurchaseOptionTo();
	}

	/// <summary>
	/// Sets the three option labels to owned or for-sale text, using the selected mannequin's
	/// full-version flag and the app-wide subscription and full-version flags.
	/// </summary>
	public void UpdatePurchaseMenuBasedOnPurchases()
	{



		if (modelData [selectedMannequin].GetiAP_mannequinOwns_Full ()) {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_MannequinFull, modelData[selectedMannequin].GetmannequinName()+" Owned");
		} else {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_MannequinFull, modelData[selectedMannequin].GetmannequinName()+" Full Version");
		}

		if (AppData.appData.iAPOwn_Subscription) {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Subscription, "Subscription Active");
		} else {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Subscription, "Subscription");
		}


		if (AppData.appData.iAPOwn_OldFullVersion) {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_FullVersion, "Full Version Owned");
		} else {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_FullVersion, "Full Version");
		}
	}

	public void DeselectPurchaseOptions()
	{
		guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_MannequinFull.GetComponent<ButtonPurchaseOptions>().SelectButton (false);
		guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Subscription.GetComponent<ButtonPurchaseOptions>().SelectButton (false);
	}
	/// <summary>
	/// Fills the product panel for productIAPChoice 2, 3 or 7, highlights that option's button, and
	/// disables Buy when the product is already owned. Each of these three sets skin slot 1 to
	/// index 2. Other values, such as 6, leave the panel text unchanged after the option highlights
	/// are cleared.
	/// </summary>
	public void ChangePurchaseOptionTo()
	{
		Debug.Log ("ChangePurchaseOptionTo() " + productIAPChoice);

		iAP_currentlySelectedProduct = productIAPChoice;
		DeselectPurchaseOptions ();
		modelData [selectedMannequin].Unlock_Full ();
		
		if (productIAPChoice == 2) {

			Debug.Log ("(productIAPChoice == Constants.RecommendedProduct_Full)");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ViewSkins, "View Skins");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ViewAnimations, "View Animations");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductTitle, modelData [selectedMannequin].GetmannequinName ()+" Full Version");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductDescription, "Unlocks All Skins and All Animations\nfor this Mannequin with just one purchase!\n\nGives you more Detail, Realism,\nand more Natural Movements.");
			
			modelData [selectedMannequin].modelSkins.ChangeSkin1 (2);  
			guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_MannequinFull.GetComponent<ButtonPurchaseOptions>().SelectButton (true);
			
			if (modelData [selectedMannequin].GetiAP_mannequinOwns_Full ()) {
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, modelData[selectedMannequin].GetmannequinName()+" Owned");
				guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Buy.interactable = false;
			} else {
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Buy "+modelData[selectedMannequin].GetmannequinName()+" Full Version");
				guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Buy.interactable = true;
			}
		}
		if (productIAPChoice == 3) {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ViewSkins, "View Skins");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ViewAnimations, "View Animations");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductTitle, AppData.appData.appTitle+" Monthly Subscription");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductDescription, "Unlocks ALL Mannequins, with\nAll Skins, and All Animations!\n\nBest Value!");
			// App types 5 and 6 replace the subscription description with a downloads-focused one.
			if(AppData.appData.appType == 5){
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductDescription, "Subscribing unlocks:\nAll Mannequin Downloads,\nAll Skins,\nAll Animations\n\n Great Value!");
			}
			if(AppData.appData.appType == 6){
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductDescription, "Subscribing unlocks:\nAll Mannequin Downloads,\nAll Skins,\nAll Animations\n\n Great Value!");
			}
			modelData [selectedMannequin].modelSkins.ChangeSkin1 (2);  
			guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Subscription.GetComponent<ButtonPurchaseOptions>().SelectButton (true);
			
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Buy\nSubscription");
			
			if (AppData.appData.iAPOwn_Subscription) {
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Subscribed");
				guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Buy.interactable = false;
			} else {
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Buy\nSubscription");
				guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Buy.interactable = true;
			}
		}
		if (productIAPChoice == 7) {
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ViewSkins, "View Skins");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ViewAnimations, "View Animations");
			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductTitle, AppData.appData.appTitle+" Full Version");

			if(AppData.appData.appContains_RewardedAds){
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductDescription, "Unlocks ALL Mannequins, with\nAll Skins, and All Animations!\n\nNo more ads!");
			}else{
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_ProductDescription, "Unlocks ALL Mannequins, with\nAll Skins, and All Animations!\n\nBest Value!");
			}

			modelData [selectedMannequin].modelSkins.ChangeSkin1 (2);  
			guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_FullVersion.GetComponent<ButtonPurchaseOptions>().SelectButton (true);
			

			guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Buy\nFull Version");
			
			if (AppData.appData.iAPOwn_OldFullVersion) {
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Full Version Owned!");
				guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Buy.interactable = false;
			} else {
				guiManager.SetText(guiManager.Menu_PurchaseMenu.lbl_PurchaseMenu_Buy, "Buy\nFull Version");
				guiManager.Menu_PurchaseMenu.btn_PurchaseMenu_Buy.interactable = true;
			}
		}
	}

	/// <summary>
	/// Saves the scene once and poses the selected mannequin for display. Because of the
	/// pre_showcase_state_saved guard, moving between the purchase, skin and animation screens
	/// keeps the first saved camera, platform, background and pose, which exit_showcase_scene
	/// restores before clearing the flag. The camera is then turned about its up axis by
	/// (height/width - 0.5) * -2 degrees: 1920 x 1080 gives -0.125 and 1080 x 1920 about -2.56.
	/// </summary>
	public void SaveModelStateAndSetShowcasePose()
	{
		Debug.Log("open_upgrade_menu()");
		if (!pre_showcase_state_saved) {
			temporarily_save_camera_state ();
			temporarily_save_platform_and_background_state ();
			modelData [selectedMannequin].SaveOriginalPosition ();
			
			modelData [selectedMannequin].SetPositionRotationToShowcase ();
			modelData [selectedMannequin].ApplyModelPositionRotation ();
			platformControl.SetPlatformIsActive (false);
			platformControl.SetWaterIsActive (false);
			backgroundControl.set_showcase_background ();
			pre_showcase_state_saved = true;    
		}
		
		Camera.main.transform.position = modelData [selectedMannequin].GetShowcaseMainPosition ();
		Camera.main.transform.rotation = modelData [selectedMannequin].GetShowcaseMainRotation ();
		Camera.main.transform.Rotate (Camera.main.transform.up, ( (float)Screen.height / (float)Screen.width - 0.5f) * -2);
		Camera.main.fieldOfView = modelData [selectedMannequin].GetShowcaseMainFOV ();
		
		modelData [selectedMannequin].modelMove.HideAllColliders ();
		modelData [selectedMannequin].SetShowcaseAnimationClip ();
		modelData [selectedMannequin].SetShowcaseAnimationFrame ();
		modelData [selectedMannequin].modelAnim.SetAnimationIsRunning (false);
		modelData [selectedMannequin].modelAnim.SetIsLooping (false);
		modelData [selectedMannequin].modelAnim.SetAnimatorIsEnabled (true);
		
		showcaseMenuIsOpen = true;
		CloseSelectionInfo (true);
	}
	
	
	
	/// <summary>
	/// Animation showcase (menu code 5). It sets skin slot 1 to index 2, moves the camera to the
	/// animation view, and announces the clip as a 1-based number out of the total. The clip plays
	/// at the default speed without looping, and Update keeps advancing it because
	/// showcaseMenuIsOpen is set.
	/// </summary>
	public void OpenShowcaseAnimations()
	{
		deactivate_all_buttons();
		
		currentMenuState = 5;
		guiManager.OpenMenu(guiManager.Menu_ShowcaseAnimations.gameObject);
		
		guiManager.SetText(guiManager.Menu_ShowcaseAnimations.lbl_ShowcaseAnimations_Title, "View Animations");
		guiManager.SetText(guiManager.Menu_ShowcaseAnimations.lbl_ShowcaseAnimations_Description, modelData[selectedMannequin].GetshowcaseSalescopyAnimations_Full());
		guiManager.SetText(guiManager.Menu_ShowcaseAnimations.lbl_ShowcaseAnimations_ViewSkins, "View Skins");
		
		
		modelData[selectedMannequin].modelSkins.ChangeSkin1(2);
		guiManager.SetAnimationMenu_LoopOn (false);
		
		Camera.main.transform.position = modelData [selectedMannequin].GetShowcaseAnimationPosition ();
		Camera.main.transform.rotation = modelData [selectedMannequin].GetShowcaseAnimationRotation ();
		Camera.main.fieldOfView = modelData [selectedMannequin].GetShowcaseAnimationFOV ();
		SetSelectionInfoMessage ("Playing Animation "+ (modelData [selectedMannequin].modelAnim.GetAnimationCurrentClip () + 1) +" / "+ modelData [selectedMannequin].modelAnim.GetNumberOfAnimations () +": "+ modelData [selectedMannequin].modelAnim.GetAnimationName (), true, true);
		modelData [selectedMannequin].modelAnim.SetAnimationIsRunning (true);
		modelData [selectedMannequin].modelAnim.SetAnimationSpeed (GlobalInfo.default_animation_speed);
		modelData [selectedMannequin].modelAnim.SetIsLooping (false);
		modelData [selectedMannequin].modelAnim.SetAnimatorIsEnabled (true);
		
		showcaseMenuIsOpen = true;
	}
	
	
	/// <summary>
	/// Skin showcase (menu code 6). It holds frame 0 of clip 0 with the animator enabled but
	/// stopped, so the mannequin stands still. Menu code 6 is set before UserHit_OpenSkinMenu(9),
	/// so that call takes its showcase branch and opens the first skin panel.
	/// </summary>
	public void OpenShowcaseSkins()
	{
		deactivate_all_buttons();
		
		currentMenuState = 6;
		guiManager.OpenMenu(guiManager.Menu_ShowcaseSkins.gameObject);
		
		guiManager.SetText(guiManager.Menu_ShowcaseSkins.lbl_ShowcaseSkins_Title, "View Skins");
		guiManager.SetText(guiManager.Menu_ShowcaseSkins.lbl_ShowcaseSkins_Description, modelData[selectedMannequin].GetSalesCopyForSkin_Full());
		guiManager.SetText(guiManager.Menu_ShowcaseSkins.lbl_ShowcaseSkins_ViewAnimations, "View Animations");
		
		modelData[selectedMannequin].modelSkins.ChangeSkin1(2);
		
		Camera.main.transform.position = modelData [selectedMannequin].GetShowcaseSkinPosition ();
		Camera.main.transform.rotation = modelData [selectedMannequin].GetShowcaseSkinRotation ();
		Camera.main.fieldOfView = modelData [selectedMannequin].GetShowcaseSkinFOV ();
		modelData [selectedMannequin].modelAnim.SetAnimationCurrentClip(0);
		modelData [selectedMannequin].modelAnim.SetAnimationFrame(0);
		
		modelData [selectedMannequin].modelAnim.SetAnimationIsRunning (false);
		modelData [selectedMannequin].modelAnim.SetIsLooping (false);
		modelData [selectedMannequin].modelAnim.SetAnimatorIsEnabled (true);
		
		UserHit_OpenSkinMenu (9);
		
		showcaseMenuIsOpen = true;
	}
	
	//ADJUST SELECTED MENU 
	
	public void activate_animation_buttons()   
	{
		// Clears all other panels, then lets the selected mannequin's animation component open its
		// controls.
		deactivate_all_buttons();
		modelData[selectedMannequin].modelAnim.OpenAnimationMenu();
		
		if(Tutorial.tutorial_is_on) {
			guiManager.OpenMenu(guiManager.pnl_tutorial);
			update_current_tutorial_state();
		}
	}
	



	//COLOR PICKER MENU
	public bool color_change_menu_open = false;
	/// <summary>
	/// background_color_picker_is_open tracks the HSV picker for background colours.
	/// colorPickerCurrentColor is the colour being edited, and colorPickerPreviousColor is the
	/// value the revert button restores.
	/// </summary>
	public bool background_color_picker_is_open = false;
	public Color colorPickerCurrentColor;
	public Color colorPickerPreviousColor;
	public Color tempColorAdjust;


	/// <summary>
	/// Scratch HSV output shared by the colour methods. Each RGBToHSV call overwrites all three.
	/// </summary>
	public float outColorH;
	public float outColorS;
	public float outColorV;


	
	public void activate_color_picker_menu()
	{
		guiManager.OpenMenu(guiManager.pnl_color_picker);
	}
	

	//ALL FALL IN HERE
	public void deactivate_all_buttons()
	{
		// Common reset before a screen change. It closes the light colour picker, the joint panel,
		// every button and selectable panel, and calls show(false) on all four light controllers.
		minimize_color_picker();
		
		joint_menu_is_open = false;
		guiManager.DeactivateAllButtons();
		
		deactivate_all_background_and_skin_panels();
		
		light0Control.show(false);
		light1Control.show(false);
		lightPoint0Control.show(false);
		lightPoint1Control.show(false);
	}
	
	
	public void deactivate_all_background_and_skin_panels()
	{   
		background_color_picker_is_open = false;
		guiManager.MinimizeAllSelectableButtonsAndPanels();
		
	}
	
	//OPTIONS MENU
	public void backmenu_cancel()
	{
		guiManager.CloseMenu(guiManager.Menu_Options.gameObject);
		activate_edit_mode_buttons();
	}
	

	/// <summary>
	/// Restores the colour captured when the light colour picker opened, for whichever light
	/// (selection 2 to 5) is active, and resets the colour button to show it.
	/// </summary>
	public void switch_to_previous_color()
	{   
		if(currentSelection == 2)
		{
			light0Control.set_color(colorPrevious);
		}
		if(currentSelection == 3)
		{
			light1Control.set_color(colorPrevious);
		}
		
		if(currentSelection == 4)
		{
			lightPoint0Control.set_color(colorPrevious);
		}
		if(currentSelection == 5)
		{
			lightPoint1Control.set_color(colorPrevious);
		}
		guiManager.OpenButton(guiManager.btn_color_change);
		guiManager.SetText(guiManager.lbl_color_change, "Color");
		guiManager.SetImageColor(guiManager.spr_color_change, colorPrevious);
		
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == STATE_CAMERA_ANGLE) {
			Tutorial.tutorial_int_progress++;
		}
	}
	
	public void minimize_color_picker()
	{   
		color_change_menu_open = false;
		guiManager.CloseMenu(guiManager.pnl_color_picker);
		guiManager.CloseButton(guiManager.btn_color_change);
	}
	
	/// <summary>
	/// Drops the current selection. The selected mannequin's colliders are deselected, and
	/// UpdateCurrentSelectionTo(0) rebuilds the default toolbar. Passing 0 when 0 is already
	/// selected still leaves 0, because the toggle-off rule also yields 0.
	/// </summary>
	public void Deselect()
	{   
		modelData[selectedMannequin].modelMove.DeselectAllColliders();
		deactivate_all_background_and_skin_panels();
		show_deselect(false);
		UpdateCurrentSelectionTo (0);
		
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == STATE_ADJUSTSELECTED_MOVE_BONE_HORIZONTAL) {
			Tutorial.tutorial_int_progress++;
		}
	}
	
	public void show_deselect(bool b)
	{
		if(b)
		{
			guiManager.OpenButton(guiManager.btn_Deselect);
		}
		else
		{
			guiManager.CloseButton(guiManager.btn_Deselect);
		}
	}
	
	public void SetPlatform(int _typeID, int _indexID, int _nameID, bool user_clicked_this)
	{	
		platformControl.UserHit_Platform(_typeID, _indexID, _nameID, user_clicked_this);
	}
	
	
	public void activate_platform_adjust_buttons()
	{
		platformControl.activate_platform_adjust_buttons();
	}


	/// <summary>
	/// Slot 0, 1 or 2 chooses which of the mannequin's three skin layers to try. Any other slot
	/// does nothing.
	/// </summary>
	public void UserClickedSkinButton(int _skin_01or2, int _skinIndex, bool _userPressed)
	{
		if (_skin_01or2 == 0) {
			modelData [selectedMannequin].modelSkins.AttemptToChangeSkin1 (_skinIndex, _userPressed);
		} 
		if (_skin_01or2 == 1) {
			modelData [selectedMannequin].modelSkins.AttemptToChangeSkin2 (_skinIndex, _userPressed);
		}
		if (_skin_01or2 == 2) {
			modelData [selectedMannequin].modelSkins.AttemptToChangeSkin3 (_skinIndex, _userPressed);
		}
	}



	public void UpdateDeselectLabel()
	{   
		guiManager.SetText(guiManager.lbl_Adjust_Selected, modelData[selectedMannequin].modelMove.GetSelectionLabel());
		
	}

	/// <summary>
	/// In the skin showcase (menu code 6), 9, 10 and 11 toggle skin panels 1, 2 and 3 and close the
	/// other two, so at most one stays open. Everywhere else the value goes through
	/// UpdateCurrentSelectionTo, where tapping the skin button that is already selected deselects
	/// it.
	/// </summary>
	public void UserHit_OpenSkinMenu(int _skin123Selection)
	{
		if(currentMenuState == 6)
		{
			if(_skin123Selection == 9)
			{
				if(guiManager.pnl_skin_option_1.activeSelf)
				{
					guiManager.CloseMenu(guiManager.pnl_skin_option_1);
					guiManager.SelectButton(guiManager.btn_skin_option_1, false);
				}
				else
				{
					guiManager.OpenMenu(guiManager.pnl_skin_option_1);
					guiManager.SelectButton(guiManager.btn_skin_option_1, true);
				}
			}
			else
			{
				guiManager.CloseMenu(guiManager.pnl_skin_option_1);
				guiManager.SelectButton(guiManager.btn_skin_option_1, false);
			}
			if(_skin123Selection == 10)
			{
				if(guiManager.pnl_skin_option_2.activeSelf)
				{
					guiManager.CloseMenu(guiManager.pnl_skin_option_2);
					guiManager.SelectButton(guiManager.btn_skin_option_2, false);
				}
				else
				{
					guiManager.OpenMenu(guiManager.pnl_skin_option_2);
					guiManager.SelectButton(guiManager.btn_skin_option_2, true);
				}
			}
			else
			{
				guiManager.CloseMenu(guiManager.pnl_skin_option_2);
				guiManager.SelectButton(guiManager.btn_skin_option_2, false);
			}
			if(_skin123Selection == 11)
			{
				if(guiManager.pnl_skin_option_3.activeSelf)
				{
					guiManager.CloseMenu(guiManager.pnl_skin_option_3);
					guiManager.SelectButton(guiManager.btn_skin_option_3, false);
				}
				else
				{
					guiManager.OpenMenu(guiManager.pnl_skin_option_3);
					guiManager.SelectButton(guiManager.btn_skin_option_3, true);
				}
			}
			else
			{
				guiManager.CloseMenu(guiManager.pnl_skin_option_3);
				guiManager.SelectButton(guiManager.btn_skin_option_3, false);
			}

			DisplaySkinButtonsIfUses();
		}
		else
		{
			UpdateCurrentSelectionTo(_skin123Selection);
			tutorial_state_update(STATE_SPEED_CONTROL);
		}
	}


	//MULTI-SELECT
	public int currentSelection = 0;


	/// <summary>
	/// Central selection switch. A value equal to the current one toggles it off to 0, except 1
	/// (limb), which stays selected. -1 keeps the current value, and any other value becomes
	/// current. Example: with 4 selected, 4 gives 0, 6 gives 6 and -1 keeps 4. Each call then
	/// closes all adjust buttons, panels, light markers and the colour picker before opening the
	/// buttons for the resulting value, so the toolbar is rebuilt from scratch every time.
	/// </summary>
	public void UpdateCurrentSelectionTo(int _selection)
	{
		if(_selection == currentSelection)
		{
			
			if(_selection != 1)
			{
				_selection = 0;
				currentSelection = 0;
			}
		}
		else
		{
			if(_selection != -1)
			{
				currentSelection = _selection;
			}
		}
		Debug.Log ("what_is_selected: " + currentSelection);
		
		guiManager.CloseAllAdjustSelectedButtons();
		
		deactivate_all_background_and_skin_panels();
		CloseNewBackgroundButtons();
		
		light0Control.show(false);
		light1Control.show(false);
		lightPoint0Control.show(false);
		lightPoint1Control.show(false);
		
		minimize_color_picker();
		
		guiManager.deselect_all_selectable_buttons();
		
		// Nothing selected: the default toolbar with the skin, platform, light and background
		// buttons. The no-ads button appears only when the app sells that product and the user
		// does not own it.
		if(currentSelection == 0)
		{   
			DisplaySkinButtonsIfUses();
			
			if(GlobalInfo.uses_platform_options)
			{
				guiManager.OpenButton(guiManager.btn_platform);
				guiManager.CloseMenu(guiManager.pnl_platform);
			}
			
			guiManager.OpenButton(guiManager.btn_light_0);
			
			guiManager.OpenButton(guiManager.btn_background);

			if (AppData.appData.appContainsIAP_NoAds) {
				if(AppData.appData.iAPOwn_NoAds){
					guiManager.CloseButton(guiManager.btn_BuyNoAds);
				}else{
					guiManager.OpenButton(guiManager.btn_BuyNoAds);
				}
			}else{
				guiManager.CloseButton(guiManager.btn_BuyNoAds);
			}

			
			show_deselect(false);
			
			modelData[selectedMannequin].modelMove.DeselectAllColliders();
		}
		else
		{
			guiManager.CloseButton(guiManager.btn_BuyNoAds);
		}
		
		// Any selection other than a limb deselects the mannequin's colliders and closes the joint
		// panel. Selections other than 0 also hide the colliders entirely.
		if(currentSelection != 1)
		{
			close_joint_menu();
			modelData[selectedMannequin].modelMove.DeselectAllColliders();
			if(currentSelection != 0)
			{
				modelData[selectedMannequin].modelMove.HideAllColliders();
			}
			
		}
		if(currentSelection == 1)
		{   
			guiManager.SetText(guiManager.lbl_Adjust_Selected, modelData[selectedMannequin].modelMove.GetSelectionLabel());
			guiManager.OpenButton(guiManager.btn_platform);
			show_deselect(true);
		}
		
		// Lights 2 and 3 (directional) and 4 and 5 (lamps) follow one pattern: a hint, that
		// light's buttons, its colour on the colour and brightness images, and its marker shown.
		// Directional light 1 also refreshes the other lights' button colours.
		if(currentSelection == 2)
		{   
			SetSelectionInfoMessage("Selected: Directional Light 1", true, true);
			guiManager.DisplayAllDirectionalLightButtons(2);
			
			guiManager.SetImageColor(guiManager.spr_color_change, light0Control.get_color());
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, light0Control.get_color());
			light0Control.show(true);
			
			light1Control.UpdateButtonColor();
			lightPoint0Control.UpdateButtonColor();
			lightPoint1Control.UpdateButtonColor();
			tutorial_state_update(STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED);
			
			show_deselect(true);
		}
		
		if(currentSelection == 3)
		{   
			SetSelectionInfoMessage("Selected: Directional Light 2", true, true);
			guiManager.DisplayAllDirectionalLightButtons(3);
			guiManager.SetImageColor(guiManager.spr_color_change, light1Control.get_color());
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, light1Control.get_color());
			light1Control.show(true);
			tutorial_state_update(STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED);
			
			show_deselect(true);
		}
		
		
		if(currentSelection == 4)
		{   
			SetSelectionInfoMessage("Selected: Lamp Light 1", true, true);
			guiManager.DisplayAllPointLightButtons(4);
			guiManager.SetImageColor(guiManager.spr_color_change, lightPoint0Control.get_color());
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, lightPoint0Control.get_color());
			lightPoint0Control.show(true);
			tutorial_state_update(STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED);
			
			show_deselect(true);
		}
		if(currentSelection == 5)
		{   
			SetSelectionInfoMessage("Selected: Lamp Light 2", true, true);
			guiManager.DisplayAllPointLightButtons(5);
			guiManager.SetImageColor(guiManager.spr_color_change, lightPoint1Control.get_color());
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, lightPoint1Control.get_color());
			lightPoint1Control.show(true);
			tutorial_state_update(STATE_ADJUSTSELECTED_MOVE_BONE_ALIGNED);
			
			show_deselect(true);
		}
		
		if(currentSelection == 6)
		{   
			SetSelectionInfoMessage("Selected: Body", true, true);
			
			
			guiManager.ActivateBodyAdjustButtons();

			modelData[selectedMannequin].modelMove.UndoUpdateButtons();

			
			show_deselect(true);
			tutorial_state_update(Tutorial.TutorialState_appearance_body);
		}
		
		// Platform options by type: -1 shows the skin and background buttons; 0 links the model to
		// the platform and shows the platform adjust buttons; 1 unlinks the model and shows the
		// water control on the universal button.
		if(currentSelection == 7)
		{   
			SetSelectionInfoMessage("Platform Options", true, true);
			guiManager.OpenMenu(guiManager.pnl_platform);
			
			if(platformControl.GetCurrentlySelectedPlatformType() == -1)
			{
				DisplaySkinButtonsIfUses();
				guiManager.OpenButton(guiManager.btn_background);
			}
			
			if(platformControl.GetCurrentlySelectedPlatformType() == 0)
			{
				platformControl.SetLinkModelToPlatformIsOn(true);
				guiManager.ActivatePlatformAdjustButtons();
				platformControl.update_link_model_to_platform_status();
			}
			
			if(platformControl.GetCurrentlySelectedPlatformType() == 1)
			{                   
				platformControl.SetLinkModelToPlatformIsOn(false);
				guiManager.OpenButton(guiManager.btn_AdjustSelectedUniversal);
				guiManager.OpenImage(guiManager.img_AdjustSelectedUniversal_Water);
				guiManager.SetText(guiManager.lbl_Adjust_Selected, "Water");
				guiManager.OpenButton(guiManager.btn_link_model_to_platform_on_off);
				platformControl.update_link_model_to_platform_status();
			}
			
			guiManager.OpenButton(guiManager.btn_platform);
			guiManager.SelectButton(guiManager.btn_platform, true);
			show_deselect(true);
			
			tutorial_state_update(STATE_SCROLLING);
		}
		
		// Closes the grid menu if it is open, because the screen-move handlers move the grid as
		// well as the background while that menu is open. Then opens the panel for the current
		// background type without the colour picker.
		if(currentSelection == 8)
		{   
			SetSelectionInfoMessage("Background Options", true, true);
			CloseNewBackgroundButtons();
			if(gridControl.GetGridMenuIsOpen()){
				gridControl.SetGridMenuIsOpen(false);
				guiManager.CloseScreenMoveMenu();
			}
			guiManager.SetText(guiManager.lbl_Adjust_Selected, "Background Options");
			guiManager.OpenButton(guiManager.btn_background);
			guiManager.SelectButton(guiManager.btn_background, true);
			
			guiManager.OpenButton(guiManager.btn_platform);
			
			OpenBackgroundMenuBasedOnTypeAndID(false);
			
			show_deselect(true);
			tutorial_state_update(STATE_CHANGE_COLORS);
		}
		
		//SKIN 1
		if(currentSelection == 9)
		{
			SetSelectionInfoMessage(modelData[selectedMannequin].modelSkins.Getskin1LabelName() +     " Options", true, true);
			guiManager.OpenMenu(guiManager.pnl_skin_option_1);
			guiManager.SelectButton(guiManager.btn_skin_option_1, true);
			
			DisplaySkinButtonsIfUses();
			guiManager.OpenButton(guiManager.btn_background);
			guiManager.OpenButton(guiManager.btn_platform);
		}   
		//SKIN 2
		if(currentSelection == 10)
		{
			SetSelectionInfoMessage(modelData[selectedMannequin].modelSkins.Getskin2LabelName() +     " Options", true, true);
			guiManager.OpenMenu(guiManager.pnl_skin_option_2);
			guiManager.SelectButton(guiManager.btn_skin_option_2, true);
			
			DisplaySkinButtonsIfUses();
			guiManager.OpenButton(guiManager.btn_background);
			guiManager.OpenButton(guiManager.btn_platform);
		}   
		//SKIN 3
		if(currentSelection == 11)
		{
			SetSelectionInfoMessage(modelData[selectedMannequin].modelSkins.Getskin3LabelName() +     " Options", true, true);
			// Skin slot 3 also clears the other background and skin panels before opening its own.
			deactivate_all_background_and_skin_panels();
			guiManager.OpenMenu(guiManager.pnl_skin_option_3);
			guiManager.SelectButton(guiManager.btn_skin_option_3, true);
			
			DisplaySkinButtonsIfUses();
			guiManager.OpenButton(guiManager.btn_background);
			guiManager.OpenButton(guiManager.btn_platform);
		}
	}
	
	
	/// <summary>
	/// Opens each skin-slot button only when the selected mannequin uses that slot. It never closes
	/// one.
	/// </summary>
	public void DisplaySkinButtonsIfUses()
    {
        if( modelData[selectedMannequin].modelSkins.GetUsesSkinOption(1) )
        {
            guiManager.OpenButton(guiManager.btn_skin_option_1);
        }
     
        if( modelData[selectedMannequin].modelSkins.GetUsesSkinOption(2) )
        {
            guiManager.OpenButton(guiManager.btn_skin_option_2);
        }
		
		if( modelData[selectedMannequin].modelSkins.GetUsesSkinOption(3) )
		{
			guiManager.OpenButton(guiManager.btn_skin_option_3);
		}
    }

	/// <summary>
	/// Shows the camera's current background colour on the colour button, with the label coloured
	/// for contrast.
	/// </summary>
	public void SetBackgroundSolidColorButton()
	{
		colorPickerCurrentColor = Camera.main.backgroundColor;
		guiManager.SetImageColor(guiManager.spr_background_color, colorPickerCurrentColor);
		guiManager.SetText(guiManager.lbl_background_color, "Color");
		guiManager.SetTextColorBasedOnBackground(guiManager.lbl_background_color, colorPickerCurrentColor);
	}

	public void UserHit_BackgroundSolidColor()
	{
		OpenColorPickerWithCurrentColor (backgroundControl.backgroundSolidColor);
	}

	private Color colorOfBackgroundColorPickerHue;
	private Color colorOfBackgroundColorPickerValue;
	/// <summary>
	/// Hue, saturation and value of colorPickerCurrentColor as last derived by
	/// UpdateCurrentColorPickerColor. Saturation and value are kept within 0.001 to 0.999.
	/// </summary>
	public float currentSliderHue;
	public float currentSliderSaturation;
	public float currentSliderValue;

	/// <summary>
	/// Background ID (0 sky, 1 ground) whose colour picker is open for background type 2, or -1
	/// when none is. Opening the same ID again closes the picker.
	/// </summary>
	public int backgroundIDWeOpenedWith = -1;
	/// <summary>
	/// Short countdown that suppresses the hue, saturation and value hints right after the picker
	/// opens. It drops by Time.deltaTime on each ApplyColorToCurrentSelection call, not on each
	/// frame.
	/// </summary>
	private float openedColorPickerDontShowMessage = 0;

	/// <summary>
	/// Opens the background HSV picker on a colour. The colour is stored as both the current and
	/// the revert value before UpdateColorPickerBackground derives the slider values from it, and
	/// the three sliders are then moved to those values. The revert label turns white when the
	/// colour's value is below 0.5 and black otherwise.
	/// </summary>
	public void OpenColorPickerWithCurrentColor(Color colorToAdjust)
	{
		openedColorPickerDontShowMessage = 0.1f;
		Debug.Log("Opening New Color Picker with Current Color");
		guiManager.OpenMenu(guiManager.pnl_background_color_picker);
		background_color_picker_is_open = true;
		
		colorPickerCurrentColor = colorToAdjust;
		colorPickerPreviousColor = colorToAdjust;
		
		guiManager.SetImageColor(guiManager.spr_background_color_revert, colorPickerCurrentColor);
		 
		Color.RGBToHSV(colorPickerCurrentColor, out outColorH, out outColorS, out outColorV);
		
		if(outColorV < 0.5f)
		{					
			guiManager.SetTextColor(guiManager.lbl_background_color_revert, Color.white); 
		}
		else
		{
			guiManager.SetTextColor(guiManager.lbl_background_color_revert, Color.black); 
		}

		guiManager.SetText(guiManager.lbl_background_color, "OK");

		
		UpdateColorPickerBackground();
		UpdateColorAdjustingButtonColor();
		

		if(outColorS > 0.999f)
		{
			outColorS = 0.999f;
		}
		if(outColorS < 0.001f)
		{
			outColorS = 0.001f;
		}
		
		guiManager.SetSliderPositionWithoutAlteringValue(guiManager.sli_background_hue_slider, currentSliderHue);
		guiManager.SetSliderPositionWithoutAlteringValue(guiManager.sli_background_saturation_slider, currentSliderSaturation);
		guiManager.SetSliderPositionWithoutAlteringValue(guiManager.sli_background_value_slider, currentSliderValue);
	}

	/// <summary>
	/// Re-derives the slider HSV values from the current colour (code 4 replaces no component). It
	/// then tints the saturation track with the hue at full strength, and the value track with that
	/// hue at the current saturation and full value.
	/// </summary>
	public void UpdateColorPickerBackground()
	{
		UpdateCurrentColorPickerColor (4, 0);
		colorOfBackgroundColorPickerHue = Color.HSVToRGB(currentSliderHue, 1, 1);
		colorOfBackgroundColorPickerValue = Color.HSVToRGB(currentSliderHue, currentSliderSaturation, 1);
		guiManager.SetImageColor(guiManager.spr_saturation_color_background, colorOfBackgroundColorPickerHue);
		guiManager.SetImageColor(guiManager.spr_value_color_background, colorOfBackgroundColorPickerValue);

	}

	public float previous_background_hue;
	public float previous_background_saturation;
	public float previous_background_value;

	/// <summary>
	/// Updates the label of the active background colour button: sky or ground for type 2, the
	/// solid colour button for type 0.
	/// </summary>
	public void UpdateColorAdjustingButtonColor()
	{
		if(backgroundControl.GetCurrentBackgroundType() == 2)
		{
			if(backgroundControl.GetCurrentBackgroundID() == 0)
			{
				guiManager.SetText(guiManager.lbl_BackgroundSkyColor, "Sky Color");
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundSkyColor, colorPickerCurrentColor);
			}
			if(backgroundControl.GetCurrentBackgroundID() == 1)
			{
				guiManager.SetText(guiManager.lbl_BackgroundGroundColor, "Ground Color");
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundGroundColor, colorPickerCurrentColor);
			}
		}
		if (backgroundControl.GetCurrentBackgroundType () == 0) {
			guiManager.SetText(guiManager.lbl_background_color, "Color");
			guiManager.SetTextColorBasedOnBackground(guiManager.lbl_background_color, colorPickerCurrentColor);
		}
	}

	/// <summary>
	/// Writes a picker colour to the active background. Type 0 sets the solid colour and the camera
	/// clear colour. Type 2 sets the sky (ID 0) or ground (ID 1) colour and reapplies that
	/// background through BackgroundChange. val_HSV selects the hint: 0 hue, 1 saturation, 2 value.
	/// </summary>
	public void ApplyColorToCurrentSelection(int val_HSV, Color newColor)
	{
		if (backgroundControl.GetCurrentBackgroundType () == 0) {
			if(openedColorPickerDontShowMessage < 0){
				if(val_HSV == 0 ){
					SetSelectionInfoMessage("Background Hue", true, true);
				}
				if(val_HSV == 1 ){
					SetSelectionInfoMessage("Background Saturation", true, true);
				}
				if(val_HSV == 2 ){
					SetSelectionInfoMessage("Background Value", true, true);
				}
			}
			openedColorPickerDontShowMessage -= Time.deltaTime;
			backgroundControl.backgroundSolidColor = newColor;
			Camera.main.backgroundColor = newColor;
			guiManager.SetImageColor(guiManager.spr_background_color, newColor);
			guiManager.SetTextColorBasedOnBackground(guiManager.lbl_background_color, newColor);
		}
		if (backgroundControl.GetCurrentBackgroundType () == 2) {
			if (backgroundControl.GetCurrentBackgroundID () == 0) {
				if(openedColorPickerDontShowMessage < 0){
					if(val_HSV == 0){
						SetSelectionInfoMessage("Sky Hue", true, true);
					}
					if(val_HSV == 1){
						SetSelectionInfoMessage("Sky Saturation", true, true);
					}
					if(val_HSV == 2){
						SetSelectionInfoMessage("Sky Value", true, true);
					}
				}
				openedColorPickerDontShowMessage -= Time.deltaTime;

				backgroundControl.backgroundSkyColor = newColor;
				guiManager.SetImageColor(guiManager.spr_BackgroundSkyColor, backgroundControl.backgroundSkyColor);
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundSkyColor, backgroundControl.backgroundSkyColor);
				backgroundControl.BackgroundChange(2, 0, 0, false);
			}
			if (backgroundControl.GetCurrentBackgroundID () == 1) {
				if(openedColorPickerDontShowMessage < 0){
					if(val_HSV == 0){
						SetSelectionInfoMessage("Ground Hue", true, true);
					}
					if(val_HSV == 1){
						SetSelectionInfoMessage("Ground Saturation", true, true);
					}
					if(val_HSV == 2){
						SetSelectionInfoMessage("Ground Value", true, true);
					}
				}
				openedColorPickerDontShowMessage -= Time.deltaTime;
				backgroundControl.backgroundGroundColor = newColor;
				guiManager.SetImageColor(guiManager.spr_BackgroundGroundColor, backgroundControl.backgroundGroundColor);
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundGroundColor, backgroundControl.backgroundGroundColor);
				backgroundControl.BackgroundChange(2, 1, 0, false);
			}
		}
	}

	/// <summary>
	/// Lays out the background controls for the current type and ID. Type 0 shows the solid colour
	/// button, and with showColorPicker and ID 3 it toggles the HSV picker on the displayed colour.
	/// Type 2 with showColorPicker toggles the sky or ground picker by comparing the ID with
	/// backgroundIDWeOpenedWith; without it, the sky and ground buttons show and the remembered ID
	/// is cleared. Types 1 and 5 show the size controls, 5 also an image picker. Type 3 shows the
	/// aligned-axis control for IDs above 2, otherwise the sky and ground buttons.
	/// </summary>
	public void OpenBackgroundMenuBasedOnTypeAndID(bool showColorPicker)
	{
		CloseNewBackgroundButtons();
		guiManager.OpenMenu(guiManager.pnl_background);
		if (backgroundControl.GetCurrentBackgroundType () == 0) {
			if (backgroundControl.GetCurrentBackgroundID () < 3 || showColorPicker == false) {
				guiManager.SetText(guiManager.lbl_background_color, "Color");
				guiManager.SetImageColor(guiManager.spr_background_color, backgroundControl.backgroundSolidColor);
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_background_color, backgroundControl.backgroundSolidColor);
				guiManager.OpenButton(guiManager.btn_background_color);
			} else if (backgroundControl.GetCurrentBackgroundID () == 3) {
				guiManager.CloseMenu(guiManager.pnl_background);
				guiManager.OpenButton(guiManager.btn_background_color);
				if (background_color_picker_is_open) {
					guiManager.CloseMenu (guiManager.pnl_background_color_picker);
					background_color_picker_is_open = false;
					guiManager.OpenMenu(guiManager.pnl_background);
					guiManager.OpenButton(guiManager.btn_background_color);
				} else {
					OpenColorPickerWithCurrentColor (
						guiManager.spr_background_color.GetComponent<Image> ().color);
				}
			}
		}
		

		
		if (backgroundControl.GetCurrentBackgroundType () == 2) {
			if(showColorPicker){
				if (backgroundControl.GetCurrentBackgroundID () == 0) {
					if(backgroundControl.GetCurrentBackgroundID () == backgroundIDWeOpenedWith){
						guiManager.CloseMenu (guiManager.pnl_background_color_picker);
						background_color_picker_is_open = false;
						guiManager.OpenButton(guiManager.btn_BackgroundSkyColor);
						guiManager.OpenMenu(guiManager.btn_BackgroundGroundColor);
						guiManager.OpenMenu(guiManager.pnl_background);
						backgroundIDWeOpenedWith = -1;
					} else {
						guiManager.OpenButton(guiManager.btn_BackgroundSkyColor);
						guiManager.OpenMenu(guiManager.btn_BackgroundGroundColor);
						
						guiManager.CloseMenu(guiManager.pnl_background);
						OpenColorPickerWithCurrentColor (
							backgroundControl.backgroundSkyColor);
						backgroundIDWeOpenedWith = 0;
					}
				} 
				if (backgroundControl.GetCurrentBackgroundID () == 1) {
					if(backgroundControl.GetCurrentBackgroundID () == backgroundIDWeOpenedWith){
						guiManager.CloseMenu (guiManager.pnl_background_color_picker);
						background_color_picker_is_open = false;
						guiManager.OpenButton(guiManager.btn_BackgroundSkyColor);
						guiManager.OpenMenu(guiManager.btn_BackgroundGroundColor);
						guiManager.OpenMenu(guiManager.pnl_background);
						backgroundIDWeOpenedWith = -1;
					} else {
						guiManager.OpenButton(guiManager.btn_BackgroundSkyColor);
						guiManager.OpenMenu(guiManager.btn_BackgroundGroundColor);
						
						guiManager.CloseMenu(guiManager.pnl_background);
						OpenColorPickerWithCurrentColor (
							backgroundControl.backgroundGroundColor);
						backgroundIDWeOpenedWith = 1;
					}
				}
			}
			else{
				OpenCustomSkyColorMenu ();
				backgroundIDWeOpenedWith = -1;
			}
	
		}
		
		
		if (backgroundControl.GetCurrentBackgroundType () == 1) {
			guiManager.OpenBackgroundSizeMenu();
		}
		if (backgroundControl.GetCurrentBackgroundType () == 5) {
			guiManager.OpenBackgroundSizeMenu();
			guiManager.OpenButton(guiManager.btn_ScreenMovePickImage);
		}
		if (backgroundControl.GetCurrentBackgroundType () == 3) {
			if(backgroundControl.GetCurrentBackgroundID() > 2 ){

				guiManager.OpenButton(guiManager.btn_AdjustSelectedAlignedAxis);
			}
			else{
				OpenCustomSkyColorMenu();
			}
		}
	}
	/// <summary>
	/// Shows the sky and ground colour buttons with their stored colours and with labels coloured
	/// for contrast.
	/// </summary>
	public void OpenCustomSkyColorMenu() {
		guiManager.OpenButton(guiManager.btn_BackgroundSkyColor);
		guiManager.SetImageColor(guiManager.spr_BackgroundSkyColor, backgroundControl.backgroundSkyColor);
		guiManager.SetText(guiManager.lbl_BackgroundSkyColor, "Sky Color");
		guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundSkyColor, backgroundControl.backgroundSkyColor);
		
		guiManager.OpenMenu(guiManager.btn_BackgroundGroundColor);
		guiManager.SetImageColor(guiManager.spr_BackgroundGroundColor, backgroundControl.backgroundGroundColor);
		guiManager.SetText(guiManager.lbl_BackgroundGroundColor, "Ground Color");
		guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundGroundColor, backgroundControl.backgroundGroundColor);
	}
	
	/// <summary>
	/// Only a user press changes the background. Both paths then rebuild the menu with the colour
	/// picker allowed, so pressing the current sky or ground entry again toggles its picker.
	/// </summary>
	public void SelectBackground(int type, int ID, int name, bool userPressed)
	{
		if(userPressed){
			backgroundControl.BackgroundChange(type, ID, name, true);
		}
		OpenBackgroundMenuBasedOnTypeAndID (true);
	}

	/// <summary>
	/// Closes every background-specific control and the grid menu. It runs before any background
	/// layout is rebuilt, so controls from the previous type do not stay open.
	/// </summary>
	public void CloseNewBackgroundButtons()
	{
		gridControl.SetGridMenuIsOpen(false);
		guiManager.CloseScreenMoveMenu();
		guiManager.CloseButton (guiManager.btn_background_color);
		guiManager.CloseButton (guiManager.btn_BackgroundSkyColor);
		guiManager.CloseMenu (guiManager.btn_BackgroundGroundColor);
		guiManager.CloseButton(guiManager.btn_AdjustSelectedUniversal);
		guiManager.CloseButton (guiManager.btn_AdjustSelectedAlignedAxis);
	}
	
	public void set_background_color_color()
	{
		guiManager.SetImageColor(guiManager.spr_background_color, colorPickerCurrentColor);
	}
	/// <summary>
	/// Derives the label contrast and the two slider track tints from colorPickerCurrentColor. The
	/// saturation track uses the hue alone, and the value track uses hue plus saturation at full
	/// value.
	/// </summary>
	public void set_values_and_colors_of_background_color_sliders()
	{
		Color.RGBToHSV(colorPickerCurrentColor, out outColorH, out outColorS, out outColorV);
		
		if(outColorV < 0.5f)
		{					
			guiManager.SetTextColor(guiManager.lbl_background_color, Color.white); 
		}
		else
		{
			guiManager.SetTextColor(guiManager.lbl_background_color, Color.black); 
		}
		
		colorHUE = Color.HSVToRGB(outColorH, 1f, 1f);
		colorVALUE = Color.HSVToRGB(outColorH, outColorS, 1f);
		
		
		guiManager.SetImageColor(guiManager.spr_value_color_background, colorVALUE);
		guiManager.SetImageColor(guiManager.spr_saturation_color_background, colorHUE);
	}
	
	/// <summary>
	/// Puts the colour saved when the picker opened back on the active sky, ground or solid
	/// background and its button. It then closes the picker, clears the remembered ID, redraws the
	/// menu without the picker and applies the background settings.
	/// </summary>
	public void user_hit_background_color_revert_button()
	{
		colorPickerCurrentColor = colorPickerPreviousColor;
		Debug.Log ("Testing Revert Button");
		if (backgroundControl.GetCurrentBackgroundType () == 2) {
			if (backgroundControl.GetCurrentBackgroundID () == 0) {
				backgroundControl.backgroundSkyColor = colorPickerCurrentColor;
				guiManager.SetText(guiManager.lbl_BackgroundSkyColor, "Sky Color");
				guiManager.SetImageColor(guiManager.spr_BackgroundSkyColor, colorPickerCurrentColor);
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundSkyColor, guiManager.spr_BackgroundSkyColor.GetComponent<Image>().color);
			}
			if (backgroundControl.GetCurrentBackgroundID () == 1) {
				backgroundControl.backgroundGroundColor = colorPickerCurrentColor;
				guiManager.SetText(guiManager.lbl_BackgroundGroundColor, "Ground Color");
				guiManager.SetImageColor(guiManager.spr_BackgroundGroundColor, colorPickerCurrentColor);
				guiManager.SetTextColorBasedOnBackground(guiManager.lbl_BackgroundGroundColor, guiManager.spr_BackgroundGroundColor.GetComponent<Image>().color);
			}
		}
		if (backgroundControl.GetCurrentBackgroundType () == 0) {
			backgroundControl.backgroundSolidColor = colorPickerCurrentColor;
			guiManager.SetText(guiManager.lbl_background_color, "Color");
			guiManager.SetImageColor(guiManager.spr_background_color, colorPickerCurrentColor);
			guiManager.SetTextColorBasedOnBackground(guiManager.lbl_background_color, guiManager.spr_background_color.GetComponent<Image>().color);
		}
		guiManager.CloseMenu(guiManager.pnl_background_color_picker);	
		backgroundIDWeOpenedWith = -1;
		background_color_picker_is_open = false;
		OpenBackgroundMenuBasedOnTypeAndID (false);
		backgroundControl.ApplyBackgroundSettings();
	}
	public void ResetBackground()
	{
		backgroundControl.BackgroundSetToScreenSize();
		
	}
	public void GridButton()
	{
		gridControl.GridButton();
		tutorial_state_update(STATE_SAVING_SCENE);
	}

	/// <summary>
	/// Reset acts on the background when it is the selection (8) and on the grid otherwise.
	/// </summary>
	public void ScreenMoveReset()
	{
		
		if(currentSelection == 8)
		{
			backgroundControl.BackgroundReset();
		}
		else
		{
			gridControl.GridReset();
		}
		SetSelectionInfoMessage("Reset to Screen Size", true, true);
		
	}
	public void ScreenMoveOff()
	{
		gridControl.SetGridIsOn(false);
		gridControl.HideGrid();
		gridControl.SetGridMenuIsOpen(false);
		guiManager.CloseScreenMoveMenu();
		tutorial_state_update(STATE_SAVING_SCREENSHOT);
	}

	public void ScreenMoveRotate90()
	{
		backgroundControl.BackgroundRotate90();
		SetSelectionInfoMessage("Rotated 90 Degrees", true, true);

	}

	public void ScreenMovePickImage()
	{
		backgroundControl.PickImage();
		
		
	}
	
	/// <summary>
	/// colorPrevious holds a light's colour from when its picker opened, for
	/// switch_to_previous_color. colorNew is the colour being edited. colorHUE and colorVALUE are
	/// slider track tints.
	/// </summary>
	Color colorPrevious = Color.yellow;
	Color colorNew = Color.blue;
	Color colorHUE = Color.blue;
	Color colorVALUE = Color.blue;
	
	/// <summary>
	/// Two-step light colour button. When the picker is closed, the button seeds colorNew and
	/// colorPrevious from the selected light, sets the hue and saturation sliders, and opens the
	/// picker. When it is open, the button commits colorNew to the light and its icons and closes
	/// the picker. Selections outside 2 to 5 leave colorNew unchanged.
	/// </summary>
	public void user_clicked_color_change()
	{
		if(color_change_menu_open == true)
		{
			if(currentSelection == 2)
			{
				light0Control.set_color(colorNew);
				guiManager.SetImageColor(guiManager.spr_color_change, colorNew);
				guiManager.SetImageColor(guiManager.img_light_0, colorNew);
			}
			
			
			if(currentSelection == 3)
			{
				light1Control.set_color(colorNew);
				guiManager.SetImageColor(guiManager.spr_color_change, colorNew);
				guiManager.SetImageColor(guiManager.img_light_1, colorNew);
			}
			
			if(currentSelection == 4)
			{
				lightPoint0Control.set_color(colorNew);
			
				guiManager.SetImageColor(guiManager.spr_color_change, colorNew);
				guiManager.SetImageColor(guiManager.img_light_2, colorNew);
			}
			
			if(currentSelection == 5)
			{
				lightPoint1Control.set_color(colorNew);
				guiManager.SetImageColor(guiManager.spr_color_change, colorNew);
				guiManager.SetImageColor(guiManager.img_light_3, colorNew);
			}

			color_change_menu_open = false;
			guiManager.CloseMenu(guiManager.pnl_color_picker);
			guiManager.OpenButton(guiManager.btn_color_change);
			guiManager.SetText(guiManager.lbl_color_change, "Color");
			
		}else{

			if(currentSelection == 2)
			{
				SetSelectionInfoMessage("Directional Light 1 Color Options", true, true);
				colorNew = light0Control.get_color();
				colorPrevious = colorNew;
			}
			if(currentSelection == 3)
			{
				SetSelectionInfoMessage("Directional Light 2 Color Options", true, true);
				colorNew = light1Control.get_color();
				colorPrevious = colorNew;
			}
			if(currentSelection == 4)
			{
				SetSelectionInfoMessage("Lamp Light 1 Color Options", true, true);
				colorNew = lightPoint0Control.get_color();
				colorPrevious = colorNew;
			}
			if(currentSelection == 5)
			{
				SetSelectionInfoMessage("Lamp Light 2 Color Options", true, true);
				colorNew = lightPoint1Control.get_color();
				colorPrevious = colorNew;
			}
			
			guiManager.SetImageColor(guiManager.spr_color_previous, colorNew);
			
			
			
			Color.RGBToHSV(colorNew, out outColorH, out outColorS, out outColorV);
			
			colorHUE = Color.HSVToRGB(outColorH, 1f, 1f);
			
			
			guiManager.SetSliderValue(guiManager.sli_hue_slider, outColorH);
			// The saturation slider is inverted: a light with saturation 0.8 puts the slider at
			// 0.2, and sliderChangeSaturation reverses this with 1 - sat.
			guiManager.SetSliderValue(guiManager.sli_saturation_slider, 1-outColorS);
			
			guiManager.SetImageColor(guiManager.spr_color_brightness, colorHUE);
			guiManager.OpenMenu(guiManager.pnl_color_picker);
			
			color_change_menu_open = true;
			
			guiManager.SetText(guiManager.lbl_color_change, "New");
			
		}
		if ( Tutorial.tutorial_is_on ) {
			
			if(Tutorial.tutorial_state == STATE_CAMERA_MOVEAROUND){
				Tutorial.tutorial_int_progress++;
			}
			
			if(Tutorial.tutorial_state == STATE_CAMERA_ANGLE){
				Tutorial.tutorial_int_progress++;
			}
			
		}
	}
	/// <summary>
	/// Round-trips colorPickerCurrentColor through HSV, replacing hue (0), saturation (1) or value
	/// (2) with val, or keeping all three for any other code. Saturation and value are then clamped
	/// to 0.001 to 0.999, because at 0 the HSV conversion loses the hue on the next round trip.
	/// Example: value 1.0 with code 2 is stored as 0.999, and saturation 0 is stored as 0.001.
	/// </summary>
	public void UpdateCurrentColorPickerColor(int update_HSV, float val)
	{
		
		Color.RGBToHSV (colorPickerCurrentColor, out currentSliderHue, out currentSliderSaturation, out currentSliderValue);
		if (update_HSV == 0) {
			currentSliderHue = val;
		} else if (update_HSV == 1) {
			currentSliderSaturation = val;
		} else if (update_HSV == 2) {
			currentSliderValue = val;
		}
		if(currentSliderValue > 0.999f)
		{
			currentSliderValue = 0.999f;
		}
		if(currentSliderValue < 0.001f)
		{
			currentSliderValue = 0.001f;
		}
		if(currentSliderSaturation > 0.999f)
		{
			currentSliderSaturation = 0.999f;
		}
		if(currentSliderSaturation < 0.001f)
		{
			currentSliderSaturation = 0.001f;
		}
		colorPickerCurrentColor = Color.HSVToRGB (currentSliderHue, currentSliderSaturation, currentSliderValue);
	}
	/// <summary>
	/// Hue slider callback. For the background (8) it runs the HSV round trip, applies the colour
	/// and redraws the slider tints. For lights 2 to 5 it keeps colorNew's saturation, sets the new
	/// hue at full value, and pushes the colour to the light and its icons at once, before any
	/// commit click.
	/// </summary>
	public void sliderChangeHue(float hue)
	{
		Debug.Log ("ADJUSTING NEW HUE: hue: " +hue+ " wis: "+currentSelection);
		if(currentSelection == 8)
		{
			UpdateCurrentColorPickerColor(0, hue);
			ApplyColorToCurrentSelection(0, colorPickerCurrentColor);
			UpdateColorPickerBackground();
		}
		
		if( (currentSelection >= 2) && (currentSelection <= 5) )
		{
			Color.RGBToHSV(colorNew, out outColorH, out outColorS, out outColorV);
			
			outColorH = hue;
			
			colorHUE = Color.HSVToRGB(outColorH, 1f, 1f);
			guiManager.SetImageColor(guiManager.spr_color_brightness, colorHUE);
			
			colorNew = Color.HSVToRGB(outColorH, outColorS, 1f);
			guiManager.SetImageColor(guiManager.spr_color_change, colorNew);
		}
		if(currentSelection == 2)
		{		
			SetSelectionInfoMessage("Directional Light 1 Color", true, true);	
			light0Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_0, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if(currentSelection == 3)
		{
			SetSelectionInfoMessage("Directional Light 2 Color", true, true);
			light1Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_1, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if(currentSelection == 4)
		{
			SetSelectionInfoMessage("Lamp Light 1 Color", true, true);
			lightPoint0Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_2, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if(currentSelection == 5)
		{
			SetSelectionInfoMessage("Lamp Light 2 Color", true, true);
			lightPoint1Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_3, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == STATE_CAMERA_ZOOM) {
			Tutorial.tutorial_int_progress++;
		}
	}
	/// <summary>
	/// Same flow for saturation. The light branch inverts the slider and clamps saturation to 0.001
	/// to 0.999. The track tint comes from the hue, which a saturation change leaves as it was.
	/// </summary>
	public void sliderChangeSaturation(float sat)
	{
		Debug.Log ("ADJUSTING SATURATION");
		if(currentSelection == 8)
		{
			UpdateCurrentColorPickerColor(1, sat);
			ApplyColorToCurrentSelection(1, colorPickerCurrentColor);

			UpdateColorPickerBackground();
		}
		if( (currentSelection >= 2) && (currentSelection <= 5) )
		{			
			Color.RGBToHSV(colorNew, out outColorH, out outColorS, out outColorV);
			
			colorHUE = Color.HSVToRGB(outColorH, 1f, 1f);
			guiManager.SetImageColor(guiManager.spr_color_brightness, colorHUE);
			
			outColorS = 1f-sat;
			
			if(outColorS > 0.999f)
			{
				outColorS = 0.999f;
			}
			if(outColorS < 0.001f)
			{
				outColorS = 0.001f;
			}
			colorNew = Color.HSVToRGB(outColorH, outColorS, 1f);
			guiManager.SetImageColor(guiManager.spr_color_change, colorNew);
		}
		if(currentSelection == 2)
		{					
			SetSelectionInfoMessage("Directional Light 1 Saturation", true, true);		
			light0Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_0, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if(currentSelection == 3)
		{
			SetSelectionInfoMessage("Directional Light 2 Saturation", true, true);
			light1Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_1, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if(currentSelection == 4)
		{
			SetSelectionInfoMessage("Lamp Light 1 Saturation", true, true);
			lightPoint0Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_2, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		if(currentSelection == 5)
		{
			SetSelectionInfoMessage("Lamp Light 2 Saturation", true, true);
			lightPoint1Control.set_color(colorNew);
			guiManager.SetImageColor(guiManager.img_light_3, colorNew);
			guiManager.SetImageColor(guiManager.img_AdjustSelectedAlignedAxis_LightBrightness, colorNew);
		}
		
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == STATE_CAMERA_ZOOM) {
			Tutorial.tutorial_int_progress++;
		}
	}
	/// <summary>
	/// Value applies only to the background; light colours are always built at full value.
	/// </summary>
	public void sliderChangeValue(float val)
	{
		Debug.Log ("ADJUSTING VALUE");
		if(currentSelection == 8)
		{
			UpdateCurrentColorPickerColor(2, val);
			ApplyColorToCurrentSelection(2, colorPickerCurrentColor);
			
			UpdateColorPickerBackground();
		}
		
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == STATE_CAMERA_ZOOM) {
			Tutorial.tutorial_int_progress++;
		}
	}
	
	
	
	public bool adjustable_features_menu_is_on = false;
	
	/// <summary>
	/// Toggles the adjustable features menu. Opening saves the camera to Game.current.cam and
	/// closes the animation menu if it is open. Closing restores the saved camera once, clears the
	/// saved flag and rebuilds the posing toolbar. Both paths end in STATE_ADJUSTING_MODEL.
	/// </summary>
	public void clicked_adjustable_features()
	{
		if(adjustable_features_menu_is_on == false)
		{
			activate_adjustable_features_menu();
			SetSelectionInfoMessage("Adjustable Features Menu", true, true);
			ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
			adjustable_features_menu_is_on = true;

			temporarily_save_camera_state();
			if(animationMenuIsOpen){
				disable_animation();
			}
		}
		else
		{
			if(tempSavedCameraState){
				Camera.main.transform.position = new Vector3(Game.current.cam.camPos[0], Game.current.cam.camPos[1], Game.current.cam.camPos[2]);
				Camera.main.transform.rotation = Quaternion.Euler(new Vector3(Game.current.cam.camRot[0], Game.current.cam.camRot[1], Game.current.cam.camRot[2]));
				Camera.main.fieldOfView = Game.current.cam.fFieldofView;
				tempSavedCameraState = false;
			}
			adjustable_features_menu_is_on = false;
			activate_edit_mode_buttons();
			ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
		}
		if ( Tutorial.tutorial_is_on ) {
			if(Tutorial.tutorial_state == Tutorial.TutorialState_adjustable_features){
				Tutorial.tutorial_int_progress++;
			}
			if(Tutorial.tutorial_state == Tutorial.TutorialState_adjustable_features_done){
				Tutorial.tutorial_int_progress++;
			}
			
		}
	}
	


	
	public void clicked_reset_all_adjustable_features()
	{   
		modelData[selectedMannequin].modelAdjFeat.reset_all_adjustable_features();
	}
	
	public void activate_adjustable_features_menu()
	{   
		guiManager.activate_adjustable_features_menu(adjustable_features_scroll_position);
		if(Tutorial.tutorial_is_on) {
			guiManager.OpenMenu(guiManager.pnl_tutorial);
			update_current_tutorial_state();
		}
	}
	
	public bool showAdvancedLimbOptions = false;
	
	/// <summary>
	/// Saves the advanced limb options toggle. The hint appears only when it is turned on, and two
	/// tutorial codes are reported in order before the limb panel updates.
	/// </summary>
	public void ToggleAdvancedLimbOptions()
	{
		showAdvancedLimbOptions = !showAdvancedLimbOptions;
		if (showAdvancedLimbOptions) {
			SetSelectionInfoMessage("Advanced Adjustment - Scale and Position.", true, true);
			PlayerPrefs.SetInt("showAdvancedLimbOptions", 1);
			PlayerPrefs.Save();
		} else {
			PlayerPrefs.SetInt("showAdvancedLimbOptions", 0);
			PlayerPrefs.Save();
			
		}
		
		tutorial_state_update (111);
		tutorial_state_update (110);

		guiManager.UpdateAdvancedLimbOptions();
	}

	public void UndoBackwards(){
		modelData [selectedMannequin].modelMove.UndoStateBack();
	}

	public void UndoForwards(){
		modelData [selectedMannequin].modelMove.UndoStateForward();
	}
	
	public void UserHit_AdjustSelectedFlip()
	{
		modelData [selectedMannequin].modelMove.FlipModel();
	}
	
	
	

	//ANIMATION
	
	//ONLY HAPPENS IN-GAME
	public void UserHit_Animation()
	{
		// Opens or closes the animation menu. Opening clears the selection and leaves the features
		// menu, restoring its saved camera when the app uses features. It then saves the
		// mannequin's pose, which cancel later restores.
		if(animationMenuIsOpen == false)
		{
			UpdateCurrentSelectionTo(0);
			adjustable_features_menu_is_on = false;
			if(GlobalInfo.uses_adjustable_features){
				if(tempSavedCameraState){
					Camera.main.transform.position = new Vector3(Game.current.cam.camPos[0], Game.current.cam.camPos[1], Game.current.cam.camPos[2]);
					Camera.main.transform.rotation = Quaternion.Euler(new Vector3(Game.current.cam.camRot[0], Game.current.cam.camRot[1], Game.current.cam.camRot[2]));
					Camera.main.fieldOfView = Game.current.cam.fFieldofView;
					tempSavedCameraState = false;
				}
			}
			modelData[selectedMannequin].SaveOriginalPosition();
			activate_animation_buttons();
			SetSelectionInfoMessage("Animation Menu", true, true);
			ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
		}
		else
		{
			disable_animation();
		}
		if ( Tutorial.tutorial_is_on ) {
			if(Tutorial.tutorial_state == STATE_CAMERA_ROLL){
				Tutorial.tutorial_int_progress++;
			}
			if(Tutorial.tutorial_state == STATE_SCREENMOVE_STRETCH){
				Tutorial.tutorial_int_progress++;
				Deselect();
			}
		}
	}
	
	/// <summary>
	/// Confirms and leaves the animation menu. It stops and disables the animator and discards the
	/// pose saved when the menu opened.
	/// </summary>
	public void disable_animation()
	{
		animationMenuIsOpen = false;
		activate_edit_mode_buttons();
		ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
		modelData[selectedMannequin].modelAnim.SetAnimationIsRunning(false);
		modelData[selectedMannequin].modelAnim.SetAnimatorIsEnabled(false);
		modelData[selectedMannequin].ClearOriginalPosition();

	}
	
	/// <summary>
	/// Cancel starts the revert coroutine first. Unity runs it up to its first yield at once, and
	/// animationMenuIsOpen is false before it resumes, so after the frame ends it disables the
	/// animator and reloads the saved pose.
	/// </summary>
	public void clicked_animation_cancel()
	{
		StartCoroutine (revert_to_previous_model_state());   
		
		animationMenuIsOpen = false;
		
		modelData[selectedMannequin].modelAnim.SetAnimationIsRunning(false);
		activate_edit_mode_buttons();
		ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
		
		if ( Tutorial.tutorial_is_on && Tutorial.tutorial_state == STATE_SCREENMOVE_STRETCH) {
			Tutorial.tutorial_int_progress++;
			Deselect();
		}
	}

	/// <summary>
	/// True while Game.current.cam holds a camera saved by temporarily_save_camera_state that has
	/// not been restored yet.
	/// </summary>
	bool tempSavedCameraState = false;
	private float tempsave_animation_frame;
	private int tempsave_animation_current_clip;

	/// <summary>
	/// Stores the camera position, Euler angles and field of view in Game.current.cam. A second
	/// call before a restore overwrites the first.
	/// </summary>
	private void temporarily_save_camera_state(){
		Game.current.cam.camPos = new float[]{ Camera.main.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z };
		Game.current.cam.camRot = new float[]{ Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y, Camera.main.transform.eulerAngles.z };
		Game.current.cam.fFieldofView = Camera.main.fieldOfView;
		tempSavedCameraState = true;
	}

	private void load_temporarily_saved_camera_state(){
		Camera.main.transform.position = new Vector3 (Game.current.cam.camPos [0], Game.current.cam.camPos [1], Game.current.cam.camPos [2]);
		Camera.main.transform.rotation = Quaternion.Euler (new Vector3 (Game.current.cam.camRot [0], Game.current.cam.camRot [1], Game.current.cam.camRot [2]));
		Camera.main.fieldOfView = Game.current.cam.fFieldofView;
		tempSavedCameraState = false;
	}


	/// <summary>
	/// Records the platform state and the background type and ID in Game.current, for
	/// exit_showcase_scene to restore.
	/// </summary>
	private void temporarily_save_platform_and_background_state(){
		Game.current.platformID = platformControl.GetCurrentPlatform0ID ();
		Game.current.platformIsOn = platformControl.GetPlatformIsActive ();
		Game.current.waterIsOn = platformControl.GetWaterIsActive ();
		Game.current.backgroundType = backgroundControl.GetCurrentBackgroundType ();
		Game.current.backgroundID = backgroundControl.GetCurrentBackgroundID ();
	}

	private void load_temporarily_saved_platform_and_background_state(){
		platformControl.SetWaterIsActive (Game.current.waterIsOn);
		platformControl.SetPlatformIsActive (Game.current.platformIsOn);
		backgroundControl.BackgroundChange (Game.current.backgroundType,  Game.current.backgroundID, 0, false);
	}
	
	/// <summary>
	/// Loads the clip and frame stored by the animation component and waits until the frame has
	/// rendered. It then either keeps animating from the saved position or disables the animator
	/// and restores the original pose, depending on animationMenuIsOpen at that moment.
	/// </summary>
	IEnumerator revert_to_previous_model_state()
	{
		modelData[selectedMannequin].modelAnim.TempLoadClipAndFrame();

		yield return new WaitForEndOfFrame();
		
		if(animationMenuIsOpen == true)
		{
			modelData[selectedMannequin].LoadPositionOnly();
			modelData[selectedMannequin].modelAnim.SetAnimatorIsEnabled(true);
		}
		else
		{
			modelData[selectedMannequin].modelAnim.SetAnimatorIsEnabled(false);
			modelData[selectedMannequin].LoadOriginalPosition();
		}
	}
	
	
	public void animation_update()   
	{       
		modelData[selectedMannequin].modelAnim.AnimationUpdate();
	} 
	
	public void user_clicked_animation_next()
	{   
		modelData[selectedMannequin].modelAnim.ButtonNext();
	}
	
	public void user_clicked_animation_previous()
	{ 
		modelData[selectedMannequin].modelAnim.ButtonPrevious();
	}
	public void user_clicked_animation_loop()
	{   
		modelData[selectedMannequin].modelAnim.ButtonLoop();
	}

	/// <summary>
	/// Acts on the given mannequin index, not on selectedMannequin.
	/// </summary>
	public void UserHit_AnimationSelection(int _modelIndex, int _animationID)
	{
		modelData[_modelIndex].modelAnim.ButtonPlayAnimation(_animationID);
	}
	
	
	public void pause_animation_for_menus()
	{   
		modelData[selectedMannequin].modelAnim.PauseAnimationForMenus();
	}
	
	public void user_clicked_animation_playpause()
	{   
		modelData[selectedMannequin].modelAnim.ButtonPlayPause();
	}
	public void refresh_animation_selection()
	{   
		modelData[selectedMannequin].modelAnim.RefreshAnimationSelection();
	}
	
	
	/// <summary>
	/// Seconds left for the selection hint. display_selection_info_message counts it down each
	/// frame and closes the hint once it reaches 0 or less.
	/// </summary>
	private float selection_info_time;
	private bool selectionInfoOpen;


	public void CloseSelectionInfo(bool _setTimeToZero)
	{
		selectionInfoOpen = false;
		selection_info_time = -1;
		guiManager.CloseImage(guiManager.img_selection_info);
	}
	private string previousMessage = "";

	
	/// <summary>
	/// Shows a short hint; during a capture it only closes the hint. With initial true, as on a tap
	/// or the first move of a swipe, the text is replaced and shown for 3 seconds. With initial
	/// false, on later swipe frames, the text changes only when it differs from previousMessage,
	/// and the time is topped up to at least 1 second, so the hint stays up until about a second
	/// after a long swipe ends.
	/// </summary>
	public void SetSelectionInfoMessage(string message, bool down = true, bool initial = true)
	{
		
		
		if(taking_a_screenshot == true)
		{
			selectionInfoOpen = false;
			guiManager.CloseImage(guiManager.img_selection_info);
			return;
		}
		
		if(initial == true)
		{
			selection_info_time = 3.0f;
			if(selectionInfoOpen == false)
			{
				selectionInfoOpen = true;
				guiManager.OpenImage(guiManager.img_selection_info);
			}	
			guiManager.SetText(guiManager.lbl_selection_info, message);	
		}else{
			if(down == true)
			{
				if(previousMessage != message){
					guiManager.SetText(guiManager.lbl_selection_info, message);
					previousMessage = message; 
				}
			}

			if(selection_info_time < 1.0f)
			{
				selection_info_time = 1.0f;
			}
		}
		
		if(selectionInfoOpen == true)
		{
			if(selection_info_time <= 0)
			{
				selectionInfoOpen = false;
				guiManager.CloseImage(guiManager.img_selection_info);
			}
		}
	}
	
	/// <summary>
	/// Per-frame hint timer. It opens the image while time remains, subtracts the frame time, and
	/// closes the image once the time runs out. During a capture an open hint is closed at once.
	/// </summary>
	public void display_selection_info_message()
	{
		
		if(taking_a_screenshot == true)
		{
			if(selectionInfoOpen == true)
			{
				selectionInfoOpen = false;
				guiManager.CloseImage(guiManager.img_selection_info);
				return;
			}
		}
		else{
			if(selection_info_time > 0)
			{
				if (selectionInfoOpen == false) {
					selectionInfoOpen = true;
					guiManager.OpenImage (guiManager.img_selection_info);
				}
				selection_info_time -= Time.deltaTime;
			}
			else if(selectionInfoOpen == true)
			{
				selectionInfoOpen = false;
				guiManager.CloseImage(guiManager.img_selection_info);
			}
		}
	}
	
	
	/// <summary>
	/// An empty string closes the notification. Any other text restarts a 2-second timer, sets the
	/// panel to 70% opaque white with opaque text, and shows it unless a capture is running.
	/// </summary>
	public void display_information_notification_message( string info )
	{
		if (info == "") {
			guiManager.CloseImage (guiManager.img_information_notification);
		} else {
			information_notification_time = 2.0f;
			guiManager.SetText (guiManager.lbl_information_notification, info);
			guiManager.SetImageColor (guiManager.img_information_notification, new Color (1f, 1f, 1f, 0.7f));
			guiManager.SetTextColor (guiManager.lbl_information_notification, new Color (1f, 1f, 1f, 1f));
			if (taking_a_screenshot == false) {
				guiManager.OpenImage (guiManager.img_information_notification);
			}
		}
	}
	
	/// <summary>
	/// Counts the notification down from 2 seconds. While the timer runs it reopens the image each
	/// frame, fades it over the last half second and closes it at 0, and it stops acting once the
	/// timer falls to -1. Example at 0.25 seconds left: image alpha is 0.25 * 1.4 = 0.35 and text
	/// alpha 0.25 * 2 = 0.5. At 0.5 seconds these equal the steady 0.7 and 1.
	/// </summary>
	public void run_information_notification_message()
	{
		if(information_notification_time > -1)
		{   
			information_notification_time -= Time.deltaTime;
			if(taking_a_screenshot == false){
				guiManager.SetImageColor(guiManager.img_information_notification, new Color(1, 1, 1, 0.7f));
				guiManager.SetTextColor(guiManager.lbl_information_notification, new Color(1, 1, 1, 1));
				
				guiManager.OpenImage(guiManager.img_information_notification);
			}
			else{
				guiManager.CloseImage(guiManager.img_information_notification);
			}
			
			if(information_notification_time <= 0 )
			{
				guiManager.CloseImage(guiManager.img_information_notification);
			}else
				if(information_notification_time < 0.5f)
				{
					guiManager.SetImageColor(guiManager.img_information_notification, new Color(1, 1, 1, information_notification_time * 1.4f));
					guiManager.SetTextColor(guiManager.lbl_information_notification, new Color(1, 1, 1, information_notification_time * 2.0f));
				}
		}
	}
	
	/// <summary>
	/// Called when a full-screen menu opens. With both timers at -5, the notification step stops
	/// acting, and the hint step closes its image if it is open.
	/// </summary>
	public void DisableInfoNotificationWhenOpeningAFullScreenMenu()
	{
		selection_info_time = -5.0f;
		information_notification_time = -5.0f;
		run_information_notification_message();
		display_selection_info_message();
	}

	
	//SWITCH SELECTED MANNEQUIN
	public void SetSelectedMannequin(int _modelIndex)
	{
		// Switching mannequins enables the skin and animation buttons only for the new one and
		// deselects the colliders of all the others.
		selectedMannequin = _modelIndex;
		DeselectOtherMannequin ();
	}
	public void DeselectOtherMannequin()
	{
		for(int i = 0; i < modelData.Count; i++)
		{
			if(i == selectedMannequin)
			{
				modelData[i].modelSkins.SetAllSkinButtonsActive(true);
				modelData[i].modelAnim.SetAllAnimationButtonsActive(true);
			}
			else
			{
				modelData[i].modelMove.DeselectAllColliders();
				modelData[i].modelSkins.SetAllSkinButtonsActive(false);
				modelData[i].modelAnim.SetAllAnimationButtonsActive(false);
			}
		}
	}

	/// <summary>
	/// Forces every renderer on or off, whereas EnableOrDisableModelRenderers lets each mannequin
	/// decide for itself.
	/// </summary>
	public void ModelRenderersTurnOn(bool _b)
	{
		for(int i = 0; i < modelData.Count; i++)
		{
			modelData[i].modelSkins.SetModelRendererOn(_b);
		}
	}

	public void EnableOrDisableModelRenderers()
	{
		for(int i = 0; i < modelData.Count; i++)
		{
			modelData[i].modelSkins.enable_or_disable_model_renderer();
		}
	}
	/// <summary>
	/// Registers a mannequin, so its index in modelData is the number registered before it.
	/// platformControl must already be assigned, because the platform origin is handed over here.
	/// </summary>
	public void SetModelReferences(ModelData _mod)
	{
		modelData.Add(_mod);
		_mod.modelMove.SetPlatformOrigin(platformControl.platform_object_origin);
	}

	/// <summary>
	/// One-time start-up. It resets every mannequin and the two directional lights, defaults the
	/// purchase choice to 2, loads the preferences, and shows the frame rates on the options menu.
	/// It then enters STATE_ADJUSTING_MODEL with nothing selected and both message timers at -1,
	/// links the model to the platform, and only then sets gameLoaded so Update starts reading
	/// input. All mannequins must be registered first, since selectedMannequin 0 has to index one.
	/// </summary>
	public void SetStartingValues()
	{
		selectedMannequin = 0;
		for(int i = 0; i < modelData.Count; i++)
		{
			modelData[i].SetDefaultValues();
		}
		DeselectOtherMannequin();
		light0Control.SetStartPosition ();
		light1Control.SetStartPosition ();
		
		productIAPChoice = 2;
		iAP_currentlySelectedProduct = 2;
		LoadPlayerPrefs();
		guiManager.SetText(guiManager.Menu_Options.lbl_OptionsBatterySaverStats, fps_touching + "," + fps_notouching);
		
		
		
		
		animation_scroll_position = 1;
		adjustable_features_scroll_position = 1;
		
		animationMenuIsOpen=false;
		ChangeCurrentGameState (1);
		currentSelection = 0;
		
		selection_info_time = -1;
		information_notification_time = -1;
		
		close_joint_menu();
		
		platformControl.SetLinkModelToPlatformIsOn(true);
		
		pre_showcase_state_saved = false;

		gameLoaded = true;

		screenshotTaker.SetReferences (gridControl);
	}
	
	
	/// <summary>
	/// Closes the features and animation menus, refreshes the four light buttons, and enters the
	/// posing scene with its toolbar and grid setup.
	/// </summary>
	public void StartNewEditScene()
	{
		Debug.Log ("-------------START NEW SCENE-------------");
		adjustable_features_menu_is_on = false;
		if(animationMenuIsOpen == true){
			disable_animation();
		}
		
		light0Control.UpdateButtonState ();
		light1Control.UpdateButtonState ();
		lightPoint0Control.UpdateButtonState ();
		lightPoint1Control.UpdateButtonState ();
		
		modelEditMode = true;
		
		ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
		activate_edit_mode_buttons(); 
		gridControl.initialize_editscene();
		
	}

	/// <summary>
	/// Reads the two frame rates (default 30) and the option flags. Flags are only switched on
	/// here, so a stored 0 leaves a flag as it is. The defaults are on for the tutorial and the
	/// three joint displays and off for advanced limb options.
	/// </summary>
	public void LoadPlayerPrefs()
	{
		
		fps_touching = PlayerPrefs.GetInt("fpsTouching", 30);
		fps_notouching = PlayerPrefs.GetInt("fpsNoTouching", 30);
		
		
		
		if (PlayerPrefs.GetInt ("tutorial_is_on", 1) == 1) {
			Tutorial.tutorial_is_on = true;
		}
		
		if (PlayerPrefs.GetInt ("showUnselectedJoints", 1) == 1) {
			showUnselectedJoints = true;
		}
		if (PlayerPrefs.GetInt ("showMultiSelectionJoints", 1) == 1) {
			showMultiSelectionJoints = true;
		}
		if (PlayerPrefs.GetInt ("showSelectedJoints", 1) == 1) {
			showSelectedJoints = true;
		}
		if (PlayerPrefs.GetInt ("showAdvancedLimbOptions", 0) == 1) {
			showAdvancedLimbOptions = true;
		}
		
	}
	
	/// <summary>
	/// Switches between the posing and drawing scenes. With initializedScene false the posing scene
	/// is forced; with true the mode toggles. Entering the drawing scene sets STATE_DRAWING, zeroes
	/// the hint timer, re-marks every mannequin's limbs, hides the light markers and the FakeAd
	/// panel, prepares the grid for capture, and clears all buttons.
	/// </summary>
	public void UserHit_DrawEdit(bool initializedScene)
	{
		adjustable_features_menu_is_on = false;
		if(!initializedScene){
			modelEditMode = true;
		} else {
			modelEditMode = !modelEditMode;
		}

		if(modelEditMode)
		{
			ChangeCurrentGameState(STATE_ADJUSTING_MODEL);
			currentSelection = 0;
			activate_edit_mode_buttons();       
			gridControl.initialize_editscene();
			
		}
		else
		{
			ChangeCurrentGameState(STATE_DRAWING);
			selection_info_time = 0;
			
			
			gridControl.initialize_drawscene();
			
			int i;
			for(i = 0; i < modelData.Count; i++) {
				modelData [i].modelMove.MarkSelectedLimb ();
			}
			
			light0Control.show(false);
			light1Control.show(false);
			lightPoint0Control.show(false);
			lightPoint1Control.show(false);
			ShowFakeBannerAd(false);
			gridControl.disable_grid_and_screenshot_for_screenshot();
			deactivate_all_buttons ();
		}
		if ( Tutorial.tutorial_is_on ) {
			if(Tutorial.tutorial_state == STATE_ADJUSTING_FEATURES){
				Tutorial.tutorial_int_progress++;
			}
			
		}
	}
	
	
	/// <summary>
	/// Chooses the target frame rate by idle time. Below 1 second since the last input it applies
	/// fps_touching, above 1 second fps_notouching, and at exactly 1 nothing changes. A running
	/// animation in the animation menu resets the idle time every frame, so playback keeps the
	/// touching rate. Example with rates 30 and 10: after the finger lifts, 30 fps holds for about
	/// a second, then the rate drops to 10 until the next press or move.
	/// </summary>
	public void fps_changer()
	{
		
		if( fps_touch_down < 1)
		{
			if(fps_current != fps_touching)
			{
				Debug.Log ("FPS FASTER");
				fps_current = fps_touching;
				Application.targetFrameRate = fps_touching;
			}
		}
		else if(fps_touch_down > 1)
		{
			if(fps_current != fps_notouching)
			{
				Debug.Log ("FPS SLOWER");
				fps_current = fps_notouching;
				Application.targetFrameRate = fps_notouching;
			}
		}
		if(animationMenuIsOpen == true) { 
			if(modelData[selectedMannequin].modelAnim.GetAnimationIsRunning() == true) {
				fps_touch_down = 0;
			}
		}
		fps_touch_down+=Time.deltaTime;
	}
	
	
	/// <summary>
	/// Sets the static state with no checks or side effects. Every state change in this class goes
	/// through it.
	/// </summary>
	public void ChangeCurrentGameState(int _state)
	{
		currentGameState = _state;
	}

	/// <summary>
	/// Static, so the value is shared by all instances; it starts at STATE_ADJUSTING_MODEL.
	/// currentMenuState holds the last menu code: 1 load, 2 battery saver, 3 credits, 4 purchase, 5
	/// and 6 the animation and skin showcases, 8 save success, 9 options, 10 purchase success, 11
	/// no ads, 12 rewarded ads, 13 coins depleted, 14 and 15 consent, 16 coins. 0 means no menu.
	/// </summary>
	public static int currentGameState = STATE_ADJUSTING_MODEL;
	public static int currentAdjustingState = 0;
	public static int currentMenuState = 0;

	/// <summary>
	/// Set through Userhitabutton. While it is true, drags do not move the camera or the grid, and
	/// every release clears it.
	/// </summary>
	public bool usertappedabutton = false;
	public void Userhitabutton(bool i)
	{
		usertappedabutton = i;
	}
	
	
	public  void UserSelectedLoadStateButton(int stateID)
	{
		guiManager.SetSelectedLoadState(stateID);
	}
	
	public void DeleteLoadState()
	{
		guiManager.DeleteLoadState();
	}
	
	public void LoadStateGo()
	{
		guiManager.LoadStateGo ();
	}
	
	
	public  void ReLoadGame()
	{
		gameManager.ReLoadScene();
	}

	public void UserHit_PurchaseNoAdsMenu_Buy()
	{
		Debug.Log("Attempting to purchase: "+ AppData.appData.appIAPComID_NoAds);
		AppData.appData.purchaser.BuyProductByID(AppData.appData.appIAPComID_NoAds);
	}


	/// <summary>
	/// Shows the rewarded-ad button only when the feature is on, AdsMaster reports rewarded state 4
	/// and the options button is active. Its labels read Watch/Ad for coin users and subscribers
	/// and Unlock/App otherwise. The watch-now label is refreshed in every case.
	/// </summary>
	public void DisplayWatchRewardedAdButton(){
		if (AppData.appData.appFeatureIsOn_RewardedAds) {
			if (AdsMaster.adsMaster.GetRewardedAdsState () == 4) {
				if (guiManager.btn_Options.IsActive ()) {
					guiManager.OpenButton(guiManager.btn_WatchRewardedAd);
					if (AdsMaster.adsMaster.GetUserIsUsingCoins ()) {
						guiManager.btn_WatchRewardedAd_Watch.text = "Watch";
						guiManager.btn_WatchRewardedAd_Ad.text = "Ad";
					} else if (AppData.appData.iAPOwn_Subscription) {
						guiManager.btn_WatchRewardedAd_Watch.text = "Watch";
						guiManager.btn_WatchRewardedAd_Ad.text = "Ad";		
					} else {
						guiManager.btn_WatchRewardedAd_Watch.text = "Unlock";
						guiManager.btn_WatchRewardedAd_Ad.text = "App";
					}
				} else {
					guiManager.CloseButton(guiManager.btn_WatchRewardedAd);
				}
			} else {
				guiManager.CloseButton(guiManager.btn_WatchRewardedAd);
			}
		} else {
			guiManager.CloseButton(guiManager.btn_WatchRewardedAd);
		}
		Update_RewardedAdsWatchNowButton ();
	}
	/// <summary>
	/// Resets the rewarded-ads menu to its layout from before any reward. It hides the success and
	/// total labels and the use-coins button, and shows the reward amounts, the relevant-ads option
	/// with a checkmark that follows the user's consent, and the upgrade option. AdsMaster is then
	/// told the menu is opening.
	/// </summary>
	public void OpeningRewardedAdsMenu_UpdateMenu(){


		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_SuccessMessage.gameObject.SetActive (false);
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Total.gameObject.SetActive (false);
		guiManager.Menu_RewardedAds.btn_WatchRewardedAds_UseCoins.gameObject.SetActive (false);
		guiManager.Menu_RewardedAds.pnl_WatchRewardedAds_Reward_CoinDownload.gameObject.SetActive (AppData.appData.appContains_CoinDownload);
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Reward_Coin3dm.text = "+" + AppData.appData.appRewardAmount_Coin3dm.ToString ();
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Reward_CoinDownload.text = "+" + AppData.appData.appRewardAmount_CoinDownload.ToString ();


		guiManager.Menu_RewardedAds.btn_WatchRewardedAds_RelevantAds.gameObject.SetActive (true);
		guiManager.Menu_RewardedAds.img_WatchRewardedAds_RelevantAdsCheckmark.gameObject.SetActive (AdsMaster.adsMaster.userConsentsToRelevantAds);

		guiManager.Menu_RewardedAds.btn_WatchRewardedAds_Upgrade.gameObject.SetActive (true);
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Or.gameObject.SetActive (true);

		AdsMaster.adsMaster.RewardedAd_OpeningMenu ();
		Update_RewardedAdsWatchNowButton ();
	}

	public void Update_RewardedAdsWatchNowButton()
	{
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_WatchAdNow.text = AdsMaster.adsMaster.GetWatchAdNowLabel ();
	}


	/// <summary>
	/// Mirrors the consent state held by AdsMaster. Without consent the continue button is disabled
	/// and both choice checkmarks are hidden. With consent, the on or off checkmark matches the
	/// relevant-ads choice, and the options menu checkmark follows the same rule.
	/// </summary>
	public void UpdateGDPRConsentButtons(){
		Debug.Log ("UpdateGDPRConsentButtons");
		guiManager.Menu_RewardedAds.img_WatchRewardedAds_RelevantAdsCheckmark.gameObject.SetActive (AdsMaster.adsMaster.userConsentsToRelevantAds);
		if (AdsMaster.adsMaster.userHasGivenGDPRConsent) {
			guiManager.btn_GDPRConsent_Affirm.interactable = true;
			guiManager.lbl_GDPRConsent_Affirm.text = "Continue";
			guiManager.img_RelevantAdsOnCheckmark.gameObject.SetActive (AdsMaster.adsMaster.userConsentsToRelevantAds);
			guiManager.img_RelevantAdsOffCheckmark.gameObject.SetActive (!AdsMaster.adsMaster.userConsentsToRelevantAds);
		} else {
			guiManager.btn_GDPRConsent_Affirm.interactable = false;
			guiManager.lbl_GDPRConsent_Affirm.text = "Select One To Continue";
			guiManager.img_RelevantAdsOnCheckmark.gameObject.SetActive (false);
			guiManager.img_RelevantAdsOffCheckmark.gameObject.SetActive (false);
		}

		if (AdsMaster.adsMaster.userHasGivenGDPRConsent) {
			guiManager.Menu_Options.img_OptionsRelevantAdsCheckmark.gameObject.SetActive (AdsMaster.adsMaster.userConsentsToRelevantAds);
		} else {
			guiManager.Menu_Options.img_OptionsRelevantAdsCheckmark.gameObject.SetActive (false);
		}

	}

	/// <summary>
	/// Both consent entry points refresh the buttons before opening menu 14.
	/// </summary>
	public void RewardedAd_OpenGDPRConsentMenu(){
		UpdateGDPRConsentButtons ();
		OpenMenu (14);
	}
	public void OpenOptionsMenuGDPRConsent(){
		UpdateGDPRConsentButtons ();
		OpenMenu (14);
	}
	public void UserHit_WatchRewardedVideoAdsMenu_WatchAdNow()
	{
		Update_RewardedAdsWatchNowButton ();
		AdsMaster.adsMaster.UserHit_WatchAdNow ();
	}

	public void OpenMenu_UseCoins(string _customTitle)
	{
		OpenMenu(16);
		guiManager.Menu_UseCoins.UpdateMenu(_customTitle);
	}



	/// <summary>
	/// Switches the rewarded-ads menu to its layout after a reward. It shows the success message
	/// and coin totals, shows the download-coin total only when the app has that coin, and hides
	/// the consent and upgrade options in favour of the use-coins button.
	/// </summary>
	public void RewardedAd_Success()
	{


		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_SuccessMessage.gameObject.SetActive (true);
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Total.gameObject.SetActive (true);

		guiManager.Menu_RewardedAds.btn_WatchRewardedAds_RelevantAds.gameObject.SetActive (false);
		guiManager.Menu_RewardedAds.btn_WatchRewardedAds_UseCoins.gameObject.SetActive (true);

		Update_RewardedAdsWatchNowButton ();



		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Total_Coin3dm.text = "x " + AppData.appData.appTotal_Coin3dm.ToString ();
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Total_CoinDownload.text = "x " + AppData.appData.appTotal_CoinDownload.ToString ();



		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Total_CoinDownload.gameObject.SetActive (AppData.appData.appContains_CoinDownload);
		guiManager.Menu_RewardedAds.img_WatchRewardedAds_Total_CoinDownload.gameObject.SetActive (AppData.appData.appContains_CoinDownload);

		guiManager.Menu_RewardedAds.btn_WatchRewardedAds_Upgrade.gameObject.SetActive (false);
		guiManager.Menu_RewardedAds.lbl_WatchRewardedAds_Or.gameObject.SetActive (false);
	}

	/// <summary>
	/// Does not open while the rewarded-ads menu (code 12) is current.
	/// </summary>
	public void OpenMenuCoinsDepleted(){
		if (currentMenuState != 12) {
			OpenMenu (13);
		}
	}
	public void UserHit_CoinsDepletedMenu_WatchAd(){
		OpenMenu (12);
	}
	/// <summary>
	/// Opens the purchase menu with the app's default recommended product preselected.
	/// </summary>
	public void OpenMenu_PurchaseMenuWithRecommendedProduct()
	{
		productIAPChoice = GlobalInfo.appDefaultRecommendedProduct;
		OpenPurchaseMenu ();
	}

	private Texture2D temporary_screenshot;

	private Texture2D thumbnail_texture;
	string test_path;
	
	int thumbnail_width;
	int thumbnail_height;
	float thumbnail_multiplier_width;
	float thumbnail_multiplier_height;
	string ss_time_stamp;

	public bool save_and_exit=false;
	
	public void OpenSaveSuccessMenu( Sprite spr)
	{
		OpenMenu(8);
		guiManager.spr_SaveSuccess.sprite = spr;
	}
	
	/// <summary>
	/// Reloads both rates from PlayerPrefs, which drops unsaved slider changes, and sets each
	/// slider to rate / 30, so 30 fps shows as 1.0 and 15 fps as 0.5.
	/// </summary>
	public void OpenBatterySaverMenu()
	{
		OpenMenu(2);
		
		fps_touching = PlayerPrefs.GetInt("fpsTouching", 30);
		fps_notouching = PlayerPrefs.GetInt("fpsNoTouching", 30);
		
		guiManager.SetText (guiManager.txt_fps_touching_value, fps_touching.ToString ());
		guiManager.SetText (guiManager.txt_fps_notouching_value, fps_notouching.ToString ());
		
		guiManager.SetSliderValue (guiManager.sli_touching_fps_slider, ((float)fps_touching / 30f));
		guiManager.SetSliderValue (guiManager.sli_notouching_fps_slider, ((float)fps_notouching / 30f));
	}
	
	
	/// <summary>
	/// Converts the slider value to a rate: value * 30, rounded, with 0 raised to 1. Example: 0.5
	/// gives 15, and 0.01 rounds to 0 and becomes 1. fps_changer applies the new rate on the next
	/// frame because fps_current no longer matches, but only the exit method saves it.
	/// </summary>
	public void slider_change_touching_fps(float value)
	{
		fps_touching = Mathf.RoundToInt(value * 30);
		if(fps_touching == 0)
		{
			fps_touching = 1;
		}
		guiManager.SetText(guiManager.txt_fps_touching_value, fps_touching.ToString());
	}
	public void slider_change_notouching_fps(float value)
	{
		fps_notouching = Mathf.RoundToInt(value * 30);
		if(fps_notouching == 0)
		{
			fps_notouching = 1;
		}
		guiManager.SetText(guiManager.txt_fps_notouching_value, fps_notouching.ToString());
	}

	
	public void update_tutorial_button_label()
	{
		if(Tutorial.tutorial_is_on == true)
		{
			guiManager.SetText (guiManager.Menu_Options.lbl_OptionsTutorial, "Tutorial: On");
		}
		else
		{
			guiManager.SetText (guiManager.Menu_Options.lbl_OptionsTutorial, "Tutorial: Off");
		}
	}



	public Sprite img_DeskBackgroundScene;
	/// <summary>
	/// Loads the sprite from Resources on first use and caches it. A sprite already in the field is
	/// used as it is.
	/// </summary>
	public Sprite GetDeskBackgroundSceneSprite()
	{
		if (img_DeskBackgroundScene == null) {
			img_DeskBackgroundScene = Resources.Load<Sprite> ("Sprites/img_Deskbackgroundscene");
		}
		return img_DeskBackgroundScene;
	}
	public Sprite img_NoAds;
	public Sprite GetNoAdsSprite()
	{
		if (img_NoAds == null) {
			img_NoAds = Resources.Load<Sprite> (GlobalInfo.productImageNoAds);
		}
		return img_NoAds;
	}
	/// <summary>
	/// Shows and saves both rates, then leaves through BackButton.
	/// </summary>
	public void user_clicked_exit_battery_saver_options()
	{
		guiManager.SetText(guiManager.Menu_Options.lbl_OptionsBatterySaverStats, fps_touching + "," + fps_notouching);
		
		PlayerPrefs.SetInt("fpsTouching", fps_touching);
		PlayerPrefs.SetInt("fpsNoTouching", fps_notouching);
		PlayerPrefs.Save();
		
		BackButton();
	}



	public void ShowFakeBannerAd(bool _show)
	{
		guiManager.pnl_FakeAd.gameObject.SetActive (_show);
	}
	
	/// <summary>
	/// Chooses the FakeAd panel text: 1 and 2 select specific messages, and any other value the
	/// default one.
	/// </summary>
	public void UpdateFakeLabel(int _aborc)
	{
		switch (_aborc)
		{
		case 1:
			guiManager.lbl_FakeAd.text = "Like this app? Let us know by giving us a rating and review on the store, we appreciate it!";
			break;
		case 2:
			guiManager.lbl_FakeAd.text = "Hey, Thanks for your support! :)\n Visit studio.example for more apps!";
			break;
		default:
			guiManager.lbl_FakeAd.text = "Be sure to sign up for the 3D Mannequins Newsletter to be notified of new or updated apps, and promotions!";
			break;
		}
	}
	
	
	public bool userHitOptionsButton = false;
	/// <summary>
	/// Records that the menus were entered through Options, so BackButton returns there and not to
	/// the scene.
	/// </summary>
	public void UserHit_Options()
	{
		Debug.Log ("UserHit_Options()");
		userHitOptionsButton = true;
		OpenMenu (9);
	}
	
	
	
	public void UserHit_Credits()
	{		
		OpenMenu (3);

	}
	private bool loadedCredits = false;
	/// <summary>
	/// Fills the credits list once per run with one entry per mannequin, then the background and
	/// platform credits. Later openings reuse the list.
	/// </summary>
	public void LoadCredits()
	{
		if(loadedCredits == false){
			loadedCredits = true;
			guiManager.InitializeCredits ();
			
			for( int i = 0; i < modelData.Count; i++ ){
				guiManager.AddCreditButton(0, modelData[i].GetmannequinName(), false, modelData[i].GetmannequinCreditCreatedBy(), modelData[i].GetmannequinCreditLink(), modelData[i].GetmannequinImage_Full ());
			}

			backgroundControl.AddCreditButtons();
			platformControl.AddCreditButtons();
		}
	}

	/// <summary>
	/// A locked item leads to the purchase menu for app type 0 and to the coins menu for types 4, 5
	/// and 6. Outside the menus the recommended product is preselected; inside them the current
	/// choice is kept.
	/// </summary>
	public void UserHit_LockedItem()
	{
		Debug.Log ("UserHit_LockedItem()");
		
		if ( AppData.appData.appType == 0) {
			if(currentGameState != STATE_IN_MENUS){
				productIAPChoice = GlobalInfo.appDefaultRecommendedProduct;
			}
			OpenPurchaseMenu();
		} else if(AppData.appData.appType == 5) {
			OpenMenu_UseCoins("Item Locked");
		} else if(AppData.appData.appType == 4) {
			OpenMenu_UseCoins("Item Locked");
		} else if(AppData.appData.appType == 6) {
			OpenMenu_UseCoins("Item Locked");
		} else {
			Debug.LogError ("No Contingency for hitting locked item.");
		}
	}
	
	
	
	
	//-------------PURCHASING
	
	public void UserHit_PurchaseMenu_Buy()
	{
		// Sends the product for productIAPChoice to the purchaser: 2 the selected mannequin's full
		// version, 3 the subscription, 6 no ads, 7 the full version. Any other value buys nothing.
		Debug.Log ("UserHit_PurchaseMenu_Buy()");
		
		if(productIAPChoice == 2){
			Debug.Log ("Attempting to purchase: "+modelData[selectedMannequin].GetPurchaseID_Full());
			AppData.appData.purchaser.BuyProductByID (modelData[selectedMannequin].GetPurchaseID_Full());
		}else if(productIAPChoice == 3){
			Debug.Log ("Attempting to purchase: "+AppData.appData.appIAPComID_Subscription);
			AppData.appData.purchaser.BuyProductByID (AppData.appData.appIAPComID_Subscription);
		}else if(productIAPChoice == 6){
			Debug.Log ("Attempting to purchase: "+AppData.appData.appIAPComID_NoAds);
			AppData.appData.purchaser.BuyProductByID (AppData.appData.appIAPComID_NoAds);
		}else if(productIAPChoice == 7){
			Debug.Log ("Attempting to purchase: "+AppData.appData.appIAPComID_OldFullVersion);
			AppData.appData.purchaser.BuyProductByID (AppData.appData.appIAPComID_OldFullVersion);
		}
	}
	
	
	
	/// <summary>
	/// Unlocks every mannequin whose full-version ID matches and opens the success menu once for
	/// each match.
	/// </summary>
	public void UserPurchasedID_Full(string _productIDFull)
	{
		for(int i = 0; i < modelData.Count; i++){
			if(modelData[i].GetPurchaseID_Full() == _productIDFull){
				modelData[i].UserPurchasedFull();
				OpenPurchaseSuccessMenu(modelData[i].GetmannequinName()+" Full Version");
			}
		}
	}

	public void UserPurchasedID_Subscription()
	{
		UpdateMannequinLockStatus ();
		OpenPurchaseSuccessMenu(AppData.appData.appTitle +" Subscription");
	}

	public void UserPurchasedID_NoAds()
	{
		UpdateNoAdsBuyButton ();
	}

	public void UpdateNoAdsBuyButton(){
		if (AppData.appData.iAPOwn_NoAds) {
			guiManager.lbl_PurchaseNoAds_Buy.text = "Ads Removed!";
			guiManager.btn_PurchaseNoAds_Buy.interactable = false;
		} else {
			guiManager.lbl_PurchaseNoAds_Buy.text = "Buy\nNo Ads";
			guiManager.btn_PurchaseNoAds_Buy.interactable = true;
		}
	}

	/// <summary>
	/// When already in the menus, the purchase setup runs again and all menus close, so only the
	/// success panel (code 10) is left showing. From code 10, BackButton returns to the purchase
	/// menu.
	/// </summary>
	public void OpenPurchaseSuccessMenu( string _productName){
		if (currentGameState == STATE_IN_MENUS) {
			OpenPurchaseMenu ();
			guiManager.CloseAllMenus ();
		} 
		currentMenuState = 10;
		guiManager.OpenMenu(guiManager.pnl_PurchaseSuccess);
		guiManager.SetText (guiManager.lbl_PurchaseSuccess_DescriptionA, "Your purchase of:");
		guiManager.SetText (guiManager.lbl_PurchaseSuccess_DescriptionB, _productName);
		guiManager.SetText (guiManager.lbl_PurchaseSuccess_DescriptionC, "was a success!");
	}

	public void UserPurchasedID_OldFullVersion()
	{
		UpdateMannequinLockStatus ();
		OpenPurchaseSuccessMenu(AppData.appData.appTitle +" Full Version");
	}

	public void UserHit_PurchaseMenu_Restore()
	{
		Debug.Log ("UserHit_PurchaseMenu_Restore()");
	}

	public void UpdateMannequinLockStatus()
	{
		for(int i = 0; i < modelData.Count; i++){
			modelData[i].UpdateMannequinLockStatus();
		}
	}
	/// <summary>
	/// Reloads all three skin slots on every mannequin. CloseMenusAndResumeGame calls it after
	/// AdsMaster withdraws unlocked features.
	/// </summary>
	public void UpdateMannequinSkin()
	{
		for(int i = 0; i < modelData.Count; i++){
			modelData[i].modelSkins.LoadSkin1();
			modelData[i].modelSkins.LoadSkin2();
			modelData[i].modelSkins.LoadSkin3();
		}
	}

	//-----------------General Menu Stuff--------------------------
	bool menuIsSetUp = false;
	/// <summary>
	/// On the first menu opening after resuming, it enters STATE_IN_MENUS, clears the buttons,
	/// pauses the animation, shows the desk backdrop, silences messages and refreshes the tutorial
	/// label. While menuIsSetUp stays true, later openings only close all menus and reopen the
	/// backdrop. CloseMenusAndResumeGame and exit_showcase_scene clear the flag.
	/// </summary>
	public void SetStageForMenu()
	{
		if(menuIsSetUp == false){
			
			ChangeCurrentGameState(STATE_IN_MENUS);
			deactivate_all_buttons();
			pause_animation_for_menus();
			
			guiManager.OpenMenu(guiManager.img_DeskBackgroundScene);
			guiManager.sprite_DeskBackgroundScene.sprite = GetDeskBackgroundSceneSprite ();
			
			DisableInfoNotificationWhenOpeningAFullScreenMenu();
			update_tutorial_button_label();
			
			menuIsSetUp = true;
		}
		else{
			guiManager.CloseAllMenus();
			guiManager.OpenMenu(guiManager.img_DeskBackgroundScene);
		}
	}
	public void SetupPurchaseMenu()
	{
	}
	
	
	/// <summary>
	/// Leaves the menus. If rewarded ads withdrew unlocked features, it forces the posing scene and
	/// reloads lock status and skins. It then restores, in order of priority, the animation
	/// toolbar, the features menu, or the posing or drawing toolbar.
	/// </summary>
	public void CloseMenusAndResumeGame()
	{
		menuIsSetUp = false;
		ChangeCurrentGameState (STATE_ADJUSTING_MODEL);
		if (AppData.appData.appContains_RewardedAds) {
			if (AdsMaster.adsMaster.kickUserOffUnlockedFeatures == true) {
				Debug.Log ("USER KICKED OFF LOCKED STUFF");
				AdsMaster.adsMaster.kickUserOffUnlockedFeatures = false;
				if (modelEditMode == false) {
					modelEditMode = true;
					gridControl.initialize_editscene ();
				}
				UpdateMannequinLockStatus ();
				UpdateMannequinSkin ();
			}
		}
		
		if(animationMenuIsOpen == false){              
			if(adjustable_features_menu_is_on == true)       
			{
				activate_adjustable_features_menu();                
			}
			else
			{
				if(modelEditMode == true)
				{
					activate_edit_mode_buttons();
					
				}
				else
				{
					activate_draw_mode_buttons();
				}
			}
		}
		else
		{
			activate_animation_buttons();
		}
	}

	/// <summary>
	/// Closes both showcase menus, reinitialises the edit grid and turns every renderer back on. If
	/// a state was saved before the showcase, it reverts the pose, stops the animation, restores
	/// the camera, platform and background, and clears the flag. Lock status and skins are reloaded
	/// last, which replaces the preview skin the showcase screens set.
	/// </summary>
	public void exit_showcase_scene()
	{
		menuIsSetUp = false;
		guiManager.CloseMenu (guiManager.Menu_ShowcaseSkins.gameObject);
		guiManager.CloseMenu (guiManager.Menu_ShowcaseAnimations.gameObject);
		gridControl.initialize_editscene ();
		showcaseMenuIsOpen = false;
		
		for (int i = 0; i < modelData.Count; i++) {
			modelData[i].modelSkins.SetModelRendererOn(true);
		}
		
		if (pre_showcase_state_saved) {
			StartCoroutine(revert_to_previous_model_state());
			modelData [selectedMannequin].modelAnim.SetAnimationIsRunning (false);
			activate_edit_mode_buttons ();
			ChangeCurrentGameState (STATE_ADJUSTING_MODEL);	
			load_temporarily_saved_camera_state();
			load_temporarily_saved_platform_and_background_state();
			pre_showcase_state_saved = false;
		}
		modelData [selectedMannequin].UpdateMannequinLockStatus ();
		modelData [selectedMannequin].modelSkins.LoadSkin1();
		modelData [selectedMannequin].modelSkins.LoadSkin2();
		modelData [selectedMannequin].modelSkins.LoadSkin3();
	}
	
	/// <summary>
	/// currentMenuState is set before SetStageForMenu, so the stage setup and BackButton see the
	/// new code. Codes without a case only set up the stage.
	/// </summary>
	public void OpenMenu(int _menu)
	{
		currentMenuState = _menu;
		
		SetStageForMenu();
		
		switch (_menu)
		{
		case 13:
			guiManager.OpenMenu(guiManager.pnl_CoinsDepleted);
			break;
		case 11:
			guiManager.OpenMenu(guiManager.pnl_PurchaseNoAds);
			guiManager.img_PurchaseNoAds_ProductImage.sprite = GetNoAdsSprite();
			UpdateNoAdsBuyButton();
			break;
		case 12:
			guiManager.OpenMenu(guiManager.Menu_RewardedAds.gameObject);
			OpeningRewardedAdsMenu_UpdateMenu();
			break;
		case 9:
			guiManager.OpenMenu(guiManager.Menu_Options.gameObject);
			break;
		case 1:
			guiManager.OpenMenu(guiManager.pnl_LoadState);
			// The load-state list is rebuilt only after a new save has marked it stale.
			if (savedNewState == true) {
				savedNewState = false;
				guiManager.CreateLoadStateButtons();
			}
			break;

		case 8:
			
			guiManager.OpenMenu(guiManager.pnl_SaveSuccess);
			break;
			
		case 2:
			guiManager.OpenMenu(guiManager.pnl_BatterySaver);
			break;
			
		case 3:
			guiManager.OpenMenu(guiManager.pnl_Credits);
			LoadCredits();
			break;
		case 14:
			
			guiManager.OpenMenu(guiManager.pnl_GDPRConsentMenu);
			break;
		case 15:
			guiManager.OpenMenu(guiManager.pnl_GDPRConsentMenu);
			break;
			
		case 16:
			guiManager.OpenMenu(guiManager.Menu_UseCoins.gameObject);
			break;
			
			
		default: break;
		}
	}
	
	
	/// <summary>
	/// Back navigation. For menus reached from Options: 9 resumes the scene, 4 leaves the showcase
	/// for Options, 5, 6 and 10 return to purchase, and anything else goes to Options. Otherwise: 4
	/// exits to the scene, 5, 6 and 10 go to purchase, 14 goes to rewarded ads, and anything else
	/// resumes. In the posing scene it first clears a selection, then asks for OK or Cancel in the
	/// animation menu, then opens Options. The drawing scene opens Options or closes an open menu.
	/// </summary>
	public void BackButton()
	{
		Debug.Log("BackButton: currentGameState = "+currentGameState+", currentMenuState = "+currentMenuState);
		Debug.Log("animationMenuIsOpen: " + animationMenuIsOpen);

		//------------------IN MENUS BACK BUTTON-------------
		if(currentGameState == STATE_IN_MENUS)
		{
			if(userHitOptionsButton == true){
				switch (currentMenuState)
				{
				case 9:           
					CloseMenusAndResumeGame();
					userHitOptionsButton = false;
					currentMenuState = 0;
					break;
				case 4:
					exit_showcase_scene();
					OpenMenu (9);
					break;
				case 6:
					OpenPurchaseMenu ();
					break;
				case 5:
					OpenPurchaseMenu ();
					break;
				case 10:
					OpenPurchaseMenu ();
					break;
				default:           
					OpenMenu (9);
					break;
				}
			}else{
				switch (currentMenuState)
				{
				case 4:
					exit_showcase_scene();
					currentMenuState = 0;
					CloseMenusAndResumeGame();
					break;
				case 6:
					OpenPurchaseMenu ();
					break;
				case 5:
					OpenPurchaseMenu ();
					break;
				case 10:
					OpenPurchaseMenu ();
					break;
				case 14:
					OpenMenu(12);
					break;
				default:
					currentMenuState = 0;
					CloseMenusAndResumeGame();
					break;
				}
			}

		}else{
			//DRAW AND EDITSCENE
			if(modelEditMode){
				if(currentSelection != 0)
				{
					UpdateCurrentSelectionTo(0);
				}
				else
				{
					if(animationMenuIsOpen == true)
					{
						SetSelectionInfoMessage("Please choose OK or Cancel.", true, true);
					}
					else
					{
						if(currentMenuState == 0)
						{
							UserHit_Options();
							return;
						}
						else
						{
							currentMenuState = 0;
							guiManager.CloseAllMenus();     
						}
					}
				}

				// This check also runs after a selection is cleared, so an open menu code is
				// dropped together with the selection.
				if(currentMenuState != 0)
				{
					currentMenuState = 0;
					guiManager.CloseAllMenus();
				}

			} else {
				if(currentMenuState == 0)
				{
					UserHit_Options();                          
				}
				else
				{
					currentMenuState = 0;
					guiManager.CloseAllMenus();     
				}
			}

			
		}
		
	}
}
