/*
 * Fills the banner label with a fixed newsletter promotion message when the component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class FakeBanner : MonoBehaviour {

    public Text lbl_FakeBanner;


    // Use this for initialization
    void Start() {

        lbl_FakeBanner.text = "Be sure to sign up for the Posewell Studio " +
        "Newsletter to be notified of new or updated apps, and promotions!";
    }
}
