using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LanQHSP : MonoBehaviour
{
    public Image LanguageBtn;

    public Sprite[] ImgLan;
    private string animalKey;
    private Dictionary<string, string> animalModelDic = new Dictionary<string, string>();
    private Dictionary<string, string> animalName_CN = new Dictionary<string, string>();
    public static string EVENT_LANGUAGE_HAS_CHANGED = "Language has changed";

    public GameObject ActivationPanel;
    public GameObject holography_CamGO;
    public GameObject LanguageObj;
    public GameObject ActiveSuccessPanel;
    public GameObject Catalogue;
    public GameObject MainUI;
    private bool NOFF = false;
    private float touchTime;
    void Awake()
    {
        animalModelDic = API.getAnimalModel();
        animalName_CN = API.getAnimalName();
        Messenger.AddListener<string>("Language", LangSP);
        Messenger.AddListener("Return_Home", APPLeve_home);
    }

    void Start()
    {
        if (Language.language == "_cn")
        {
            LanguageBtn.sprite = ImgLan[0];
        }
        else if (Language.language == "_en")
        {
            LanguageBtn.sprite = ImgLan[1];
        }
        else if (Language.language == "_vn")
        {
            LanguageBtn.sprite = ImgLan[2];
        }
        else if (Language.language == "_th")
        {
            LanguageBtn.sprite = ImgLan[3];
        }
        else if (Language.language == "_de")
        {
            LanguageBtn.sprite = ImgLan[4];
        }


    }

    public void LanQH()
    {

    }

    private void LangSP(string arg1)
    {
        animalKey = arg1;
        LanQH();
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if (RemoteViewer.IsYKRot)
            {
                Messenger.Broadcast("CloseRot");
                RemoteViewer.IsYKRot = false;
            }
            else if (Catalogue.activeInHierarchy)
            {
                Catalogue.SetActive(false);
                MainUI.SetActive(true);
                Viewer.cataloguePanelSwitch = false;
            }
            else
            {
                if (ActivationPanel.activeInHierarchy)
                {
                    ActivationPanel.SetActive(false);
                }
                else if (ActiveSuccessPanel.activeInHierarchy)
                {
                    ActiveSuccessPanel.SetActive(false);
                }
                else if (holography_CamGO.activeInHierarchy)
                {
                    Messenger.Broadcast("Closeholography_CamGO");
                }
                else if (LanguageObj.activeInHierarchy)
                {
                    Messenger.Broadcast("CloseLanguageObj");
                }
                else
                {
                    if (RestTimeValue.orGame == 1)
                    {
                        return;
                    }
                    float thisTime = Time.realtimeSinceStartup;
                    if (thisTime - touchTime >= 2f)
                    {
                        touchTime = thisTime;
#if UNITY_ANDROID
                        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                        {
                            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                            {
                                if (Language.language == "_de")
                                {
                                    jo.Call("MakeToast", "zurück\u00A0zum\u00A0Hauptmenü");
                                }
                                else if (Language.language == "_en")
                                {
                                    jo.Call("MakeToast", "Back to main menu");
                                }
                            }
                        }
#endif
                    }
                    else
                    {
                        PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
                        PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());
                        PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
                        APPLeve_home();
                    }
                }
            }
        }
    }

    public void APPLeve_home()
    {
        Messenger.RemoveListener<string>("Language", LangSP);
        GameObject gameUIObject = GameObject.Find("GameUI");
        if(gameUIObject!=null)
        {
            GameUI gameUI = gameUIObject.GetComponent<GameUI>();
            if(gameUI != null)
            {
                gameUI.OnRemove();
            }
        }
        PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
        PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());
        PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
        PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());
        API.loadName = "home";
        Application.LoadLevel("loading");
    }
}
