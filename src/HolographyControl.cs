/*
 * Switches the view between the main camera and a holography camera rig and back. Entering,
 * through OnClick_holographySwitch, hides the main camera and the listed UI, shows the rig and the
 * view-mode button, sets the shared API flags and scale limit, notifies viewerGO and places the
 * rig cameras. The return button and the "Closeholography_CamGO" message run the same exit steps.
 * Update places the rig again whenever API.currentAnimalHeightKey changes. Start must run first,
 * because it loads the three lookup tables that every placement reads.
 */
using Holoville.HOTween;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class HolographyControl : MonoBehaviour
{
    #region Field
    public Language_Close language;
    public GameObject CnName;
    public GameObject DeName;
    public GameObject holography_CamGO;
    public GameObject holography_UIBtnGO;
    public GameObject viewMode_UIBtnGO;
    public GameObject holography_Return_UIBtnGO;
    public GameObject mainCam;
    public Button holography_Return_Btn;
    public Transform[] holography_CamTFArray;
    public GameObject[] hideUIGOArray;
    public Sprite[] holographyUI;
    public GameObject viewerGO;
    public RectTransform camera_Btn;
    public RectTransform left_Btn;
    public RectTransform right_Btn;

    private Dictionary<string, float> cameraHeightDic;
    private Dictionary<string, float> cameraLeftHeightDic;
    private Dictionary<string, float> cameraEulerXDic;
    string currentCameraHeightKey = string.Empty;
    /// <summary>
    /// Static, so it is shared by all instances; set true on entering and false by any exit path,
    /// even when the rig was not active.
    /// </summary>
    public static bool HolographyControlBL=false;
    #endregion
    #region UnityMessage
    void Start()
    {
        Messenger.AddListener("Closeholography_CamGO", Closeholography_CamGO);
     
        //监听全息镜观察
        EventListener.Get(this.viewMode_UIBtnGO).onClick = OnClick_holographyViewMode;
        EventListener.Get(this.holography_Return_UIBtnGO).onClick = OnClick_holographyReturn;

        cameraHeightDic = API.getCamHeightDic();
        cameraLeftHeightDic = API.getLeftCamHeightDic();
        cameraEulerXDic = API.getAnimalCamEulerXDic();
    }

    private void Closeholography_CamGO()
    {
        HolographyControlBL = false;

        Messenger.Broadcast("holography_Info_Close");
        // Exit work runs only while the rig is active, so a repeated close only resets the flag
        // and broadcasts again.
        if (holography_CamGO.activeInHierarchy)
        {
            // Index 1 is the view-mode-off icon, matching the reset of API.holographyViewMode in
            // OnExit_holographyMode.
            viewMode_UIBtnGO.GetComponent<Image>().sprite = holographyUI[1];
            OnExit_holographyMode();
            holography_Return_Btn.enabled = true;
            API.holographyMode = false;
            API.scaleMax = 1.6f;
            viewerGO.SendMessage("OnHolographyModeExist", SendMessageOptions.DontRequireReceiver);
        }
    }

    #endregion

    #region Control
    public void OnClick_holographySwitch()
    {
        Messenger.Broadcast("holography_Info_Open");
        HolographyControlBL = true;

        mainCam.SetActive(false);
        holography_UIBtnGO.SetActive(false);
        holography_CamGO.SetActive(true);
        viewMode_UIBtnGO.SetActive(true);
        // Only the Button component is disabled; its GameObject stays active, and every exit path
        // enables it again.
        holography_Return_Btn.enabled = false;
        API.holographyMode = true;
        // Raised from 1.6 while in holography; every exit path sets it back to 1.6.
        API.scaleMax = 2.2f;
        viewerGO.SendMessage("OnHolographyModeEnter", SendMessageOptions.DontRequireReceiver);

        foreach (GameObject go in hideUIGOArray)
        {
            
            go.SetActive(false);
        }

		foreach(Transform t in holography_CamTFArray)
		{
			// Cameras named "up" or "down" take their height from cameraHeightDic, every other one
			// from cameraLeftHeightDic; all take their X rotation from cameraEulerXDic and keep
			// their X/Z position and Y/Z rotation. The key must exist in all three tables.
			float height = t.name== "up"||t.name== "down"? cameraHeightDic[API.currentAnimalHeightKey]:cameraLeftHeightDic[API.currentAnimalHeightKey];
			t.position = new  Vector3(t.position.x,height , t.position.z);
			t.eulerAngles = new  Vector3(cameraEulerXDic[API.currentAnimalHeightKey],t.eulerAngles.y , t.eulerAngles.z);
		}
        Debug.Log("开" + Language.language);
    }

    private void OnClick_holographyViewMode(GameObject go)
    {
        // Each click flips the mode; turning it on stamps the start time and shows icon 0, turning
        // it off shows icon 1.
        API.holographyViewMode = !API.holographyViewMode;
        if (API.holographyViewMode)
        {
            viewMode_UIBtnGO.GetComponent<Image>().sprite = holographyUI[0];
            API.holographyViewModeStartTime = Time.time;
        }
        else
        {
            viewMode_UIBtnGO.GetComponent<Image>().sprite = holographyUI[1];
        }
    }

    public void OnClick_holographyReturn(GameObject go)
    {
        HolographyControlBL = false;
        Messenger.Broadcast("holography_Info_Close");
        if (holography_CamGO.activeInHierarchy)
        {
            viewMode_UIBtnGO.GetComponent<Image>().sprite = holographyUI[1];
            OnExit_holographyMode();
            holography_Return_Btn.enabled = true;
            API.holographyMode = false;
            API.scaleMax = 1.6f;
            viewerGO.SendMessage("OnHolographyModeExist", SendMessageOptions.DontRequireReceiver);
        }
        Debug.Log("关" + Language.language);
    }

    void OnExit_holographyMode()
    {
        mainCam.SetActive(true);
        holography_UIBtnGO.SetActive(true);
        viewMode_UIBtnGO.SetActive(false);
        holography_CamGO.SetActive(false);
        API.holographyViewMode = false;
        // Always shows DeName and hides CnName on exit, whatever the current language.
        CnName.SetActive(false);
        DeName.SetActive(true);
        Debug.Log("关" + Language.language);
        // Reactivates every listed object, including any that was inactive before entering.
        foreach (GameObject go in hideUIGOArray)
        {
            go.SetActive(true);
        }

    }

    void Update()
    {
        // currentCameraHeightKey starts empty, so the first frame with a non-empty key also places
        // the rig, even outside holography.
        if (currentCameraHeightKey != API.currentAnimalHeightKey)
        {
            currentCameraHeightKey = API.currentAnimalHeightKey;
            foreach (Transform t in holography_CamTFArray)
            {
                float height = t.name== "up"||t.name== "down"? cameraHeightDic[currentCameraHeightKey]: cameraLeftHeightDic[currentCameraHeightKey];
                t.position = new Vector3(t.position.x, height, t.position.z);
                t.eulerAngles = new Vector3(cameraEulerXDic[currentCameraHeightKey],t.eulerAngles.y , t.eulerAngles.z);
            }
        }
    }
    #endregion
}
