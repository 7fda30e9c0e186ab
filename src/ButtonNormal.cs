/*
 * Restyles a Button on Start with a white base image and tints that differ only in alpha, from
 * 0.25 disabled to 0.75 pressed, with a 0.1 second fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonNormal:MonoBehaviour{
    
    ColorBlock menuButton;
    Image image;
    void Start(){
        image = gameObject.GetComponent<Image>();
        menuButton = new ColorBlock();

        image.color = new Color (1f, 1f, 1f, 1f);

        menuButton.normalColor = new Color(1f,1f,1f,0.5f);
        menuButton.highlightedColor = new Color(1f,1f,1f,0.6f);
        menuButton.pressedColor = new Color(1f,1f,1f,0.75f);
        menuButton.disabledColor = new Color(1f,1f,1f,0.25f);
        menuButton.colorMultiplier = 1f;
        menuButton.fadeDuration = 0.1f;

        // Assigning copies the struct into the Button.
        gameObject.GetComponent<Button>().colors = menuButton;
    }
}
