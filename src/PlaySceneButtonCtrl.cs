/*
 * Shared script for buttons in the play scene. Start applies the standard colors, then picks a
 * handler from the GameObject's name and adds it to the button's onClick; each handler forwards to
 * a method on GameLoop.persistant. OnPointerDown separately tells GameLoop that a button was
 * pressed. A name that matches no branch still gets styled but receives no click listener, so
 * renaming a button in the scene leaves it with no click action from this script.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Implementing IPointerDownHandler makes the event system call OnPointerDown whenever a pointer is
/// pressed over this object, alongside the Button's own onClick.
/// </summary>
public class PlaySceneButtonCtrl : MonoBehaviour, IPointerDownHandler{
    #region Properties
    /// <summary>
    /// Button SELECT状態
    /// </summary>
    private bool bSelected;

    #endregion
    // Use this for initialization
    void Start()
    {
        // These lines run for every instance before any name is checked, so each button using this
        // script starts with the normal image color and standard color block, even one that gets
        // no listener.
        GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
        GetComponent<Button>().colors = GlobalInfo.buttonStandard;

        Button btn = base.gameObject.GetComponent<Button>();
        if (btn != null)
        {
            // Names must match exactly, including case, because == compares the GameObject's name
            // string. The branches are tested in order and the first match adds one listener, so
            // at most one handler is wired per button.
            if (btn.name == "btn_Options")
            {
                btn.onClick.AddListener(Clicked_Options);
            }
            else if (btn.name == "btn_tutorial_next")
            {
                btn.onClick.AddListener(Clicked_Tutorial_Next);
            }
            else if (btn.name == "btn_tutorial_close")
            {
                btn.onClick.AddListener(Clicked_Tutorial_Close);
            }
            else if (btn.name == "btn_Joint")
            {
                // From here on, the listeners are lambdas that call a parameterless handler; they
                // behave the same as the method groups passed above.
                btn.onClick.AddListener(() => { ClickedButtonJointMenu(); });
            }
            else if (btn.name == "btn_UnselectedJoint")
            {
                btn.onClick.AddListener(() => { Clicked_UnselectedJoint(); });
            }
            else if (btn.name == "btn_SelectedJoint")
            {
                btn.onClick.AddListener(() => { Clicked_SelectedJoint(); });
            }
            else if (btn.name == "btn_MultiSelectionJoint")
            {
                btn.onClick.AddListener(() => { Clicked_MultiSelectionJoint(); });
            }
            else if (btn.name == "btn_grid")
            {
                btn.onClick.AddListener(() => { GridButton(); });
            }
            else if (btn.name == "btn_ScreenMoveReset")
            {
                // The four ScreenMove buttons (reset, off, rotate 90, pick image) each forward to
                // the GameLoop method of the same name.
                btn.onClick.AddListener(() => { ScreenMoveReset(); });
            }
            else if (btn.name == "btn_ScreenMoveOff")
            {
                btn.onClick.AddListener(() => { ScreenMoveOff(); });
            }
            else if (btn.name == "btn_AdjustSelectedAdvancedOptions")
            {
                btn.onClick.AddListener(() => { Button_AdjustSelectedAdvancedOptions(); });
            }
            else if (btn.name == "btn_AdjustSelectedFlip")
            {
                btn.onClick.AddListener(() => { Button_AdjustSelectedFlip(); });
            }
            else if (btn.name == "btn_link_model_to_platform_on_off")
            {
                // The platform link button only forwards the click; this script does not track
                // whether the model is linked.
                btn.onClick.AddListener(() => { ClickedLinkModelToPlatform(); });
            }
            else if (btn.name == "btn_SaveScreenshot")
            {
                // The screenshot button only opens the screenshot panel; no capture starts from
                // this script.
                btn.onClick.AddListener(() => { Clicked_Save_Screenshot(); });
            }
            else if (btn.name == "btn_Deselect")
            {
                btn.onClick.AddListener(() => { Clicked_Deselect(); });
            }
            else if (btn.name == "btn_AdjustableFeatures")
            {
                btn.onClick.AddListener(() => { Clicked_Adjustable_Features(); });
            }
            else if (btn.name == "btn_reset_all_adjf")
            {
                btn.onClick.AddListener(() => { Clicked_Reset_All_Adjustable_Features(); });
            }
            else if (btn.name == "btn_Animate")
            {
                btn.onClick.AddListener(() => { Clicked_Animation(); });
            }
            else if (btn.name == "btn_AnimationMenu_Cancel")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_Cancel(); });
            }
            else if (btn.name == "btn_AnimationMenu_Previous")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_Previous(); });
            }
            else if (btn.name == "btn_AnimationMenu_Next")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_Next(); });
            }
            else if (btn.name == "btn_AnimationMenu_LoopOnOff")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_Loop(); });
            }
            else if (btn.name == "btn_AnimationMenu_PlayPause")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_PlayPause(); });
            }
            else if (btn.name == "btn_ShowcaseAnimations_Previous")
            {
                // The showcase previous, next and loop buttons reuse the animation menu handlers,
                // so both sets of buttons end in the same GameLoop calls.
                btn.onClick.AddListener(() => { Clicked_Animation_Previous(); });
            }
            else if (btn.name == "btn_ShowcaseAnimations_Next")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_Next(); });
            }
            else if (btn.name == "btn_ShowcaseAnimations_LoopOnOff")
            {
                btn.onClick.AddListener(() => { Clicked_Animation_Loop(); });
            }
            else if (btn.name == "btn_DrawEdit")
            {
                btn.onClick.AddListener(() => { ToggleDrawEdit(); });
            }
            else if (btn.name == "btn_light_0")
            {
                // Selection codes are fixed here: lights 0 to 3 send 2 to 5, the model button
                // sends 6, the platform 7 and the background 8. All of them go to
                // UpdateCurrentSelectionTo.
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(2); });
            }
            else if (btn.name == "btn_light_1")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(3); });
            }
            else if (btn.name == "btn_light_2")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(4); });
            }
            else if (btn.name == "btn_light_3")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(5); });
            }
            else if (btn.name == "btn_ModelSelect")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(6); });
            }
            else if (btn.name == "btn_platform")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(7); });
            }
            else if (btn.name == "btn_background")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(8); });
            }
            else if (btn.name == "btn_skin_option_1")
            {
                // The first skin option sends 9 to Clicked_SkinButton, which opens the skin menu.
                // The second and third send 10 and 11 through Clicked_AdjustSelected.
                btn.onClick.AddListener(() => { Clicked_SkinButton(9); });
            }
            else if (btn.name == "btn_skin_option_2")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(10); });
            }
            else if (btn.name == "btn_skin_option_3")
            {
                btn.onClick.AddListener(() => { Clicked_AdjustSelected(11); });
            }
            else if (btn.name == "btn_color_change")
            {
                btn.onClick.AddListener(() => { Clicked_ColorChange(); });
            }
            else if (btn.name == "btn_color_previous")
            {
                btn.onClick.AddListener(() => { Clicked_ColorPrevious(); });
            }
            else if (btn.name == "btn_background_color")
            {
                btn.onClick.AddListener(() => { Clicked_background_color(); });
            }
            else if (btn.name == "btn_background_color_revert")
            {
                btn.onClick.AddListener(() => { Clicked_background_color_revert(); });
            }
            else if (btn.name == "btn_upgrade")
            {
                btn.onClick.AddListener(() => { Clicked_upgrade(); });
            }
            else if (btn.name == "btn_animation_upgrade")
            {
                // Shares Clicked_upgrade with btn_upgrade, so both buttons open the purchase menu.
                btn.onClick.AddListener(() => { Clicked_upgrade(); });
            }
            else if (btn.name == "btn_HideButtons")
            {
                btn.onClick.AddListener(() => { Clicked_btn_HideButtons(); });
            }
            else if (btn.name == "btn_ScreenMoveRotate90")
            {
                btn.onClick.AddListener(() => { ScreenMoveRotate90(); });
            } else if (btn.name == "btn_ScreenMovePickImage")
            {
                btn.onClick.AddListener(() => { ScreenMovePickImage(); });
            }
            else if (btn.name == "btn_UndoForwards")
            {
                // Forward and backward undo are wired to two separate GameLoop calls; this script
                // keeps no undo state of its own.
                btn.onClick.AddListener(() => { UndoForwards(); });
            }
            else if (btn.name == "btn_UndoBackwards")
            {
                btn.onClick.AddListener(() => { UndoBackwards(); });
            }
            else if (btn.name == "btn_BuyNoAds")
            {
                btn.onClick.AddListener(() => { ButtonBuyNoAds(); });
            }
            else if (btn.name == "btn_WatchRewardedAd")
            {
                btn.onClick.AddListener(() => { Clicked_WatchRewardedAd(); });
            }
        }
    }
    #region  (Interface)
    /// <summary>
    /// UI應該只處理 UI的行為
    /// 我個人是直接把 button event 都綁到這裡
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        // Runs on every press over any button with this script, whatever its name and whether or
        // not the press ends as a click. Pointer-down arrives before onClick, which Unity fires on
        // release.
        GameLoop.persistant.Userhitabutton(true);
    }
    public void Clicked_WatchRewardedAd () {
        // Menus are opened by number: 12 here for the rewarded ad and 11 below for the no-ads
        // purchase. UseCoinsMenu also opens 12 when coins run short.
        GameLoop.persistant.OpenMenu(12);
    }
    public void ButtonBuyNoAds () {
        GameLoop.persistant.OpenMenu(11);
    }
    /// <summary>
    /// The handlers are public, so any of them can also be bound in the inspector. A button bound
    /// that way whose name also matches in Start would run the handler twice per click.
    /// </summary>
    public void UndoBackwards () {
        GameLoop.persistant.UndoBackwards();
    }
    public void UndoForwards () {
        GameLoop.persistant.UndoForwards();
    }
    public void Clicked_Options () {
        GameLoop.persistant.UserHit_Options();
    }
    public void Clicked_Tutorial_Next () {
        GameLoop.persistant.tutorial_mission_success();
    }
    public void Clicked_Tutorial_Close () {
        GameLoop.persistant.user_clicked_close_tutorial();
    }


    public void Button_AdjustSelectedAdvancedOptions () {
        GameLoop.persistant.ToggleAdvancedLimbOptions();
    }

    public void Button_AdjustSelectedFlip()
    {
        GameLoop.persistant.UserHit_AdjustSelectedFlip();
    }

    public void Clicked_Animation () {
        GameLoop.persistant.UserHit_Animation();
    }

    public void Clicked_Adjustable_Features () {
        // The click does nothing unless GlobalInfo.uses_adjustable_features is true; the button's
        // look is left alone either way.
        if(GlobalInfo.uses_adjustable_features) {
            GameLoop.persistant.clicked_adjustable_features();
        }

    }
    public void Clicked_Reset_All_Adjustable_Features () {
        GameLoop.persistant.clicked_reset_all_adjustable_features();
    }

    public void Clicked_Animation_Cancel () {
        GameLoop.persistant.clicked_animation_cancel();
    }

    public void Clicked_Animation_PlayPause () {
        GameLoop.persistant.user_clicked_animation_playpause();
    }

    public void Clicked_Animation_Previous () {
        GameLoop.persistant.user_clicked_animation_previous();
    }

    public void Clicked_Animation_Next () {
        GameLoop.persistant.user_clicked_animation_next();
    }
    public void Clicked_Animation_Loop () {
        GameLoop.persistant.user_clicked_animation_loop();
    }

    public void Clicked_AdjustSelected (int _selection) {
        // The integer is passed through unchanged. This handler serves the light, model, platform
        // and background buttons and the second and third skin buttons, so their codes come only
        // from Start.
        GameLoop.persistant.UpdateCurrentSelectionTo(_selection);
    }

    public void Clicked_SkinButton (int _selection) {
        // The only button Start wires to this is btn_skin_option_1, with 9.
        GameLoop.persistant.UserHit_OpenSkinMenu(_selection);
    }

    public void Clicked_ColorChange () {
        GameLoop.persistant.user_clicked_color_change();
    }

    public void Clicked_ColorPrevious () {
        // Two GameLoop calls in a fixed order: the color picker is minimized first, then the
        // previous color is switched back in.
        GameLoop.persistant.minimize_color_picker();
        GameLoop.persistant.switch_to_previous_color();
    }

    public void Clicked_Save_Screenshot () {
        GameLoop.persistant.openScreenshotPanel();
    }

    public void Clicked_ResetBackground()
    {
        GameLoop.persistant.ResetBackground();
    }

    public void Clicked_background_color () {
        GameLoop.persistant.UserHit_BackgroundSolidColor();
    }

    public void Clicked_background_color_revert () {
        GameLoop.persistant.user_hit_background_color_revert_button();
    }
    public void Clicked_upgrade () {
        GameLoop.persistant.OpenPurchaseMenu();
    }

	public void Clicked_Deselect () {
		GameLoop.persistant.Deselect();
	}

    public void disable () {
        // Only the Image tint changes. The Button's color block and interactable state stay as
        // they were, so the button still reacts to presses and clicks.
        GetComponent<Image>().color = Constants.button_disabled_color;
    }


    public void ClickedButtonJointMenu()
    {
        // The joint button and the three joint toggles below each map to their own GameLoop call.
        GameLoop.persistant.user_clicked_joint_button();
    }

    public void Clicked_UnselectedJoint()
    {
        GameLoop.persistant.ToggleUnselectedJoints();
    }

    public void Clicked_MultiSelectionJoint()
    {
        GameLoop.persistant.ToggleMultiSelectionJoints();
    }
    public void Clicked_SelectedJoint()
    {
        GameLoop.persistant.ToggleSelectedJoints();
    }

    public void ClickedLinkModelToPlatform()
    {
        GameLoop.persistant.user_clicked_link_model_to_platform();
    }

    public void Clicked_btn_HideButtons()
    {
        GameLoop.persistant.HideButtons();
    }
    
    public void GridButton()
    {
        GameLoop.persistant.GridButton();
    }

    public void ScreenMoveReset()
    {
        GameLoop.persistant.ScreenMoveReset();
    }

    public void ScreenMoveOff()
    {
        GameLoop.persistant.ScreenMoveOff();
    }

    public void ScreenMoveRotate90()
    {
        GameLoop.persistant.ScreenMoveRotate90();
    }

    public void ScreenMovePickImage()
    {
        GameLoop.persistant.ScreenMovePickImage();
    }

    public void ToggleDrawEdit()
    {
        // Always passes true to UserHit_DrawEdit, whatever state the button is in.
        GameLoop.persistant.UserHit_DrawEdit(true);
    }

    /// <summary>
    /// 這部份才是實際的 Button 功能，真正的功能反而是拿到 button 當下的狀態 (被選或是沒有被選)
    /// </summary>
    public bool IsSelected()
    {
        return bSelected;
    }
    #endregion
}
