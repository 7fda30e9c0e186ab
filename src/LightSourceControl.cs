/*
 * Orbits a light around a model origin and keeps it aimed at that model, with a camera-facing
 * sprite and a UI button reflecting its color and intensity. set_origin must run first, since it
 * assigns the origin, the Light and the sprite that the other methods use.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightSourceControl : MonoBehaviour
{

    private GameObject model_origin;
    private Light lightness;
    private Color light_color;

    public bool loaded_model = false;
    public GameObject obj_light_direction;
    public GameObject button_sprite;
    private SpriteRenderer obj_light_size;

    private Color color_temp;


    void Start () {
        
    }

    void Update () {
                
    }

    public void set_origin(GameObject origin) {
        model_origin = origin;
        lightness = GetComponent<Light>();

        light_color = lightness.color;

        obj_light_size = obj_light_direction.GetComponent<SpriteRenderer>();

        face_camera();
        show(false);
    }


    public void change_light_rotation(float x, float y, bool initial) {
        // Both rotations pivot on the model origin: x yaws about camera up, y pitches about the
        // light's own right axis.
        transform.RotateAround(model_origin.transform.position, Camera.main.transform.up, -x);
        transform.RotateAround(model_origin.transform.position, transform.right, -y);

        face_camera();
    }

    public void update_color(Color c) {
        light_color = c;
        lightness.color = c;
        face_camera();
        set_button_color();
    }

    public Color get_color() {
        // Returns the cached color, which matches the Light only when it was changed through
        // update_color or set_origin.
        return light_color;
    }

    public void set_button_color() {
        if (lightness.intensity == 0) {
            color_temp = new Color (0.5f, 0.5f, 0.5f, 0.5f);
        } else {
            color_temp = lightness.color;
            // Alpha runs from 0.7 at intensity 0 to 1.0 at 8; zero intensity uses half-transparent
            // grey instead.
            color_temp.a = 0.7f + ((float)lightness.intensity/8) * 0.3f;
        }

        button_sprite.GetComponent<Image>().color = color_temp;
        button_sprite.transform.localScale = new Vector3(0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f, 0.7f + (lightness.intensity/8) * 0.3f);
    }

    public void light_intensity(float x) {
        // Twenty drag units change intensity by one; x = -40 adds 2.
        lightness.intensity += -x/20;
        face_camera();
        set_button_color();
    }

    public void face_camera() {
        transform.LookAt(model_origin.transform.position);
        obj_light_direction.transform.LookAt(Camera.main.transform.position);
        obj_light_size.transform.localScale = new Vector3(0.2f + (lightness.intensity/32), 0.2f + (lightness.intensity/32), 0.2f + (lightness.intensity/32));
        if (lightness.intensity == 0) {
            // An unlit light shows a black indicator.
            obj_light_size.color = new Color (0f, 0f, 0f, 1f);
        } else {
            obj_light_size.color = light_color;
        }
    }

    public void show(bool s) {
        obj_light_size.enabled = s;
    }
}
