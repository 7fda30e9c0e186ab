/*
 * Sends the value of a touching or not-touching FPS slider to GameLoop, picking the handler from
 * the slider GameObject's name.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSSlider : MonoBehaviour {

    
    private Slider fpsslider;

    public void Start () {
        fpsslider = gameObject.GetComponent<Slider>();
        // Without a Slider, or with a name matching neither, no listener is attached.
        if (fpsslider != null) {
            if (fpsslider.name == "sli_touching_fps_slider") {
                fpsslider.onValueChanged.AddListener (delegate {
                    ChangeTouchingFPS();
                });            
            }
            if (fpsslider.name == "sli_notouching_fps_slider") {
                fpsslider.onValueChanged.AddListener (delegate {
                    ChangeNoTouchingFPS();
                });            
            }
        }
    }

    void Update () {
        
    }
    

    /// <summary>
    /// The value is read from the slider when the event fires, not taken from the event argument.
    /// </summary>
    public void ChangeTouchingFPS () {
        GameLoop.persistant.slider_change_touching_fps (fpsslider.value);
    }

    public void ChangeNoTouchingFPS () {
        GameLoop.persistant.slider_change_notouching_fps (fpsslider.value);
    }
}
