/*
 * Left and right arrows toggle a focus between two entries shown by their ImageBg backgrounds;
 * JoystickButton0 selects the input field at 0 or broadcasts "DaTitext" at 1, and does nothing
 * while Index is still -1.
 */
using UnityEngine;
using UnityEngine.UI;
public class RemoteRestTime : MonoBehaviour {
	public	InputField thisInput_text; 
	public	Image[] ImageBg;
	public GameObject RemoteControl;
	private int Index=-1;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.JoystickButton0)){
			if (Index==0) {
				thisInput_text.Select ();
			}
			if (Index==1) {
				Messenger.Broadcast ("DaTitext");
			}
		}else if(Input.GetKeyDown(KeyCode.LeftArrow)){
			for (int i = 0; i < ImageBg.Length; i++) {
				ImageBg [i].gameObject.SetActive (false);
			}
			// Index wraps within 0..1: left from -1 or 0 goes to 1, and right from 1 goes to 0.
			if (Index > 0) {
				Index--;
			} else {
				Index = 1;
			}
			ImageBg [Index].gameObject.SetActive (true);

		}else if(Input.GetKeyDown(KeyCode.RightArrow)){
			for (int i = 0; i < ImageBg.Length; i++) {
				ImageBg [i].gameObject.SetActive (false);
			}
			if (Index < ImageBg.Length&&Index<1) {
				Index++;
			} else {
				Index = 0;
			}
			ImageBg [Index].gameObject.SetActive (true);

		}
	}
}
