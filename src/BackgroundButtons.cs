/*
 * Hooks a click handler onto a button whose name contains btn_background_select, passing
 * background_type and background_index to select_background.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class BackgroundButtons : MonoBehaviour {

    public int background_type;
    public int background_index;

    void Start () {
        Button button = gameObject.GetComponent<Button>();

        if ( button.name.Contains( "btn_background_select" ) == true )
        {
            // The lambda reads both fields at click time, so values changed after Start still
            // reach select_background.
            button.onClick.AddListener(() => select_background( background_type, background_index ));
        }

    }
    
    public void select_background( int type, int index )
    {
    }
}
