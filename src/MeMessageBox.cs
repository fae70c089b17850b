using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MeMessageBox : MonoBehaviour
{
	public static GameObject obj = null;
	public static MeMessageBox self = null;
	/// <summary>
	/// Static, so the queue is shared by every instance.
	/// </summary>
	private static List<string> MsgQueueList = new List<string> ();
	private bool firstTime = true;
	private bool isReady = false;
	private Image msgImage;
	private Text msgText;
	private GameObject msgboxGo;
	private Rect originRect;

	void Awake ()
	{
		obj = this.gameObject;
		self = this;
		DontDestroyOnLoad (this.gameObject);
	}

	void Start ()
	{
		API.LoadBundle ("messagebox", onLoadBundle);
	}

	/// <summary>
	/// Replaces any queued messages, so only the latest one is shown. Before the first call the
	/// bundle load decides readiness. Later calls force isReady so the new text shows at once,
	/// since the pending hide was cancelled above.
	/// </summary>
	public void MessageBox (string msg)
	{
		CancelInvoke ("onDisplayNextMsg");
		MsgQueueList.Clear ();
		MsgQueueList.Add (msg);
		if (!firstTime && msgboxGo != null)
			isReady = true;// 防止第一次执行show， 然后又调用show
		else
			firstTime = false;
	}

	private void onLoadBundle (string fname, AssetBundle bundle)
	{
		if (bundle == null) {
			return;
		}

		Object[] objs = bundle.LoadAllAssets ();
		if (objs.Length > 0) {
			GameObject go = objs [0] as GameObject;
			msgboxGo = (GameObject)Instantiate (go);
			msgboxGo.transform.SetParent (this.transform);
			msgboxGo.name = "MessageBox";
			msgboxGo.transform.localScale = Vector3.one;
			msgboxGo.transform.localPosition = Vector3.zero;
			msgboxGo.transform.localEulerAngles = Vector3.zero;
			msgImage = msgboxGo.GetComponentInChildren<Image> ();
			msgText = msgboxGo.GetComponentInChildren<Text> ();
			isReady = true;
			originRect = msgImage.rectTransform.rect;
		}
	}

	void Update ()
	{
		if (MsgQueueList.Count > 0 && isReady) {
			isReady = false;
			show (MsgQueueList [0]);
			MsgQueueList.RemoveAt (0);
			// Each message stays for 2 seconds. The box hides only if nothing new was queued in
			// the meantime.
			Invoke ("onDisplayNextMsg", 2.0f);
		}
	}

	void show (string msg)
	{
		if (msgboxGo != null) {
			msgboxGo.SetActive (true);
			if (msgText != null) {
				msgText.text = msg;
			}
		} 
	}

	private void onDisplayNextMsg ()
	{    
		if ((MsgQueueList.Count < 1) && msgboxGo != null) {
			msgboxGo.SetActive (false);
		}
		isReady = true;
	} 

}
