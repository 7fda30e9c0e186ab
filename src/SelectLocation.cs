/*
 * Save-location button for the screenshot menu. On click it sends its ID to the ScreenshotTaker on
 * the GameObject named SaveScreenshot, which must exist when Start runs. SetIsSelectable shows or
 * hides the button, and Selected switches its colors between active and normal.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SelectLocation : MonoBehaviour
{
    private ScreenshotTaker screenshotTaker;
    private int locationID;
    private bool isSelectable;

    // Use this for initialization
    void Start()
    {
        screenshotTaker = GameObject.Find("SaveScreenshot").GetComponent<ScreenshotTaker>();

        gameObject.GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
        gameObject.GetComponent<Button>().colors = GlobalInfo.buttonStandard;

        Button btn = gameObject.GetComponent<Button>();

        if (btn != null)
            btn.onClick.AddListener(() => user_click_button(locationID));
    }

    public void SetID(int _id)
    {
        locationID = _id;
    }

    /// <summary>
    /// Hiding scales the button to zero and sets ignoreLayout so the layout group leaves no gap;
    /// this needs a LayoutElement component on the object.
    /// </summary>
    public void SetIsSelectable(bool _selectable)
    {
        isSelectable = _selectable;
        if (!isSelectable)
        {
            gameObject.GetComponent<LayoutElement>().ignoreLayout = true;
            gameObject.transform.localScale = Vector3.zero;
        }
        else
        {
            gameObject.GetComponent<LayoutElement>().ignoreLayout = false;
            gameObject.transform.localScale = new Vector3(1, 1, 1);
        }
    }

    public bool GetIsSelectable()
    {
        return isSelectable;
    }

    void user_click_button(int id)
    {
        screenshotTaker.ButtonScreenshotSaveLocation(locationID);
    }

    /// <summary>
    /// Reached through ScreenshotTaker.SetButtonSelected; the unselected case uses the same palette
    /// pair that Start applies.
    /// </summary>
    public void Selected(bool _isSelected)
    {
        if (_isSelected)
        {
            gameObject.GetComponent<Image>().color = GlobalInfo.buttonImageColorActive;
            gameObject.GetComponent<Button>().colors = GlobalInfo.buttonActive;
        }
        else
        {
            gameObject.GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
            gameObject.GetComponent<Button>().colors = GlobalInfo.buttonStandard;
        }
    }
}
