/*
 * Skin-choice button. SetID stores a type and an ID, a press logs and flags the hit to GameLoop,
 * and a click passes both values to GameLoop.UserClickedSkinButton with true.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectSkin : MonoBehaviour, IPointerDownHandler
{
    private int skinID;
    private int skinType;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
        gameObject.GetComponent<Button>().colors = GlobalInfo.buttonStandard;

        Button btn = gameObject.GetComponent<Button>();
        // The lambda reads the fields when clicked, so SetID may follow Start.
        if(btn != null)
            btn.onClick.AddListener(() => user_click_button(skinType, skinID));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log(gameObject.name + " Was Clicked.");
        GameLoop.persistant.Userhitabutton(true);
    }

    public void SetID(int skin123, int id)
    {
        skinType = skin123;
        skinID = id;
    }

    void user_click_button(int skin123, int id)
    {
        GameLoop.persistant.UserClickedSkinButton(skin123, id, true);
    }
}
