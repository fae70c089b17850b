/*
 * Draws the static log string as red full-screen text, with a "clean" button in the bottom-right
 * corner that empties it. obj gives other code this GameObject.
 */
using UnityEngine;

public class DebugTools : MonoBehaviour {

	public static string log=string.Empty;
	public static GameObject obj;
	void Awake () {
		obj =gameObject;
	}
	void OnGUI ()
	{
		GUI.skin.label.normal.textColor = Color.red;
		if (GUI.Button (new Rect (Screen.width - 45, Screen.height - 30, 40f, 24f), "clean")) {
			log = string.Empty;
		}
		GUI.Label (new Rect (5, 0, Screen.width, Screen.height), log);
	}
}
