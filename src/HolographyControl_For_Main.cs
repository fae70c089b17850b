/*
 * Main-scene variant of the holography switch that also swaps the BFCamera view and clears spawned
 * models. Start wires the enter and return buttons and loads the three placement tables, so it
 * must run before either button is used. Entering records bfCamera.currentCamera, switches "back"
 * to the front camera, hides UI except objects named "logo", places the rig cameras and clears
 * models. Exiting, through the return button, _holographyReturn or the "Closeholography_CamGO"
 * message, restores the UI, reopens the recorded camera and clears models again. Update places the
 * rig again whenever API.currentAnimalHeightKey changes.
 */
using Holoville.HOTween;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using HuntingTask;

public class HolographyControl_For_Main : MonoBehaviour
{
    #region Field
    public GameObject holography_CamGO;
    public GameObject holography_UIBtnGO;
    public GameObject holography_Return_UIBtnGO;
    public Button holography_Return_Btn;
    public Transform[] holography_CamTFArray;
    public GameObject[] hideUIGOArray;
    public BFCamera bfCamera;
    
    public Transform ModelsParent;

    private Dictionary<string, float> cameraHeightDic;
    private Dictionary<string, float> cameraLeftHeightDic;
    private Dictionary<string, float> cameraEulerXDic;
    string currentCameraHeightKey = string.Empty;
    /// <summary>
    /// Camera that was active before entering; set on each entry and reopened by
    /// OnExit_holographyMode.
    /// </summary>
    private string preCameraName = string.Empty;
    #endregion

    #region UnityMessage
    void Start()
    {
        Messenger.AddListener("Closeholography_CamGO", Closeholography_CamGO);
        EventListener.Get(this.holography_UIBtnGO).onClick = OnClick_holographySwitch;
        EventListener.Get(this.holography_Return_UIBtnGO).onClick = OnClick_holographyReturn;
        cameraHeightDic = API.getCamHeightDic();
        cameraLeftHeightDic = API.getLeftCamHeightDic();
        cameraEulerXDic = API.getAnimalCamEulerXDic();
    }

    private void Closeholography_CamGO()
    {
        Messenger.Broadcast("OpenYuYan");
        // Exit runs only while the rig is active; the "OpenYuYan" broadcast goes out either way.
        if (holography_CamGO.activeInHierarchy )
        {
            OnExit_holographyMode();
            holography_Return_Btn.enabled = true;
            API.holographyMode = false;
            API.scaleMax = 1.6f;
        }
    }

    #endregion

    #region Control
    /// <summary>
    /// Enters like OnClick_holographySwitch but ignores arg1, leaves API.hunting and "CloseCJ"
    /// alone, and hides every listed object including "logo", which OnExit_holographyMode does not
    /// show again.
    /// </summary>
    private void JoystickButton1(int arg1)
    {
        Messenger.Broadcast("CloseYuYan");
        holography_UIBtnGO.SetActive(false);
        holography_CamGO.SetActive(true);
        holography_Return_Btn.enabled = false;
        Debug.Log("<<<<<<<<<<3333333333>>>>>>>>>");
        API.holographyMode = true;
        API.scaleMax = 2.2f;

        foreach (GameObject go in hideUIGOArray)
        {
            go.SetActive(false);
        }

        //现在全景相机处于正后，而镜子需要向前，所以此时先将相机调整到正前方
        preCameraName = bfCamera.currentCamera;
        if (preCameraName == "back")
        {
            bfCamera.OpenFrontCamera();
        }
        foreach (Transform t in holography_CamTFArray)
        {
            float height = t.name == "up" || t.name == "down" ? cameraHeightDic[API.currentAnimalHeightKey] : cameraLeftHeightDic[API.currentAnimalHeightKey];
            t.position = new Vector3(t.position.x, height, t.position.z);
            t.eulerAngles = new Vector3(cameraEulerXDic[API.currentAnimalHeightKey], t.eulerAngles.y, t.eulerAngles.z);
        }
        ClearHolographyModels();
    }

    private void OnClick_holographySwitch(GameObject go)
    {
        // Turns hunting off before entering; no return path shown here turns it back on.
        API.hunting = false;
        Messenger.Broadcast("CloseYuYan");
        Debug.Log("<<<<<<<<<<4444444>>>>>>>>>");
        Messenger.Broadcast("CloseCJ");

        holography_UIBtnGO.SetActive(false);
        holography_CamGO.SetActive(true);

        holography_Return_Btn.enabled = false;
        API.holographyMode = true;
        API.scaleMax = 2.2f;

        foreach (GameObject go2 in hideUIGOArray)
        {
            // Objects named "logo" are left as they are, both here and in OnExit_holographyMode.
            if (go2.name != "logo")
            {
                go2.SetActive(false);
            }
        }

        preCameraName = bfCamera.currentCamera;
        if (preCameraName == "back")
        {
            bfCamera.OpenFrontCamera();
        }
        foreach (Transform t in holography_CamTFArray)
        {
            // Same rule as Update: "up" and "down" cameras use cameraHeightDic, the others
            // cameraLeftHeightDic, and all use cameraEulerXDic for X rotation.
            float height = t.name == "up" || t.name == "down" ? cameraHeightDic[API.currentAnimalHeightKey] : cameraLeftHeightDic[API.currentAnimalHeightKey];
            t.position = new Vector3(t.position.x, height, t.position.z);
            t.eulerAngles = new Vector3(cameraEulerXDic[API.currentAnimalHeightKey], t.eulerAngles.y, t.eulerAngles.z);
        }

        ClearHolographyModels();
    }
    /// <summary>
    /// Toggles view mode and stamps its start time when turned on; no icon is changed here.
    /// </summary>
    private void OnClick_holographyViewMode(GameObject go)
    {
        API.holographyViewMode = !API.holographyViewMode;
        if (API.holographyViewMode)
        {
            API.holographyViewModeStartTime = Time.time;
        }
    }

    /// <summary>
    /// Same steps as Closeholography_CamGO, callable directly; unlike OnClick_holographyReturn it
    /// skips the "OPenCJ" broadcast.
    /// </summary>
    public void _holographyReturn()
    {
        Messenger.Broadcast("OpenYuYan");
        if (holography_CamGO.activeInHierarchy )
        {
            OnExit_holographyMode();
            holography_Return_Btn.enabled = true;
            API.holographyMode = false;
            API.scaleMax = 1.6f;
        }
    }
    public void OnClick_holographyReturn(GameObject go)
    {
        Messenger.Broadcast("OpenYuYan");
        Messenger.Broadcast("OPenCJ");
        if (holography_CamGO.activeInHierarchy )
        {
            OnExit_holographyMode();
            holography_Return_Btn.enabled = true;
            API.holographyMode = false;
            API.scaleMax = 1.6f;
        }
    }

    void OnExit_holographyMode()
    {
        holography_UIBtnGO.SetActive(true);
        holography_CamGO.SetActive(false);
        API.holographyViewMode = false;
        foreach (GameObject go in hideUIGOArray)
        {
            if (go.name != "logo")
            {
                go.SetActive(true);
            }
        }
        // preCameraName is reopened even when it was "back", so the view returns to the camera
        // used before entering.
        bfCamera.OpenCamera(preCameraName);

        ClearHolographyModels();
    }

    void ClearHolographyModels()
    {
        // API.obj3d is destroyed at once, not at the end of the frame.
        if (API.obj3d != null)
        {
            
            DestroyImmediate(API.obj3d);
        }
        if (ModelsParent != null)
        {
            foreach (Transform t in ModelsParent)
            {
                // Only grandchildren of ModelsParent are destroyed; its direct children stay.
                // Destroy is deferred to the end of the frame, so the children being iterated are
                // still present during the loop.
                if (t.childCount != 0)
                {
                    foreach (Transform t2 in t)
                    {
                        Destroy(t2.gameObject);
                    }

                }
            }
        }
    }
    void Update()
    {
        // currentCameraHeightKey starts empty, so the first frame with a non-empty key places the
        // rig even before holography is entered.
        if (currentCameraHeightKey != API.currentAnimalHeightKey)
        {
            currentCameraHeightKey = API.currentAnimalHeightKey;
            foreach (Transform t in holography_CamTFArray)
            {
                float height = t.name == "up" || t.name == "down" ? cameraHeightDic[currentCameraHeightKey] : cameraLeftHeightDic[currentCameraHeightKey];
                t.position = new Vector3(t.position.x, height, t.position.z);
                t.eulerAngles = new Vector3(cameraEulerXDic[currentCameraHeightKey], t.eulerAngles.y, t.eulerAngles.z);
            }
        }
    }
    #endregion
}
