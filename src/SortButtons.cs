/*
 * Binds one sort button to a MenuPackage: SetTag labels it, and each click marks only this button
 * as selected, then sorts by its tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class SortButtons : MonoBehaviour
{
    private MenuPackage packageMenu;
    private string buttonTag = "";
    private ButtonSelectable selection;

    public void SetTag(MenuPackage _mp, string _name, string _tag) {
        packageMenu = _mp;
        buttonTag = _tag;
        gameObject.transform.GetChild(0).GetComponent<Text>().text = _name;
        selection = gameObject.GetComponent<ButtonSelectable>();

        // Each SetTag call adds another listener; the lambda reads buttonTag at click time, so it
        // uses the latest tag.
        gameObject.GetComponent<Button>().onClick.AddListener(() => { Sort(buttonTag); });
    }

    private void Sort(string _sortby) {
        packageMenu.DeselectAllSortButtons();
        selection.SelectButton(true);

        packageMenu.SortMannequins(_sortby);
    }
}
