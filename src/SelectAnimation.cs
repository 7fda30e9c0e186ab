/*
 * Wires an animation-list button. SetID stores a model index and an animation ID, Start styles the
 * button and registers a click that reports both to GameLoop, and a pointer press tells GameLoop
 * that a button was hit.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectAnimation : MonoBehaviour, IPointerDownHandler
{
    private int animationID;
    private int modelIndex;

    // Use this for initialization
    void Start()
    {
        gameObject.GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
        gameObject.GetComponent<Button>().colors = GlobalInfo.buttonStandard;

        Button btn = gameObject.GetComponent<Button>();

        // The lambda reads the fields when the click happens, so SetID may run before or after
        // Start.
        if (btn != null)
            btn.onClick.AddListener(() => HitButton(modelIndex, animationID));
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        GameLoop.persistant.Userhitabutton(true);
    }

    public void SetID(int mIndex, int id)
    {
        modelIndex = mIndex;
        animationID = id;
    }

    void HitButton(int mIndex, int id)
    {
        GameLoop.persistant.UserHit_AnimationSelection(mIndex, id);
    }
}
