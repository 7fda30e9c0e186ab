/*
 * Routes presses on an adjustable-feature button to GameLoop. Pointer down records
 * AdjustableFeatureID as the feature being adjusted and switches to game state 29. The click that
 * follows on release switches to game state 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class BtnAdjFeaturesController : MonoBehaviour, IPointerDownHandler {
    public int AdjustableFeatureID;

    // Use this for initialization
    void Start () {
        gameObject.GetComponent<Image>().color = Constants.button_normal_color;

        Button button = gameObject.GetComponent<Button>();

        if ( button != null )
        {
            button.onClick.AddListener(() => ClickButton( AdjustableFeatureID ) );
        }
    }

    public void OnPointerDown( PointerEventData eventData )
    {
        GameLoop.persistant.Userhitabutton( true );

        GameLoop.persistant.currently_adjusting_feature = AdjustableFeatureID;
        GameLoop.persistant.ChangeCurrentGameState( 29 );
    }

    /// <summary>
    /// Lets other code set the feature ID at runtime; OnPointerDown reads the field at press time.
    /// </summary>
    public void SetID(int _id)
    {
        AdjustableFeatureID = _id;
    }

    void ClickButton( int id )
    {
        GameLoop.persistant.ChangeCurrentGameState( 0 );

    }
}
