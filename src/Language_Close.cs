/*
 * Runs a language panel made of a row of slots. OpenLange fills the slots with icons for
 * Language.listLanguage, or with one icon based on the system language when the list is empty, and
 * labels each slot. CloseButton reads the icons back, saves them to PlayerPrefs, and makes the
 * first one Language.language. While the component is enabled, Messenger events from elsewhere
 * relabel slots and show close buttons. A separate toggle shows or hides yuYanOBJ and keeps that
 * state under the OpentextBL PlayerPrefs key. GameUI.PlayAudioClose is false while the panel is
 * open and true after it closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Language_Close : MonoBehaviour {

    /// <summary>
    /// One label per slot, indexed like Language_n and CloseBtn; DelayrestLan writes an entry for
    /// every slot in Language_n, so this array needs at least as many entries.
    /// </summary>
    public Text[] Language_txt;//中文，英文，泰文语言
    public Text XSTxt;
    /// <summary>
    /// Language names in the index order shared with ListChoiceLangue and LanguageUI: 0 cn, 1 en, 2
    /// vn, 3 th, 4 any other code.
    /// </summary>
    public Text[] ChoiceTxt;
    /// <summary>
    /// Icon prefabs in the ChoiceTxt order; each copy is named after its prefab's sprite, and that
    /// name is later read back as a language code.
    /// </summary>
    public GameObject[] ListChoiceLangue;
    /// <summary>
    /// A slot is taken as filled when childCount is above 1, so a placed icon is expected at child
    /// index 1, after one existing child.
    /// </summary>
    public GameObject[] Language_n;//语言节点
    public GameObject[] CloseBtn;//关闭预制体
    public GameObject LanguageCount;
    public GameObject thisLanguage;

    public GameObject CnName, VnName, ThName, DeName;//主线用按钮
    public Image OpenText;//前语言按钮
    /// <summary>
    /// Index 0 is used while yuYanOBJ is shown, index 1 while it is hidden.
    /// </summary>
    public Sprite[] OpenTextUI;
    public GameObject yuYanOBJ;


    public Sprite[] LanguageUI;//主线语言按钮力
    public GameObject LanguageBtn;
    /// <summary>
    /// 1 while yuYanOBJ is shown, 0 while hidden; copied to the PlayerPrefs key of the same name.
    /// </summary>
    private int OpentextBL;
    private bool ButtonTextOpen_Close;
    /// <summary>
    /// Prompt texts put on empty slots, picked by the current language or by the language of slot
    /// 0's icon.
    /// </summary>
    string yuenan_txt = "Chọn ngôn ngữ", zhongwen_txt = "选择语言", english_txt = "Choose a language", thai_txt = "การเลือกภาษา", dewen_txt = "Sprache auswählen";//选择语言
    /// <summary>
    /// Comma-separated icon names with a trailing comma, built in CloseButton and saved under the
    /// PlayerPrefs key of the same name.
    /// </summary>
    private string LanguageDG;//关闭时语言路径
    private string[] sArray;
    public static List<string> listImageObj = new List<string>();
    public static List<string> listAnimaObj = new List<string>();
    /// <summary>
    /// Restores the yuYanOBJ toggle, forces it on at the first launch, then sets LanguageBtn and
    /// the marker objects from Language.language; either early return also skips CloseBtn[0].
    /// </summary>
    void Start()
    {
        OpentextBL = PlayerPrefs.GetInt("OpentextBL");
        Debug.Log(">>>>>>>>>>>>" + Language.language);
        Messenger.AddListener("CloseLanguageObj", CloseLanguageObj);
        if (OpenText == null || yuYanOBJ == null) return;
        if (PlayerPrefs.GetInt("OpentextBL") == 0)
        {
            //判断第一次选择语言。
            OpenText.sprite = OpenTextUI[1];
            yuYanOBJ.SetActive(false);
        }
        else
        {
            //判断第二次选择语言。
            OpenText.sprite = OpenTextUI[0];
            yuYanOBJ.SetActive(true);
        }

        // This block runs after the saved state is applied, so on a first launch it overrides a
        // hidden state and writes both keys.
        if (PlayerPrefs.GetInt("fristGame") == 0)
        {
            //第一次开打语言初始化语言
            PlayerPrefs.SetInt("fristGame", 1);
            OpenText.sprite = OpenTextUI[0];
            yuYanOBJ.SetActive(true);
            OpentextBL = 1;
            PlayerPrefs.SetInt("OpentextBL", OpentextBL);
        }
        //语言按钮加载
        if (Language.language == "_en")
        {
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[1];
            CnName.SetActive(false);
            VnName.SetActive(false);
            ThName.SetActive(false);
            DeName.SetActive(true);
        }
        else
        {
            // cn, vn and th have their own sprite and marker, as in CloseButton; any other code
            // shows German.
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[Language.language == "_cn" ? 0 : Language.language == "_vn" ? 2 : Language.language == "_th" ? 3 : 4];
            if (CnName == null || VnName == null || ThName == null) return;
            CnName.SetActive(Language.language == "_cn");
            VnName.SetActive(Language.language == "_vn");
            ThName.SetActive(Language.language == "_th");
            DeName.SetActive(Language.language != "_cn" && Language.language != "_vn" && Language.language != "_th");
        }
        CloseBtn[0].SetActive(true);
    }
    void CloseLanguageObj()
    {
        CloseButton();
    }
    /// <summary>
    /// The eight listeners added here are removed in OnDisable with the same type arguments, so
    /// these events reach the panel only while it is enabled.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<int>("JoystickButton2", JoystickButton2);
        Messenger.AddListener<string, int, int>("BtnLanguage", Language_txtBtn);
        Messenger.AddListener<string>("ChoiceLanguage", ChoiceLanguage);
        Messenger.AddListener<int>("DelLanguage_Hot", DelLanguage_Hot);
        Messenger.AddListener<int>("DelButtonClose", DelButtonClose);
        Messenger.AddListener("OpenYuYan", OpenYuYan);
        Messenger.AddListener("CloseYuYan", CloseYuYan);
        Messenger.AddListener("YKtxtOpen", ButtonTextOpen);

    }
    /// <summary>
    /// The int argument is ignored; every JoystickButton2 event opens the panel.
    /// </summary>
    void JoystickButton2(int arg1)
    {
        OpenLange();
    }
    void CloseYuYan()
    {
        yuYanOBJ.SetActive(false);
    }
    void OpenYuYan()
    {
        yuYanOBJ.SetActive(true);
    }
    /// <summary>
    /// Acts only when the key holds 1, then stores 2 and shows yuYanOBJ; OpentextBL changes in
    /// memory but is not written to PlayerPrefs here.
    /// </summary>
    void fristGame()
    {
        Debug.Log("PlayerPrefs.>>>>>>>>>>>>>>>" + PlayerPrefs.GetInt("fistGame"));
        if (PlayerPrefs.GetInt("fistGame") == 1)
        {
            PlayerPrefs.SetInt("fistGame", 2);
            OpenText.sprite = OpenTextUI[0];
            yuYanOBJ.SetActive(true);
            OpentextBL = 1;
        }
    }
    void OnDisable()
    {
        Messenger.RemoveListener<int>("JoystickButton2", JoystickButton2);
        Messenger.RemoveListener<string, int, int>("BtnLanguage", Language_txtBtn);
        Messenger.RemoveListener<string>("ChoiceLanguage", ChoiceLanguage);
        Messenger.RemoveListener<int>("DelLanguage_Hot", DelLanguage_Hot);
        Messenger.RemoveListener<int>("DelButtonClose", DelButtonClose);
        Messenger.RemoveListener("OpenYuYan", OpenYuYan);
        Messenger.RemoveListener("CloseYuYan", CloseYuYan);
        Messenger.RemoveListener("YKtxtOpen", ButtonTextOpen);
    }

    /// <summary>
    /// YuKu语言按钮
    /// </summary>
    public void ButtonTextOpen()
    {
        // Flips between the two states and saves the new value, so Start restores it on the next
        // launch.
        if (OpentextBL == 1)
        {
            OpenText.sprite = OpenTextUI[1];
            ButtonTextOpen_Close = true;
            yuYanOBJ.SetActive(false);
            OpentextBL = 0;
            Debug.Log("关闭");
        }
        else
        {
            OpenText.sprite = OpenTextUI[0];
            ButtonTextOpen_Close = false;
            yuYanOBJ.SetActive(true);
            OpentextBL = 1;
            Debug.Log("打开");
        }
        PlayerPrefs.SetInt("OpentextBL", OpentextBL);
    }

    /// <summary>
    /// 主线展开语言
    /// </summary>
    public void OpenLange()
    {

        // Stops a previous fill that may still be waiting on a frame, so two runs do not place
        // icons into the same slots.
        StopAllCoroutines();
        StartCoroutine(DelayrestLan())
            ;
        thisLanguage.SetActive(true);
        // Only _en and _de change XSTxt; every other language leaves its current text.
        if (XSTxt != null)
        {
            if (Language.language == "_en")
            {
                XSTxt.text = "Display language";
            }
            else if (Language.language == "_de")
            {
                XSTxt.text = "Sprache anzeigen";
            }
        }
    }

    /// <summary>
    /// Places icons and writes labels, waiting one frame before starting and one frame after each
    /// icon.
    /// </summary>
    IEnumerator DelayrestLan()
    {
        // Destroyed objects leave the hierarchy before rendering, so this wait lets icons removed
        // by CloseButton disappear before children are counted below.
        yield return new WaitForEndOfFrame();

        // Entry i goes to slot i, so Language_n and CloseBtn need at least
        // Language.listLanguage.Count entries.
        if (Language.listLanguage.Count > 0)
        {
            for (int i = 0; i < Language.listLanguage.Count; i++)
            {

                //语言加载
                if (Language.listLanguage[i] == "_cn")
                {

                    // Setting transform.parent keeps the world transform, so scale and position
                    // are reset afterwards to place the icon at the slot's origin.
                    GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[0]);//预制体实例现在
                    ObjLanguage.name = ListChoiceLangue[0].GetComponent<Image>().sprite.name;
                    ObjLanguage.transform.parent = Language_n[i].transform;
                    ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
                    ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);

                    // The copy's BoxCollider2D is removed and its close button shown only after
                    // this frame wait, and the next entry starts after that.
                    yield return new WaitForEndOfFrame();
                    Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
                    CloseBtn[i].SetActive(true);
                }
                else if (Language.listLanguage[i] == "_en")
                {
                    GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[1]);
                    ObjLanguage.name = ListChoiceLangue[1].GetComponent<Image>().sprite.name;
                    ObjLanguage.transform.parent = Language_n[i].transform;
                    ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
                    ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
                  
                    yield return new WaitForEndOfFrame();
                    Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
                    CloseBtn[i].SetActive(true);
                }
                else if (Language.listLanguage[i] == "_vn")
                {
                    GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[2]);
                    ObjLanguage.name = ListChoiceLangue[2].GetComponent<Image>().sprite.name;
                    ObjLanguage.transform.parent = Language_n[i].transform;
                    ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
                    ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
                  
                    yield return new WaitForEndOfFrame();
                    Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
                    CloseBtn[i].SetActive(true);
                }
                else if (Language.listLanguage[i] == "_th")
                {
                    GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[3]);
                    ObjLanguage.name = ListChoiceLangue[3].GetComponent<Image>().sprite.name;
                    ObjLanguage.transform.parent = Language_n[i].transform;
                    ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
                    ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
                  
                    yield return new WaitForEndOfFrame();
                    Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
                    CloseBtn[i].SetActive(true);
                }
                else
                {
                    GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[4]);
                    ObjLanguage.name = ListChoiceLangue[4].GetComponent<Image>().sprite.name;
                    ObjLanguage.transform.parent = Language_n[i].transform;
                    ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
                    ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
                   
                    yield return new WaitForEndOfFrame();
                    Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
                    CloseBtn[i].SetActive(true);
                }
            }
        }
        //跟随系统
        else if (Application.systemLanguage.ToString() == "English")
        {
            GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[1]);
            ObjLanguage.name = ListChoiceLangue[1].GetComponent<Image>().sprite.name;
            ObjLanguage.transform.parent = Language_n[0].transform;
            ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
            ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
            Language_txt[0].text = ChoiceTxt[1].text;       //Choose
            Language_txt[1].text = english_txt;     //English    
            Language_txt[2].text = english_txt;     //English   
            XSTxt.text = "Display language";
          
            CloseBtn[0].SetActive(true);
            Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
        }
        else
        {
            GameObject ObjLanguage = (GameObject)Instantiate(ListChoiceLangue[4]);
            ObjLanguage.name = ListChoiceLangue[4].GetComponent<Image>().sprite.name;
            ObjLanguage.transform.parent = Language_n[0].transform;
            ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
            ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
            Language_txt[0].text = ChoiceTxt[4].text;    //wählen Sie    
            Language_txt[1].text = dewen_txt;         //Sprache auswählen
            Language_txt[2].text = dewen_txt;         //Sprache auswählen
        
            CloseBtn[0].SetActive(true);
            XSTxt.text = "Sprache anzeigen";
            Destroy(ObjLanguage.GetComponent<BoxCollider2D>());
        }

        // A filled slot gets its icon's language name from ChoiceTxt; an empty one gets the prompt
        // in the language of slot 0's icon. Example: list ["_vn"] with three slots gives
        // ChoiceTxt[2].text on slot 0 and yuenan_txt on slots 1 and 2.
        for (int i = 0; i < Language_n.Length; i++)
        {
            if (Language_n[i].transform.childCount > 1)
            {
                if (Language_n[i].transform.GetChild(1).GetComponent<Image>().sprite.name == "_cn")
                {
                    Language_txt[i].text = ChoiceTxt[0].text;
                }
                else if (Language_n[i].transform.GetChild(1).GetComponent<Image>().sprite.name == "_en")
                {
                    Language_txt[i].text = ChoiceTxt[1].text;
                }
                else if (Language_n[i].transform.GetChild(1).GetComponent<Image>().sprite.name == "_vn")
                {
                    Language_txt[i].text = ChoiceTxt[2].text;
                }
                else if (Language_n[i].transform.GetChild(1).GetComponent<Image>().sprite.name == "_th")
                {
                    Language_txt[i].text = ChoiceTxt[3].text;
                }
                else
                    Language_txt[i].text = ChoiceTxt[4].text;
            }
            else
            {
                // Slot 0 holds an icon by now, because each branch above places one there.
                if (Language_n[0].transform.GetChild(1).GetComponent<Image>().sprite.name == "_cn")
                {
                    Language_txt[i].text = zhongwen_txt;
                }
                else if (Language_n[0].transform.GetChild(1).GetComponent<Image>().sprite.name == "_en")
                {
                    Language_txt[i].text = english_txt;
                }
                else if (Language_n[0].transform.GetChild(1).GetComponent<Image>().sprite.name == "_vn")
                {
                    Language_txt[i].text = yuenan_txt;
                }
                else if (Language_n[0].transform.GetChild(1).GetComponent<Image>().sprite.name == "_th")
                {
                    Language_txt[i].text = thai_txt;
                }
                else
                {
                    Language_txt[i].text = dewen_txt;

                }
            }
        }
        // Stays false while the panel is open; CloseButton sets it back to true.
        GameUI.PlayAudioClose = false;
        Messenger.Broadcast("CloseAudioCount");
        Messenger.Broadcast("Main_CloseAudioCount");
    }

    /// <summary>
    /// Resets slot num to the prompt in the current language, with German for any code outside the
    /// four named ones; DelLanguage_Hot does the same.
    /// </summary>
    void DelButtonClose(int num)
    {
        switch (Language.language)
        {
            case "_cn":
                Language_txt[num].text = zhongwen_txt;
                break;
            case "_en":
                Language_txt[num].text = english_txt;
                break;
            case "_vn":
                Language_txt[num].text = yuenan_txt;
                break;
            case "_th":
                Language_txt[num].text = thai_txt;
                break;
            default:
                Language_txt[num].text = dewen_txt;

                break;

        }
    }
    void DelLanguage_Hot(int num)
    {
        switch (Language.language)
        {
            case "_cn":
                Language_txt[num].text = zhongwen_txt;
                break;
            case "_en":
                Language_txt[num].text = english_txt;
                break;
            case "_vn":
                Language_txt[num].text = yuenan_txt;
                break;
            case "_th":
                Language_txt[num].text = thai_txt;
                break;
            default:
                Language_txt[num].text = dewen_txt;

                break;

        }
    }
    //主线语言加载字体图市
    public void ChoiceLanguage(string str)
    {
        if (str == "_cn")
        {
            if (Language_n[1].transform.childCount <= 1)
            {
                Language_txt[1].text = zhongwen_txt;
            }

            if (Language_n[2].transform.childCount <= 1)
            {
                Language_txt[2].text = zhongwen_txt;
            }

        }
        else if (str == "_en")
        {
            if (Language_n[1].transform.childCount <= 1)
            {
                Language_txt[1].text = english_txt;
            }

            if (Language_n[2].transform.childCount <= 1)
            {
                Language_txt[2].text = english_txt;
            }
        }
        else if (str == "_vn")
        {
            if (Language_n[1].transform.childCount <= 1)
            {
                Language_txt[1].text = yuenan_txt;
            }

            if (Language_n[2].transform.childCount <= 1)
            {
                Language_txt[2].text = yuenan_txt;
            }
        }
        else if (str == "_th")
        {
            if (Language_n[1].transform.childCount <= 1)
            {
                Language_txt[1].text = thai_txt;
            }

            if (Language_n[2].transform.childCount <= 1)
            {
                Language_txt[2].text = thai_txt;
            }
        }
        else
        {
            if (Language_n[1].transform.childCount <= 1)
            {
                Language_txt[1].text = dewen_txt;
            }

            if (Language_n[2].transform.childCount <= 1)
            {
                Language_txt[2].text = dewen_txt;
            }
        }
    }
    /// <summary>
    /// 语言按钮覆盖关闭语言
    /// </summary>
    /// <param name="txt"></param>
    /// <param name="Number"></param>
    /// <param name="Number1"></param>
    public void Language_txtBtn(string txt, int Number, int Number1)
    {
        CloseBtn[Number1].SetActive(true);
        if (txt == "_cn")
        {
            Language_txt[Number1].text = ChoiceTxt[Number].text;
        }
        else if (txt == "_en")
        {
            Language_txt[Number1].text = ChoiceTxt[Number].text;
        }
        else if (txt == "_vn")
        {
            Language_txt[Number1].text = ChoiceTxt[Number].text;
        }
        else if (txt == "_th")
        {
            Language_txt[Number1].text = ChoiceTxt[Number].text;
        }
        else
        {
            Language_txt[Number1].text = ChoiceTxt[Number].text;
        }
    }
    /// <summary>
    /// Reads the placed icons into Language.listLanguage in slot order, saves them, empties the
    /// slots and applies the first language to the button and markers.
    /// </summary>
    public void CloseButton()
    {
        GameUI.PlayAudioClose = true;
        Language.trueLanguage = true;
        Language.listLanguage.Clear();
        LanguageDG = string.Empty;
        // Slots are scanned left to right, so the saved list keeps slot order and skips empty
        // slots.
        for (int a = 0; a < Language_n.Length; a++)
        {
            if (Language_n[a].transform.childCount > 1)
            {
                LanguageDG += Language_n[a].transform.GetChild(1).gameObject.name + ",";
                CloseBtn[a].SetActive(false);
                Destroy(Language_n[a].transform.GetChild(1).gameObject);
            }
        }
        // The trailing comma leaves an empty last element, which the loop skips. Example:
        // "_vn,_cn," splits into "_vn", "_cn" and "", and the list becomes ["_vn", "_cn"]; an
        // empty string gives one element and adds nothing.
        sArray = LanguageDG.Split(',');
        PlayerPrefs.SetString("LanguageDG", LanguageDG);
        for (int i = 0; i < sArray.Length - 1; i++)
        {
            Language.listLanguage.Add(sArray[i]);
        }
        // Written before the fallback below adds an entry, so the saved count can be 0 while the
        // list holds one language.
        PlayerPrefs.SetInt("LanguageCount", Language.listLanguage.Count);
        thisLanguage.SetActive(false);
        // With nothing chosen, English is used when the system language is English, otherwise _de.
        if (Language.listLanguage.Count == 0)
        {
            if (Application.systemLanguage.ToString() == "English")
            {
                LanguageBtn.GetComponent<Image>().sprite = LanguageUI[1];
                Language.language = "_en";
                Language.listLanguage.Add(Language.language);
            }
            else
            {
                LanguageBtn.GetComponent<Image>().sprite = LanguageUI[4];
                Language.language = "_de";
                Language.listLanguage.Add(Language.language);
            }
        }
        else
        {
            // The icon in the leftmost filled slot becomes the active language.
            Language.language = Language.listLanguage[0];
        }
        // A code outside these five leaves the button sprite and markers as they were.
        if (Language.language == "_cn")
        {
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[0];
            if (CnName == null || VnName == null) return;
            CnName.SetActive(true);
            VnName.SetActive(false);
            ThName.SetActive(false);
            DeName.SetActive(false);
        }
        else if (Language.language == "_en")
        {
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[1];
            if (CnName == null || VnName == null) return;
            CnName.SetActive(false);
            VnName.SetActive(false);
            ThName.SetActive(false);
            DeName.SetActive(true);
        }
        else if (Language.language == "_vn")
        {
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[2];
            if (CnName == null || VnName == null) return;
            CnName.SetActive(false);
            VnName.SetActive(true);
            ThName.SetActive(false);
            DeName.SetActive(false);
        }
        else if (Language.language == "_th")
        {
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[3];
            if (CnName == null || VnName == null) return;
            CnName.SetActive(false);
            VnName.SetActive(false);
            ThName.SetActive(true);
            DeName.SetActive(false);
        }
        else if (Language.language == "_de")
        {
            LanguageBtn.GetComponent<Image>().sprite = LanguageUI[4];
            if (DeName == null || VnName == null) return;
            CnName.SetActive(false);
            VnName.SetActive(false);
            ThName.SetActive(false);
            DeName.SetActive(true);
        }
        // StopAllCoroutines comes after the broadcast and cancels a DelayrestLan fill that has not
        // finished.
        Messenger.Broadcast("CloseLanguage");
        StopAllCoroutines();

    }

}
