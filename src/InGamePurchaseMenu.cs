/*
 * Acts as the UI end of an in-game purchase menu. InitializeMenu resets the scale of the panel and
 * of each assigned button and label to one. The public Button_ methods hand each action to the
 * shared GameLoop.persistant instance. The three option handlers first store a product number in
 * productIAPChoice and then call ChangePurchaseOptionTo, so the value is in place when that call
 * runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGamePurchaseMenu : MonoBehaviour
{
	//Purchase Menu Buttons.
	public Text lbl_PurchaseMenu_ProductTitle;
	public Text lbl_PurchaseMenu_ProductDescription;
	public Button btn_PurchaseMenu_ViewSkins;
	public Button btn_PurchaseMenu_ViewAnimations;
	public Button btn_PurchaseMenu_Buy;
	public Button btn_PurchaseMenu_Restore;
	public Button btn_PurchaseMenu_Back;
	public Text lbl_PurchaseMenu_ViewSkins;
	public Text lbl_PurchaseMenu_ViewAnimations;
	public Text lbl_PurchaseMenu_Buy;
	public Text lbl_PurchaseMenu_Restore;
	public Text lbl_PurchaseMenu_Back;

	//Purchase Options
	[Header ("Purchase Options")]
	public Button btn_PurchaseMenu_MannequinFull;
	public Button btn_PurchaseMenu_Subscription;
	public Button btn_PurchaseMenu_FullVersion;
	public Text lbl_PurchaseMenu_MannequinFull;
	public Text lbl_PurchaseMenu_Subscription;
	public Text lbl_PurchaseMenu_FullVersion;

	/// <summary>
	/// Each referenced field must be assigned in the Inspector before this runs; an unassigned one
	/// stops the method at that line and leaves the later scales unchanged.
	/// </summary>
	public void InitializeMenu()
	{
		// Each scale is reset on its own because a child's localScale is separate from the
		// panel's; setting only the panel would leave a child at another scale.
		gameObject.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_ProductTitle.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_ProductDescription.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_ViewSkins.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_ViewSkins.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_ViewAnimations.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_ViewAnimations.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_Buy.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_Buy.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_Restore.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_Restore.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_Back.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_Back.transform.localScale = new Vector3 (1f, 1f, 1f);

		btn_PurchaseMenu_MannequinFull.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_MannequinFull.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_Subscription.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_Subscription.transform.localScale = new Vector3 (1f, 1f, 1f);
		btn_PurchaseMenu_FullVersion.transform.localScale = new Vector3 (1f, 1f, 1f);
		lbl_PurchaseMenu_FullVersion.transform.localScale = new Vector3 (1f, 1f, 1f);
	}


	public void Button_PurchaseMenu_MannequinFull()
	{
		// productIAPChoice is set before ChangePurchaseOptionTo, so the call runs with this
		// option's value, here 2.
		GameLoop.persistant.productIAPChoice = 2;
		GameLoop.persistant.ChangePurchaseOptionTo();
	}

	public void Button_PurchaseMenu_Subscription()
	{
		GameLoop.persistant.productIAPChoice = 3;
		GameLoop.persistant.ChangePurchaseOptionTo();
	}
	
	public void Button_PurchaseMenu_FullVersion()
	{
		GameLoop.persistant.productIAPChoice = 7;
		GameLoop.persistant.ChangePurchaseOptionTo();
	}



	//Purchase Menu Buttons.
	public void Button_PurchaseMenu_ViewSkins()
	{
		GameLoop.persistant.OpenShowcaseSkins();
	}
	
	public void Button_PurchaseMenu_ViewAnimations()
	{
		GameLoop.persistant.OpenShowcaseAnimations();
	}
	
	/// <summary>
	/// Buy and Restore only forward to GameLoop.persistant; this component keeps no purchase state
	/// of its own.
	/// </summary>
	public void Button_PurchaseMenu_Buy()
	{
		GameLoop.persistant.UserHit_PurchaseMenu_Buy();
	}

	/// <summary>
	/// The success OK handler and the Back handler both go through GameLoop.persistant.BackButton.
	/// </summary>
	public void Button_PurchaseSuccess_OK()
	{
		GameLoop.persistant.BackButton();
	}

	public void Button_PurchaseMenu_Restore()
	{
		GameLoop.persistant.UserHit_PurchaseMenu_Restore();
	}
	
	public void Button_PurchaseMenu_Back()
	{
		GameLoop.persistant.BackButton();
	}
}
