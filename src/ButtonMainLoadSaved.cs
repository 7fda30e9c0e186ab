/*
 * Drives one saved-game button in the load menu. Its click goes to a MenuLoadSaved instance handed
 * in through SetReference, not to GameLoop, and Start and Selected handle the normal and active
 * styling.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonMainLoadSaved : MonoBehaviour
{
	int loadStateID;
	string timeStamp;
	MenuLoadSaved loadSaved;

    // Start is called before the first frame update
    void Start()
    {
		GetComponent<Image>().color = GlobalInfo.buttonImageColorNormal;

        GetComponent<Button>().colors = GlobalInfo.buttonStandard;
		
		Button btn = base.gameObject.GetComponent<Button>();
		if (btn != null)
		{
		    // Both the ID and the target menu are read when the click happens, so SetID and
		    // SetReference may run after Start.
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

	/// <summary>
	/// SetReference has to run before the first click, because user_click_button uses loadSaved
	/// without checking it for null.
	/// </summary>
	public void SetReference (MenuLoadSaved _ls) {
		loadSaved = _ls;
	}
	
	private void user_click_button (int id) {
		loadSaved.UserSelectedLoadStateButton(id);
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
