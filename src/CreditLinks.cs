/*
 * Click handlers that open external pages in the browser through Application.OpenURL. Two of them
 * read their address from GlobalInfo, and the rest pass fixed store addresses.
 */
using UnityEngine;

public class CreditLinks : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// Each handler is public and takes no parameters, so it can be bound to a Button's OnClick in
    /// the inspector.
    /// </summary>
    public void credit_creator_website() {
		Application.OpenURL(GlobalInfo.appCreatorWebsite);
    }


	/// <summary>
	/// Despite its name, this opens the newsletter address held in GlobalInfo.
	/// </summary>
	public void credit_website_contact () {
		Application.OpenURL(GlobalInfo.appNewsletter);
    }

    public void credit_unity () {
        Application.OpenURL("https://store.unity.com/?aid=AFFILIATE_ID");
    }

    public void credit_water_effects () {
        Application.OpenURL("https://assetstore.unity.com/packages/vfx/shaders/water-utils-83674?aid=AFFILIATE_ID");
    }

    public void credit_transparency_capture() {
        Application.OpenURL("https://www.assetstore.unity3d.com/#!/content/509?aid=AFFILIATE_ID");
    }

    public void credit_renderator_free() {
        Application.OpenURL("https://www.assetstore.unity3d.com/#!/content/54870?aid=AFFILIATE_ID");
    }

    public void credit_capture_and_save() {
        Application.OpenURL("https://assetstore.unity.com/packages/tools/integration/capture-and-save-pro-70134?aid=AFFILIATE_ID");
    }

}
