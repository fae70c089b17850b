/*
 * Controls the main AR scene's UI. On Start it defers loading a Vuforia dataset until the engine
 * has started, links joystick and home messages to button actions, and applies the saved language
 * to the language button and to Language.AudioLanguare. Update treats Escape as a back key: it
 * closes the topmost open element, and otherwise needs two releases within two seconds before
 * Goto_Home saves timing values to PlayerPrefs and loads the loading scene. The PlayerPrefs key
 * IsYK decides which buttons show, which URL GoWeb opens, and whether BFCame stays active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;
using UnityEngine.UI;

public class UIControl : MonoBehaviour {


    public bool UIShow = true;
    public GameObject BFCame;
    public SceneControl sceneControl;
    public GameObject[] Buttons;
    public VuforiaBehaviour qCARBehaviour;
    public GameObject ActivationPanel;
    public GameObject BuyBut;
    public GameObject ActivationBut;
    public GameObject ActivationPanelCloseBut;
    public GameObject[] textCount;
    public Sprite[] LanguageUI;
    public GameObject holography_CamGO;
    public GameObject LanguageObj;
    public GameObject RemoteControlObj;
    public GameObject ActiveSuccessPanel;
    public GameObject ARcame;
    private GameObject activation;

    public string dataSetName = "dada_AR_Animal";

    void LoadDataSet()
    {
        // get the tracker
        ObjectTracker objectTracker = TrackerManager.Instance.GetTracker<ObjectTracker>();
        // create a new dataset
        DataSet dataSet = objectTracker.CreateDataSet();
        // load the dataset

        string fileName = "dada_AR_Animal.xml";
        // The dataset is read by absolute path under persistentDataPath/QCAR, so the file must
        // already be there. If Load fails, the tracker is left with its current datasets.
        string path = Application.persistentDataPath + "/QCAR/" + fileName;

        if (dataSet.Load(path, VuforiaUnity.StorageType.STORAGE_ABSOLUTE))
        {
            // stop the tracker so that we can add the new dataset
            objectTracker.Stop();

            objectTracker.ActivateDataSet(dataSet);
            // and start the tracker again

            objectTracker.Start();
        }
    IEnumerable<DataSet> activeDataSets = objectTracker.GetActiveDataSets ();
	IEnumerator tenumerator = activeDataSets.GetEnumerator ();

        // Logs the path of every dataset that is now active, whether or not the load above
        // succeeded.
        foreach(DataSet set in activeDataSets)
        {
            API.Log("加载成功>>>>>>>>>>>" + set.Path);
        
            tenumerator.MoveNext ();
        }

	}



    void VuforiaObbLoad()
    {
        VuforiaBehaviour vuforiaBehaviour = (VuforiaBehaviour)FindObjectOfType(typeof(VuforiaBehaviour));
        if (vuforiaBehaviour != null)
        {
            // LoadDataSet is deferred to the Vuforia-started callback so the ObjectTracker exists
            // when it is requested. With no VuforiaBehaviour in the scene, no dataset is loaded.
            vuforiaBehaviour.RegisterVuforiaStartedCallback(LoadDataSet);
        }
    }

    void Start ()
    {
        VuforiaObbLoad();


        // Joystick buttons 6, 9, 10 and 13 map to ToggleUI, SwitchScene, GoWeb and GoActivation.
        Messenger.AddListener("JoystickButton6", JoystickButton6);
        Messenger.AddListener("JoystickButton9", JoystickButton9);
        Messenger.AddListener("JoystickButton10", JoystickButton10);
        Messenger.AddListener("JoystickButton13", JoystickButton13);
        Messenger.AddListener("Return_Home", Goto_Home);

        if(PlayerPrefs.GetInt("IsYK") == 1)
        {
            BFCame.SetActive(false);
        }

        // Language.language carries a leading underscore. LanguageUI is indexed 0 to 3 for cn, en,
        // vn and de, and any other value, such as _th, leaves both the sprite and AudioLanguare
        // unchanged.
        if (Language.language == "_cn")
        {
            Language.AudioLanguare = "_cn";
            Buttons[1].GetComponent<Image>().sprite = LanguageUI[0];
        }
        else if (Language.language == "_en")
        {
            Language.AudioLanguare = "_en";
            Buttons[1].GetComponent<Image>().sprite = LanguageUI[1];
        }
        else if (Language.language == "_vn")
        {
            Language.AudioLanguare = "_vn";
            Buttons[1].GetComponent<Image>().sprite = LanguageUI[2];
        }
        else if(Language.language == "_de")
        {
            Language.AudioLanguare = "_de";
            Buttons[1].GetComponent<Image>().sprite = LanguageUI[3];
        }

        Messenger.AddListener("ShowActivationPanel", ShowActivationPanel);
        API.Log("main loaded.. " + Time.time);
    }

    void JoystickButton13()
    {
        GoActivation();
    }

    void JoystickButton10()
    {
        GoWeb();
    }

    void JoystickButton9()
    {
        SwitchScene();
    }

    void JoystickButton6()
    {
        ToggleUI();
    }


    void OnDestroy()
    {
        Messenger.RemoveListener("ShowActivationPanel", ShowActivationPanel);
    }

    void ShowActivationPanel()
    {
        RemoteControlObj.SetActive(false);
        ActivationPanel.SetActive(true);

        // textCount holds one object per language in the order cn, en, vn, th, de. Only the
        // current language's object is shown, and an unrecognised language leaves all five as they
        // were.
        if (Language.language == "_cn")
        {
            textCount[0].SetActive(true);
            textCount[1].SetActive(false);
            textCount[2].SetActive(false);
            textCount[3].SetActive(false);
            textCount[4].SetActive(false);
        }

        else if (Language.language == "_en")
        {
            textCount[0].SetActive(false);
            textCount[1].SetActive(true);
            textCount[2].SetActive(false);
            textCount[3].SetActive(false);
            textCount[4].SetActive(false);
        }

        else if (Language.language == "_vn")
        {
            textCount[0].SetActive(false);
            textCount[1].SetActive(false);
            textCount[2].SetActive(true);
            textCount[3].SetActive(false);
            textCount[4].SetActive(false);
        }

        else if (Language.language == "_th")
        {
            textCount[0].SetActive(false);
            textCount[1].SetActive(false);
            textCount[2].SetActive(false);
            textCount[3].SetActive(true);
            textCount[4].SetActive(false);
        }

        else if (Language.language == "_de")
        {
            textCount[0].SetActive(false);
            textCount[1].SetActive(false);
            textCount[2].SetActive(false);
            textCount[3].SetActive(false);
            textCount[4].SetActive(true);
        }
    }

    public void GoWeb()
    {
        if (PlayerPrefs.GetInt("IsYK") == 1)
        {
            Application.OpenURL(API.JXGETURL_TV);
        }
        else
        {
            Application.OpenURL(API.JXGETURL);
        }
    } 

    /// <summary>
    /// Each call replaces any existing _Activation object with a new one carrying ADemo. The old
    /// one is destroyed immediately, so the two never coexist within a frame. The AR camera stays
    /// hidden until HideActivationPanel turns it back on.
    /// </summary>
    public void GoActivation()
    {
        if (activation == null)
        {
            activation = new GameObject("_Activation");
            activation.AddComponent<ADemo>();
        }
        else
        {
            DestroyImmediate(activation);

            activation = new GameObject("_Activation");
            activation.AddComponent<ADemo>();
        }
        ARcame.SetActive(false);
    }

    public void HideActivationPanel()
    {
        if (activation != null)
        {
            // Destroy takes effect at the end of the frame, unlike the immediate destroy in
            // GoActivation.
            Destroy(activation);
        }
        ARcame.SetActive(true);

        ActivationPanel.SetActive(false);
    }

    public void SwitchScene()
    {
        MeLoadBundle.self.Clear();
        Messenger.Cleanup();
        Application.LoadLevel("loading");
    }



    /// <summary>
    /// Showing turns every button on and then hides those that do not apply: Holography and
    /// rotate_camera when IsYK is 1, Rotation otherwise, and left and right whenever
    /// sceneControl.sceneMode is false. Hiding turns every button off with no exceptions.
    /// </summary>
    public void ToggleUI()
    {
        if (UIShow)
        {
            UIShow = false;
            foreach (GameObject t in Buttons)
            {
                t.SetActive(false);
            }
        }
        else
        {
            UIShow = true;
            foreach (GameObject g in Buttons)
            {
                g.SetActive(true);

                if (PlayerPrefs.GetInt("IsYK") == 1)
                {
                    if (g.name == "Holography")
                    {
                        g.SetActive(false);
                    }
                    if (g.name == "rotate_camera")
                    {
                        g.SetActive(false);
                    }
                }

                else
                {
                    if (g.name == "Rotation")
                    {
                        g.SetActive(false);
                    }
                }


                if (!sceneControl.sceneMode)
                {
                    if (g.name == "right" || g.name == "left")
                    {
                        g.SetActive(false);
                    }
                }
            }
        }
    }

    void Update()
    {
        // Checks run in priority order and each handled case returns, so one Escape release closes
        // just one thing: the remote-control rotation, then the activation panel, the success
        // panel, the holography camera, then the language panel. While RestTimeValue.orGame is 1,
        // nothing further happens.
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (RemoteControl.IsYKRot)
            {
                RemoteControl.IsYKRot = false;
                Messenger.Broadcast("CloseRot");
                return;
            }

            if (ActivationPanel.activeInHierarchy)//关闭激活按钮
            {
                ActivationPanel.SetActive(false);
                return;
            }

            if (ActiveSuccessPanel.activeInHierarchy)//关闭激活成功按钮
            {
                ActiveSuccessPanel.SetActive(false);
                return;
            }

            if (holography_CamGO.activeInHierarchy)//关闭全息相机
            {
                Messenger.Broadcast("Closeholography_CamGO");
                return;
            }

            if(LanguageObj.activeInHierarchy)//关闭语言
            {
                Messenger.Broadcast("CloseLanguageObj");
                return;
            }

            if (RestTimeValue.orGame == 1)//游戏禁止退出
            {
                return;
            }


            // A release more than 2 seconds after the last recorded one stores the time and shows
            // a toast, in German or English only. A release within 2 seconds goes home. Other
            // languages get no toast, but the same timing applies.
            if (Time.realtimeSinceStartup - touchTime >= 2.0f)
            {
                touchTime = Time.realtimeSinceStartup;
                using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        if (Language.language == "_de")
                        {
                            obj_Activity.Call("MakeToast", "zurück\u00A0zum\u00A0Hauptmenü");
                        }
                        else if(Language.language == "_en")
                        {
                            obj_Activity.Call("MakeToast", "Back to main menu");
                        }
                    }
                }
            }
            else
            {
                Goto_Home();
            }

        }
    }

    /// <summary>
    /// Because this starts at 0, the first Escape after more than 2 seconds of runtime always takes
    /// the toast branch.
    /// </summary>
    private float touchTime = 0;

    public void Goto_Home()
    {
        // Saves RestTimeValue's game flag and its start and end values, plus the current
        // TimerHelper.Now reading on its year-1 scale, before leaving the scene.
        PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
        PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());
        PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
        PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());
        Messenger.RemoveListener("ShowActivationPanel", ShowActivationPanel);
        //返回主页之前先关闭XR模式；要不然主页XR模式会打开
        GameObject codeObjr = GameObject.Find("ARCamera");
        if (codeObjr != null)
        {
            ARanimalInfo code = codeObjr.GetComponent<ARanimalInfo>();
            if (code != null)
            {
                code.OnRemove();
            }
        }

        // The loading scene is also what SwitchScene loads; here API.loadName names home as the
        // destination and API.exiting is set first.
        API.exiting = true;
        API.loadName = "home";
        Application.LoadLevel("loading");
    }

    void OnApplicationFocus()
    {
    }

    void OnApplicationPause()
    {
    }
}
