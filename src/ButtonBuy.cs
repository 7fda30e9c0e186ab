/*
 * Sets up the tint colours of a Button on the same GameObject. Start builds one ColorBlock from
 * the NORMAL_ colours and applies it, and ButtonInteractable reapplies that block while switching
 * whether the button takes clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBuy:MonoBehaviour
{
    Color NORMAL_normalColor = new Color(1f,1f,1f,1f);
    Color NORMAL_highlightedColor = new Color(1f,1f,1f,1f);
    Color NORMAL_pressedColor = new Color(0.75f,0.75f,0.75f,1f);
    Color NORMAL_disabledColor = new Color (0.5f,0.5f,0.5f,1f);

    ColorBlock normalColors = new ColorBlock();
    Button _button;
    Image image;

    void Start(){
        normalColors = new ColorBlock ();

        image = gameObject.GetComponent<Image>();
        // The white base colour lets the tints show unchanged; for example, pressed 0.75 grey
        // gives 75% brightness.
        image.color = new Color (1f, 1f, 1f, 1f);

        _button = gameObject.GetComponent<Button> ();

        normalColors.normalColor = NORMAL_normalColor;
        normalColors.highlightedColor = NORMAL_highlightedColor;
        normalColors.pressedColor = NORMAL_pressedColor;
        normalColors.disabledColor = NORMAL_disabledColor;
        normalColors.colorMultiplier = 1f;
        normalColors.fadeDuration = 0.1f;

        // Assigning copies the ColorBlock struct into the button, so later edits to normalColors
        // only show once it is assigned again, as ButtonInteractable does.
        button ().colors = normalColors;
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
