/*
 * Gives a Button semi-transparent white tints in two sets built in Start. In the NORMAL_ set,
 * alpha rises from 0.25 disabled to 0.75 pressed, and the SELECTED_ set holds 0.75 for every
 * active state. SelectButton(true) applies the selected set and false returns to the normal set.
 * ButtonInteractable reapplies the normal set while toggling clicks, which also drops any selected
 * look. By name, Start hides the second-mannequin button and marks the first-mannequin button as
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSelectable:MonoBehaviour{

    Color NORMAL_normalColor = new Color(1f,1f,1f,0.5f);
    Color NORMAL_highlightedColor = new Color(1f,1f,1f,0.6f);
    Color NORMAL_pressedColor = new Color(1f,1f,1f,0.75f);
    Color NORMAL_disabledColor = new Color (1f,1f,1f,0.25f);

    Color SELECTED_normalColor = new Color (1f,1f,1f,0.75f);
    Color SELECTED_highlightedColor = new Color (1f,1f,1f,0.75f);
    Color SELECTED_pressedColor = new Color (1f,1f,1f,0.75f);
    Color SELECTED_disabledColor = new Color (1f,1f,1f,0.25f);

    ColorBlock selectedColors = new ColorBlock();
    ColorBlock normalColors = new ColorBlock();

    Button _button;
    Image image;

    void Start(){
        normalColors = new ColorBlock ();
        selectedColors = new ColorBlock ();

        image = gameObject.GetComponent<Image>();
        // The image stays opaque white; with colorMultiplier at 1 the alpha comes from the tint,
        // so the normal state renders at 0.5 alpha.
        image.color = new Color (1f, 1f, 1f, 1f);
        _button = gameObject.GetComponent<Button> ();

        normalColors.normalColor = NORMAL_normalColor;
        normalColors.highlightedColor = NORMAL_highlightedColor;
        normalColors.pressedColor = NORMAL_pressedColor;
        normalColors.disabledColor = NORMAL_disabledColor;
        normalColors.colorMultiplier = 1f;
        normalColors.fadeDuration = 0.1f;

        selectedColors.normalColor = SELECTED_normalColor;
        selectedColors.highlightedColor = SELECTED_highlightedColor;
        selectedColors.pressedColor = SELECTED_pressedColor;
        selectedColors.disabledColor = SELECTED_disabledColor;
        selectedColors.colorMultiplier = 1f;
        selectedColors.fadeDuration = 0.1f;

        button ().colors = normalColors;
        // Deactivating in Start leaves the button hidden until other code enables it; the colours
        // are set above first, so it reappears with the normal set.
        if (button().name == "btn_PackageMenu_SelectSecondMannequin")
        {
            gameObject.SetActive(false);
        }

        if (button().name == "btn_PackageMenu_SelectFirstMannequin")
        {
            SelectButton(true);
        }
    }

    Button button()
    {
        if(_button == null)
        {
            _button = gameObject.GetComponent<Button>();
        }
        return _button;
    }

    public void SelectButton(bool _selectIt)
    {
        if (_selectIt)
        {
            button ().colors = selectedColors;
        }
        else
        {
            button ().colors = normalColors;
        }
    }

    public void ButtonInteractable(bool _isInteractable)
    {
        if (_isInteractable)
        {
            button ().colors = normalColors;
            button ().interactable = _isInteractable;
        }
        else
        {
            button ().colors = normalColors;
            button ().interactable = _isInteractable;
        }
    }
}
