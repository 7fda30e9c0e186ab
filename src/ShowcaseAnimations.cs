/*
 * Holds Inspector references for the animation showcase menu. InitializeMenu sets the panel and
 * every referenced button, loop image and label to unit scale. Every field must be assigned, since
 * an unassigned one throws partway through and leaves the later elements at their old scale.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowcaseAnimations : MonoBehaviour
{
    public Button btn_ShowcaseAnimations_Back;

    public Button btn_ShowcaseAnimations_ViewSkins;
    public Text lbl_ShowcaseAnimations_ViewSkins;

    public Button btn_ShowcaseAnimations_Previous;
    public Button btn_ShowcaseAnimations_Next;
    public Button btn_ShowcaseAnimations_LoopOnOff;
    public Image img_ShowcaseAnimations_LoopOn;
    public Image img_ShowcaseAnimations_LoopOff;
    public Text lbl_ShowcaseAnimations_Title;
    public Text lbl_ShowcaseAnimations_Description;

    public void InitializeMenu()
    {
        gameObject.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_ShowcaseAnimations_Back.transform.localScale = new Vector3(1f, 1f, 1f);

        btn_ShowcaseAnimations_ViewSkins.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ShowcaseAnimations_Previous.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ShowcaseAnimations_Next.transform.localScale = new Vector3(1f, 1f, 1f);
        btn_ShowcaseAnimations_LoopOnOff.transform.localScale = new Vector3(1f, 1f, 1f);
        
        // Both loop indicators are set to scale 1 here; nothing in this method chooses between
        // them.
        img_ShowcaseAnimations_LoopOn.transform.localScale = new Vector3(1f, 1f, 1f);
        img_ShowcaseAnimations_LoopOff.transform.localScale = new Vector3(1f, 1f, 1f);

        lbl_ShowcaseAnimations_Title.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ShowcaseAnimations_Description.transform.localScale = new Vector3(1f, 1f, 1f);
        lbl_ShowcaseAnimations_ViewSkins.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
