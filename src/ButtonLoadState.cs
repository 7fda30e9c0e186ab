/*
 * Drives one load-state button. Start gives it the normal colors and wires its click to report the
 * stored ID to GameLoop.persistant, while Selected switches between active and normal styling.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonLoadState : MonoBehaviour
{
	int loadStateID;
	string timeStamp;

    // Start is called before the first frame update
    void Start()
    {
		GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;

        GetComponent<Button>().colors = GlobalInfo.buttonStandard;
		
		Button btn = base.gameObject.GetComponent<Button>();
		if (btn != null)
		{
		    // The lambda reads loadStateID when the click happens, not when Start runs, so SetID
		    // can be called before or after Start and the latest ID is the one reported.
		    btn.onClick.AddListener(()=>{user_click_button(loadStateID);});
		}
		
    }
	
	public void SetID(int id) {
		loadStateID = id;
	}
	public void SetTimeStamp(string sTime) {
		timeStamp = sTime;
	}

	public int GetID() {
		return loadStateID;
	}
	public string GetTimeStamp() {
		return timeStamp;
	}

	private void user_click_button (int id) {
		GameLoop.persistant.UserSelectedLoadStateButton(id);
	}
	
	public void Selected (bool isSelected) {
		
		if(isSelected) {
			GetComponent<Image>().color = GlobalInfo.buttonImageColorActive;
    		GetComponent<Button>().colors = GlobalInfo.buttonActive;
		}
		else {
			GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;
    		GetComponent<Button>().colors = GlobalInfo.buttonStandard;
		}
        
	}
}
