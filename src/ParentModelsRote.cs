using UnityEngine;
using MeExtension;
using Vuforia;

public class ParentModelsRote : MonoBehaviour {
    public static float RotationFloat = 0f;
    public static float PositionFloat = 1;
    Vector3 tempLocalScale = new Vector3(1,1,1);
    GameObject currentTrackableObj;
    public GameObject Holography;
    public GameObject Rotation;
    public SceneControl sceneControl;
    int currentIndex;
    // Use this for initialization
    void Start()
    {
        // A missing "IsYK" key reads as 0, which selects Holography.
        if (PlayerPrefs.GetInt("IsYK")!=1)
        {
            Holography.SetActive(true);
            Rotation.SetActive(false);
        }
        else
        {
            Holography.SetActive(false);
            Rotation.SetActive(true);
        }
        // Registered here and removed in OnDestroy. Names and signatures must stay matched.
        Messenger.AddListener("restRotPoinsMain", restRopoins);
        Messenger.AddListener("MainRetrunHome", APPLeve_home);
        Messenger.AddListener<string>("modelMain", RotationObj);
    }
    void OnDestroy()
    {
        Messenger.RemoveListener("restRotPoinsMain", restRopoins);
        Messenger.RemoveListener("MainRetrunHome", APPLeve_home);
        Messenger.RemoveListener<string>("modelMain", RotationObj);
    }
    // Update is called once per frame
    void Update()
    {
       
    }
  

    public void RotationObj(string str)
    {
        if (sceneControl.activeTrackableEventHandlerList.Count == 0)
            return;

        API.Log("str>>>>>>>>"+str+">>>>>>>>>>>>>>");
        // str is compared against KeyCode names such as "RightArrow".
        if (str == KeyCode.RightArrow.ToString())
        {
            // RotationFloat steps by 20 over 0..340 and wraps: right from 0 goes to 340, left from
            // 340 goes to 0. The model's own y angle is changed by ±20 separately from this
            // counter.
            if (RotationFloat <= 0)
            {
                RotationFloat = 340;
            }
            else
            {
                RotationFloat = RotationFloat - 20;
            }
            // Always acts on the last entry of the active list, which the check at the top
            // guarantees is non-empty.
            this.currentIndex = this.sceneControl.activeTrackableEventHandlerList.Count - 1;
            TrackableEventHandler trackableEventHandler = (TrackableEventHandler)this.sceneControl.activeTrackableEventHandlerList[this.currentIndex];
            trackableEventHandler.subGo.transform.localEulerAngles = new Vector3(
                trackableEventHandler.subGo.transform.localEulerAngles.x,
                trackableEventHandler.subGo.transform.localEulerAngles.y - 20,
                trackableEventHandler.subGo.transform.localEulerAngles.z);
        }
        else if (str == KeyCode.LeftArrow.ToString())
        {
            if (RotationFloat >=340)
            {
                RotationFloat = 0; 
            }
            else
            {
                RotationFloat = RotationFloat + 20;
            }
            this.currentIndex = this.sceneControl.activeTrackableEventHandlerList.Count - 1;
            TrackableEventHandler trackableEventHandler = (TrackableEventHandler)this.sceneControl.activeTrackableEventHandlerList[this.currentIndex];
            trackableEventHandler.subGo.transform.localEulerAngles = new Vector3(
                trackableEventHandler.subGo.transform.localEulerAngles.x,
                trackableEventHandler.subGo.transform.localEulerAngles.y + 20,
                trackableEventHandler.subGo.transform.localEulerAngles.z);

        }
        else if (str == KeyCode.UpArrow.ToString())
        {
            // The check comes before the increment, so the scale can go one step past scaleMax.
            // With scaleMax 2 and PositionFloat 2.0 the check passes and the value becomes 2.2.
            if (PositionFloat > API.scaleMax)
                return;
            Debug.Log(PositionFloat);
            PositionFloat += 0.2f;
            this.currentIndex = this.sceneControl.activeTrackableEventHandlerList.Count - 1;
            TrackableEventHandler trackableEventHandler = (TrackableEventHandler)this.sceneControl.activeTrackableEventHandlerList[this.currentIndex];
            // The scale is set absolutely from the shared static PositionFloat, so every model is
            // sized from the same value. The value resets only through restRotPoinsMain.
            trackableEventHandler.subGo.transform.transform.localScale = tempLocalScale * PositionFloat;
            
        }
        else if (str == KeyCode.DownArrow.ToString())
        {
            // Likewise the scale can drop one step below scaleMin.
            if (PositionFloat < API.scaleMin)
                return;
            Debug.Log(PositionFloat);
            PositionFloat -= 0.2f;
            this.currentIndex = this.sceneControl.activeTrackableEventHandlerList.Count - 1;
            TrackableEventHandler trackableEventHandler = (TrackableEventHandler)this.sceneControl.activeTrackableEventHandlerList[this.currentIndex];
            trackableEventHandler.subGo.transform.transform.localScale = tempLocalScale * PositionFloat;
        }

    }
    /// <summary>
    /// 设置旋转和缩放归零
    /// </summary>
    private void restRopoins()
    {
        RotationFloat = 0;
        PositionFloat = 1;
    }
    public void APPLeve_home()
    {
        // Saves the timer state before leaving, for the home scene to read back.
        PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
        PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());
        PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());    
        PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());    
        API.loadName = Home.home;
        Application.LoadLevel("loading");
    }
}
