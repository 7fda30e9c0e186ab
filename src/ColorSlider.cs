/*
 * Forwards hue, saturation and value slider changes to GameLoop, choosing which of three handlers
 * to attach from the slider GameObject's name. Each handler reads the slider's current value,
 * passes it to the matching GameLoop setter, then requests game state 26.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSlider : MonoBehaviour {

    /// <summary>
    /// Cached by SetColorSlider, so SetSliderValue also works when called before Start.
    /// </summary>
    private Slider colorslider;

    public void Start () {
        SetColorSlider();
        // Without a Slider on this GameObject, or with a name matching none of the six below, no
        // listener is attached.
        if (colorslider != null) {
            if (colorslider.name == "sli_hue_slider") {
                colorslider.onValueChanged.AddListener(delegate {
                    ChangeHue();
                });            
            }
            if (colorslider.name == "sli_saturation_slider") {
                colorslider.onValueChanged.AddListener(delegate {
                    ChangeSaturation();
                });            
            }
            if (colorslider.name == "sli_value_slider") {
                colorslider.onValueChanged.AddListener(delegate {
                    ChangeValue();
                });            
            }

            // Background sliders share the same handlers as the model sliders, so GameLoop
            // receives identical calls from both sets.
            if (colorslider.name == "sli_background_hue_slider") {
                colorslider.onValueChanged.AddListener(delegate {
                    ChangeHue();
                });            
            }
            if (colorslider.name == "sli_background_saturation_slider") {
                colorslider.onValueChanged.AddListener(delegate {
                    ChangeSaturation();
                });            
            }
            if (colorslider.name == "sli_background_value_slider") {
                colorslider.onValueChanged.AddListener(delegate {
                    ChangeValue();
                });            
            }
        }
    }

    public void SetSliderValue (float sliderValue) {
        SetColorSlider();
        // Assigning value raises onValueChanged when it changes, so once Start has attached a
        // listener this also calls into GameLoop.
        colorslider.value = sliderValue;
    }

    private void SetColorSlider () {
        if (colorslider == null) {
            colorslider = gameObject.GetComponent<Slider>();
        }
    }


    public void ChangeHue () {
        GameLoop.persistant.sliderChangeHue (colorslider.value);
        GameLoop.persistant.ChangeCurrentGameState (26);
    }
    public void ChangeSaturation () {
        GameLoop.persistant.sliderChangeSaturation (colorslider.value);
        GameLoop.persistant.ChangeCurrentGameState (26);
    }
    public void ChangeValue () {
        GameLoop.persistant.sliderChangeValue (colorslider.value);
        GameLoop.persistant.ChangeCurrentGameState (26);
    }
}
