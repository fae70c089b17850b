/*
 * Switches the Vuforia camera between front and back and reposes the object tagged ParentOfLostGO
 * to suit each one, tracking the choice in the string currentCamera. Joystick button 5 and
 * changeBFCamera toggle the camera through DelayChangeCamera. That coroutine destroys API.obj3d,
 * sets the pose, stops and deinitialises the device, pauses, reinitialises it in the new
 * direction, and a second later sets continuous autofocus. OpenCamera and OpenFrontCamera
 * reinitialise without the pause and set focus through SetFocusMode.
 */
using UnityEngine;
using System.Collections;
using Vuforia;

public class BFCamera : MonoBehaviour {
	public string currentCamera = "back";//默认打开后置摄像头
	/// <summary>
	/// Only the first instance to run Start sets this.
	/// </summary>
	public static BFCamera instanse;
	public GameObject parentOflostGo;
	void Start () {
		if (instanse == null) {
			instanse = this;
		}
		parentOflostGo = GameObject.FindWithTag ("ParentOfLostGO");
		Messenger.AddListener ("JoystickButton5",JoystickButton5);
	}
	void JoystickButton5(){
		changeBFCamera ();
	}
	void OnDestroy(){
		Messenger.RemoveListener ("JoystickButton5",JoystickButton5);
	}
	public void changeBFCamera(){

		// currentCamera is flipped before the coroutine starts because DelayChangeCamera reads it
		// to pick the pose. Any value other than "back" flips to back.
		if (currentCamera == "back") {
			currentCamera = "front";
			StartCoroutine (DelayChangeCamera(CameraDevice.CameraDirection.CAMERA_FRONT));
		}else{
			currentCamera = "back";
			StartCoroutine (DelayChangeCamera(CameraDevice.CameraDirection.CAMERA_BACK));
		}

	}

	IEnumerator DelayChangeCamera(CameraDevice.CameraDirection dir){
		if (API.obj3d != null) {
			DestroyImmediate(API.obj3d);
		}
		// The front pose depends on the platform, and on other platforms it is left unchanged. The
		// back pose equals the Android front pose.
		if (currentCamera == "front") {
			if (Application.platform == RuntimePlatform.Android) {
				API.Log ("Application.platform  is Android");
				API.Log ("CameraDevice.CameraDirection  is change");
				parentOflostGo.transform.localPosition = new Vector3 (0f, 0f, 0f);
				parentOflostGo.transform.localEulerAngles = new Vector3 (45f, 0f, 0f);
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				API.Log ("Application.platform  is IPhonePlayer");
				API.Log ("CameraDevice.CameraDirection  is change");
				parentOflostGo.transform.localPosition = new Vector3 (-80.0f, -1600f, -1570f);
				parentOflostGo.transform.localEulerAngles = new Vector3 (300f, 345f, 25f);
			}
		} else if (currentCamera == "back") {
			parentOflostGo.transform.localPosition = new Vector3 (0f, 0f, 0f);
			parentOflostGo.transform.localEulerAngles = new Vector3 (45f, 0f, 0f);
		}
		// Teardown comes before Init in the new direction, with half a second plus one end of
		// frame between them.
		CameraDevice.Instance.Stop();
		CameraDevice.Instance.Deinit();
		yield return new WaitForSeconds (0.5f);
		yield return new WaitForEndOfFrame ();
		CameraDevice.Instance.Init (dir);
		CameraDevice.Instance.Start();
		yield return new WaitForSeconds (1);
		CameraDevice.Instance.SetFocusMode (CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
	}
	/// <summary>
	/// Acts only from the back camera. Unlike changeBFCamera, it does no pose change.
	/// </summary>
	public void OpenFrontCamera(){
		// Called while already on front, it does nothing.
		if(currentCamera=="back"){
			currentCamera = "front";
			CameraDevice.Instance.Stop();
			CameraDevice.Instance.Deinit();
			CameraDevice.Instance.Init(CameraDevice.CameraDirection.CAMERA_FRONT);
			CameraDevice.Instance.Start();
			StartCoroutine (SetFocusMode ());
		}
	}
	/// <summary>
	/// A name other than "front" or "back" leaves the pose unchanged but is still stored, and it
	/// starts the back camera, because only "front" maps to CAMERA_FRONT.
	/// </summary>
	public void OpenCamera(string cameraName){
		if (cameraName == "front") {
			if (Application.platform == RuntimePlatform.Android) {
				API.Log ("Application.platform  is Android");
				API.Log ("CameraDevice.CameraDirection  is change");
				parentOflostGo.transform.localPosition = new Vector3 (0f, 0f, 0f);
				parentOflostGo.transform.localEulerAngles = new Vector3 (45f, 0f, 0f);
			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				API.Log ("Application.platform  is IPhonePlayer");
				API.Log ("CameraDevice.CameraDirection  is change");
				parentOflostGo.transform.localPosition = new Vector3 (-80.0f, -1600f, -1570f);
				parentOflostGo.transform.localEulerAngles = new Vector3 (300f, 345f, 25f);
			}
		} else if (cameraName == "back") {
			parentOflostGo.transform.localPosition = new Vector3 (0f, 0f, 0f);
			parentOflostGo.transform.localEulerAngles = new Vector3 (45f, 0f, 0f);
		}


		currentCamera = cameraName;
		CameraDevice.Instance.Stop();
		CameraDevice.Instance.Deinit();
		CameraDevice.Instance.Init(cameraName == "front"?CameraDevice.CameraDirection.CAMERA_FRONT:CameraDevice.CameraDirection.CAMERA_BACK);
		CameraDevice.Instance.Start();
		StartCoroutine (SetFocusMode ());
	}
	/// <summary>
	/// Focus is set one second after the device restarts.
	/// </summary>
	IEnumerator SetFocusMode(){
		yield return new WaitForSeconds (1);
		CameraDevice.Instance.SetFocusMode (CameraDevice.FocusMode.FOCUS_MODE_CONTINUOUSAUTO);
	}
}
