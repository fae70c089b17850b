/*
 * Shows the four language images of the activation-success panel when the remote preference is 1,
 * and on JoystickButton0 broadcasts JoystickButton9 after a 0.1 second wait and the end of that
 * frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RemoteActiveSuccessPanel : MonoBehaviour {
    public Image Image_cn;
    public Image Image_en;
    public Image Image_vn;
    public Image Image_tn;
    // Use this for initialization
    void Start () {
	    if(PlayerPrefs.GetInt("IsYK") == 1)
        {
            Image_cn.gameObject.SetActive(true);
            Image_en.gameObject.SetActive(true);
            Image_vn.gameObject.SetActive(true);
            Image_tn.gameObject.SetActive(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            // Each press starts its own coroutine, so quick repeated presses each send a
            // broadcast.
            StartCoroutine(delayII());
        }
    }
    IEnumerator delayII()
    {
        yield return new WaitForSeconds(0.1f);

        yield return new WaitForEndOfFrame();
        Messenger.Broadcast("JoystickButton9");
    }
}
