/*
 * Copies the finished screen frame into a new texture and shows it on this object's renderer,
 * flagging GameLoop during capture and notifying it afterwards.
 */
using UnityEngine;
using System.Collections;


public class DrawSceneScreenshot : MonoBehaviour {
    private Texture2D tex2D;

    public void TakeScreenshotForDrawScene () {
        StartCoroutine (CaptureScreen ());
    }

    public IEnumerator CaptureScreen () {
        GameLoop.taking_a_screenshot = true;

        // ReadPixels needs the frame fully rendered, so capture waits for end of frame.
        yield return new WaitForEndOfFrame ();
        tex2D = new Texture2D (Screen.width, Screen.height, TextureFormat.RGB24, false);
        tex2D.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0, false);
        tex2D.Apply ();
        GetComponent<Renderer>().material.mainTexture = tex2D;

        Debug.Log("shot");
        GameLoop.persistant.screenshot_captured_reactivate_buttons();
    }
}
