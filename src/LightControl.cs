/*
 * Drives a light gizmo: rotates it in place from touch drags and mirrors the Light's color and
 * intensity onto sprites, a cylinder and a UI button. Vertical drags tilt around a "purple" axis
 * built from the light's forward and the camera's up; horizontal drags turn around camera up.
 * update_light_color is the shared refresh that set_color, light_intensity and UpdateButtonState
 * call, and tutorial progress grows with drag amounts.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightControl : MonoBehaviour
{

    public Light lightness;
    private Color light_color;
    private Color lightOff = new Color (0.5f, 0.5f, 0.5f, 0.5f);
    private Color ray_color;
    public SpriteRenderer light_sprite, light_rays_1, light_rays_2, light_rays_3;
    public MeshRenderer light_cylinder;
    public SpriteRenderer light_back;
    public Image button_sprite;
    Vector3 purpleAxis;
    Vector3 previousPurpleAxis;

    Vector3 tempAxis;
    bool updownswitch;

    public void SetStartPosition () {
        // Places the light at the first model's origin, index 0, whichever mannequin is selected.
        transform.position = GameLoop.persistant.modelData [0].modelOrigin.transform.position;
    }

    public void UpdateButtonState () {
        light_color = lightness.color;
        update_light_color ();

        // Hides the gizmo after refreshing colors; show(false) also moves a point light onto the
        // selected model.
        show (false);




    }
    public void LightRotateAround(float xx, float yy, bool initially_pressed){

        //first setting purple vector
        purpleAxis = Vector3.Cross (transform.forward, Camera.main.transform.up).normalized;

        
        //getting the always on axis if init touch is directly in line with longautide lines on sphere(init)
        tempAxis = new Vector3(0, 0, 0);
        // When the light's forward is parallel to camera up the cross product is zero and
        // normalizing keeps it zero, so the light's right axis is used instead.
        if(tempAxis == Vector3.Cross (transform.forward, Camera.main.transform.up).normalized){
            purpleAxis = transform.right;
        }else{
            purpleAxis = Vector3.Cross (transform.forward, Camera.main.transform.up).normalized;
        }
        
        // On the first touch the tilt direction is fixed by whether the vector from camera to
        // light points more than 90 degrees away from world forward.
        if(initially_pressed){
            previousPurpleAxis = purpleAxis;
            Vector3 cameraFoward_ = transform.position - Camera.main.transform.position;
            
            updownswitch = false;
            if(Vector3.Angle(Vector3.forward, cameraFoward_) > 90){
                updownswitch = true;
            }
        }
        
        //this sets up/downswitch, switches when purple vector is flipped (between 90 angles)
        if(Vector3.Angle(previousPurpleAxis, purpleAxis) > 90){
            // The tilt sign is reversed whenever the purple axis swings more than 90 degrees
            // between calls, as when the light passes the camera's up direction.
            updownswitch = !updownswitch;
        }

        //debugging//
        Debug.DrawLine(Vector3.zero, purpleAxis, new Color(1f, 0f, 1f, 1f));
        Debug.DrawLine(transform.position, transform.position + purpleAxis, new Color(1f, 0f, 1f, 1f));

        if(updownswitch){
            // Each drag unit turns 0.3 degrees; yy = 10 tilts 3 degrees.
            transform.RotateAround(transform.position, purpleAxis, yy * 0.3f);
        }else{
            transform.RotateAround(transform.position, purpleAxis, -yy * 0.3f);
        }
        

        previousPurpleAxis = purpleAxis;
        

        transform.RotateAround(transform.position, Camera.main.transform.up, xx * 0.3f);    
        purpleAxis = Quaternion.AngleAxis(xx * 0.3f, Camera.main.transform.up) * purpleAxis;




        if(Tutorial.tutorial_is_on && Tutorial.tutorial_state == Tutorial.TutorialState_light_rotate) {
            Tutorial.tutorial_float_progress += Mathf.Abs(xx);
            Tutorial.tutorial_float_progress += Mathf.Abs(-yy);
        }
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
        
        // Sprite grows with intensity: 0 gives 0.2, and 8 gives 0.2 + 0.25 = 0.45.
        light_sprite.transform.localScale = new Vector3(0.2f + (lightness.intensity/32), 0.2f + (lightness.intensity/32), 0.2f + (lightness.intensity/32));

        light_color = lightness.color;
        light_sprite.color = light_color;

        light_cylinder.material.color = light_color;

        light_rays_1.enabled = true;
        light_rays_2.enabled = true;
        light_rays_3.enabled = true;
        light_back.enabled = true;
        
        // Alpha rises from 0.7 at intensity 0 to 1.0 at 8; the rays below use this translucent
        // copy while the sprite and cylinder already got the opaque color.
        light_color.a = 0.7f + (lightness.intensity/8) * 0.3f;
        ray_color.a = 0.3f + (lightness.intensity/8) * 0.7f;
        
        // Exact zero is required; any small positive leftover keeps the light enabled and colored.
        if (lightness.intensity == 0) {
            ray_color = lightOff;
            button_sprite.color = Color.grey;

            light_rays_1.color = lightOff;
            light_rays_2.color = lightOff;
            light_rays_3.color = lightOff;

            lightness.enabled = false;
        } else {
            ray_color = lightness.color;
            button_sprite.color = lightness.color;

            light_rays_1.color = light_color;
            light_rays_2.color = light_color;
            light_rays_3.color = light_color;

            lightness.enabled = true;
        }
        
        // Button scale runs from 0.7 at intensity 0 to 1.0 at 8, and keeps growing past 8.
        button_sprite.transform.localScale = new Vector3(0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f);
    }


    public void light_intensity(float _xChange) {
        // Negated drag: _xChange = -200 adds 1.0 intensity.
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

    public void show(bool s) {

        // Only point lights follow the selected mannequin; other light types keep their position.
        if (lightness.type == LightType.Point) {
            transform.position = GameLoop.persistant.modelData [GameLoop.persistant.selectedMannequin].modelOrigin.transform.position;
        }

        light_sprite.enabled = s;
        light_cylinder.enabled = s;
        light_rays_1.enabled = s;
        light_rays_2.enabled = s;
        light_rays_3.enabled = s;
        light_back.enabled = s;
    }
}
