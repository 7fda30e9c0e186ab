/*
 * Drives a model's Animator by hand, keeping a clip index and a normalized frame (0 to 1) and
 * passing both to Animator.Play on every AnimationUpdate call. Setup runs SetReferences first,
 * then an InitializeAnimationCreation overload and one AddAnimation per clip. That fills parallel
 * lists of state names, display names, buttons and lock flags. Menu buttons and swipes change the
 * running, looping, speed and frame state. Each update advances the frame by speed times elapsed
 * time, wrapping within a clip or stepping to a neighbouring clip.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ModelAnimator : MonoBehaviour
{
	private Animator anim;

	private bool animationIsRunning = false;
	private bool animationIsLooping = true;
	/// <summary>
	/// Only handed to the GUI when the animation menu opens; no method here changes it.
	/// </summary>
	private float animationScrollPosition = 1.0f;

	/// <summary>
	/// Normalized time within the current clip, passed as the normalizedTime argument of
	/// Animator.Play; the update and the frame swipe wrap it back into 0 to 1.
	/// </summary>
	private float animationFrame = 0.0f;
	/// <summary>
	/// Signed rate in clip lengths per second; a negative value runs clips backwards. Swipes keep
	/// it within -1 to 1.
	/// </summary>
	private float animationSpeed = GlobalInfo.default_animation_speed;
	private int animationCurrentClip = 0;

	/// <summary>
	/// animationSlug holds the Animator state names passed to Play, animationName the text shown to
	/// the user; both share indices with the button lists.
	/// </summary>
	private List<string> animationSlug = new List<string>();
	private List<string> animationName = new List<string>();

	public List<GameObject> animationButton = new List<GameObject>();
	public List<bool> animationButtonIsLocked = new List<bool>();

	private string showcase_animations_salescopy = "";
	private string showcase_skins_salescopy = "";

	private bool usesAnimations = false;

	private ModelMove modelMove;
	private ModelData modelData;

	// For splitting the default and detailed menu options
	private int numberOfDefaultAnimations = 5;

	// Temporary Saving
	private float tempsave_animation_frame = 0.0f;
	/// <summary>
	/// Holds a single clip and frame for TempSaveClipAndFrame and TempLoadClipAndFrame; a second
	/// save overwrites the first.
	/// </summary>
	private int tempsave_animation_current_clip = 0;

	// Animation Creation
	private int buttonIndex = 0;

	//---------------------------------------------------------
	// CHECK USES ANIMATION

	public bool GetUsesAnimations()
	{
		return usesAnimations;
	}

	//---------------------------------------------------------
	// MODEL SET CHANGE

	public void SetReferences(ModelData _mdata)
	{
		modelData = _mdata;
		// Both components come from this GameObject; PlayAnimation, SetAnimatorIsEnabled and
		// OpenAnimationMenu need them set here first.
		anim = gameObject.GetComponent<Animator>();
		modelMove = gameObject.GetComponent<ModelMove>();
	}

	//---------------------------------------------------------
	// RUNNING

	public void SwitchIsRunning()
	{
		animationIsRunning = !animationIsRunning;
	}

	public bool GetAnimationIsRunning()
	{
		return animationIsRunning;
	}

	public void SetAnimationIsRunning(bool running)
	{
		Debug.Log("SetAnimationIsRunning: " + running);
		animationIsRunning = running;
	}

	//---------------------------------------------------------
	// LOOPING

	public void SetIsLooping(bool _looping)
	{
		animationIsLooping = _looping;
	}

	//---------------------------------------------------------
	// ENABLED

	public void SetAnimatorIsEnabled(bool _enabled)
	{
		anim.enabled = _enabled;
	}

	//---------------------------------------------------------
	// ANIMATION CHANGES

	public void SetAnimationCurrentClip(int _clip)
	{
		animationCurrentClip = _clip;
	}

	public void SetAnimationFrame(float _frame)
	{
		animationFrame = _frame;
	}

	public void SetAnimationSpeed(float _speed)
	{
		animationSpeed = _speed;
	}

	public float GetAnimationFrame()
	{
		return animationFrame;
	}

	public int GetAnimationCurrentClip()
	{
		return animationCurrentClip;
	}

	//--------------------------------------------------
	// TEMPORARY SAVES AND LOADS (For illustration shots and the star rating screen)

	// SAVE

	public void TempSaveClipAndFrame()
	{
		tempsave_animation_frame = animationFrame;
		tempsave_animation_current_clip = animationCurrentClip;
	}

	// LOAD

	public void TempLoadClipAndFrame()
	{
		// The saved clip is played at once, so the Animator matches the restored frame without
		// waiting for the next AnimationUpdate.
		animationFrame = tempsave_animation_frame;
		animationCurrentClip = tempsave_animation_current_clip;

		PlayAnimation(animationCurrentClip, animationFrame);
	}	

	//---------------------------------------------------------------------------------------------------
	// ANIMATION CREATION

	// PARAMETERS

	public void InitializeAnimationCreation(int _startingClip, float _startingFrame = 0f)
	{
		// Unlike the parameterless overload, this one also starts fresh slug and name lists, so it
		// suits building a model's clips from scratch.
		animationCurrentClip = _startingClip;
		animationFrame = _startingFrame;

		animationSlug = new List<string>();
		animationName = new List<string>();
		InitializeAnimationCreation();
	} 

	public void AddAnimation(string _aniSlug, string _aniName = "")
	{
		AddAnimation(_aniSlug, _aniName, 0);
	}

	public void AddAnimation(string _aniSlug, string _aniName, int _aniType)
	{
		// A type-2 clip sets the default count to the number of clips added before it, so types 0,
		// 0, 0, 2 give a count of 3. If no type-2 clip is added, the count keeps its earlier
		// value, which starts at 5.
		if(_aniType == 2)	// Default Animation		// This is for splitting the default and detailed versions
		{
			numberOfDefaultAnimations = buttonIndex;
		}

		animationSlug.Add(_aniSlug);
		// An empty name falls back to the slug for both the stored name and the button label.
		if(_aniName == "")
		{
			animationName.Add(_aniSlug);
			AddAnimationButton(_aniSlug, _aniSlug);
		}
		else
		{
			animationName.Add(_aniName);
			AddAnimationButton(_aniSlug, _aniName);
		}
	}

	/// <summary>
	/// Resets only the buttons, lock flags and index; the slug and name lists are left as they are.
	/// </summary>
	public void InitializeAnimationCreation()
	{
		animationButton.Clear();
		animationButtonIsLocked.Clear();
		buttonIndex = 0;
	}

	public void AddAnimationButton(string animation_slug, string animation_name)
	{
		usesAnimations = true;

		// First Create Button For This Item
		GameObject newButton = Instantiate(GameLoop.persistant.guiManager.prefabAnimationButton);
		// Same append-then-index pattern, so buttonIndex must equal the count before the Add.
		// SelectAnimation also receives the model index, so modelData must be set by SetReferences
		// before this runs.
		animationButton.Add(newButton);
		animationButtonIsLocked.Add(true);
		animationButton[buttonIndex].GetComponent<SelectAnimation>().SetID(modelData.modelIndex, buttonIndex);
		animationButton[buttonIndex].transform.SetParent(GameLoop.persistant.guiManager.grid_animations_list.transform);
		animationButton[buttonIndex].transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		animationButton[buttonIndex].name = "btn_animation_" + buttonIndex;
		animationButton[buttonIndex].transform.GetChild(0).name = "lbl_animation_" + buttonIndex;
		animationButton[buttonIndex].transform.GetChild(1).name = "img_animation_lock_" + buttonIndex;

		animationButton[buttonIndex].transform.GetChild(0).GetComponent<Text>().text = animation_name;

		buttonIndex++;
	}
	
	//---------------------------------------------------------
	// SHOW/HIDE ANIMATION BUTTONS 

	public void SetAllAnimationButtonsActive(bool _setActive)
	{
		if(usesAnimations == true)
		{
			for (int i = 0; i < animationButton.Count; i++)
			{
				animationButton[i].SetActive(_setActive);
			}
		}
	}

	//---------------------------------------------------------
	// UNLOCK ANIMATION BUTTONS

	public void UnlockAnimationButtons_Full()
	{
		for (int i = 0; i < animationButton.Count; i++)
		{
			animationButton[i].transform.GetChild(1).gameObject.SetActive(false);
			animationButtonIsLocked[i] = false;
		}
	}

	public void UnlockAnimationButtons_Default()
	{
		if(animationButton.Count < 5)
		{
			// If the model only has one version, then don't split the locks up by default and detailed
			for (int i = 0; i < animationButton.Count; i++)
			{
				animationButton[i].transform.GetChild(1).gameObject.SetActive(false);
				animationButtonIsLocked[i] = false;
			}
		}
		else
		{
			// Unlocks indices below the default count; with eight clips and a count of 5, clips 0
			// to 4 open and the next loop locks 5 to 7.
			for (int i = 0; i < numberOfDefaultAnimations; i++) // Unlock first the number of 'default animations'
			{
				animationButton[i].transform.GetChild(1).gameObject.SetActive(false);
				animationButtonIsLocked[i] = false;
			}
		}

		for (int i = numberOfDefaultAnimations; i < animationButton.Count; i++) // Then lock the rest
		{
			animationButton[i].transform.GetChild(1).gameObject.SetActive(true);
			animationButtonIsLocked[i] = true;
		}
	}

	//---------------------------------------------------------
	// CHECK ANIMATION

	public int GetNumberOfAnimations()
	{
		return animationSlug.Count;
	}

	public string GetAnimationName()
	{
		return animationName[animationCurrentClip];
	}
	
	public string GetAnimationName(int _clip)
	{
		return animationName[_clip];
	}

	//---------------------------------------------------------
	// PLAY ANIMATION

	public void PlayAnimation(int _animationID, float _animationFrame)
	{
		// With layer -1 the Animator plays the first state found with this name; the third
		// argument is the start point as a fraction of the clip length.
		anim.Play(animationSlug[_animationID], -1, _animationFrame);	
	}

	public void PlayCurrentAnimation()
	{
		PlayAnimation(animationCurrentClip, animationFrame);
	}

	//---------------------------------------------------------
	// OPEN MENU

	public void OpenAnimationMenu()
	{
		GameLoop.persistant.animationMenuIsOpen = true;
		modelMove.HideAllColliders();

		// The Animator is switched back on, since PauseAnimationForMenus may have disabled it, and
		// playback is set to paused as the menu opens.
		SetAnimatorIsEnabled(true);
		animationIsRunning = false;

		GameLoop.persistant.guiManager.OpenAnimationMenu(animationIsLooping, animationScrollPosition);
	}

	//---------------------------------------------------------
	// BUTTONS

	// ANIMATIONS

	public void ButtonPlayAnimation(int _animationIndex)
	{
		if(animationButtonIsLocked[_animationIndex] == true)
		{
			GameLoop.persistant.UserHit_LockedItem();
		}
		else
		{
			// A selected clip starts from its beginning, and Mathf.Abs turns a backwards speed
			// forward again while keeping its size.
			animationCurrentClip = _animationIndex;
			animationFrame = 0.0f;
			animationSpeed = Mathf.Abs(animationSpeed);
			animationIsRunning = true;
			GameLoop.persistant.guiManager.SetAnimationMenu_PlayOn(animationIsRunning);

			GameLoop.persistant.SetSelectionInfoMessage(animationName[animationCurrentClip], true, true);
			GameLoop.persistant.guiManager.SetAnimationMenu_PlayOn(animationIsRunning);
			GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_AnimationMenu_SpeedControl, "Speed Control");

			PlayAnimation(animationCurrentClip, 0.0f);

			RefreshAnimationSelection();
			
			if(Tutorial.tutorial_is_on == true)
			{
				if(Tutorial.tutorial_state == Tutorial.TutorialState_animation_select)
				{
					Tutorial.tutorial_int_progress++;
				}
			}
		}
	}

	public void ButtonPlayPause()
	{
		animationIsRunning = !animationIsRunning;
		GameLoop.persistant.guiManager.SetAnimationMenu_PlayOn(animationIsRunning);

		if(animationIsRunning == true)
		{
			GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_AnimationMenu_SpeedControl, "Speed Control");
		}
		else
		{
			// On pause the current clip and frame are pushed to the Animator, so it sits at the
			// frame the fields hold.
			GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_AnimationMenu_SpeedControl, "Frame Control");

			PlayAnimation(animationCurrentClip, animationFrame);
			GameLoop.persistant.SetSelectionInfoMessage("Paused: " + animationName[animationCurrentClip], true, true);
		}

		RefreshAnimationSelection();

		if(Tutorial.tutorial_is_on == true)
		{
			if(Tutorial.tutorial_state == Tutorial.TutorialState_animation_playpause)
			{
				Tutorial.tutorial_int_progress++;
			}
		}
	}

	public void ButtonLoop()
	{
		animationIsLooping = !animationIsLooping;
		GameLoop.persistant.guiManager.SetAnimationMenu_LoopOn(animationIsLooping);

		RefreshAnimationSelection();
	}

	// PAUSE ANIMATION WHEN MENU IS OPEN

	public void PauseAnimationForMenus()
	{
		Debug.Log("PauseAnimationForMenus(), animationIsRunning: " + animationIsRunning);
		// Does nothing when already paused; otherwise the Animator is given the current frame
		// before it is disabled.
		if(animationIsRunning == true)
		{
			animationIsRunning = false;
			GameLoop.persistant.guiManager.SetAnimationMenu_PlayOn(animationIsRunning);
			GameLoop.persistant.guiManager.SetText(GameLoop.persistant.guiManager.lbl_AnimationMenu_SpeedControl, "Frame Control");

			PlayAnimation(animationCurrentClip, animationFrame);
			SetAnimatorIsEnabled(false);
		}
	}

	// NEXT AND PREVIOUS

	public void ButtonNext()
	{
		animationFrame = 0.0f;
		animationCurrentClip++;
		// Past the end, or onto a locked clip, the selection jumps back to clip 0. With clips 5 to
		// 7 locked, Next from clip 4 lands on 5, which is locked, so it becomes 0.
		if (animationCurrentClip >= animationSlug.Count)
		{
			animationCurrentClip = 0;
		}
		else if(animationButtonIsLocked[animationCurrentClip] == true)
		{
			animationCurrentClip = 0;
		}

		RefreshAnimationSelection();
	}

	public void ButtonPrevious()
	{
		animationFrame = 0.0f;
		animationCurrentClip--;


		// The < 0 test comes first, so the lock list is never read at index -1. A jump goes to the
		// last clip; if that is locked, the loop walks forward and stops before the first locked
		// clip. With eight clips and 5 to 7 locked, Previous from 0 gives -1, then 7, then 4.
		if(animationCurrentClip < 0 || animationButtonIsLocked[animationCurrentClip] == true)
		{
			animationCurrentClip = animationSlug.Count - 1;

			if(animationButtonIsLocked[animationCurrentClip] == true)
			{
				for (int i = 0; i < animationSlug.Count; i++)
				{
					if(animationButtonIsLocked[i] == true)
					{
						break;
					}
					animationCurrentClip = i;
				}
			}
		}

		RefreshAnimationSelection();
	}

	public void RefreshAnimationSelection()
	{
		if(animationIsRunning == true)
		{
			if(animationIsLooping == true)
			{
				// Menu state 5 shows a one-based position, so clip index 2 of 8 reads as 3 / 8.
				if(GameLoop.currentMenuState == 5)
				{
					GameLoop.persistant.SetSelectionInfoMessage("Looping Animation " + (animationCurrentClip + 1) + " / " + animationSlug.Count + ": " + animationName[animationCurrentClip], true, true);
				}
				else
				{
					GameLoop.persistant.SetSelectionInfoMessage("Looping: " + animationName[animationCurrentClip], true, true);
				}
			}
			else
			{
				if(GameLoop.currentMenuState == 5)
				{
					GameLoop.persistant.SetSelectionInfoMessage("Playing Animation " + (animationCurrentClip + 1) + " / " + animationSlug.Count + ": " + animationName[animationCurrentClip], true, true);
				}
				else
				{
					GameLoop.persistant.SetSelectionInfoMessage("Playing: " + animationName[animationCurrentClip], true, true);
				}
			}
		}
		else
		{
			GameLoop.persistant.SetSelectionInfoMessage("Paused: " + animationName[animationCurrentClip], true, true);
		}
	}

	//--------------------------------------------------
	// INPUTS

	// SWIPE

	public void SwipeAnimationSpeed(float _xChange)
	{
		// A swipe with negative _xChange raises the speed, so -20 adds 0.2; the result is clamped
		// to -1 through 1.
		animationSpeed += -_xChange / 100.0f;
		if(animationSpeed > 1.0f)
		{
			animationSpeed = 1.0f;
		}
		if(animationSpeed < -1.0f)
		{
			animationSpeed = -1.0f;
		}

		if(Tutorial.tutorial_is_on == true)
		{
			if(Tutorial.tutorial_state == Tutorial.TutorialState_animation_speed)
			{
				Tutorial.tutorial_float_progress += Mathf.Abs(-_xChange);
			}
		}
	}

	public void SwipeAnimationFrame(float _xChange)
	{
		// Same sign rule as the speed swipe, but the frame wraps instead of clamping: 0.95 with
		// _xChange = -10 gives 1.05, then 0.05. Each test shifts by only one, so a change over 100
		// in one call can leave the frame outside 0 to 1.
		animationFrame += -_xChange / 100.0f;
		if (animationFrame > 1.0f)
		{
			animationFrame--;
		}
		if(animationFrame < 0.0f)
		{
			animationFrame++;
		}

		if(Tutorial.tutorial_is_on == true)
		{
			if(Tutorial.tutorial_state == Tutorial.TutorialState_animation_frame)
			{
				Tutorial.tutorial_float_progress += Mathf.Abs(-_xChange);
			}
		}
	}

	//--------------------------------------------------
	// DEBUG

	public void DisplayAnimationClipAndFrame()
	{
		Debug.Log("Current Animation Clip: " + animationCurrentClip + ", Frame: " + animationFrame);
	}

	//---------------------------------------------------------
	// ANIMATION UPDATE

	public void AnimationUpdate()
	{
		if (animationIsRunning == true)
		{
			// Speed 0.5 with a 0.02 s step adds 0.01 per call, so at that speed one pass through a
			// clip takes two seconds whatever its length.
			animationFrame += (animationSpeed * Time.deltaTime);
			if(animationIsLooping == true)
			{
				// While looping, the frame wraps by one and stays on the same clip; the info text
				// is only rebuilt when game state 1 or menu state 5 is active.
				if (animationFrame > 1.0f)
				{
					animationFrame--;

					// Only refresh this text if the menu is open
					if(GameLoop.currentGameState == 1 || GameLoop.currentMenuState == 5)
					{
						RefreshAnimationSelection();
					}
				}
				if(animationFrame < 0.0f)
				{
					animationFrame++;

					// Only refresh this text if the menu is open
					if(GameLoop.currentGameState == 1 || GameLoop.currentMenuState == 5)
					{
						RefreshAnimationSelection();
					}
				}
			}
			else
			{
				if (animationFrame > 1.0f)
				{
					// Without looping, crossing the end keeps the leftover fraction and moves to
					// the next clip, with the same wrap-to-0 rule as ButtonNext.
					animationFrame--;
					animationCurrentClip++;
					if (animationCurrentClip >= animationSlug.Count)
					{
						animationCurrentClip = 0;
					}
					else if(animationButtonIsLocked[animationCurrentClip] == true)
					{
						animationCurrentClip = 0;
					}
					

					// Only refresh this text if the menu is open
					if(GameLoop.currentGameState == 1 || GameLoop.currentMenuState == 5)
					{
						RefreshAnimationSelection();
					}
				}
				if(animationFrame < 0.0f)
				{
					// Running backwards past the start moves to the previous clip; only the wrap
					// from clip 0 to the last clip checks locks, using the same search as
					// ButtonPrevious.
					animationFrame++;
					animationCurrentClip--;
					if(animationCurrentClip < 0)
					{
						animationCurrentClip = animationSlug.Count - 1;

						if(animationButtonIsLocked[animationCurrentClip] == true)
						{
							for (int i = 0; i < animationSlug.Count; i++)
							{
								if(animationButtonIsLocked[i] == true)
								{
									break;
								}
								animationCurrentClip = i;
							}
						}
					}
					

					// Only refresh this text if the menu is open
					if(GameLoop.currentGameState == 1 || GameLoop.currentMenuState == 5)
					{
						RefreshAnimationSelection();
					}
				}
			}
		}

		// Runs whether or not the animation is running, so the Animator is set to the current clip
		// and frame on every call.
		PlayAnimation(animationCurrentClip, animationFrame);
	}
}
