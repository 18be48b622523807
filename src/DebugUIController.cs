/*
 * Shows or hides the debug panel, starting from the saved gyroDebug preference; GyroLog's console
 * echo follows the same flag.
 */
using Gamelogic.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class DebugUIController : Singleton<DebugUIController> {
	CanvasGroup myCG;
	GyroLog gyroLog;

	void Awake(){
		myCG = GetComponent<CanvasGroup> ();
		gyroLog = GetComponentInChildren<GyroLog> ();
		ToggleMenu (PlayerPrefsX.GetBool ("gyroDebug", false));
	}

	public void ToggleMenu(bool isEnabled){
		myCG.blocksRaycasts = isEnabled;
		myCG.interactable = isEnabled;
		gyroLog.logExternal = isEnabled;
		// True gives alpha 1, false gives 0.
		myCG.alpha = System.Convert.ToInt32 (isEnabled);
	}

}
