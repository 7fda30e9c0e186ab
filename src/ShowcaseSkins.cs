/*
 * Holds Inspector references for the skin showcase menu. InitializeMenu sets the panel, the back
 * and view-animations buttons and the three labels to unit scale, and any unassigned field stops
 * it with an exception.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowcaseSkins : MonoBehaviour
{
    public Button btn_ShowcaseSkins_Back;

    public Button btn_ShowcaseSkins_ViewAnimations;
    public Text lbl_ShowcaseSkins_ViewAnimations;

    public Text lbl_ShowcaseSkins_Title;
    public Text lbl_ShowcaseSkins_Description;

    public void InitializeMenu()
    {
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_ShowcaseSkins_Back.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_ShowcaseSkins_ViewAnimations.transform.localScale = new Vector3(1f, 1f, 1f);

        lbl_ShowcaseSkins_Title.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ShowcaseSkins_ViewAnimations.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ShowcaseSkins_Description.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
