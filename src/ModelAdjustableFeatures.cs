/*
 * Manages a model's adjustable features: it builds one UI button per feature and keeps parallel
 * lists of values (0 to 100) and lock flags. Each value is pushed to the blend shape of the same
 * index on a SkinnedMeshRenderer. Setup calls InitializeAdjFeatureCreation, then
 * AddAdjFeatureButton once per feature. initializeAdjustableFeatures must run before anything that
 * sets blend shape weights, since it fetches the renderer. Swipes change one value at a time, and
 * load/save move the whole value list in and out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModelAdjustableFeatures : MonoBehaviour
{
	public GameObject AdjustableFeaturesObject;

	private ModelData modelData;

	/// <summary>
	/// Fetched only by initializeAdjustableFeatures, and only when
	/// GlobalInfo.uses_adjustable_features is true; every blend shape weight set in this class goes
	/// through it.
	/// </summary>
	private SkinnedMeshRenderer skin_mesh_renderer;

	private float blend_one;
	private float blend_two;

	/// <summary>
	/// These three lists are parallel: index i holds the button, the 0 to 100 value and the lock
	/// flag of feature i, and i is also the blend shape index it drives.
	/// </summary>
	public List<GameObject> adjFeatureButton = new List<GameObject>();
	public List<float> adjFeatureValues = new List<float>();
	public List<bool> adjFeatureButtonIsLocked = new List<bool>();
	private bool usesAdjustableFeatures = false;

	// For splitting the default and detailed menu options
	private int numberOfDetailedVersionAdjustableFeatures = 5;

	// Adjustable Features Creation
	private int buttonIndex = 0;

	//---------------------------------------------------------------------------------------------------
	// MODEL SET CHANGE
	public void SetReferences(ModelData _mdata)
	{
		modelData = _mdata;
	}

	//---------------------------------------------------------------------------------------------------
	// ADJUSTABLE FEATURE CREATION

	public void InitializeAdjFeatureCreation()
	{
		// Clearing the lists while resetting buttonIndex keeps buttonIndex equal to the list
		// count, which AddAdjFeatureButton relies on when it indexes the item it just added.
		adjFeatureButton.Clear();
		adjFeatureValues.Clear();
		adjFeatureButtonIsLocked.Clear();
		buttonIndex = 0;
	}

	public void AddAdjF(string _adjustableFeatureSlug, int _adjustableFeatureID)
	{
	}

	public void AddAdjFeatureButton(string _adjustableFeatureSlug, string _adjustableFeatureName)
	{
		usesAdjustableFeatures = true;

		// First Create Button For This Item
		GameObject newButton = Instantiate(GameLoop.persistant.guiManager.prefabAdjustableFeatureButton);
		// The item is appended and then reached through buttonIndex, so this only targets the new
		// button while buttonIndex matches the count before the Add. Each new feature starts at 0
		// and locked.
		adjFeatureButton.Add(newButton);
		adjFeatureValues.Add(0.0f);
		adjFeatureButtonIsLocked.Add(true);
		adjFeatureButton[buttonIndex].GetComponent<BtnAdjFeaturesController>().SetID(buttonIndex);
		adjFeatureButton[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.grid_adjustablefeature_list.transform);
		adjFeatureButton[buttonIndex].transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		adjFeatureButton[buttonIndex].name = "btn_adjf_" + buttonIndex;
		// The prefab's children are used by position throughout the class: child 0 is the name
		// label, child 1 the value label, child 2 the lock image.
		adjFeatureButton[buttonIndex].transform.GetChild(0).name = "lbl_adjf_" + buttonIndex;
		adjFeatureButton[buttonIndex].transform.GetChild(1).name = "lbl_adjf_value_" + buttonIndex;
		adjFeatureButton[buttonIndex].transform.GetChild(2).name = "img_adjf_lock_" + buttonIndex;

		adjFeatureButton[buttonIndex].transform.GetChild(0).GetComponent<Text>().text = _adjustableFeatureName;
		adjFeatureButton[buttonIndex].transform.GetChild(1).GetComponent<Text>().text = _adjustableFeatureName;
		adjFeatureButton[buttonIndex].transform.GetChild(2).gameObject.SetActive(true);

		buttonIndex++;
	}

	//---------------------------------------------------------------------------------------------------
	// ADJUSTABLE FEATURES

	//---------------------------------------------------------
	// UNLOCK ADJUSTABLE FEATURE BUTTONS
	public void UnlockAdjustableFeatures_Full()
	{
		if(usesAdjustableFeatures == true)
		{
			for (int i = 0; i < adjFeatureButton.Count; i++)
			{
				adjFeatureButton[i].transform.GetChild(2).gameObject.SetActive(false);
				adjFeatureButtonIsLocked[i] = false;
			}
		}
	}

	public void UnlockAdjustableFeatures_Default()
	{
		if(usesAdjustableFeatures == true)
		{
			// With five as the split and eight buttons, indices 0 to 4 are unlocked and 5 to 7
			// locked; with three buttons all are unlocked and the second loop does not run.
			for (int i = 0; i < numberOfDetailedVersionAdjustableFeatures && i < adjFeatureButton.Count; i++) // Unlock first the number of 'default' features
			{
				adjFeatureButton[i].transform.GetChild(2).gameObject.SetActive(false);
				adjFeatureButtonIsLocked[i] = false;
			}
			for (int i = numberOfDetailedVersionAdjustableFeatures; i < adjFeatureButton.Count; i++) // Then lock the rest
			{
				adjFeatureButton[i].transform.GetChild(2).gameObject.SetActive(true);
				adjFeatureButtonIsLocked[i] = true;
			}
		}
	}

	public bool GetUsesAdjustableFeatures()
	{
		return usesAdjustableFeatures;
	}

	//---------------------------------------------------------
	// CHANGE ADJUSTABLE FEATURES

	public void change_adjustable_features(float xx, float yy, int _adjfIndex, bool initial)
	{
		// Only mostly horizontal movement counts, because the x change must exceed twice the y
		// change in size. For example, xx = -4, yy = 1 passes (4 > 2) and raises the value by 10,
		// while a positive xx lowers it.
		if ((Mathf.Abs(xx) > Mathf.Abs(yy) * 2.0f))
		{
			adjFeatureValues[_adjfIndex] -= xx * 2.5f;
			if(adjFeatureValues[_adjfIndex] > 100.0f)
			{
				adjFeatureValues[_adjfIndex] = 100.0f;
			}
			if(adjFeatureValues[_adjfIndex] < 0.0f)
			{
				adjFeatureValues[_adjfIndex] = 0.0f;
			}
			if(adjFeatureValues[_adjfIndex] != 0.0f)
			{
				adjFeatureButton[_adjfIndex].transform.GetChild(1).GetComponent<Text>().text = Mathf.Round(adjFeatureValues[_adjfIndex]).ToString() + "%";
			}
			else
			{
				adjFeatureButton[_adjfIndex].transform.GetChild(1).GetComponent<Text>().text = "";
			}
			skin_mesh_renderer.SetBlendShapeWeight(_adjfIndex, adjFeatureValues[_adjfIndex]);

			// During the matching tutorial step, the size of the horizontal movement is added to
			// the tutorial's progress.
			if(Tutorial.tutorial_is_on == true)
			{
				if(Tutorial.tutorial_state == Tutorial.TutorialState_adjustable_features_adjust)
				{
					Tutorial.tutorial_float_progress += Mathf.Abs(xx);
				}
			}
		}
	}

	//---------------------------------------------------------
	// RESET ADJUSTABLE FEATURES

	public void reset_all_adjustable_features()
	{
		for (int i = 0; i < adjFeatureButton.Count; i++)
		{
			adjFeatureValues[i] = 0.0f;
			skin_mesh_renderer.SetBlendShapeWeight(i, adjFeatureValues[i]);
			adjFeatureButton[i].transform.GetChild(1).GetComponent<Text>().text = "";
		}
	}

	//---------------------------------------------------------
	// INIT ADJUSTABLE FEATURES

	public void initializeAdjustableFeatures()
	{
		usesAdjustableFeatures = true;

		if(GlobalInfo.uses_adjustable_features == true)
		{
			skin_mesh_renderer = AdjustableFeaturesObject.GetComponent<SkinnedMeshRenderer>();
		}
	}

	//---------------------------------------------------------
	// LOAD ADJUSTABLE FEATURES

	public void load_adjustable_features(float[] adjustable_features)
	{
		if(usesAdjustableFeatures == true)
		{
			// Entries are copied by index, so the array must not be longer than the feature list;
			// features past its end keep their current values.
			for(int i = 0; i < adjustable_features.Length; i++)
			{
				adjFeatureValues[i] = adjustable_features[i];
			}
			for(int i = 0; i < adjFeatureValues.Count; i++)
			{
				if(adjFeatureValues[i] != 0.0f)
				{
					adjFeatureButton[i].transform.GetChild(1).GetComponent<Text>().text = Mathf.Round(adjFeatureValues[i]).ToString() + "%";
				}
				else
				{
					adjFeatureButton[i].transform.GetChild(1).GetComponent<Text>().text = "";
				}
				skin_mesh_renderer.SetBlendShapeWeight(i, adjFeatureValues[i]);
			}
		}
	}

	//---------------------------------------------------------
	// SAVE ADJUSTABLE FEATURES

	public List<float> save_adjustable_features()
	{
		// Returns the live list, not a copy, so later changes here show up in what the caller
		// holds, and the caller's edits reach this class.
		return adjFeatureValues;
	}
}
