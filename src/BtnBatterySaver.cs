/*
 * Gives the battery-saver OK and Back buttons the same click action, which leaves the
 * battery-saver options through GameLoop. Buttons with any other name get no listener.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BtnBatterySaver : MonoBehaviour{

    void Start()
    {
        gameObject.GetComponent<Image>().color = Constants.button_normal_color;

        Button button = gameObject.GetComponent<Button>();

        // This null check lets the script sit on objects that have no Button.
        if (button != null)
        {
            if( button.name == "btn_BatterySaver_OK" )
            {
                button.onClick.AddListener(() => ClickedOk());
            }

            if (button.name == "btn_BatterySaver_Back")
            {
                button.onClick.AddListener(() => ClickedOk());
            }
        }
    }

    void ClickedOk()
    {
        GameLoop.persistant.user_clicked_exit_battery_saver_options();
    }
}
