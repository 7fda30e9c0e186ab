/*
 * Point light gizmo moved by touch drags in world space and kept facing the camera, with its Light
 * color and intensity mirrored onto a sphere, a sprite, three bars and a UI button. Horizontal
 * drags slide along the camera's right and forward axes, vertical drags along world up;
 * update_light_color is the shared refresh used by set_color, light_intensity and
 * UpdateButtonState.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightPointControl : MonoBehaviour
{

    public Light lightness;
    private Color light_color;
    private Color lightOff = new Color (0.5f, 0.5f, 0.5f, 0.5f);
    public MeshRenderer light_sphere;
    public SpriteRenderer light_sprite;
    public MeshRenderer lightBar0, lightBar1, lightBar2;
    public Image button_sprite;


    Vector3 purpleAxis;
    Vector3 previousPurpleAxis;

    Vector3 tempAxis;
    bool updownswitch;


    public void UpdateButtonState () {
        light_color = lightness.color;
        update_light_color ();
        show (false);
    }

    public void LightAdjustPosition(float _xChange, float _yChange, bool _initialPress){
        // The gizmo copies the camera rotation so it faces the viewer, while lightBar0 gets a
        // fixed world rotation so it does not tilt with the camera.
        transform.rotation = Camera.main.transform.rotation;
        lightBar0.transform.rotation = Quaternion.Euler(Vector3.up);
        // 200 drag units equal one world unit; _xChange = -100 moves half a unit along camera
        // right.
        transform.Translate(Camera.main.transform.right * (-_xChange/200), Space.World);
        transform.Translate(Camera.main.transform.forward * (-_yChange/200), Space.World);
    }

    public void LightAdjustVerticalPosition(float _yChange, bool _initialPress){
        transform.rotation = Camera.main.transform.rotation;
        lightBar0.transform.rotation = Quaternion.Euler(Vector3.up);
        // Vertical moves ignore camera orientation and go straight along world up.
        transform.Translate(Vector3.up * (-_yChange/200), Space.World);
    }


    public void set_color(Color c) {
        light_color = c;
        lightness.color = c;
        update_light_color();
    }

    public Color get_color() {
        return lightness.color;
    }

    public void update_light_color() {
        
        // Sphere scale: intensity 0 gives 0.15, and 4.6 gives 0.25.
        light_sphere.transform.localScale = new Vector3(0.15f + (lightness.intensity/46), 0.15f + (lightness.intensity/46), 0.15f + (lightness.intensity/46));

        light_color = lightness.color;
        // Sprite alpha runs from 0.3 at intensity 0 to 1.0 at 8, while the bars keep the Light's
        // own opaque color.
        light_color.a = 0.3f + (lightness.intensity/8) * 0.7f;
        light_sprite.color = light_color;

        light_sphere.material.color = light_color;

        lightBar0.enabled = true;
        lightBar1.enabled = true;
        lightBar2.enabled = true;

        lightBar0.material.color = lightness.color;
        lightBar1.material.color = lightness.color;
        lightBar2.material.color = lightness.color;
        
        // At exactly zero the sprite and sphere colors set above are overridden with the grey off
        // color.
        if (lightness.intensity == 0) {
            button_sprite.color = Color.grey;
            light_sprite.color = lightOff;
            light_sphere.material.color = lightOff;
            lightness.enabled = false;
        } else {
            button_sprite.color = lightness.color;
            lightness.enabled = true;
        }
        
        button_sprite.transform.localScale = new Vector3(0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f);
    }

    public void light_intensity(float _xChange) {
        // Negated drag: _xChange = -200 adds 1.0 intensity, the same rate as LightControl.
        lightness.intensity += -_xChange * .005f;

        if (lightness.intensity == 0) {
            lightness.enabled = false;
        } else {
            lightness.enabled = true;
        }
        update_light_color();

        if(Tutorial.tutorial_is_on && Tutorial.tutorial_state == Tutorial.TutorialState_light_brightness) {
            Tutorial.tutorial_float_progress += Mathf.Abs(_xChange);
        }
    }

    public void UpdateButtonColor() {
        if (lightness.intensity == 0) {
            button_sprite.color = Color.grey;
            lightness.enabled = false;
        } else {
            button_sprite.color = lightness.color;
            lightness.enabled = true;
        }
        
        button_sprite.transform.localScale = new Vector3(0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f);
    }

    /// <summary>
    /// Realigns to the camera even when hiding, so the gizmo faces the viewer when shown again.
    /// </summary>
    public void show(bool s) {
        transform.rotation = Camera.main.transform.rotation;
        lightBar0.transform.rotation = Quaternion.Euler(Vector3.up);

        light_sphere.enabled = s;
        light_sprite.enabled = s;

        lightBar0.enabled = s;
        lightBar1.enabled = s;
        lightBar2.enabled = s;
    }
}
