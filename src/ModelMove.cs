/*
 * Poses one mannequin: it holds per-bone data in parallel lists indexed by bone number, turns taps
 * on joint colliders into a selection, and applies drag values from the adjust buttons as
 * rotations, translations or scale changes to the selected bones or to the whole model. Setup runs
 * SetReferences, SetPlatformOrigin and InitializeBonesOriginIndexIs, then one AddBone call per
 * entry of bone and boneCollider, in the same order. A tap goes through UserTappedCollider, which
 * updates selectedBoneIndexes, the group-aware labels and the collider highlights; the adjust
 * methods then read that selection. Each drag starts with UndoStateAdd, which records values into
 * a ten-slot ring that UndoStateBack and UndoStateForward walk up to two entries per press.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI; //allows us to access ui
using UnityEngine.EventSystems; //allows us to access touch events

/// <summary>
/// Its own transform is the model root that the Model* methods move, turn and scale, while bone
/// entries are posed one by one.
/// </summary>
public class ModelMove : MonoBehaviour {
	/// <summary>
	/// bone and boneCollider are paired by index: bone[i] is the transform that gets posed, and
	/// boneCollider[i] is what taps hit and whose local axes set every adjustment direction.
	/// </summary>
	public List<GameObject> bone = new List<GameObject>(); 
	public List<GameObject> boneCollider = new List<GameObject>(); 
	/// <summary>
	/// Filled by AddBone in bone order; SetColliderColor enables or disables these renderers to
	/// show or hide each joint's highlight.
	/// </summary>
	private List<MeshRenderer> boneColliderRenderer = new List<MeshRenderer>(); 
	private List<string> boneName = new List<string>();
	private List<string> boneSlug = new List<string>();
	/// <summary>
	/// Each entry is the slug plus "Collider"; GetSelectedBodyPart matches collider names against
	/// these.
	/// </summary>
	private List<string> boneColliderSlug = new List<string>();
	/// <summary>
	/// Axis codes: the absolute value picks a local axis of the collider (GameLoop.LOCAL_AXIS_*),
	/// and most bone methods use the sign to reverse its direction.
	/// </summary>
	private List<int> boneAlignedAxis = new List<int>();
	private List<int> boneHorizontalAxis = new List<int>();
	private List<int> boneVerticalAxis = new List<int>();
	/// <summary>
	/// boneJointType picks free, lever or distance behaviour in BoneAdjustFree; boneJointAxis holds
	/// the axis lever and distance joints move along and the one GetPreCrossAxis uses for free
	/// joints.
	/// </summary>
	private List<int> boneJointType = new List<int>();
	private List<int> boneJointAxis = new List<int>();
	/// <summary>
	/// Per-collider highlight code written by SetColliderColor and checked before each change.
	/// </summary>
	private List<int> colliderColor = new List<int>();
	/// <summary>
	/// Bone indexes of the current selection; OrganizeSelectedIndexes puts them in ascending bone
	/// order without duplicates after each tap.
	/// </summary>
	private List<int> selectedBoneIndexes = new List<int>();
	/// <summary>
	/// AddBone adds one entry per bone to these four lists, but preCrossAxis and AxisFlipped are
	/// then read and written by position in the selection, while currentCrossAxis is indexed by
	/// bone number; the free-adjust methods rely on the selection order staying fixed during a
	/// drag.
	/// </summary>
	private List<Vector3> previousHorizontalAxis = new List<Vector3>();
	private List<Vector3> currentCrossAxis = new List<Vector3>();
	private List<Vector3> preCrossAxis = new List<Vector3>();
	private List<bool> AxisFlipped = new List<bool>();
	/// <summary>
	/// Group number per bone; bones sharing a number are toggled together by double taps. AddBone
	/// hands the numbers out from a running counter, so each group is a contiguous run of bone
	/// indexes.
	/// </summary>
	private List<int> boneSelectionGroupID = new List<int>();
	/// <summary>
	/// Display name of each bone's group, taken from the first bone of that group.
	/// </summary>
	private List<string> selectedGroupName = new List<string>();
	private string selectedBoneName = "None";
	private Vector3 previousPurpleAxis;
	private Vector3 tempAxis;
	private Vector3 purpleAxis;
	private bool updownswitch = false;
	/// <summary>
	/// Bone that the single-bone getters and get_camera_rotate_around refer to; reset to 0 when the
	/// selection empties.
	/// </summary>
	private int lastSelectedBoneIndex = 0;
	private Vector3 adjusting_axis;
	/// <summary>
	/// Scratch arrays rebuilt on each GetBone* call.
	/// </summary>
	private Vector3[] bone_rotations;
	private Vector3[] bone_positions;
	private Vector3[] bone_scales;
	/// <summary>
	/// Alpha below 1 makes the joint markers translucent.
	/// </summary>
	private Color COLOR_BLUE = new Color(0f,0f,1f,0.2f); 	
	private Color COLOR_GREEN = new Color(0f,1f,0f,0.1f); 	
	private Color COLOR_YELLOW = new Color(1f,1f,0f,0.5f); 
	private Material matHighlight;
	/// <summary>
	/// Next slot AddBone writes; it also picks the boneCollider entry, so AddBone calls must follow
	/// boneCollider order.
	/// </summary>
	private int addBoneIndex = 0;

	/// <summary>
	/// Counts down in Update; a repeat tap on the same bone counts only while it is above zero.
	/// </summary>
	private float _doubleClickTimer = 0f;
	/// <summary>
	/// -99 matches no bone index, so the first tap never counts as a repeat.
	/// </summary>
	private int _clickedIndex = -99;
	/// <summary>
	/// Repeat taps on one bone inside the timer: 1 is a double tap, 2 a triple tap, 3 resets to 0.
	/// </summary>
	private int _numberOfTimesClickedSameBone = 0;
	private bool _selectionIsInGroup = false;
	private bool _allOfBoneGroupSelected = false;
	/// <summary>
	/// Set by AddOrRemoveBoneGroupFromSelection and read afterwards by AddBoneGroupToSelection to
	/// choose its message.
	/// </summary>
	private int _numberOfBonesInGroup = 0;
	private int _numberOfBonesFromGroupInSelection = 0;
	private bool _singleJointGroupIsSelected = false;
	private bool doubleClickedBoneIsSelected = false;
	/// <summary>
	/// Scratch flags telling the GUI which joint types the selection contains.
	/// </summary>
	private bool JointTypeIncluded_Free = false;
	private bool JointTypeIncluded_Lever = false;
	private bool JointTypeIncluded_Distance = false;
	private int groupNameIndex = 0;
	private int _tempGroup = 0;
	private bool _selectedJointsOfSameGroup = false;
	private int _tempGroupCount = 0;
	private string tempGroupName = "";
	private string selectionLabel = "";

    /// <summary>
    /// Set by SetReferences; AddBone hands it the origin collider.
    /// </summary>
    private ModelData modelData;
    private GameObject platformOrigin;
    int undoNewIndex = 0;

    /// <summary>
    /// Undo entry types; each decides which transform values RecordUndoState stores and which the
    /// Load methods restore.
    /// </summary>
    const int undoBLANK = -1;
    const int undoPOSITION = 0;
    const int undoROTATION = 1;
    const int undoSCALE = 2;
    const int undoUNIVERSAL = 3;
    const int undoModelPOSITION = 4;
    const int undoModelROTATION = 5;
    const int undoModelSCALE = 6;

    /// <summary>
    /// MODEL or LIMB is only stored in previousModelOrLimb and passed back into UndoStateAdd.
    /// </summary>
    const int MODEL = 0;
    const int LIMB = 1;

    /// <summary>
    /// True after a drag's pre-edit snapshot is recorded and before its after-edit snapshot is; the
    /// next UndoStateAdd or UndoStateBack records that closing snapshot first.
    /// </summary>
    bool undoAddedNew = false;

    /// <summary>
    /// undoPreviousStateIndex is the slot of the last opened edit; undoIndex is the slot whose type
    /// and bone list RecordUndoState reads.
    /// </summary>
    int undoPreviousStateIndex = 0;
    int undoIndex = 0;
    /// <summary>
    /// How many entries can be stepped back (capped at 8) and forward; UndoUpdateButtons shows the
    /// undo buttons from these.
    /// </summary>
    int undoBackLimit = 0;
    int undoForwardLimit = 0;

    int previousPrevious = 0;

    int previousModelOrLimb = LIMB;

    int previousUndoType = 0;

	/// <summary>
	/// Numbers in the "Undo: x / y" message, each computed as back count / 2 + 1 because entries
	/// come in pairs.
	/// </summary>
	int undoVisualTotal = 0;
	int undoVisualIndex = 0;

    /// <summary>
    /// Ring of ten undo slots, each indexed by slot: the copied bone list, the entry type and the
    /// saved vectors, which follow the bone list order.
    /// </summary>
    List<List<int>> undoSelectedIndexList = new List<List<int>>();
    List<int> undoType = new List<int>();
    List<List<Vector3>> undoSave = new List<List<Vector3>>();
    List<Vector3> undoSaveModelPosition = new List<Vector3>();
    /// <summary>
    /// Bone whose collider is the pivot for whole-model rotations and supplies the model's axes.
    /// </summary>
    int boneOriginIndex = 0;

    /// <summary>
    /// While true, UndoStateAdd makes each new slot its own previous slot and takes its type from
    /// _adjustmentType.
    /// </summary>
    bool undoFirstTime = true;

    /// <summary>
    /// Running group counter for AddBone; it rises once per bone flagged
    /// GameLoop.BONE_GROUP_ID_GROUP_IN_SELECTOR.
    /// </summary>
    private int selectionGroupCount = 0;

    /// <summary>
    /// initialBoneRotations holds world rotations captured at the start of a free-adjust drag, so
    /// each later call can restore them before reapplying the drag totals.
    /// </summary>
    List<Vector3> initialBoneRotations = new List<Vector3>();
    List<Vector3> initialBonePositions = new List<Vector3>();

    /// <summary>
    /// Called when a touch ends; outside loading, menus and screenshots and only in edit mode, it
    /// refreshes the undo buttons and, with joints selected, redraws the highlights the drag
    /// methods hid.
    /// </summary>
    public void ReleaseTouch(){
        //if we are not using the menu special
        if (GameLoop.currentGameState != GameLoop.state_loading && GameLoop.persistant.animationMenuIsOpen == false && GameLoop.taking_a_screenshot == false && GameLoop.persistant.modelEditMode) {
			if (GameLoop.persistant.currentSelection == GameLoop.state_select_joint) {
				UndoUpdateButtons();
				MarkSelectedLimb ();
			}
			if (GameLoop.persistant.currentSelection == GameLoop.state_select_model) {
				UndoUpdateButtons();
			}
        }
    }

	/// <summary>
	/// Counts down the double-tap window in real seconds.
	/// </summary>
	void Update(){
		if (_doubleClickTimer > 0f) {
			_doubleClickTimer -= Time.deltaTime;		
		}
	}

    public void SetReferences(ModelData _mdata) {
        modelData = _mdata;
    }

    public void SetPlatformOrigin(GameObject platOriginObject) {
        platformOrigin = platOriginObject;
    }

    /// <summary>
    /// Must run before any AddBone: it creates the undo slots AddBone extends and loads the
    /// highlight material each renderer receives. The name, axis, joint, group and color lists are
    /// cleared, and addBoneIndex, the group counter and the group name index restart at 0.
    /// </summary>
    public void InitializeBonesOriginIndexIs(int _originIndex) {
        // Adds ten empty slots to the undo ring.
        InitializeUndoList();
        matHighlight = Resources.Load("Materials/mat_joint_highlight", typeof(Material)) as Material;
        boneOriginIndex = _originIndex;
        boneName.Clear();boneSlug.Clear();boneColliderSlug.Clear();selectedBoneIndexes.Clear();
        colliderColor.Clear();
        boneAlignedAxis.Clear();boneHorizontalAxis.Clear();boneVerticalAxis.Clear();
        boneJointType.Clear();boneJointAxis.Clear();
		previousHorizontalAxis.Clear();currentCrossAxis.Clear();preCrossAxis.Clear();AxisFlipped.Clear();
		boneSelectionGroupID.Clear();selectedGroupName.Clear();

		addBoneIndex = 0;groupNameIndex=0;selectionGroupCount=0;
    }

    /// <summary>
    /// Takes a group name and derives the joint axis from the joint type: free uses the aligned
    /// axis, lever the horizontal, distance the vertical, then forwards to the full AddBone. A
    /// joint type matching none of the three adds no entry.
    /// </summary>
    public void AddBone(int _jointType, int _selectionGroupID, string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis, string _selectionGroupName) {
		if (_jointType == GameLoop.JOINT_TYPE_FREE_JOINT) {
			AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_alignedAxis,_selectionGroupName);
		}
		if (_jointType == GameLoop.JOINT_TYPE_LEVER_JOINT) {
			AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_horizontalAxis,_selectionGroupName);
		}
		if (_jointType == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
			AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_verticalAxis,_selectionGroupName);
		}
    }

    /// <summary>
    /// Same derivation without a group name, except that a distance joint takes the aligned axis
    /// here. The defaults 1, 2 and 3 fill any omitted axes.
    /// </summary>
    public void AddBone(int _jointType, int _selectionGroupID, string _slug, string _name, int _alignedAxis = 1, int _horizontalAxis = 2, int _verticalAxis = 3) {
		if (_jointType == GameLoop.JOINT_TYPE_FREE_JOINT) {
			AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_alignedAxis,"");
		}
		if (_jointType == GameLoop.JOINT_TYPE_LEVER_JOINT) {
			AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_horizontalAxis,"");
		}
		if (_jointType == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
			AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_alignedAxis,"");
		}
    }    

    /// <summary>
    /// Float form; the casts truncate toward zero, so 1.9 becomes 1.
    /// </summary>
    public void AddBone(float _jointType, float _selectionGroupID, string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis) {
        AddBone((int)_jointType, (int)_selectionGroupID, _slug, _name, _alignedAxis, _horizontalAxis, _verticalAxis);
    }

    /// <summary>
    /// Explicit joint axis and an empty group name.
    /// </summary>
    public void AddBone(int _jointType,int _selectionGroupID,string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis,int _jointAxis) {
        AddBone(_jointType,_selectionGroupID,_slug,_name,_alignedAxis,_horizontalAxis,_verticalAxis,_jointAxis,"");
    }

    /// <summary>
    /// Appends one entry to each per-bone list for the next boneCollider and gives its renderer the
    /// highlight material. Needs InitializeBonesOriginIndexIs first, because it reads matHighlight
    /// and appends to ten existing undo slots.
    /// </summary>
    public void AddBone(int _jointType,int _selectionGroupID,string _slug, string _name, int _alignedAxis, int _horizontalAxis, int _verticalAxis, int _jointAxis, string _selectionGroupName) {
        boneColliderRenderer.Add(boneCollider[addBoneIndex].GetComponent<MeshRenderer>());
        boneColliderRenderer[addBoneIndex].material = matHighlight;
        // The bone at the origin index is passed to ModelData as the model's origin as soon as it
        // is added.
        if (boneOriginIndex == addBoneIndex) {
            modelData.SetOrigin(boneCollider[boneOriginIndex]);
        }
        boneSlug.Add(_slug);
        boneName.Add(_name);
        boneColliderSlug.Add(_slug+"Collider");

        initialBoneRotations.Add(new Vector3(0,0,0));
        initialBonePositions.Add(new Vector3(0,0,0));

        // One placeholder vector per undo slot.
        for (int a = 0; a < 10; a++) {
            undoSave[a].Add(new Vector3(0,0,0));
        }

        colliderColor.Add(-1);
        // A flagged bone opens a new group; unflagged bones join the latest group, or group 0
        // before any flag. Example: flags on bones 0 and 3 of five give IDs 1,1,1,2,2.
        if (_selectionGroupID == GameLoop.BONE_GROUP_ID_GROUP_IN_SELECTOR) {
            selectionGroupCount++;
        }
        boneSelectionGroupID.Add(selectionGroupCount);
        // The group name is set at the first bone and whenever the group number changed since the
        // previous bone, from _selectionGroupName or, when that is empty, the bone's name; later
        // bones of the group reuse it.
        if (groupNameIndex == 0) {
            tempGroupName = _selectionGroupName;
            if (_selectionGroupName == "") {
                tempGroupName = _name;
            }
        }
        if (groupNameIndex != selectionGroupCount) {
            tempGroupName = _selectionGroupName;
            if (_selectionGroupName == "") {
                tempGroupName = _name;
            }
        }
        selectedGroupName.Add(tempGroupName);
        groupNameIndex = selectionGroupCount;
        boneAlignedAxis.Add(_alignedAxis);
        boneHorizontalAxis.Add(_horizontalAxis);
        boneVerticalAxis.Add(_verticalAxis);
        boneJointType.Add(_jointType);
        boneJointAxis.Add(_jointAxis);
        AxisFlipped.Add(false);
        previousHorizontalAxis.Add(new Vector3(0f,0f,0f));
        currentCrossAxis.Add(new Vector3(0f,0f,0f));
        preCrossAxis.Add(new Vector3(0f,0f,0f));

        addBoneIndex++;
    }

    public int GetBoneLeverAxis(int index) {
        return boneJointAxis[index];
    }

    public string GetSelectedBoneName() {
        return boneName[lastSelectedBoneIndex];
    }

    public int GetSelectedBoneLeverType() {
        return boneJointType[lastSelectedBoneIndex];
    }

    public GameObject GetOrigin() {
        return boneCollider[boneOriginIndex];
    }

    public int GetNumberOfBones() {
        return boneSlug.Count;
    }

    /// <summary>
    /// Linear search by collider name; with no match it returns 0, the same result as a hit on bone
    /// 0.
    /// </summary>
    public int GetSelectedBodyPart(string name_of_collider) {
        for (int a = 0; a < boneColliderSlug.Count; a++) {
            if (name_of_collider == boneColliderSlug[a]) {
                return a;
            }
        }
        return 0;
    }

    /// <summary>
    /// Row a holds bone a's world Euler angles; the row count decides how many bones are set, so it
    /// must not exceed bone.Count.
    /// </summary>
    public void LoadBoneRotations(float[,] rotations) {
        for (int a = 0; a < rotations.GetLength(0); a++) {
            bone[a].transform.eulerAngles = new Vector3(rotations[a,0],rotations[a,1],rotations[a,2]);
        }
    }
    /// <summary>
    /// Same row layout, as world positions.
    /// </summary>
    public void LoadBonePositions(float[,] positions) {
        for (int a = 0; a < positions.GetLength(0); a++) {
            bone[a].transform.position = new Vector3(positions[a,0],positions[a,1],positions[a,2]);
        }
    }
    /// <summary>
    /// Same row layout, as local scales.
    /// </summary>
    public void LoadBoneScales(float[,] scale) {
        for (int a = 0; a < scale.GetLength(0); a++) {
            bone[a].transform.localScale = new Vector3(scale[a,0],scale[a,1],scale[a,2]);
        }
    }

    Vector3[] tempSavedBonePositions;
    Vector3[] tempSavedBoneRotations;
    Vector3[] tempSavedBoneScales;

    /// <summary>
    /// Whole-skeleton snapshot; TempLoadBones restores it and needs this called first.
    /// </summary>
    public void TempSaveBones(){
        tempSavedBonePositions = GetBonePositions();
        tempSavedBoneRotations = GetBoneRotations();
        tempSavedBoneScales = GetBoneScales();
    }
    /// <summary>
    /// Restores scale, then rotation, then world position of each bone in the snapshot.
    /// </summary>
    public void TempLoadBones(){
        for (int a = 0; a < tempSavedBoneRotations.GetLength(0); a++) {
            bone[a].transform.localScale = tempSavedBoneScales[a];
            bone[a].transform.eulerAngles = tempSavedBoneRotations[a];
            bone[a].transform.position = tempSavedBonePositions[a];
        }
    }

    /// <summary>
    /// Each GetBone* call builds a new array, so arrays returned earlier, such as the TempSaveBones
    /// snapshot, are not overwritten.
    /// </summary>
    public Vector3[] GetBoneRotations() {
        bone_rotations = new Vector3[bone.Count];
        for (int a = 0; a < bone.Count; a++) {
            bone_rotations[a] = bone[a].transform.eulerAngles;
        }
        return bone_rotations;
    }
    public Vector3[] GetBonePositions() {
        bone_positions = new Vector3[bone.Count];
        for (int a = 0; a < bone.Count; a++) {
            bone_positions[a] = bone[a].transform.position;
        }
        return bone_positions;
    }
    public Vector3[] GetBoneScales() {
        bone_scales = new Vector3[bone.Count];
        for (int a = 0; a < bone.Count; a++) {
            bone_scales[a] = bone[a].transform.localScale;
        }
        return bone_scales;
    }

    //we need a function to tell if we are allowed to select the limb or not
    public void TrySelectingLimb(){
        // Only tries a pick while the game runs, no button was tapped this touch, and the
        // animation, background color and color change menus are closed.
        if (GameLoop.persistant.usertappedabutton == false && GameLoop.currentGameState == GameLoop.state_game && GameLoop.persistant.animationMenuIsOpen == false && GameLoop.persistant.background_color_picker_is_open == false && GameLoop.persistant.color_change_menu_open == false) {
            attempt_to_select_limb();
        }
    }

    public void attempt_to_select_limb() {
        // Only the first touch, in its Began phase, picks; the ray from the main camera must hit
        // something on the joint collider layer.
        if (Input.touchCount > 0) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                Ray theray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
                RaycastHit hit;
                if (Physics.Raycast(theray,out hit)) {
                    GameObject Pointobject = hit.transform.gameObject;

                    if (Pointobject.layer == GameLoop.COLLIDER_LAYER) {
                        UserTappedCollider(Pointobject);
                    }
                }
            }
        }
    }

	/// <summary>
	/// Counts repeat taps on one bone, restarting the timer at GameLoop.DOUBLE_TAP_SPEED on each
	/// tap. Tapping bone 5 four times inside the window toggles its group on the second tap,
	/// deselects all on the third and resets the count on the fourth; a slow tap or another bone
	/// also starts over.
	/// </summary>
	public void CheckDoubleClickTimer(int _boneIndex){

		if (_boneIndex == _clickedIndex) {
			_numberOfTimesClickedSameBone++;
			if (_doubleClickTimer > 0f) {
				if (_numberOfTimesClickedSameBone == 1) { //a double tap	
					AddOrRemoveBoneGroupFromSelection(_boneIndex);
					GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_select_group_by_double_tap);
				}
				if (_numberOfTimesClickedSameBone == 2) { //a triple tap - deselect all
					DeselectAllColliders();
					GameLoop.persistant.SetSelectionInfoMessage("Triple Tap - Deselect All",true,true);
					GameLoop.persistant.UpdateCurrentSelectionTo(GameLoop.state_select_none);
				}
				if (_numberOfTimesClickedSameBone == 3) { //a quadruple tap - reset the number of taps
					_numberOfTimesClickedSameBone = 0;
				}
			} else {
				_numberOfTimesClickedSameBone = 0;
			}
		} else {
			_numberOfTimesClickedSameBone = 0;
		}


		_clickedIndex = _boneIndex;
		_doubleClickTimer = GameLoop.DOUBLE_TAP_SPEED;

	}

	/// <summary>
	/// Decides whether a double tap adds or removes the tapped bone's group. Both counters start at
	/// 1 to count the tapped bone, then add the other group members and those of them already
	/// selected. Example: group {4,5,6}, tapped 5, selection {4,6} gives 3 and 3; 5 is not
	/// selected, so the group is added. The group is removed only when every member, the tapped
	/// bone included, is selected.
	/// </summary>
	public void AddOrRemoveBoneGroupFromSelection(int _boneIndex){
		_numberOfBonesFromGroupInSelection = 1;
		_numberOfBonesInGroup = 1;
		for (int i = 0; i < bone.Count; i++) { //go through all the bones
			if (boneSelectionGroupID[i] == boneSelectionGroupID[_boneIndex] && i != _boneIndex) { //if the index is in the same group as we tapped
				_numberOfBonesInGroup++;
				for (int j = 0; j < selectedBoneIndexes.Count; j++) { //go through the bones we have selected
					if (i == selectedBoneIndexes[j]) { //and if our group bone is already in the selection
						_numberOfBonesFromGroupInSelection++;
					}
				}
			}
		}
		if (_numberOfBonesInGroup == _numberOfBonesFromGroupInSelection) { //if the selection has all the bones in the group
			doubleClickedBoneIsSelected = false;
			for (int i = 0; i < selectedBoneIndexes.Count; i++) { //go through all the selected indexes first
				if (selectedBoneIndexes[i] == _boneIndex) {
					doubleClickedBoneIsSelected = true;
					break;
				}
			}
			if (doubleClickedBoneIsSelected == false) {
				AddBoneGroupToSelection(_boneIndex);
			} else {
				RemoveBoneGroupFromSelection(_boneIndex);
				GameLoop.persistant.SetSelectionInfoMessage("Removed "+selectedGroupName[_boneIndex]+" from Selection",true,true);
				CheckIfGroupSelectedAfterRemovingSelection();
			}
		} else { //if the selection does not have all the bones in the group
			AddBoneGroupToSelection(_boneIndex);
		}
	}

	/// <summary>
	/// Adds each group member not yet selected and makes it the active bone. Reads
	/// _numberOfBonesInGroup from the preceding AddOrRemoveBoneGroupFromSelection call: when it
	/// equals the new selection size the group alone is selected and its name becomes the label,
	/// else the label shows the joint count.
	/// </summary>
	public void AddBoneGroupToSelection(int _boneIndex) {
		for (int i = 0; i < bone.Count; i++) { //go through all the bone indexes
			if (boneSelectionGroupID[i] == boneSelectionGroupID[_boneIndex]) { //if the index is in the same group as we tapped
				_selectionIsInGroup = false;
				for (int j = 0; j < selectedBoneIndexes.Count; j++) { //go through the bones we have selected
					if (i == selectedBoneIndexes[j]) { //and if our group bone is already in the selection
						_selectionIsInGroup = true;
						break;
					}
				}
				if (_selectionIsInGroup == false) {
					hasSelectedBone = true;
					selectedBoneIndexes.Add(i);
					lastSelectedBoneIndex = i;
					selectedBoneName = boneName[i];
					GameLoop.persistant.UpdateCurrentSelectionTo(GameLoop.state_select_joint);
				}
			}
		}

		if (_numberOfBonesInGroup == selectedBoneIndexes.Count) { //if this is the only joint group selected
			GameLoop.persistant.SetSelectionInfoMessage("Selected "+selectedGroupName[_boneIndex],true,true);
			SetSelectionLabel(selectedGroupName[_boneIndex]);
		} else { //if others are already selected
			GameLoop.persistant.SetSelectionInfoMessage("Added "+selectedGroupName[_boneIndex]+" to Selection",true,true);
			SetSelectionLabel(selectedBoneIndexes.Count+" Joints");
		}
	}

	/// <summary>
	/// Removes each group member found in the selection, one RemoveIndexFromSelection call per
	/// member.
	/// </summary>
	public void RemoveBoneGroupFromSelection(int _boneIndex) {
		for (int i = 0; i < bone.Count; i++) { //go through all the bones
			if (boneSelectionGroupID[i] == boneSelectionGroupID[_boneIndex]) { //if the index is in the same group as we tapped
				_selectionIsInGroup = false;
				for (int j = 0; j < selectedBoneIndexes.Count; j++) { //go through the bones we have selected
					if (i == selectedBoneIndexes[j]) { //and if our group bone is already in the selection
						_selectionIsInGroup = true;
						break;
					}
				}
				if (_selectionIsInGroup == true) { //and if our group bone is already in the selection
					RemoveIndexFromSelection(i);
				}
			}
		}
	}

	/// <summary>
	/// Removes the first occurrence of the bone index value, not a list position. An empty
	/// selection resets the selection state; otherwise the last list entry becomes the active bone.
	/// </summary>
	public void RemoveIndexFromSelection(int _index){
        selectedBoneIndexes.Remove(_index);
		if (selectedBoneIndexes.Count == 0) { //if none are selected now
			hasSelectedBone = false;
			lastSelectedBoneIndex = 0;
			selectedBoneName = "";
			GameLoop.persistant.UpdateCurrentSelectionTo(GameLoop.state_select_none);
		} else { //if we still have one selected
			lastSelectedBoneIndex = selectedBoneIndexes[selectedBoneIndexes.Count-1];
			selectedBoneName = boneName[selectedBoneIndexes[selectedBoneIndexes.Count-1]];
			GameLoop.persistant.UpdateCurrentSelectionTo(GameLoop.state_select_joint);
		}
	}

	/// <summary>
	/// Labels the selection with the group name when what remains is exactly one whole group, else
	/// with the joint count. The test compares group IDs with that of the first selected bone, then
	/// counts that group's bones and stops at the first other bone after the run, which works
	/// because AddBone keeps groups contiguous.
	/// </summary>
	public void CheckIfGroupSelectedAfterRemovingSelection() {
		//check if we have a full group of selection after we remove the group we just removed
		_selectedJointsOfSameGroup = true;
		for (int i = 0; i < selectedBoneIndexes.Count; i++) { //go through the bones we have selected
			if (i == 0) {
				_tempGroup = boneSelectionGroupID[selectedBoneIndexes[0]];
			}
			if (boneSelectionGroupID[selectedBoneIndexes[i]] != _tempGroup) { //if the index is not in the same group as the first one
				_selectedJointsOfSameGroup = false;
			}
		}
		if (_selectedJointsOfSameGroup) {
			_tempGroupCount = 0;
			for (int j = 0; j < bone.Count; j++) { //go through all the bones
				if (boneSelectionGroupID[j] == _tempGroup) { //count the bones of that group
					_tempGroupCount++;
				}else if(_tempGroupCount>0){
					break;
				}
			}
			if (_tempGroupCount == selectedBoneIndexes.Count) {
				SetSelectionLabel(selectedGroupName[selectedBoneIndexes[0]]);
			}else {
				_selectedJointsOfSameGroup = false;
			}
		}
		if (_selectedJointsOfSameGroup == false) {
			SetSelectionLabel(selectedBoneIndexes.Count+" Joints");
		}
	}

	bool removedIndex = false;
    /// <summary>
    /// Finds the tapped collider's bone and toggles it. If it is selected and the selection was
    /// adjusted since it was made, the selection is cleared and this bone starts a new one;
    /// otherwise only this bone is removed. An unselected bone is added, again after clearing an
    /// adjusted selection. The tail then runs the tap counter, reorders the selection and refreshes
    /// highlights, undo buttons and adjust buttons.
    /// </summary>
    public void UserTappedCollider(GameObject _hitCollider){
        removedIndex = false;
        for (int i = 0; i < bone.Count; i++) {
            if (boneCollider[i] == _hitCollider) {

                GameLoop.persistant.SetSelectedMannequin(modelData.modelIndex); //set the menu's selected mannequin to this index

                for (int j = 0; j < selectedBoneIndexes.Count; j++) { //go through the bones we have selected
                    if (i == selectedBoneIndexes[j]) { //and if our bone is already in the selection
							
						// Breaking out with removedIndex false sends control to the add branch
						// below, so the tapped bone becomes the only selected one.
						if(adjustedSelection){ //if the user has adjusted this selection since it was made
							selectedBoneIndexes.Clear(); //clear the selection
							removedIndex = false; //then we need to select the bone after clearing the selection
							adjustedSelection=false;
							break;
						}else{ //if we are deselecting only one joint in the current selection
							if(selectedBoneIndexes.Count>1){
								GameLoop.persistant.SetSelectionInfoMessage("Removed "+boneName[selectedBoneIndexes[j]]+" from Selection",true,true);
							}
	                        RemoveIndexFromSelection(selectedBoneIndexes[j]);
							// With several bones left, recheck whether the rest is one whole
							// group; with one left, label it by bone name.
							if(selectedBoneIndexes.Count>1){ //if we are still selecting joints
								SetSelectionLabel(selectedBoneIndexes.Count+" Joints");
								CheckIfGroupSelectedAfterRemovingSelection();
							//if we are only selecting 1 joint, or 1 group, after deselecting a joint
							}else if(selectedBoneIndexes.Count>0){
								SetSelectionLabel(boneName[selectedBoneIndexes[0]]);
							}
	                        removedIndex = true;
	                        break;
						}

                    }
                }

                if (removedIndex == false) { //if we have not removed this index from the selection
					if(adjustedSelection){ //if the user has adjusted this selection since it was made
						selectedBoneIndexes.Clear(); //clear the selection
						adjustedSelection = false;
					}
                    hasSelectedBone = true;
                    selectedBoneIndexes.Add(i);
					// Runs before lastSelectedBoneIndex is updated, since it reads only
					// selectedBoneIndexes, where the new bone is last.
					UpdateSelectionGUI();
                    lastSelectedBoneIndex = i;
                    selectedBoneName = boneName[i];
                    GameLoop.persistant.UpdateCurrentSelectionTo(GameLoop.state_select_joint);
                    // In that tutorial step each selecting tap counts as progress.
                    if (Tutorial.tutorial_is_on && Tutorial.tutorial_state == GameLoop.tutorial_design_skeleton) {
                        Tutorial.tutorial_int_progress++;
                    }
                }
				//we need to check if we have clicked the same bone twice
				CheckDoubleClickTimer(i);

				//we need to rearange our selected indexes so we can perform group actions
				OrganizeSelectedIndexes();
                MarkSelectedLimb();
                UndoUpdateButtons();
				UpdateAdjustButtonsBasedOnJointTypesSelected();
                break;
            }
        }

    }

	/// <summary>
	/// Shows the adjust buttons for every joint type present: a free and a lever joint together
	/// show both sets. With no selection all adjust buttons close.
	/// </summary>
	public void UpdateAdjustButtonsBasedOnJointTypesSelected() {
		if (hasSelectedBone) {
			JointTypeIncluded_Free = false;
			JointTypeIncluded_Lever = false;
			JointTypeIncluded_Distance = false;
			for (int i = 0; i < selectedBoneIndexes.Count; i++) {
				if (boneJointType[selectedBoneIndexes[i]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
					JointTypeIncluded_Free = true;
				}
				if (boneJointType[selectedBoneIndexes[i]] == GameLoop.JOINT_TYPE_LEVER_JOINT) {
					JointTypeIncluded_Lever = true;
				}
				if (boneJointType[selectedBoneIndexes[i]] == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
					JointTypeIncluded_Distance = true;
				}
			}
			GameLoop.persistant.guiManager.DisplayAdjustButtonsForLimbs(JointTypeIncluded_Free,JointTypeIncluded_Lever,JointTypeIncluded_Distance);
		} else {
			GameLoop.persistant.guiManager.CloseAllAdjustSelectedButtons();
		}
	}

    public string GetSelectionLabel() {
        return selectionLabel;
    }

	/// <summary>
	/// Stores the deselect button's text and asks the GUI to refresh it; GetSelectionLabel also
	/// prefixes the drag hints with it.
	/// </summary>
	public void SetSelectionLabel(string _labelForTheDeselectButton) {
		selectionLabel = _labelForTheDeselectButton;
		GameLoop.persistant.UpdateDeselectLabel();
	}

	/// <summary>
	/// Message and label after a bone is added: one bone shows its name; several bones that form
	/// exactly one whole group show the group name; anything else names the last added bone and
	/// gives the joint count. The group test is the same as in
	/// CheckIfGroupSelectedAfterRemovingSelection.
	/// </summary>
	public void UpdateSelectionGUI(){
		if (selectedBoneIndexes.Count == 1) {
			GameLoop.persistant.SetSelectionInfoMessage("Selected "+boneName[selectedBoneIndexes[0]],true,true);
			SetSelectionLabel(boneName[selectedBoneIndexes[0]]);
		} else {
			_numberOfBonesFromGroupInSelection = 0;
			_numberOfBonesInGroup = 0;
			//we need to check the selected Indexes for group Selections, and a group for when all the group is selected
			//check if all are in the same group
			_selectedJointsOfSameGroup = true;
			for (int i = 0; i < selectedBoneIndexes.Count; i++) { //go through the bones we have selected
				if (i == 0) {
					_tempGroup = boneSelectionGroupID[selectedBoneIndexes[0]];
				}
				if (boneSelectionGroupID[selectedBoneIndexes[i]] != _tempGroup) { //if the index is not in the same group as the first one
					_selectedJointsOfSameGroup = false;
				}
			}
			if (_selectedJointsOfSameGroup) {
				_tempGroupCount = 0;
				for (int i = 0; i < bone.Count; i++) { //go through all the bones
					if (boneSelectionGroupID[i] == _tempGroup) { //count the bones of that group
						_tempGroupCount++;
					}else if(_tempGroupCount>0){
						break;
					}
				}
				if (_tempGroupCount == selectedBoneIndexes.Count) {
					GameLoop.persistant.SetSelectionInfoMessage("Selected "+selectedGroupName[selectedBoneIndexes[0]],true,true);
					SetSelectionLabel(selectedGroupName[selectedBoneIndexes[0]]);
				}else {
					_selectedJointsOfSameGroup = false;
				}
			}
			if (_selectedJointsOfSameGroup == false) {
				GameLoop.persistant.SetSelectionInfoMessage("Added "+boneName[selectedBoneIndexes[selectedBoneIndexes.Count-1]]+" to Selection",true,true);
				SetSelectionLabel(selectedBoneIndexes.Count+" Joints");
			}
		}
	}

    public void DisplaySingleSelectedBone(){
        GameLoop.persistant.SetSelectionInfoMessage("Selected: "+selectedBoneName,true,true);
    }

    /// <summary>
    /// Pivot for the camera: world position of the active bone.
    /// </summary>
    public Vector3 get_camera_rotate_around(){
        return bone[lastSelectedBoneIndex].transform.position;
    }

    /// <summary>
    /// Hides every joint highlight.
    /// </summary>
    public void hide_joints_for_screenshot() {
        for (int a = 0; a < boneCollider.Count; a++) {
            SetColliderColor(a,GameLoop.COLOR_INITIAL);
        }
    }

    const int cHIDE = 0;
    const int cBLUE = 1;
    const int cYELLOW = 2;
    const int cGREEN = 3;

    /// <summary>
    /// Switches one collider's highlight: the initial color hides the renderer, the others enable
    /// it with the blue, green or yellow tint. colliderColor holds the code written here and is
    /// checked before each change; an unknown color hits the default and does nothing.
    /// </summary>
    public void SetColliderColor(int _index,int _color){
        switch(_color){
            default:
            break;
            case GameLoop.COLOR_INITIAL:
            {
                if (colliderColor[_index] != GameLoop.COLOR_INITIAL) {
                    boneColliderRenderer[_index].enabled = false;
                    colliderColor[_index] = 0;
                }
            }break;
            case GameLoop.COLOR_CONDITIONAL:
            {
                if (colliderColor[_index] != GameLoop.COLOR_CONDITIONAL) {
                    boneColliderRenderer[_index].enabled = true;
                    // Renderer.material returns the renderer's own material instance, so each
                    // joint is tinted on its own.
                    boneColliderRenderer[_index].material.color = COLOR_BLUE;
                    colliderColor[_index] = 1;
                }
            }break;
            case GameLoop.COLOR_CONDITONAL_GROUP:
            {
                if (colliderColor[_index] != GameLoop.COLOR_CONDITONAL_GROUP) {
                    boneColliderRenderer[_index].enabled = true;
                    boneColliderRenderer[_index].material.color = COLOR_GREEN;
                    colliderColor[_index] = 3;
                }
            }break;
            case GameLoop.COLOR_SELECTED:{
                if (colliderColor[_index] != GameLoop.COLOR_SELECTED) {
                    boneColliderRenderer[_index].enabled = true;
                    boneColliderRenderer[_index].material.color = COLOR_YELLOW;
                    colliderColor[_index] = 2;
                }
            }
            break;
        }
    }

    public bool GetHasSelection(){
        return hasSelectedBone;
    }

	/// <summary>
	/// Set by the bone adjust methods and by UserAdjustedSelected; makes the next tap on a bone
	/// start a fresh selection.
	/// </summary>
	bool adjustedSelection = false;
	public void UserAdjustedSelected(){
		adjustedSelection = true;
	}

    /// <summary>
    /// True while at least one bone is selected; DeselectAllColliders and an emptied selection
    /// clear it.
    /// </summary>
    bool hasSelectedBone = false;
	/// <summary>
	/// Redraws every highlight: with a selection, all joints go green or hidden per
	/// GameLoop.showMultiSelectionJoints, then the selected ones go yellow or hidden; with none,
	/// all go blue or hidden; outside edit mode all are hidden. Selected joints are painted last so
	/// they override the base color.
	/// </summary>
	public void MarkSelectedLimb() {
		if (GameLoop.persistant.modelEditMode) {
			if (hasSelectedBone) {
				if (GameLoop.showMultiSelectionJoints) {
					for (int i = 0; i < boneCollider.Count; i++) {
						SetColliderColor(i,GameLoop.COLOR_CONDITONAL_GROUP);
					}
				} else {
					for (int i = 0; i < boneCollider.Count; i++) {
						SetColliderColor(i,GameLoop.COLOR_INITIAL);
					}
				}
				for (int i = 0; i < selectedBoneIndexes.Count; i++) {
					if (GameLoop.showSelectedJoints) {
						SetColliderColor(selectedBoneIndexes[i],GameLoop.COLOR_SELECTED);
					}else {
						SetColliderColor(selectedBoneIndexes[i],GameLoop.COLOR_INITIAL);
					}
				}
			} else {
				if (GameLoop.showUnselectedJoints) {
					for (int i = 0; i < boneCollider.Count; i++) {
						SetColliderColor(i,GameLoop.COLOR_CONDITIONAL);
					}
				} else {
					HideAllColliders();
				}
			}
		} else {
			HideAllColliders();
		}
	}

	public void HideAllColliders(){
		for (int i = 0; i < boneCollider.Count; i++) {
			SetColliderColor(i,GameLoop.COLOR_INITIAL);
		}
	}

	/// <summary>
	/// Used at the start of each bone drag; MarkSelectedLimb on release shows them again.
	/// </summary>
	public void HideSelectedColliders(){
		for (int i = 0; i < selectedBoneIndexes.Count; i++) {
			SetColliderColor(selectedBoneIndexes[i], GameLoop.COLOR_INITIAL);
		}
	}


	/// <summary>
	/// Clears the selection and redraws; lastSelectedBoneIndex and the label are not changed here.
	/// </summary>
	public void DeselectAllColliders() {
		hasSelectedBone = false;
		selectedBoneIndexes.Clear();
		MarkSelectedLimb();
	}

    /// <summary>
    /// Snapshots the world rotations of the selected bones into initialBoneRotations, by bone
    /// number.
    /// </summary>
    public void saveSelectedBones() {
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            initialBoneRotations[selectedBoneIndexes[i]] = bone[selectedBoneIndexes[i]].transform.eulerAngles;
        }
    }
    /// <summary>
    /// Restores that snapshot, undoing the previous call of a free-adjust drag so the banked totals
    /// can be applied again from the start pose.
    /// </summary>
    public void loadSelectedBones() {
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            bone[selectedBoneIndexes[i]].transform.eulerAngles = initialBoneRotations[selectedBoneIndexes[i]];
        }

    }

	List<int> tempStoreIndexes = new List<int>();
	/// <summary>
	/// Rebuilds the selection in ascending bone order and drops duplicates: {7,2,7} becomes {2,7}.
	/// </summary>
	public void OrganizeSelectedIndexes() {
		Debug.Log("Origanized Indexes");
		tempStoreIndexes = new List<int>(selectedBoneIndexes);
		selectedBoneIndexes.Clear();
		for (int i = 0; i < bone.Count; i++) {
			for (int j = 0; j < tempStoreIndexes.Count; j++) {
				if (tempStoreIndexes[j] == i) {
					selectedBoneIndexes.Add(i);
					break;
				}
			}
		}
	}

    /// <summary>
    /// Stores, per selection position, the collider axis a free-adjust swipe works against: lever
    /// and distance joints use their aligned axis unsigned, free joints their joint axis with its
    /// sign. Must run before GetCrossAxis and GetAxisFlippedStatus.
    /// </summary>
    public void GetPreCrossAxis() {
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			if (boneJointType[_tempIndex] != GameLoop.JOINT_TYPE_FREE_JOINT) {
                if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
					preCrossAxis[i] = boneCollider[_tempIndex].transform.right;
				}
				if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
					preCrossAxis[i] = boneCollider[_tempIndex].transform.up;
				}
				if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
					preCrossAxis[i] = boneCollider[_tempIndex].transform.forward;
				}
			} else {
				if (Mathf.Abs(boneJointAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
					preCrossAxis[i] = boneCollider[_tempIndex].transform.right * Mathf.Sign(boneJointAxis[_tempIndex]);
				}
				if (Mathf.Abs(boneJointAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
					preCrossAxis[i] = boneCollider[_tempIndex].transform.up * Mathf.Sign(boneJointAxis[_tempIndex]);
				}
				if (Mathf.Abs(boneJointAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
					preCrossAxis[i] = boneCollider[_tempIndex].transform.forward * Mathf.Sign(boneJointAxis[_tempIndex]);
				}
			}
        }
    }

    /// <summary>
    /// Builds each selected bone's up/down swipe axis as the cross product of its stored axis with
    /// the camera's up, so it lies across the view. When the two are parallel the product is zero
    /// and the bone's horizontal axis is used instead.
    /// </summary>
    public void GetCrossAxis() {
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            tempCross = Vector3.Cross(preCrossAxis[i], Camera.main.transform.up).normalized;
            // Vector3.normalized returns zero for a zero-length vector, so this comparison catches
            // the parallel case.
            if (tempCross != new Vector3(0,0,0)) {
                currentCrossAxis[selectedBoneIndexes[i]] = tempCross;
            } else {
                Debug.Log("Cross No Good "+i);
                GetCrossReplacementAxis(i);
            }
        }
    }

    /// <summary>
    /// Takes a selection position, not a bone index, and writes the bone's signed horizontal
    /// collider axis into currentCrossAxis.
    /// </summary>
    public void GetCrossReplacementAxis(int _boneIndex) {
        _tempIndex = selectedBoneIndexes[_boneIndex];
        if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
					currentCrossAxis[_tempIndex] = boneCollider[_tempIndex].transform.right * Mathf.Sign(boneHorizontalAxis[_tempIndex]);
				}
		if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
			currentCrossAxis[_tempIndex] = boneCollider[_tempIndex].transform.up * Mathf.Sign(boneHorizontalAxis[_tempIndex]);
		}
		if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
			currentCrossAxis[_tempIndex] = boneCollider[_tempIndex].transform.forward * Mathf.Sign(boneHorizontalAxis[_tempIndex]);
		}
    }

    /// <summary>
    /// Marks a selection position flipped when its stored axis points more than 90 degrees away
    /// from the camera-to-bone direction; the single-bone free drag then reverses its up/down
    /// rotation.
    /// </summary>
    public void GetAxisFlippedStatus() {
        Vector3 tempDirection;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            tempDirection = bone[selectedBoneIndexes[i]].transform.position - Camera.main.transform.position;
            if (Vector3.Angle(preCrossAxis[i],tempDirection) > GameLoop.ANGLE_90_DEGREES) {
                AxisFlipped[i] = true;
            } else {
                AxisFlipped[i] = false;
            }
        }
    }
    /// <summary>
    /// Running drag totals since the press; the free-adjust methods reapply them to the saved start
    /// pose on every call.
    /// </summary>
    float xBank = 0f;
    float yBank = 0f;
    private Vector3 tempCross;
    private int _tempIndex = 0;
    /// <summary>
    /// Drag handler for the universal adjust button. The first call records an undo entry and
    /// captures the start pose and axes; each later call restores the start rotations and reapplies
    /// the totals, so the result follows the total drag, not the call count. Totals are split over
    /// the selection: a drag of 10 on 2 bones adds 5 × GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT.
    /// </summary>
    public void BoneAdjustFree(float xx, float yy, bool initially_pressed){
		adjustedSelection = true;

		//at the first press, store the initial bone rotations
        if (initially_pressed) {
            // UNIVERSAL because one drag can rotate some bones and move others, depending on joint
            // type.
            UndoStateAdd(LIMB,undoUNIVERSAL,false);
			HideSelectedColliders();
            xBank = 0f;
            yBank = 0f;
            saveSelectedBones();
            GetPreCrossAxis();
            GetCrossAxis();
            GetAxisFlippedStatus();
        } else { //if not the first press
            loadSelectedBones();
            GetCrossAxis();
        }
        xBank += xx * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
        yBank += yy * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
        // Horizontal drag turns each free joint about the camera's up. Each turn is also applied
        // to the cross axes of that bone and every later one, so the bone at position k has its
        // axis turned once per free joint at positions 0 to k.
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            if (boneJointType[selectedBoneIndexes[i]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
                bone[selectedBoneIndexes[i]].transform.RotateAround(bone[selectedBoneIndexes[i]].transform.position, Camera.main.transform.up, xBank);
                for (int j = i; j < selectedBoneIndexes.Count; j++) {
                    currentCrossAxis[selectedBoneIndexes[j]] = Quaternion.AngleAxis(xBank, Camera.main.transform.up) * currentCrossAxis[selectedBoneIndexes[j]];
                }
            }
        }

        // A single free joint pitches about its cross axis, reversed when flagged flipped; a lever
        // swings by the vertical total; a distance joint slides by this call's raw yy, not a
        // total.
        if (selectedBoneIndexes.Count == 1) {
            if (boneJointType[selectedBoneIndexes[0]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
                if (AxisFlipped[0]) {
                    bone[selectedBoneIndexes[0]].transform.RotateAround(bone[selectedBoneIndexes[0]].transform.position, currentCrossAxis[selectedBoneIndexes[0]], -yBank);
                } else {
                    bone[selectedBoneIndexes[0]].transform.RotateAround(bone[selectedBoneIndexes[0]].transform.position, currentCrossAxis[selectedBoneIndexes[0]], yBank);
                }
				GameLoop.persistant.SetSelectionInfoMessage(boneName[selectedBoneIndexes[0]]+" Angle\nSwipe Button in any Direction.",true,initially_pressed);
            }
            if (boneJointType[selectedBoneIndexes[0]] == GameLoop.JOINT_TYPE_LEVER_JOINT) {
                BoneAdjustLever(selectedBoneIndexes[0], -yBank);
				GameLoop.persistant.SetSelectionInfoMessage(boneName[selectedBoneIndexes[0]]+" Lever\nSwipe Button Up or Down.",true,initially_pressed);
            }
            if (boneJointType[selectedBoneIndexes[0]] == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
                // loadSelectedBones restores only rotations, so distance slides add up call by
                // call.
                BoneAdjustDistance(yy, selectedBoneIndexes[0]);
				GameLoop.persistant.SetSelectionInfoMessage(boneName[selectedBoneIndexes[0]]+" Distance\nSwipe Button Up or Down.",true,initially_pressed);
            }
        } else { //if more than one bone is selected.
            // With several bones the flipped flags are not read: free joints pitch by -yBank, and
            // the hint uses the selection label.
            for (int j = 0; j < selectedBoneIndexes.Count; j++) {
                if (boneJointType[selectedBoneIndexes[j]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
                    bone[selectedBoneIndexes[j]].transform.RotateAround(bone[selectedBoneIndexes[j]].transform.position, currentCrossAxis[selectedBoneIndexes[j]], -yBank);
                }
                if (boneJointType[selectedBoneIndexes[j]] == GameLoop.JOINT_TYPE_LEVER_JOINT) {
                    BoneAdjustLever(selectedBoneIndexes[j], -yBank);
                }
                if (boneJointType[selectedBoneIndexes[j]] == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
                    BoneAdjustDistance(yy, selectedBoneIndexes[j]);
                }
				GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Angle\nSwipe Button in any Direction.",true,initially_pressed);
            }
        }

        GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_make_joint_rotations);

    }

	/// <summary>
	/// Like BoneAdjustFree, but treats every selected bone as a free joint whatever its type,
	/// records a rotation-only undo entry, and reorders the selection before capturing axes.
	/// </summary>
	public void BoneAdjustFreeForce(float xx, float yy, bool initially_pressed){
		adjustedSelection = true;

		//at the first press, store the initial bone rotations
		if (initially_pressed) {
			UndoStateAdd(LIMB,undoROTATION,false);
			HideSelectedColliders();
			xBank = 0f;
			yBank = 0f;
			// Sorting before saveSelectedBones and GetPreCrossAxis keeps the per-position
			// preCrossAxis and AxisFlipped entries aligned with the selection for the rest of the
			// drag.
			OrganizeSelectedIndexes();
			saveSelectedBones();
			GetPreCrossAxis();
			GetCrossAxis();
			GetAxisFlippedStatus();
		} else { //if not the first press
			loadSelectedBones();
			GetCrossAxis();
		}
		xBank += xx * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
		yBank += yy * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
		for (int i = 0; i < selectedBoneIndexes.Count; i++) {
			bone[selectedBoneIndexes[i]].transform.RotateAround(bone[selectedBoneIndexes[i]].transform.position, Camera.main.transform.up, xBank);
			for (int j = i; j < selectedBoneIndexes.Count; j++) {
				currentCrossAxis[selectedBoneIndexes[j]] = Quaternion.AngleAxis(xBank, Camera.main.transform.up) * currentCrossAxis[selectedBoneIndexes[j]];
			}
		}

		if (selectedBoneIndexes.Count == 1) {
			if (AxisFlipped[0]) {
				bone[selectedBoneIndexes[0]].transform.RotateAround(bone[selectedBoneIndexes[0]].transform.position, currentCrossAxis[selectedBoneIndexes[0]], -yBank);
			} else {
				bone[selectedBoneIndexes[0]].transform.RotateAround(bone[selectedBoneIndexes[0]].transform.position, currentCrossAxis[selectedBoneIndexes[0]], yBank);
			}
			GameLoop.persistant.SetSelectionInfoMessage(boneName[selectedBoneIndexes[0]]+" Angle\nSwipe Button in any Direction.",true,initially_pressed);
		} else { //if more than one bone is selected.
			for (int j = 0; j < selectedBoneIndexes.Count; j++) {
				bone[selectedBoneIndexes[j]].transform.RotateAround(bone[selectedBoneIndexes[j]].transform.position, currentCrossAxis[selectedBoneIndexes[j]], -yBank);
				GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Angle\nSwipe Button in any Direction.",true,initially_pressed);
			}
		}

		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_make_joint_rotations);

	}

    /// <summary>
    /// Swings a lever joint about its collider joint axis, reversed, with a negative code reversing
    /// it again; the pivot is the bone's own position. If the code matches no axis, adjusting_axis
    /// keeps its last value.
    /// </summary>
    public void BoneAdjustLever(int _boneIndex, float _yBank) {
		if (Mathf.Abs(boneJointAxis[_boneIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
			adjusting_axis = boneCollider[_boneIndex].transform.right * -1 * Mathf.Sign(boneJointAxis[_boneIndex]);
		} 
		if (Mathf.Abs(boneJointAxis[_boneIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
			adjusting_axis = boneCollider[_boneIndex].transform.up * -1 * Mathf.Sign(boneJointAxis[_boneIndex]);
		} 
		if (Mathf.Abs(boneJointAxis[_boneIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
			adjusting_axis = boneCollider[_boneIndex].transform.forward * -1 * Mathf.Sign(boneJointAxis[_boneIndex]);
		} 
		bone[_boneIndex].transform.RotateAround(bone[_boneIndex].transform.position, adjusting_axis, _yBank);
    }

    /// <summary>
    /// Slides a distance joint along its signed joint axis in world space by yy/1000: yy of 50
    /// moves 0.05 units.
    /// </summary>
    public void BoneAdjustDistance(float _yChange, int _boneIndex) {
		Debug.Log("boneJointAxis[_boneIndex] "+boneJointAxis[_boneIndex]+", boneJointType[_boneIndex] "+boneJointType[_boneIndex]);
		if (Mathf.Abs(boneJointAxis[_boneIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
			bone[_boneIndex].transform.Translate(boneCollider[_boneIndex].transform.right * (_yChange / 1000) * Mathf.Sign(boneJointAxis[_boneIndex]), Space.World);
		}
		if (Mathf.Abs(boneJointAxis[_boneIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
			bone[_boneIndex].transform.Translate(boneCollider[_boneIndex].transform.up * (_yChange / 1000) * Mathf.Sign(boneJointAxis[_boneIndex]), Space.World);
		}
		if (Mathf.Abs(boneJointAxis[_boneIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
			bone[_boneIndex].transform.Translate(boneCollider[_boneIndex].transform.forward * (_yChange / 1000) * Mathf.Sign(boneJointAxis[_boneIndex]), Space.World);
		}
    }




	float tempAmountToAdjust = 0;
    /// <summary>
    /// Spins each selected bone about its signed aligned collider axis by -_xChange times the
    /// adjustment amount, split over the selection. Unlike the free drag, each call adds to the
    /// current pose; the undo entry is recorded on the first press only.
    /// </summary>
    public void BoneRotateAroundAlignedAxis(float _xChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoROTATION,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        tempAmountToAdjust = -_xChange * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.right * Mathf.Sign(boneAlignedAxis[_tempIndex]), tempAmountToAdjust);
			}
			if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.up * Mathf.Sign(boneAlignedAxis[_tempIndex]), tempAmountToAdjust);
			}
			if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.forward * Mathf.Sign(boneAlignedAxis[_tempIndex]), tempAmountToAdjust);
			}
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Rotation on Aligned Axis\nSwipe Button Left or Right.",true,_initialPress);
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_adjust_rotation_on_aligned_axis);
    }

    /// <summary>
    /// Same as the aligned spin but about the horizontal axis, and the drag value is not negated.
    /// </summary>
    public void BoneRotateAroundHorizontalAxis(float _yChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoROTATION,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        tempAmountToAdjust = _yChange * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.right * Mathf.Sign(boneHorizontalAxis[_tempIndex]), tempAmountToAdjust);
			}
			if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.up * Mathf.Sign(boneHorizontalAxis[_tempIndex]), tempAmountToAdjust);
			}
			if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.forward * Mathf.Sign(boneHorizontalAxis[_tempIndex]), tempAmountToAdjust);
			}
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Rotation on Horizontal Axis\nSwipe Button Up or Down.",true,_initialPress);
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_adjust_rotation_on_horizontal_axis);
    }

    /// <summary>
    /// Same about the vertical axis, not negated.
    /// </summary>
    public void BoneRotateAroundVerticalAxis(float _xChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoROTATION,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        tempAmountToAdjust = _xChange * GameLoop.INCREASE_BONE_ADJUSTMENT_AMOUNT / selectedBoneIndexes.Count;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			if (Mathf.Abs(boneVerticalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.right * Mathf.Sign(boneVerticalAxis[_tempIndex]), tempAmountToAdjust);
			}
			if (Mathf.Abs(boneVerticalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.up * Mathf.Sign(boneVerticalAxis[_tempIndex]), tempAmountToAdjust);
			}
			if (Mathf.Abs(boneVerticalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
				bone[_tempIndex].transform.RotateAround(bone[_tempIndex].transform.position, boneCollider[_tempIndex].transform.forward * Mathf.Sign(boneVerticalAxis[_tempIndex]), tempAmountToAdjust);
			}
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Rotation on Vertical Axis\nSwipe Button Left or Right.",true,_initialPress);
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_adjust_rotation_on_vertical_axis);
    }

    /// <summary>
    /// Adds -_xChange/2000 to every local scale axis of each selected bone, not split over the
    /// selection: a drag of 100 shrinks each axis by 0.05.
    /// </summary>
    public void BoneAdjustScale(float _xChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoSCALE,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			bone[_tempIndex].transform.localScale = bone[_tempIndex].transform.localScale + new Vector3(-_xChange / 2000f, -_xChange / 2000f, -_xChange / 2000f);
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Scale\nSwipe Button Up or Down.",true,_initialPress);
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_adjust_scale);
    }

    /// <summary>
    /// Slides each selected bone along its signed aligned collider axis by -_xChange/200 world
    /// units per call: a drag of 20 moves 0.1 units against the axis.
    /// </summary>
    public void BoneMoveAligned(float _xChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoPOSITION,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.right * (-_xChange / 200) * Mathf.Sign(boneAlignedAxis[_tempIndex]), Space.World);
			}
			if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.up * (-_xChange / 200) * Mathf.Sign(boneAlignedAxis[_tempIndex]), Space.World);
			}
			if (Mathf.Abs(boneAlignedAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.forward * (-_xChange / 200) * Mathf.Sign(boneAlignedAxis[_tempIndex]), Space.World);
			}
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Aligned Position\nSwipe Button Up or Down.",true,_initialPress);
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_adjust_aligned_position);
    }

    /// <summary>
    /// Same along the horizontal axis, not negated.
    /// </summary>
    public void BoneMoveHorizontal(float _xChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoPOSITION,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) { 
            _tempIndex = selectedBoneIndexes[i];
			if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.right * (_xChange / 200) * Mathf.Sign(boneHorizontalAxis[_tempIndex]), Space.World);
			}
			if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.up * (_xChange / 200) * Mathf.Sign(boneHorizontalAxis[_tempIndex]), Space.World);
			}
			if (Mathf.Abs(boneHorizontalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.forward * (_xChange / 200) * Mathf.Sign(boneHorizontalAxis[_tempIndex]), Space.World);
			}
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Horizontal Position\nSwipe Button Up or Down.",true,_initialPress);
    }

    /// <summary>
    /// Same along the vertical axis, negated like the aligned move.
    /// </summary>
    public void BoneMoveVertical(float _yChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(LIMB,undoPOSITION,false);
			HideSelectedColliders();
        }
		adjustedSelection = true;
        for (int i = 0; i < selectedBoneIndexes.Count; i++) {
            _tempIndex = selectedBoneIndexes[i];
			if (Mathf.Abs(boneVerticalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.right * (-_yChange / 200) * Mathf.Sign(boneVerticalAxis[_tempIndex]), Space.World);
			}
			if (Mathf.Abs(boneVerticalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_VERTICLE) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.up * (-_yChange / 200) * Mathf.Sign(boneVerticalAxis[_tempIndex]), Space.World);
			}
			if (Mathf.Abs(boneVerticalAxis[_tempIndex]) == GameLoop.LOCAL_AXIS_DEPTH) {
				bone[_tempIndex].transform.Translate(boneCollider[_tempIndex].transform.forward * (-_yChange / 200) * Mathf.Sign(boneVerticalAxis[_tempIndex]), Space.World);
			}
        }
		GameLoop.persistant.SetSelectionInfoMessage(GetSelectionLabel()+" Vertical Position\nSwipe Button Up or Down.",true,_initialPress);
    }

    /// <summary>
    /// Rotates the whole model about the origin collider: vertical drag pitches about purpleAxis,
    /// the origin's aligned axis crossed with the camera's up, and horizontal drag turns about the
    /// camera's up. When the aligned axis is parallel to the camera's up the product is zero and
    /// the origin's horizontal axis is used instead.
    /// </summary>
    public void ModelAdjustAngle(float _xChange, float _yChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelROTATION,false);
        }
		//we have two axis that we need to consider: the horizontal aligned axis, and the adjusted to the camera horizontal axis

		if (boneAlignedAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_HORIZONTAL) {
			adjusting_axis = boneCollider[boneOriginIndex].transform.right;
		} else if (boneAlignedAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_VERTICLE) {
			adjusting_axis = boneCollider[boneOriginIndex].transform.up;
		} else if (boneAlignedAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_DEPTH) {
			adjusting_axis = boneCollider[boneOriginIndex].transform.forward;
		} 

		//the half axis is the aligned axis only Rotated to the camera side 90 degrees - we can always just use this one
		purpleAxis = Vector3.Cross(adjusting_axis, Camera.main.transform.up).normalized;
		tempAxis = new Vector3(0,0,0);
		// Vector3 equality is approximate, so a near-zero product also takes this branch.
		if (tempAxis == purpleAxis) {
			//so we use for the half axis the relative horizontal axis only Rotated to the camera side 90 degrees
			if (boneHorizontalAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_HORIZONTAL) {
				purpleAxis = boneCollider[boneOriginIndex].transform.right;
			} else if (boneHorizontalAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_VERTICLE) {
				purpleAxis = boneCollider[boneOriginIndex].transform.up;
			} else if (boneHorizontalAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_DEPTH) {
				purpleAxis = boneCollider[boneOriginIndex].transform.forward;
			} 
		}
		//then every time we rotate my parameters to a new angle above 90 degrees, I rotate the up and down axis, + a negative amount _yChange

		if (_initialPress) {
			// At press time updownswitch records whether the aligned axis points more than 90
			// degrees away from the camera, which reverses the pitch direction.
			previousPurpleAxis = purpleAxis;
			Vector3 tempDirection = boneCollider[boneOriginIndex].transform.position - Camera.main.transform.position;
			updownswitch = false;
			if (Vector3.Angle(adjusting_axis, tempDirection) > GameLoop.ANGLE_90_DEGREES) {
				updownswitch = true;
			}
			Debug.Log("SET");
		}

		//if the angle flips 180 degrees
		if (Vector3.Angle(previousPurpleAxis,purpleAxis) > GameLoop.ANGLE_90_DEGREES) {
			updownswitch = !updownswitch;
			Debug.Log("SWITCHED");
		}

		if (updownswitch == true) {
			transform.RotateAround(boneCollider[boneOriginIndex].transform.position, purpleAxis, -_yChange);
		} else {
			transform.RotateAround(boneCollider[boneOriginIndex].transform.position, purpleAxis, _yChange);
		}


		previousPurpleAxis = purpleAxis;
		// Yaw about the camera's up through the origin collider's position.
		transform.RotateAround(boneCollider[boneOriginIndex].transform.position, Camera.main.transform.up, _xChange);
		purpleAxis = Quaternion.AngleAxis(_xChange, Camera.main.transform.up) * purpleAxis;
    }

    /// <summary>
    /// Slides the model by -x/200 along the camera's right and -y/200 along its forward, which
    /// tilts with the camera, so vertical drags also change height when the camera is pitched.
    /// Records a model-rotation undo entry, which saves position as well.
    /// </summary>
    public void ModelMoveHorizontally(float _xChange, float _yChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelROTATION,false);
        }
		//move the model left/right along the camera right
		transform.Translate(Camera.main.transform.right * (-_xChange / 200), Space.World);

		//then move forward/backward along the camera forward
		transform.Translate(Camera.main.transform.forward * (-_yChange / 200), Space.World);
    }

    /// <summary>
    /// Moves the model along world up by -_yChange/100: a drag of -50 lifts it 0.5 units;
    /// horizontal drag is ignored.
    /// </summary>
    public void ModelAdjustHeight(float _xChange, float _yChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelPOSITION,false);
        }
        transform.Translate(Vector3.up * (-_yChange / 100), Space.World);
    }

    /// <summary>
    /// Uniform scale step of -_xChange/2000 per axis on the model root.
    /// </summary>
    public void ModelAdjustScale(float _xChange, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelSCALE,false);
        }
        gameObject.transform.localScale = transform.localScale + new Vector3(-_xChange / 2000f,-_xChange / 2000f,-_xChange / 2000f); 
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_normalize_size);
    }

    /// <summary>
    /// Turns the model by _xx degrees per call about the origin collider's aligned axis through its
    /// position.
    /// </summary>
    public void ModelRotateOnAlignedAxis(float _xx, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelROTATION,false);
        }
        if (boneAlignedAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_HORIZONTAL) {
            transform.RotateAround(boneCollider[boneOriginIndex].transform.position,boneCollider[boneOriginIndex].transform.right,_xx);
        }
        if (boneAlignedAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_VERTICLE) {
            transform.RotateAround(boneCollider[boneOriginIndex].transform.position,boneCollider[boneOriginIndex].transform.up,_xx);
        }
        if (boneAlignedAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_DEPTH) {
            transform.RotateAround(boneCollider[boneOriginIndex].transform.position,boneCollider[boneOriginIndex].transform.forward,_xx);
        }
    }

    /// <summary>
    /// Same about the origin's horizontal axis.
    /// </summary>
    public void ModelRotateOnHorizontalAxis(float _yy, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelROTATION,false);
        }
        if (boneHorizontalAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_HORIZONTAL) {
            transform.RotateAround(boneCollider[boneOriginIndex].transform.position,boneCollider[boneOriginIndex].transform.right,_yy);
        }
        if (boneHorizontalAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_VERTICLE) {
            transform.RotateAround(boneCollider[boneOriginIndex].transform.position,boneCollider[boneOriginIndex].transform.up,_yy);
        }
        if (boneHorizontalAxis[boneOriginIndex] == GameLoop.LOCAL_AXIS_DEPTH) {
            transform.RotateAround(boneCollider[boneOriginIndex].transform.position,boneCollider[boneOriginIndex].transform.forward,_yy);
        }
    }

    /// <summary>
    /// Turns the model about the platform's up through the origin collider; needs SetPlatformOrigin
    /// first.
    /// </summary>
    public void ModelRotateOnPlatform(float _xx, bool _initialPress) {
        if (_initialPress) {
            UndoStateAdd(MODEL,undoModelROTATION,false);
        }
        transform.RotateAround(boneCollider[boneOriginIndex].transform.position,platformOrigin.transform.up,_xx);
	    GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_snap_on_platform);
    }

    /// <summary>
    /// Mirrors the model by negating its x scale; a second flip restores it. No undo entry is
    /// recorded.
    /// </summary>
    public void FlipModel() {
		GameLoop.persistant.SetSelectionInfoMessage("Flip Mannequin",true,true);
        gameObject.transform.localScale = new Vector3(transform.localScale.x * -1f, transform.localScale.y, transform.localScale.z);
		GameLoop.persistant.tutorial_state_update(GameLoop.tutorial_flip_model);
    }

    /// <summary>
    /// Appends ten slots with a blank type.
    /// </summary>
    void InitializeUndoList(){
        for (int i = 0; i < 10; i++ ){
            undoSelectedIndexList.Add(new List<int>());
            undoType.Add(undoBLANK);
            undoSaveModelPosition.Add(new Vector3(0,0,0));
            undoSave.Add(new List<Vector3>());
        }
    }

    /// <summary>
    /// Steps the ring position with wraparound: 9 + 1 gives 0, and 0 - 1 gives 9.
    /// </summary>
    void UndoIndexAdd(int _plusOrMinus) {
        undoNewIndex += _plusOrMinus;
        if (undoNewIndex > 9) {
            undoNewIndex = 0;
        }
        if (undoNewIndex < 0) {
            undoNewIndex = 9;
        }
    }

    /// <summary>
    /// Caps the back count at 8 of the 10 slots; there is no lower bound here.
    /// </summary>
    void UndoBackLimitAdd(int _plusOrMinus) {
        undoBackLimit += _plusOrMinus;
        if (undoBackLimit > 8) {
            undoBackLimit = 8;
        }
    }

    /// <summary>
    /// Opens an undo entry at the start of a drag. If the previous drag is still open, its bones'
    /// current values are first recorded into the next slot with the previous slot's type and bone
    /// list, closing it. Then the pre-edit values of the current selection are recorded with the
    /// given type. With createNewStateWhenPressingBack, used by UndoStateBack, a closing snapshot
    /// is taken in place of a new entry. Each RecordUndoState advances the ring one slot.
    /// </summary>
    void UndoStateAdd(int modelOrLimb, int _adjustmentType,bool createNewStateWhenPressingBack) {
        if (undoAddedNew) { //we have added a new undo
            previousModelOrLimb = modelOrLimb;
            undoAddedNew = false;
            undoIndex = undoPreviousStateIndex;
            undoType[undoNewIndex] = undoType[undoIndex];
            undoSelectedIndexList[undoNewIndex].Clear();
            undoSave[undoNewIndex].Clear();
            for (int j = 0; j < undoSelectedIndexList[undoIndex].Count; j++){
                undoSelectedIndexList[undoNewIndex].Add(undoSelectedIndexList[undoIndex][j]);
            }
            RecordUndoState();
        }
        if (createNewStateWhenPressingBack) {
            previousModelOrLimb = modelOrLimb;
            undoAddedNew = false;
            undoIndex = undoPreviousStateIndex;
            undoType[undoNewIndex] = undoType[undoIndex];
            undoSelectedIndexList[undoNewIndex].Clear();
            undoSave[undoNewIndex].Clear();
            for (int j = 0; j < undoSelectedIndexList[undoIndex].Count; j++){
                undoSelectedIndexList[undoNewIndex].Add(undoSelectedIndexList[undoIndex][j]);
            }
            RecordUndoState();
        } else {
            previousModelOrLimb = modelOrLimb;
            undoAddedNew = true;
            undoForwardLimit = 0;
            undoIndex = undoNewIndex;
            // While undoFirstTime holds, undoPreviousStateIndex follows the new slot, so the next
            // line keeps _adjustmentType as the slot type.
            if (undoFirstTime) {
                undoPreviousStateIndex = undoIndex;
                undoType[undoIndex] = _adjustmentType;
            }
            undoType[undoIndex] = undoType[undoPreviousStateIndex];
            undoSelectedIndexList[undoIndex].Clear();
            undoSave[undoIndex].Clear();
            // The bone list is copied, so later selection changes leave this entry alone.
            for (int i = 0; i < selectedBoneIndexes.Count; i++){
                undoSelectedIndexList[undoIndex].Add(selectedBoneIndexes[i]);
            }
            RecordUndoState();
        }
    }

    /// <summary>
    /// Saves the values named by slot undoIndex's type, for the bones in its list, into slot
    /// undoNewIndex in list order, then advances the ring. Model types store the root instead:
    /// rotation entries keep angles and position, since turning about the origin collider also
    /// moves the root.
    /// </summary>
    public void RecordUndoState() {    //set the undoModel states
        if (undoType[undoIndex] == undoPOSITION) {
            for (int i = 0; i < undoSelectedIndexList[undoIndex].Count; i++) {
                undoSave[undoNewIndex].Add(bone[undoSelectedIndexList[undoIndex][i]].transform.position);
            }
        }
        // Free and lever joints store rotation and distance joints store position, matching what
        // BoneAdjustFree changes.
        if (undoType[undoIndex] == undoUNIVERSAL) {
            for (int i = 0; i < undoSelectedIndexList[undoIndex].Count; i++) {
                if (boneJointType[undoSelectedIndexList[undoIndex][i]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
					undoSave[undoNewIndex].Add(bone[undoSelectedIndexList[undoIndex][i]].transform.eulerAngles);
				}
				if (boneJointType[undoSelectedIndexList[undoIndex][i]] == GameLoop.JOINT_TYPE_LEVER_JOINT) {
					undoSave[undoNewIndex].Add(bone[undoSelectedIndexList[undoIndex][i]].transform.eulerAngles);
				}
				if (boneJointType[undoSelectedIndexList[undoIndex][i]] == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
					undoSave[undoNewIndex].Add(bone[undoSelectedIndexList[undoIndex][i]].transform.position);
				}
            }
        }
        if (undoType[undoIndex] == undoROTATION) {
            for (int i = 0; i < undoSelectedIndexList[undoIndex].Count; i++) {
                undoSave[undoNewIndex].Add(bone[undoSelectedIndexList[undoIndex][i]].transform.eulerAngles);
            }
        }
        if (undoType[undoIndex] == undoSCALE) {
            for (int i = 0; i < undoSelectedIndexList[undoIndex].Count; i++) {
                undoSave[undoNewIndex].Add(bone[undoSelectedIndexList[undoIndex][i]].transform.localScale);
            }
        }
        if (undoType[undoIndex] == undoModelPOSITION) {
            undoSave[undoNewIndex].Add(transform.position);
        }
        if (undoType[undoIndex] == undoModelROTATION) {
            undoSave[undoNewIndex].Add(transform.eulerAngles);
            undoSave[undoNewIndex].Add(transform.position);
        }
        if (undoType[undoIndex] == undoModelSCALE) {
            undoSave[undoNewIndex].Add(transform.localScale);
        }
        UndoBackLimitAdd(1);
        UndoIndexAdd(1);
		// Example: a back count of 5 gives a total of 3.
		undoVisualTotal = undoBackLimit/2+1;

    }

    /// <summary>
    /// Steps back up to two entries per press: the closing snapshot and the pre-edit snapshot of
    /// one edit. If the latest drag is still open, its current pose is recorded first so Forward
    /// can return to it, then the ring position and back count drop one to discard the extra
    /// record.
    /// </summary>
    public void UndoStateBack() {
        if (undoBackLimit > 0) {
            UndoBackLimitAdd(-1);
            undoForwardLimit++;
            if (undoAddedNew) {
                UndoStateAdd(previousModelOrLimb,undoBLANK,true);
                UndoIndexAdd(-1);
                UndoBackLimitAdd(-1);  
            }
            // Loads the entry at the new ring position.
            UndoIndexAdd(-1);
            LoadUndoBackward();
            //do it again to get to the state before this one
            if (undoBackLimit > 0) {
                UndoBackLimitAdd(-1);
                undoForwardLimit++;
                UndoIndexAdd(-1);
                LoadUndoBackward();
            }
			// Example: a back count of 4 shows Undo 3 of the total.
			undoVisualIndex = undoBackLimit/2+1;
			GameLoop.persistant.SetSelectionInfoMessage("Undo: "+undoVisualIndex+" / "+undoVisualTotal,true,true);
        }
		UndoUpdateButtons();
    }

    /// <summary>
    /// Writes slot undoNewIndex's saved values back to its bones or to the model root, by the
    /// slot's type; a blank slot writes nothing.
    /// </summary>
    public void LoadUndoBackward() {
        if (undoType[undoNewIndex] == undoPOSITION) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                bone[undoSelectedIndexList[undoNewIndex][i]].transform.position = undoSave[undoNewIndex][i];
            }
        }
        if (undoType[undoNewIndex] == undoROTATION) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                bone[undoSelectedIndexList[undoNewIndex][i]].transform.eulerAngles = undoSave[undoNewIndex][i];
            }
        }
        if (undoType[undoNewIndex] == undoSCALE) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                bone[undoSelectedIndexList[undoNewIndex][i]].transform.localScale = undoSave[undoNewIndex][i];
            }
        }
        if (undoType[undoNewIndex] == undoUNIVERSAL) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                if (boneJointType[undoSelectedIndexList[undoNewIndex][i]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
                    bone[undoSelectedIndexList[undoNewIndex][i]].transform.eulerAngles = undoSave[undoNewIndex][i];
                }
                if (boneJointType[undoSelectedIndexList[undoNewIndex][i]] == GameLoop.JOINT_TYPE_LEVER_JOINT) {
                    bone[undoSelectedIndexList[undoNewIndex][i]].transform.eulerAngles = undoSave[undoNewIndex][i];
                }
                if (boneJointType[undoSelectedIndexList[undoNewIndex][i]] == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
                    bone[undoSelectedIndexList[undoNewIndex][i]].transform.position = undoSave[undoNewIndex][i];
                }
            }
        }
        if (undoType[undoNewIndex] == undoModelPOSITION) {
            transform.position = undoSave[undoNewIndex][0];
        }
        if (undoType[undoNewIndex] == undoModelROTATION) {
            transform.eulerAngles = undoSave[undoNewIndex][0];
            transform.position = undoSave[undoNewIndex][1];
        }
        if (undoType[undoNewIndex] == undoModelSCALE) {
            transform.localScale = undoSave[undoNewIndex][0];
        }
    }

    /// <summary>
    /// Redoes up to two entries, moving the ring position forward one step before each load.
    /// </summary>
    public void UndoStateForward() {
        if (undoForwardLimit > 0) {
            undoForwardLimit--;
            undoBackLimit++;
            UndoIndexAdd(1);  
            LoadUndoForward();
        }
        if (undoForwardLimit > 0) {
            undoForwardLimit--;
            undoBackLimit++;
            UndoIndexAdd(+1);
            LoadUndoForward();
        }
		undoVisualIndex = undoBackLimit/2+1;
		GameLoop.persistant.SetSelectionInfoMessage("Undo: "+undoVisualIndex+" / "+undoVisualTotal,true,true);
        UndoUpdateButtons();
    }

    /// <summary>
    /// Same restore as LoadUndoBackward; the two differ only in which slot the caller has moved to.
    /// </summary>
    public void LoadUndoForward() {
        if (undoType[undoNewIndex] == undoPOSITION) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                bone[undoSelectedIndexList[undoNewIndex][i]].transform.position = undoSave[undoNewIndex][i];
            }
        }
        if (undoType[undoNewIndex] == undoROTATION) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                bone[undoSelectedIndexList[undoNewIndex][i]].transform.eulerAngles = undoSave[undoNewIndex][i];
            }
        }
        if (undoType[undoNewIndex] == undoSCALE) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                bone[undoSelectedIndexList[undoNewIndex][i]].transform.localScale = undoSave[undoNewIndex][i];
            }
        }
        if (undoType[undoNewIndex] == undoUNIVERSAL) {
            for (int i = 0; i < undoSelectedIndexList[undoNewIndex].Count; i++) {
                if (boneJointType[undoSelectedIndexList[undoNewIndex][i]] == GameLoop.JOINT_TYPE_FREE_JOINT) {
                    bone[undoSelectedIndexList[undoNewIndex][i]].transform.eulerAngles = undoSave[undoNewIndex][i];
                }
                if (boneJointType[undoSelectedIndexList[undoNewIndex][i]] == GameLoop.JOINT_TYPE_LEVER_JOINT) {
                    bone[undoSelectedIndexList[undoNewIndex][i]].transform.eulerAngles = undoSave[undoNewIndex][i];
                }
                if (boneJointType[undoSelectedIndexList[undoNewIndex][i]] == GameLoop.JOINT_TYPE_DISTANCE_JOINT) {
                    bone[undoSelectedIndexList[undoNewIndex][i]].transform.position = undoSave[undoNewIndex][i];
                }
            }
        }
        if (undoType[undoNewIndex] == undoModelPOSITION) {
            transform.position = undoSave[undoNewIndex][0];
        }
        if (undoType[undoNewIndex] == undoModelROTATION) {
            transform.eulerAngles = undoSave[undoNewIndex][0];
            transform.position = undoSave[undoNewIndex][1];
        }
        if (undoType[undoNewIndex] == undoModelSCALE) {
            transform.localScale = undoSave[undoNewIndex][0];
        }
    }

    /// <summary>
    /// Shows each undo button only while its direction has entries left.
    /// </summary>
    public void UndoUpdateButtons() {
        if (undoBackLimit > 0) {
            GameLoop.persistant.guiManager.OpenButton(GameLoop.persistant.guiManager.btn_UndoBackwards);
        } else {
            GameLoop.persistant.guiManager.CloseButton(GameLoop.persistant.guiManager.btn_UndoBackwards);
        }
        if (undoForwardLimit > 0) {
            GameLoop.persistant.guiManager.OpenButton(GameLoop.persistant.guiManager.btn_UndoForwards);
        } else {
            GameLoop.persistant.guiManager.CloseButton(GameLoop.persistant.guiManager.btn_UndoForwards);
        }
    }

}
