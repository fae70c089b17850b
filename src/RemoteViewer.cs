/*
 * Handles remote-control input for the viewer. Left and right arrows move an active highlight
 * across the RemoteImageCount entries, skipping entry 5 while EN_Introduction_ui is hidden. While
 * IsYKRot is set, all four arrows are forwarded as "model" messages instead. Up and down scroll
 * the introduction panel when entry 5 is active, and otherwise broadcast "OnLastBut" or
 * "OnNextBut". JoystickButton0 acts on the highlighted index after a short delay.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class RemoteViewer : MonoBehaviour {
	public Image[] RemoteImageCount;
	public GameObject EN_Introduction_ui;
	private int Index=-1,Index_2;
	public GameObject model;
	public Image HolographyImage;
	public Image RotationImage;
	public GameObject ActiveSuccessPanel;
	public GameObject ActivationPanel;
	public Sprite[]RemoteImage;
	public GameObject RotationObj;
	private bool  ScenCont=true;
	// Use this for initialization
	void Start () {
		// Subscribing CloseRot lets other code end rotation mode and reset its sprite.
		Messenger.AddListener ("CloseRot", CloseRot); 
		IsYKRot = false;
		// Without IsYK, slot 0 is set to HolographyImage and nothing is highlighted; with IsYK,
		// slot 0 becomes RotationImage, is shown, and Index starts at 0.
		if (PlayerPrefs.GetInt ("IsYK") != 1) {
			RemoteImageCount [0] = HolographyImage;
		} else {
			Index = 0;
			RemoteImageCount [Index] = RotationImage;
			RemoteImageCount [Index].gameObject.SetActive (true);
			RemoteImageCount [Index].gameObject.SetActive (true);
			RemoteImageCount [Index].gameObject.SetActive (true);
			RemoteImageCount [Index].gameObject.SetActive (true);
		}
	}
	void OnEnable(){
		// Broadcasts "FestYK" every time the component is enabled while IsYK is 1.
		if (PlayerPrefs.GetInt ("IsYK") == 1) {
			Messenger.Broadcast ("FestYK");
		}
	}
	void CloseRot(){
		RotationObj.GetComponent<Image> ().sprite=RemoteImage [0];
		IsYKRot = false;
	}
	/// <summary>
	/// This is static, so Start clears it when the scene is loaded again; CloseRot clears it with
	/// the sprite.
	/// </summary>
	public static bool IsYKRot=false;
	/// <summary>
	/// Toggles rotation mode, showing RemoteImage[1] while it is on and RemoteImage[0] while it is
	/// off.
	/// </summary>
	void OnIsYKRot(){
		if (IsYKRot==false) {
			RotationObj.GetComponent<Image> ().sprite=RemoteImage [1];
			IsYKRot = true;
		} else {
			RotationObj.GetComponent<Image> ().sprite=RemoteImage [0];
			IsYKRot = false;
		}
	}
	// Update is called once per frame
	void Update () {
		
		if(Input.GetKeyDown(KeyCode.JoystickButton0)){
			StartCoroutine (delayII ());
		}
		if (Input.GetKeyDown (KeyCode.Menu)) {
			Messenger.Broadcast ("ARTouchAudioObj");

		}
		if(Input.GetKeyDown(KeyCode.UpArrow)){
			if (IsYKRot == true) {
				Messenger.Broadcast<string> ("model", "UpArrow");
			} else {
				// Entry 5 being active means the highlight is on the introduction entry, so up and
				// down move EN_Introduction_ui to local Y -350 or 350 over 0.1 seconds.
				if (RemoteImageCount [5].gameObject.activeInHierarchy == true) {
					LeanTween.moveLocalY (EN_Introduction_ui, -350, 0.1f); 
				} else {
					if (ScenCont == true) {
						Messenger.Broadcast ("OnLastBut");
					}
				}
			}
		}else if(Input.GetKeyDown(KeyCode.DownArrow)){
			if (IsYKRot == true) {
				Messenger.Broadcast<string> ("model", "DownArrow");
			} else {
				if (RemoteImageCount [5].gameObject.activeInHierarchy == true) {
					LeanTween.moveLocalY (EN_Introduction_ui, 350, 0.1f); 
				} else {
					if (ScenCont == true) {
						Messenger.Broadcast ("OnNextBut");
					}
				}
			}
		}else if(Input.GetKeyDown(KeyCode.LeftArrow)){
			if (IsYKRot == true) {
				Messenger.Broadcast<string> ("model", "LeftArrow");
			} else {
				// Index_2 is the last index reached by stepping right: 6 with the introduction
				// visible, 5 with it hidden.
				if(EN_Introduction_ui.activeInHierarchy==true){
					Index_2 = 6;
				}else{
					Index_2 = 5;
				}
				for (int i = 0; i < RemoteImageCount.Length; i++) {
					RemoteImageCount [i].gameObject.SetActive (false);
				}
				// Stepping left from 6 with the introduction hidden lands on 5 and skips to 4.
				// Wrapping from 0 or -1 gives 6 in both cases, because Index_2+1 is 6 when Index_2
				// is 5.
				if (Index > 0) {
					Index--;
					if (Index == 5 && EN_Introduction_ui.activeInHierarchy == false) {
						Index--;
					}
				} else if(EN_Introduction_ui.activeInHierarchy==true){
					Index = Index_2;
				}else{
					Index=Index_2+1;
				}
				RemoteImageCount [Index].gameObject.SetActive (true);
			}

		}else if(Input.GetKeyDown(KeyCode.RightArrow)){
			if (IsYKRot) {
				Messenger.Broadcast<string> ("model", "RightArrow");
			} else {
				if(EN_Introduction_ui.activeInHierarchy==true){
					Index_2 = 6;
				}else{
					Index_2 = 5;
				}
				for (int i = 0; i < RemoteImageCount.Length; i++) {
					RemoteImageCount [i].gameObject.SetActive (false);
				}
				// With the introduction hidden, 4 goes to 5 and skips to 6, and 6 wraps to 0; with
				// it visible, Index climbs to 6 and then wraps to 0.
				if (Index < RemoteImageCount.Length && Index < Index_2 ) {
					Index++;
					if (Index == 5 && EN_Introduction_ui.activeInHierarchy == false) {
						Index ++;
					}
				} else {
					Index = 0;
				}
				RemoteImageCount [Index].gameObject.SetActive (true);
			}
		}
	}
	IEnumerator delayII(){
		// Index and the panel state are read after the 0.1-second wait and the end of that frame,
		// so changes made during the wait take effect.
		yield return new WaitForSeconds (0.1f);
		yield return new WaitForEndOfFrame ();
		// With ActiveSuccessPanel shown, the confirm reloads: API.loadName is set to "viewer" and
		// the "loading" scene is opened, whatever Index is.
		if (ActiveSuccessPanel.activeInHierarchy == true) {
			API.loadName = "viewer";
			Application.LoadLevel ("loading");
		
		} else {
			// Index 0 toggles rotation mode after broadcasting "restRotPoins", and index 1 hands
			// off by broadcasting and then disabling this object; index 5 and -1 do nothing.
			if (Index == 0) {
				Messenger.Broadcast ("restRotPoins");			
				OnIsYKRot ();
			} else if (Index == 1) {
				Messenger.Broadcast<int> ("JoystickButton2", Index);
				this.gameObject.SetActive (false);
			} else if (Index == 2) {
				Messenger.Broadcast ("JoystickButton3");
			} else if (Index == 3) {
				Messenger.Broadcast ("JoystickButton4");
			} else if (Index == 4) {
				Messenger.Broadcast ("TakeScreenShot");
			} else if (Index == 6) {
				Messenger.Broadcast ("Return_Home");
			}
		}
	}
}
