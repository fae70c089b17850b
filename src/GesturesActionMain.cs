/*
 * Drives a menu scene in which horizontal drags spin the object under List. After release, Update
 * keeps it spinning at a speed that decays by 1 per step. Tapping one of four named models opens
 * the main or viewer scene through "loading", shows the about panel or opens a shop URL. Start
 * calls API.GoIndoor, and until its callback sets initCompeleted the scene-loading actions do
 * nothing. Update also handles the back key: a first press shows a toast, and a second press
 * within 2 s saves timing values to PlayerPrefs and quits.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using UnityEngine.UI;

public class GesturesActionMain : MonoBehaviour
{
    public GameObject List;
    public GameObject[] List_a;
    public GameObject[] Btn;
    public GameObject[] BtnImg;
    public Camera came;
    private GameObject dragObject;
    public GameObject AboutPanel;

    /// <summary>
    /// Set when a drag ends; while it stays true, Update keeps spinning List.
    /// </summary>
    bool dragEnd = false;
    Vector3 finalOffset;
    /// <summary>
    /// Speed from the last horizontal drag delta, negated. Each spin step moves it 1 toward zero.
    /// </summary>
    float VelocityA;
    float lastSpinTime;
    /// <summary>
    /// ZZ is set once a spin step runs with positive speed, and FZ with negative speed. Update
    /// reads them to end the spin.
    /// </summary>
    bool ZZ;
    bool FZ;
    private bool initCompeleted = false;
    /// <summary>
    /// Real time of the last back press that started the 2 s exit window.
    /// </summary>
    float touchTime;

    void Start()
    {
        API.GoIndoor(StartCallback);
    }

    /// <summary>
    /// API.GoIndoor calls this. It stores the device MAC and activation state on API and unlocks
    /// the scene-loading actions.
    /// </summary>
    private void StartCallback(string _deviceMAC, bool _isProductActivated)
    {
        API.DeviceMAC = _deviceMAC;
        API.IsProductActivated = _isProductActivated;
        initCompeleted = true;
    }

    private void Update()
    {
        // While the pointer is over UI, all of Update is skipped, including the back key and the
        // spin.
        if (API.IsPointerOverUIObject())
        {
            return;
        }

        
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A press at least 2 s after the last window start shows the toast and starts a new
            // window. A press inside the window saves and quits. Languages other than "_de" and
            // "_en" get no toast but still start the window.
            if (Time.realtimeSinceStartup - touchTime >= 2.0f)
            {
                touchTime = Time.realtimeSinceStartup;

                // Calls MakeToast on the current Android activity through JNI. The using blocks
                // dispose both Java references.
                using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        if (Language.language == "_de")
                        {
                            jo.Call("MakeToast", "Drücken Sie 2 mal um das Programm zu beenden");
                        }
                        else if (Language.language == "_en")
                        {
                            jo.Call("MakeToast", "exit the program");
                        }
                    }
                }
            }
            else
            {
                // Saves the RestTimeValue fields, plus the current time from TimerHelper.Now,
                // before quitting.
                PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
                PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());
                PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
                PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());
                Application.Quit();
            }
        }

        // With ZZ set the spin ends once the speed drops below 1; with FZ set, only once it rises
        // above 1.
        if (VelocityA < 1 && ZZ == true)
        {
            dragEnd = false;
        }
        if (VelocityA > 1 && FZ == true)
        {
            dragEnd = false;
        }
        // Spin steps run at least 0.01 s apart. For example, a speed of 25 rotates 25/40 = 0.625°,
        // then 0.6°, and so on down to 0, and the ZZ check then stops it.
        if (dragEnd && Time.time - lastSpinTime > 0.01)
        {
            List.transform.Rotate(new Vector3(0, VelocityA / 40, 0));
            if (VelocityA > 0)
            {
                ZZ = true;
                VelocityA -= 1;
            }
            if (VelocityA < 0)
            {
                FZ = true;
                VelocityA += 1;
            }
            lastSpinTime = Time.time;
        }

    }
    private Vector3 tempLocalScale = new Vector3(1, 1, 1);
    private Vector3 originalLocalScale = new Vector3(1, 1, 1);
    int dragFingerIndex = -1;

    void OnSwipe(SwipeGesture gesture)
    {
        if (API.IsPointerOverUIObject())
        {
            return;
        }
        
        if (gesture.Direction == FingerGestures.SwipeDirection.Left)
        {
        }
        else if (gesture.Direction == FingerGestures.SwipeDirection.Right)
        {

        }
    }

    public void CanlAbout()
    {
        // Adds a TapRecognizer when the about panel closes, unless one is already there.
        if (GetComponent<TapRecognizer>() == null)
            gameObject.AddComponent<TapRecognizer>();
        AboutPanel.SetActive(false);
    }
    private void OnTap(TapGesture gesture)
    {
        // The tap comes after the finger lifts, so only the pointer test is made.
        if (API.IsPointerOverUIObject())
        {
            return;
        }
        // Hit-tests from Camera.main at Input.mousePosition, not at the gesture's position. When
        // nothing is hit, hit.transform is null and the method returns.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        Physics.Raycast(ray, out hit);
        if (hit.transform == null)
        {
            return;
        }
        if (hit.transform.name == "JX_Models_AM01_elephant")
        {
            APPLeve_main();
        }
        else if (hit.transform.name == "JX_Models_AM01_crocodile")
        {
            APPLeve_viewer();
        }
        else if (hit.transform.name == "JX_Models_AM01_giraffe")
        {
            APPLeve_about();
        }
        else if (hit.transform.name == "JX_Models_AM01_butterfly")
        {
            APPLeve_shop();
        }
    }

    private void OnDrag(DragGesture gesture)
    {
        // Skips only when the mouse button went down this frame over UI. Later drag events over UI
        // still rotate.
        if (Input.GetMouseButtonDown(0) && API.IsPointerOverUIObject())
        {
            return;
        }
        float angle = 1;
        FingerGestures.Finger finger = gesture.Fingers[0];

        // A new drag cancels any inertia spin and clears both direction flags.
        if (gesture.Phase == ContinuousGesturePhase.Started)
        {
            dragEnd = false;
            ZZ = false;
            FZ = false;
            VelocityA = 0;
        }
        if (gesture.Phase == ContinuousGesturePhase.Updated)
        {
            if (Mathf.Abs(gesture.DeltaMove.x) > 3)
            {
                // The speed keeps only the latest delta. 1200 px turns List by 180°, so a 60 px
                // move to the left gives speed 60 and a 9° turn.
                VelocityA = -gesture.DeltaMove.x;
                angle = -gesture.DeltaMove.x / 1200 * 180;
                List.transform.Rotate(new Vector3(0, angle, 0));
            }
        }
        else
        {
            dragFingerIndex = -1;
        }
        // On release, the inertia spin in Update takes over from the last speed.
        if (gesture.Phase == ContinuousGesturePhase.Ended)
        {
            lastSpinTime = Time.time;
            dragEnd = true;
        }
    }

    /// <summary>
    /// Passes the target scene name through API.loadName and opens the "loading" scene. Does
    /// nothing until StartCallback has run.
    /// </summary>
    public void APPLeve_main()
    {
        if (initCompeleted)
        {
            API.loadName = "main";
            Application.LoadLevel("loading");
        }
    }


    public void APPLeve_viewer()
    {
        if (initCompeleted)
        {
            API.loadName = "viewer";
            Application.LoadLevel("loading");
        }
    }
    public void APPLeve_about()
    {
        AboutPanel.SetActive(true);
    }
    public void APPLeve_shop()
    {
        // Picks one of two API URLs by the "IsYK" PlayerPrefs value. A missing key reads as 0.
        if (PlayerPrefs.GetInt("IsYK") == 1)
        {
            Application.OpenURL(API.JXGETURL_TV);
        }
        else
        {
            Application.OpenURL(API.JXGETURL);
        }
    }
}
