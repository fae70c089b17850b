/*
 * Puts Vuforia in continuous autofocus one second after start. It sets it again on each new first
 * touch that does not begin over UI.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class CameraMode : MonoBehaviour {

	public  static  bool  m_bIsFocus = false;

	IEnumerator Start () {
		m_bIsFocus = false;
		yield return new WaitForSeconds (1);
		CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO );
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount>0){
			if (Input.GetTouch (0).phase == TouchPhase.Began)
			{
				// Touches that begin on UI elements don't trigger a refocus.
				if (API.IsPointerOverUIObject () == true) {
					return;
				}
				CameraDevice.Instance.SetFocusMode(CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
			}
		}
	}
}
