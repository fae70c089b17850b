/*
 * Drives a remote-control activation screen with two options, each drawn by one image in each of
 * the four language arrays, all sharing the selection Index. Left and Right move the selection,
 * and JoystickButton0 confirms it through the delayII coroutine, which broadcasts a different
 * message for each option. While this object is enabled the RemoteControl object is hidden, and it
 * is shown again on disable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class RemoteActive : MonoBehaviour {
    public Image[] Image_cn;
    public Image[] Image_en;
    public Image[] Image_vn;
    public Image[] Image_th;
    /// <summary>
    /// Selected option: -1 means none, otherwise 0 or 1, and it indexes all four image arrays at
    /// once.
    /// </summary>
    int Index = -1;
    public GameObject RemoteControl;
	// Use this for initialization
	void Start () {
        // With the remote preference set to 1, option 1 starts preselected, so a confirm press
        // works without moving first.
        if (PlayerPrefs.GetInt("IsYK") == 1)
        {
                
            Index = 1;
            
            Image_cn[Index].gameObject.SetActive(true);
            Image_en[Index].gameObject.SetActive(true);
            Image_vn[Index].gameObject.SetActive(true);
            Image_th[Index].gameObject.SetActive(true);

        }
	}
    void OnEnable()
    {
        if (RemoteControl != null)
        {
            RemoteControl.SetActive(false);
        }
        if (PlayerPrefs.GetInt("IsYK") == 1)
        {
            Messenger.Broadcast("FestYK");
        }
     
    }
    private void OnDisable()
    {
        if (RemoteControl != null )
        {
            RemoteControl.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            API.Log(Index + ">>>>>>>>>>>激活");
            StartCoroutine(delayII());
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            
            // Clears the highlight for every option; the loop is bounded by Image_cn.Length, so
            // the other three arrays must be at least as long.
            for (int i = 0; i < Image_cn.Length; i++)
            {
                Image_cn[i].gameObject.SetActive(false);
                Image_en[i].gameObject.SetActive(false);
                Image_vn[i].gameObject.SetActive(false);
                Image_th[i].gameObject.SetActive(false);
            }
            
            // Two-option wrap: 1 goes to 0, and 0 or the unselected -1 both go to 1.
            if (Index > 0)
            {
                Index = Index - 1;
            }
            else
            {
                Index = 1;
            }
            API.Log(Index);
            Image_cn[Index].gameObject.SetActive(true);
            Image_en[Index].gameObject.SetActive(true);
            Image_vn[Index].gameObject.SetActive(true);
            Image_th[Index].gameObject.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            for (int i = 0; i < Image_cn.Length; i++)
            {
                Image_cn[i].gameObject.SetActive(false);
                Image_en[i].gameObject.SetActive(false);
                Image_vn[i].gameObject.SetActive(false);
                Image_th[i].gameObject.SetActive(false);
            }
            // Right wraps the other way: -1 goes to 0, 0 goes to 1, and 1 goes back to 0.
            if (Index < Image_cn.Length && Index < 1)
            {
                Index = Index + 1;
            }
            else
            {
                Index = 0;
            }
            API.Log(Index);
            Image_cn[Index].gameObject.SetActive(true);
            Image_en[Index].gameObject.SetActive(true);
            Image_vn[Index].gameObject.SetActive(true);
            Image_th[Index].gameObject.SetActive(true);
        }
    }

    IEnumerator delayII()
    {
        // Confirmation runs a tenth of a second plus one frame after the press; if Index is still
        // -1, neither message is sent.
        yield return new WaitForSeconds(0.1f);
        yield return new WaitForEndOfFrame();
        // Exceptions thrown during the broadcast are logged instead of leaving the coroutine
        // unhandled.
        try
        {
            if (Index == 0)
            {
                API.Log(Index + ">>>>>>>>>>>激活>>>>>>>>0");
                Messenger.Broadcast("JoystickButton10");
            }
                else if(Index == 1)
                {
                    API.Log(Index + ">>>>>>>>>>>激活>>>>>>>>1");
                    Messenger.Broadcast("JoystickButton13");
                }
        }
        catch (Exception e)
        {
            API.Log(e.ToString());
        }
     
    }
}
