/*
 * Gives a Button two tint sets that Start fills in, one from the NORMAL_ colours and one from the
 * SELECTED_ colours. Start applies the normal set, and ButtonInteractable reapplies it while
 * toggling clicks. Start then checks the GameObject's name: the second-mannequin button hides
 * itself, and the first-mannequin button calls SelectButton(true).
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonDownload:MonoBehaviour
{
    Color NORMAL_normalColor = new Color(1f,1f,1f,1f);
    Color NORMAL_highlightedColor = new Color(1f,1f,1f,1f);
    Color NORMAL_pressedColor = new Color(0.75f,0.75f,0.75f,1f);
    Color NORMAL_disabledColor = new Color (0.75f,0.75f,0.75f,1f);

    Color SELECTED_normalColor = new Color (0.75f,0.75f,0.75f,1f);
    Color SELECTED_highlightedColor = new Color (0.75f,0.75f,0.75f,1f);
    Color SELECTED_pressedColor = new Color (0.75f,0.75f,0.75f,1f);
    Color SELECTED_disabledColor = new Color (0.75f,0.75f,0.75f,1f);

    ColorBlock selectedColors = new ColorBlock();
    ColorBlock normalColors = new ColorBlock();

    Button _button;
    Image image;

    void Start(){
        // A fresh ColorBlock has every field at zero, so each colour, the multiplier and the fade
        // are set below; a colorMultiplier left at 0 would scale every tint to zero.
        normalColors = new ColorBlock ();
        selectedColors = new ColorBlock ();

        image = gameObject.GetComponent<Image>();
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
        // button().name is the GameObject's name, so this match depends on the name given in the
        // scene. Deactivating here keeps the object hidden until something enables it again.
        if (button().name == "btn_PackageMenu_SelectSecondMannequin")
        {
            gameObject.SetActive(false);
        }

        if (button().name == "btn_PackageMenu_SelectFirstMannequin")
        {
            SelectButton(true);
        }
    }

    /// <summary>
    /// Fetches the Button lazily, so a public call made before Start still finds it.
    /// </summary>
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
