/*
 * Styles a purchase-option Button with two tint sets built in Start: a NORMAL_ set at 0.75 grey
 * and a full-white SELECTED_ set, both pressing to 0.5 grey. SelectButton swaps which set the
 * button uses, and ButtonInteractable reapplies the normal set while toggling clicks. Start
 * applies the normal set first and then checks the GameObject's name. It hides the
 * second-mannequin button and calls SelectButton(true) for the first-mannequin and full-version
 * buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonPurchaseOptions:MonoBehaviour
{
    Color NORMAL_normalColor = new Color(0.75f,0.75f,0.75f,1f);
    Color NORMAL_highlightedColor = new Color(0.75f,0.75f,0.75f,1f);
    Color NORMAL_pressedColor = new Color(0.5f,0.5f,0.5f,1f);
    Color NORMAL_disabledColor = new Color (0.75f,0.75f,0.75f,1f);

    Color SELECTED_normalColor = new Color (1f,1f,1f,1f);
    Color SELECTED_highlightedColor = new Color (1f,1f,1f,1f);
    Color SELECTED_pressedColor = new Color (0.5f,0.5f,0.5f,1f);
    Color SELECTED_disabledColor = new Color (0.75f,0.75f,0.75f,1f);

    ColorBlock selectedColors = new ColorBlock();
    ColorBlock normalColors = new ColorBlock();

    Button _button;
    Image image;

    void Start(){
        normalColors = new ColorBlock ();
        selectedColors = new ColorBlock ();

        image = gameObject.GetComponent<Image>();
        image.color = new Color (1f, 1f, 1f, 1f);
        // Caching the Button here spares button() a lookup; button() still fetches it when a
        // public method runs before Start.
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
        if (button().name == "btn_PackageMenu_SelectSecondMannequin")
        {
            gameObject.SetActive(false);
        }

        if (button().name == "btn_PackageMenu_SelectFirstMannequin")
        {
            SelectButton(true);
        }

        // These checks run after the normal set is applied, so a SelectButton call here replaces
        // that set on the matching button.
        if (button().name == "btn_PurchaseMenu_FullVersion")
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
            button ().colors = normalColors;
        }
        else
        {
            button ().colors = selectedColors;
        }
    }

    /// <summary>
    /// Both branches apply the normal set; with interactable false, the button shows that set's
    /// disabledColor of 0.75 grey.
    /// </summary>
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
