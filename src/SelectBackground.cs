/*
 * Background-choice button. SetTypeIDName stores a type, an ID and a name ID. A press logs the
 * object name and tells GameLoop a button was hit, and a click forwards the three values to
 * GameLoop.SelectBackground with true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectBackground : MonoBehaviour, IPointerDownHandler
{
    private int backgroundID;
    private int backgroundType;
    private int backgroundName;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
        gameObject.GetComponent<Button>().colors = GlobalInfo.buttonStandard;

        Button btn = gameObject.GetComponent<Button>();

        // The lambda reads the fields at click time, so SetTypeIDName can still be called after
        // Start.
        if (btn != null)
            btn.onClick.AddListener(() => user_click_button(backgroundType, backgroundID, backgroundName));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log(gameObject.name + " Was Clicked.");
        GameLoop.persistant.Userhitabutton(true);
    }

    public void SetTypeIDName(int type_color_image_colorsky_skybox, int buttonID, int nameID)
    {
        backgroundType = type_color_image_colorsky_skybox;
        backgroundID = buttonID;
        backgroundName = nameID;
    }

    void user_click_button(int skin123, int id, int _name)
    {
        Debug.Log("Type: " + skin123 + ", ID: " + id + "Name " + _name);
        GameLoop.persistant.SelectBackground(skin123, id, _name, true);
    }
}
