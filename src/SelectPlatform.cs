/*
 * Platform-choice button. It stores a type, an ID and a name ID, flags button presses to GameLoop,
 * and on click calls GameLoop.SetPlatform with those values and true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectPlatform : MonoBehaviour, IPointerDownHandler
{
    private int platformID;
    private int platformType;
    private int platformNameID;

    // Use this for initialization
    void Start()
    {
        // Only the image color is set here, and it comes from Constants rather than GlobalInfo;
        // the Button's color block is left as it was.
        gameObject.GetComponent<Image>().color = Constants.button_normal_color;

        Button btn = gameObject.GetComponent<Button>();

        if (btn != null)
            btn.onClick.AddListener(() => user_click_button(platformType, platformID, platformNameID));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        GameLoop.persistant.Userhitabutton(true);
    }

    public void SetTypeIDName(int _type, int _id, int _name)
    {
        platformType = _type;
        platformID = _id;
        platformNameID = _name;
    }

    void user_click_button(int _type, int _id, int _name)
    {
        GameLoop.persistant.SetPlatform(_type, _id, _name, true);
    }
}
