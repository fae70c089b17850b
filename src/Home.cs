/*
 * Runs the home scene. Start copies two dataset files to persistent storage, restores the UI
 * language and tutorial flags from PlayerPrefs, sets quality and an asset limit from system
 * memory, and passes StartCallback to API.GoIndoor. Once StartCallback runs, Init loads the shadow
 * and music bundles and cycles ten randomly drawn models under the spinning model transform,
 * showing each for six seconds. Buttons and joystick messages go through HomeLoad to scene loads
 * or store URLs, and the timing values are saved first. Loaded bundle URIs collect in a static
 * list that OnDestroy unloads, while separate helpers query a server or decode a local file to set
 * API.GoActive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using Random = System.Random;
using System.Security.Cryptography;
using UnityEngine.UI;
using LitJson;
using System.Text;
using System.Net;

public class Home : MonoBehaviour
{   
    /// <summary>
    /// Parent for the displayed model; Update spins it and GetModel clears its children before each
    /// new load.
    /// </summary>
    public Transform model;
    public GameObject AboutPanel;
    private bool initCompeleted = false;
    public Camera MainCamera;
    public AudioSource MainAudio;
    /// <summary>
    /// Ten keys drawn by SetModels; each key is an index into list, and PlayModels steps through
    /// them in order.
    /// </summary>
    int[] models = new int[10];
    GameObject tempMode;
    private GameObject shadow;//阴影

    //记录当前加载的模型
    Dictionary<string, string> animalModelDic = new Dictionary<string, string>();
    /// <summary>
    /// Model bundle names copied from animalModelDic values in enumeration order; GetModel indexes
    /// it with the drawn keys.
    /// </summary>
    ArrayList list = new ArrayList();

    public Text About;

    string fname = "s_bgmusic";

    public GameObject[] LanguageCount;

    public Image[] LogoUI;

    int fistGame;

    /// <summary>
    /// Static, so it outlives this component; each model bundle URI loaded here is added once and
    /// released by AutoUnloadBundle.
    /// </summary>
    public static ArrayList AssetBundleLoadedArr = new ArrayList();
    public static string main = "main";
    public static string view = "viewer";
    public static string home = "home";

    static string url = "http://www.app-host.example:8001/";

    string origin_rc4_key = "test";
    string logocc = "logo_cc.jpg";

    /// <summary>
    /// Count decoded by OnLoadCC; it starts at 0, so any check before a successful decode sees the
    /// count as used up.
    /// </summary>
    int ActivationInt = 0;

    void Start()
    {
        // The copy coroutine runs over several frames while the rest of Start continues at once.
        StartCoroutine(ExtractObbDatasets());

        Messenger.AddListener<int>("JoystickButton", HomeLoad);

        // Cleared first so the list holds only the languages restored or chosen in this Start
        // call.
        Language.listLanguage.Clear();

        // No saved language: an English system shows indicator 1, and every other system language
        // falls back to "_de" with indicator 4.
        if (PlayerPrefs.GetString("LanguageDG") == string.Empty)
        {
            API.Log(Application.systemLanguage.ToString());
            if (Application.systemLanguage.ToString() == "English")
            {
                Language.language = "_en";
                Language.listLanguage.Add(Language.language);
                LanguageCount[0].SetActive(false);
                LanguageCount[1].SetActive(true);
                LanguageCount[2].SetActive(false);
                LanguageCount[3].SetActive(false);
                LanguageCount[4].SetActive(false);
                LogoUI[1].gameObject.SetActive(true);
            }
            else
            {
                Language.language = "_de";
                Language.listLanguage.Add(Language.language);
                LanguageCount[0].SetActive(false);
                LanguageCount[1].SetActive(false);
                LanguageCount[2].SetActive(false);
                LanguageCount[4].SetActive(true);
                LogoUI[1].gameObject.SetActive(true);
            }
        }
        else
        {
            string savedLanguages = PlayerPrefs.GetString("LanguageDG");
            int count = PlayerPrefs.GetInt("LanguageCount");
            // The saved string is comma separated with the current language first; the loop adds
            // all but the last element, so "_en,_cn," splits into "_en", "_cn" and "" and only the
            // first two are added.
            string[] values = savedLanguages.Split(',');
            Language.language = values[0];
            for (int i = 0; i < values.Length - 1; i++)
            {
                Language.listLanguage.Add(values[i]);
            }

            // Each known code lights one indicator: "_cn" 0, "_en" 1, "_vn" 2, "_th" 3, and
            // anything else 4; LogoUI[1] is shown in every branch.
            if (Language.language == "_cn")
            {
                LanguageCount[0].SetActive(true);
                LanguageCount[1].SetActive(false);
                LanguageCount[2].SetActive(false);
                LanguageCount[3].SetActive(false);
                LanguageCount[4].SetActive(false);
                LogoUI[1].gameObject.SetActive(true);
            }
            else if (Language.language == "_en")
            {
                LanguageCount[0].SetActive(false);
                LanguageCount[1].SetActive(true);
                LanguageCount[2].SetActive(false);
                LanguageCount[3].SetActive(false);
                LanguageCount[4].SetActive(false);
                LogoUI[1].gameObject.SetActive(true);
            }
            else if (Language.language == "_vn")
            {
                LanguageCount[0].SetActive(false);
                LanguageCount[1].SetActive(false);
                LanguageCount[2].SetActive(true);
                LanguageCount[3].SetActive(false);
                LanguageCount[4].SetActive(false);
                LogoUI[1].gameObject.SetActive(true);
            }
            else if (Language.language == "_th")
            {
                LanguageCount[0].SetActive(false);
                LanguageCount[1].SetActive(false);
                LanguageCount[2].SetActive(false);
                LanguageCount[3].SetActive(true);
                LanguageCount[4].SetActive(false);
                LogoUI[1].gameObject.SetActive(true);
            }
            else
            {
                LanguageCount[0].SetActive(false);
                LanguageCount[1].SetActive(false);
                LanguageCount[2].SetActive(false);
                LanguageCount[3].SetActive(false);
                LanguageCount[4].SetActive(true);
                LogoUI[1].gameObject.SetActive(true);
            }
        }


        // First run: both tutorial flags are stored as -1, meaning not yet learned; any other
        // stored value reads as learned.
        if (!PlayerPrefs.HasKey("isLearned_Viewer"))
        {
            PlayerPrefs.SetInt("isLearned_Viewer", -1);
            PlayerPrefs.SetInt("isLearned_Main", -1);
        }
        if (PlayerPrefs.GetInt("isLearned_Viewer") == -1)
        {
            API.isLearned_Viewer = false;
        }
        else
        {
            API.isLearned_Viewer = true;
        }
        if (PlayerPrefs.GetInt("isLearned_Main") == -1)
        {
            API.isLearned_Main = false;
        }
        else
        {
            API.isLearned_Main = true;
        }

        //去锯齿 
        QualitySettings.anisotropicFiltering = AnisotropicFiltering.ForceEnable;
        QualitySettings.antiAliasing = 2;

        // StartCallback is the only path to Init, and it also sets initCompeleted, which the main
        // and viewer buttons wait for.
        API.GoIndoor(StartCallback);

        Application.targetFrameRate = 50;

        // systemMemorySize is in megabytes: 2048 gives 100, 1800 gives 80, 1200 gives 50, 800
        // gives 15, and 600 or less leaves API.MaxAssetLimit unchanged.
        int memorySize = SystemInfo.systemMemorySize;
        if (memorySize > 2000)
        {
            API.MaxAssetLimit = 100;
        }
        else if (memorySize > 1500)
        {
            API.MaxAssetLimit = 80;
        }
        else if (memorySize > 1000)
        {
            API.MaxAssetLimit = 50;
        }
        else if (memorySize > 600)
        {
            API.MaxAssetLimit = 15;
        }
    }

    /// <summary>
    /// Maps joystick buttons 0 to 3 to main, viewer, about and shop; other numbers are ignored.
    /// </summary>
    void HomeLoad(int num)
    {
        if (num == 0)
        {
            APPLeve_main();
        }
        else if (num == 1)
        {
            APPLeve_viewer();
        }
        else if (num == 2)
        {
            APPLeve_about();
        }
        else if (num == 3)
        {
            APPLeve_shop();
        }
    }

    /// <summary>
    /// animalModelDic must be set before SetList builds list from it; the shadow request goes out
    /// before the first model load, and that load's callback instantiates the shadow prefab.
    /// </summary>
    private void Init()
    {
        animalModelDic = API.getAnimalModel();
        //阴影相关
        API.LoadBundle("shadow", onLoadShadow);//加载阴影
        SetList();
        SetModels();

        //音乐
        API.LoadBundle(fname, onLoadBundle);
    }

    void onLoadBundle(string fname, AssetBundle bundle)
    {
        // this == null uses Unity's overloaded equality, so a callback that arrives after the
        // component was destroyed starts no coroutine.
        if (bundle == null || this == null || fname == null) return;
        StartCoroutine(playsound(fname, bundle));
    }

    //播放音乐
    IEnumerator playsound(string fname, AssetBundle bundle)
    {
        // The first asset is taken as the clip; with no assets, Play runs with whatever clip
        // MainAudio already holds.
        object[] pres = bundle.LoadAllAssets();
        if (pres.Length > 0)
        {
            AudioClip pre = pres[0] as AudioClip;
            MainAudio.clip = pre;
        }
        MainAudio.volume = 0.75f;
        MainAudio.Play();
        yield return new WaitForEndOfFrame();
    }

    static int GetRandomSeed()
    {
        // Four bytes from the cryptographic generator form an int seed, which may be negative; a
        // fresh seed for each draw keeps Random instances created in quick succession from sharing
        // a time-based seed and repeating values.
        byte[] bytes = new byte[4];
        RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }

    void SetModels()
    {
        //先获取制定个数的单例不重复随机数
        for (int i = 0; i < models.Length; i++)
        {
            System.Random r = new System.Random(GetRandomSeed());       //(参数)种子只能最多10位数     按键判断是否重复
            // Keys fall in 0 to 98 because the upper bound is exclusive, and each key is checked
            // against all ten slots, including slots not yet filled.
            int key = r.Next(0, 99);
            for (int j = 0; j < models.Length; j++)
            {
                if (models[j] == key)
                {
                    // On a clash the fill restarts from slot 0 through a recursive call, which
                    // calls PlayModels itself; the outer call then returns, so PlayModels runs
                    // once per SetModels.
                    SetModels(); //调用自身
                    return;
                }
            }
            models[i] = key;
        }
        //获取完成后轮流播放
        PlayModels();
    }

    void PlayModels()
    {
        // Wraps after the tenth key so the order repeats: at modelIndex 9 it shows models[9] and
        // moves to 10, and the next call resets to 0.
        if (modelIndex > 9)
        {
            modelIndex = 0;
        }
        GetModel(models[modelIndex++]);

    }

    void SetList()
    {
        //将AnimalModelDic内容填入list
        foreach (KeyValuePair<string, string> kv in animalModelDic)
        {
            list.Add(kv.Value);
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the old model is gone while the new bundle
    /// loads; list must hold more entries than num or the ArrayList indexer throws.
    /// </summary>
    void GetModel(int num)
    {
        //先清除已经加载的模型(有用)
        foreach (Transform child in model)
        {
            Destroy(child.gameObject);
        }
        API.LoadBundle(list[num] as string, onLoadComplete);
    }

    //加载阴影完毕时回调
    void onLoadShadow(string uri, AssetBundle bundle)
    {
        if (bundle == null)
        {
            return;
        }
        object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0)
        {
            shadow = objs[0] as GameObject;
        }
        // Once the prefab reference is stored in shadow, the bundle is unloaded under the prefab's
        // name.
        API.UnLoadBundle(shadow.name);
    }

    //加载模型完毕时回调
    void onLoadComplete(string uri, AssetBundle bundle)
    {
        // A null bundle returns before the next Invoke is scheduled, so the model rotation stops
        // there.
        if (bundle == null)
        {
            return;
        }
        if (!AssetBundleLoadedArr.Contains(uri))
        {
            AssetBundleLoadedArr.Add(uri);
        }
        object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0)
        {
            GameObject prefab = objs[0] as GameObject;
            tempMode = Instantiate<GameObject>(prefab);
            // Named after the bundle file without its extension, so a uri ending in cat.unity3d
            // gives cat.
            tempMode.name = Path.GetFileNameWithoutExtension(uri);
            tempMode.transform.SetParent(model);
            tempMode.transform.localPosition = Vector3.zero;
            tempMode.transform.localRotation = Quaternion.identity;
            tempMode.transform.localScale = Vector3.one;
            //添加阴影
            GameObject shadowGo = Instantiate<GameObject>(shadow);
            shadowGo.transform.SetParent(tempMode.transform);
            shadowGo.transform.localPosition = Vector3.zero;
            shadowGo.transform.localRotation = Quaternion.identity;
            shadowGo.transform.localScale = Vector3.one;
        }
        // Schedules the next model six seconds after this load completes, which keeps the rotation
        // going.
        Invoke("PlayModels", 6f);
    }
    int modelIndex = 0;


    float touchTime = 0;

    float  speed = 60;

    void Update()
    {
        //主页视角自动旋转
        model.Rotate(Vector3.up * Time.deltaTime * speed);


        #region 获取返回键
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // A press more than two seconds after the last toast only shows a toast through the
            // Android activity's MakeToast, and a second press within two seconds saves timing
            // values and quits; touchTime starts at 0, so a press in the first two seconds after
            // startup quits at once.
            if (Time.realtimeSinceStartup - touchTime >= 2)
            {
                touchTime = Time.realtimeSinceStartup;
                using (AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        // Only "_de" and "_en" have toast text; other languages show nothing but
                        // still start the two-second window.
                        if (Language.language == "_de")
                        {
                            activity.Call("MakeToast", "Drücken Sie 2 mal um das Programm zu beenden");
                        }
                        else if (Language.language == "_en")
                        {
                            activity.Call("MakeToast", "exit the program");
                        }
                    }
                }
            }
            else
            {
                // The RestTimeValue fields and the current time are written to PlayerPrefs before
                // Application.Quit, so they are stored before the app exits.
                PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
                PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());//保存开始时间.
                PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
                PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());
                Application.Quit();
            }
        }
        #endregion
    }


    /// <summary>
    /// API.GoIndoor calls this with the device identifier and activation state; both are stored in
    /// API before Init runs.
    /// </summary>
    void StartCallback(string _deviceMAC, bool _isProductActivated)
    {
        API.DeviceMAC = _deviceMAC;
        API.IsProductActivated = _isProductActivated;
        initCompeleted = true;
        Init();
    }


    public void APPLeve_main()
    {
        // Ignored until StartCallback has run; the timing values are saved before the loading
        // scene replaces this one.
        if (initCompeleted)
        {
            //时间部分
            PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
            PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());//保存开始时间.
            PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
            PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());
            // The target name is recorded in API before the switch to the loading scene.
            API.loadName = main;
            Application.LoadLevel("loading");
        }

    }

    public void APPLeve_viewer()
    {
        if (initCompeleted)
        {
            //时间部分
            PlayerPrefs.SetInt("OrInt", RestTimeValue.orGame);
            PlayerPrefs.SetString("TimeStartSS", RestTimeValue.TimeStartS.ToString());//保存开始时间.
            PlayerPrefs.SetString("TimeS", TimerHelper.Now().ToString());
            PlayerPrefs.SetString("TimeENDS", RestTimeValue.TimeENDS.ToString());
            API.loadName = view;
            Application.LoadLevel("loading");
        }

    }

    /// <summary>
    /// Unlike main and viewer, this does not wait for initCompeleted and saves no timing values.
    /// </summary>
    public void APPLeve_about()
    {
        API.loadName = "Education";
        Application.LoadLevel("loading");
    }
    public void APPLeve_shop()
    {

        // An IsYK value of 1 selects the TV store URL; any other value, including 0 for a missing
        // key, selects the default URL.
        if (PlayerPrefs.GetInt("IsYK") == 1)
        {
            Application.OpenURL(API.JXGETURL_TV);
        }
        else
        {
            Application.OpenURL(API.JXGETURL);
        }
    }

    public void CloseAboutPanel()
    {
        MainCamera.gameObject.SetActive(true);
        AboutPanel.SetActive(false);
    }

    void OnDestroy()
    {
        AutoUnloadBundle();
    }

    /// <summary>
    /// 自动销毁
    /// </summary>
    void AutoUnloadBundle()
    {
        // Unloads every URI recorded by onLoadComplete and clears the shared list so the next
        // scene starts empty, then frees assets that are no longer referenced.
        foreach (string uri in AssetBundleLoadedArr)
        {
            API.UnLoadBundle(uri);
        }
        AssetBundleLoadedArr.Clear();
        Resources.UnloadUnusedAssets();
    }

    bool CallBiBi()
    {
        // Returns false only when the server answers exactly "Checking" and true for any other
        // answer; without a key response whose resultCode is 1, the result depends on whether the
        // current time has reached API.date1.
        GetUserKey_Data tGetUserKeyData = GetDog(API.DeviceMAC);
        API.Log(">>>>>>key received: " + (tGetUserKeyData != null));
        if (tGetUserKeyData != null && tGetUserKeyData.resultCode == 1)
        {
            string id_key = tGetUserKeyData.id_key;
            byte[] keyData = System.Text.Encoding.Default.GetBytes(id_key);
            // The version JSON is encrypted with the user key and appended after the raw key
            // bytes, and then the combined buffer is encrypted again with origin_rc4_key.
            byte[] info = System.Text.Encoding.Default.GetBytes("{\"ver\":\"" + API.AppVersion + "\"}");
            info = API.RC4(info, tGetUserKeyData.id_key);

            byte[] mall = new byte[keyData.Length + info.Length];
            Stream mtream = new MemoryStream();
            mtream.Write(keyData, 0, keyData.Length);
            mtream.Write(info, 0, info.Length);
            // Rewinds the stream so Read copies both parts, in write order, into mall.
            mtream.Position = 0;
            mtream.Read(mall, 0, mall.Length);
            mall = API.RC4(mall, origin_rc4_key);

            WebClient web = new WebClient();
            byte[] data = web.UploadData(API.JXHOME + "/CheckVer", "POST", mall);
            // The response passes through API.RC4 with origin_rc4_key first and the user key
            // second, the reverse of the request's layering; doubled slashes are then collapsed to
            // one.
            byte[] data3 = API.RC4(data, origin_rc4_key);
            byte[] data4 = API.RC4(data3, tGetUserKeyData.id_key);
            string result = Encoding.UTF8.GetString(data4).Replace("//", @"/");

            API.Log("result: " + result);
            if (result == "Checking")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        else
        {
            API.Log("返回值不正确");
            if (DateTime.Now >= API.date1)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }

    GetUserKey_Data GetDog(string deviceMAC)
    {
        // Any exception, whether from the upload or from JSON mapping, yields null, and CallBiBi
        // treats null as a failed key request.
        GetUserKey_Data tGetUserKeyData = null;
        try
        {
            string jsonstr;
            jsonstr = "{\"UUID\":\"" + deviceMAC + "\"}";
            byte[] d1 = System.Text.Encoding.Default.GetBytes(jsonstr);
            d1 = API.RC4(d1, origin_rc4_key);
            WebClient webClient1 = new WebClient();
            d1 = webClient1.UploadData(API.JXHOME + "/getuserkey", "POST", d1);
            d1 = API.RC4(d1, origin_rc4_key);
            // The decoded response is read as UTF-8, doubled slashes are collapsed, and LitJson
            // maps the text onto GetUserKey_Data.
            string GetResult = System.Text.Encoding.UTF8.GetString(d1).Replace("//", @"/");
            tGetUserKeyData = JsonMapper.ToObject<GetUserKey_Data>(GetResult);
        }
        catch (Exception)
        {
            return null;
        }
        return tGetUserKeyData;
    }

    void SaveCC(int count)
    {
        API.SaveCount(count);
    }

    void LoadCC()
    {
        LoadLogo(logocc, OnLoadCC);
    }

    void OnLoadCC(byte[] data)
    {
        // The file is decoded with a key built from the device identifier plus a fixed suffix, and
        // API.bytesToInt reads the count from offset 0.
        data = API.RC4(data, API.DeviceMAC + "KEY_SALT_PLACEHOLDER");
        ActivationInt = API.bytesToInt(data, 0);
        // Each successful decode uses up one: a stored 5 becomes 4 and is saved through
        // API.SaveCount, and GoActive turns true once the count reaches 0 or the current time
        // passes API.date1.
        ActivationInt--;
        SaveCC(ActivationInt);
        API.Log("sTime: " + DateTime.Now + " || " + "oTime: " + API.date1 + "  || " + "activation: " + ActivationInt);
        if (DateTime.Now >= API.date1 || ActivationInt <= 0)
        {
            API.Log("时间到");
            API.GoActive = true;
        }
        else
        {
            API.GoActive = false;
        }
        API.Log(">>>>>>>>>" + API.GoActive);
    }

    void LoadLogo(string fname, Callback<byte[]> handler)
    {
        StartCoroutine(loadStreamingAssets(fname, handler));
    }

    IEnumerator loadStreamingAssets(string fname, Callback<byte[]> handler)
    {
        string log = string.Empty;
        byte[] bytes = null;
        // Although the coroutine is named for streaming assets, it reads from
        // persistentDataPath/logo.
        string sourcepath = Application.persistentDataPath + "/logo/" + fname;
        log += "asset path is: " + sourcepath;

        try
        {
            using (FileStream fs = new FileStream(sourcepath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                bytes = new byte[fs.Length];
                fs.Read(bytes, 0, (int)fs.Length);
            }
        }
        catch (Exception e)
        {
            log += "\nTest Fail with Exception " + e.ToString();
            log += "\n";
            // If the file is missing or unreadable, API.TimeNumber is saved as the count and
            // GoActive is decided with ActivationInt as it stands; that is 0 unless an earlier
            // decode changed it, so a first failure sets GoActive true.
            SaveCC(API.TimeNumber);
            if (DateTime.Now >= API.date1 || ActivationInt <= 0)
            {
                API.Log("时间到");
                API.GoActive = true;
            }
            else
            {
                API.GoActive = false;
            }
        }

        // Waits one frame, then calls the handler only if bytes were read, so a failed read never
        // reaches OnLoadCC.
        yield return 0;
        if (bytes != null && handler != null)
        {
            handler(bytes);
        }
    }

    #region 解压数据源文件
    /// <summary>
    /// 解压数据源文件
    /// </summary>
    /// <returns>The obb datasets.</returns>
    IEnumerator ExtractObbDatasets()
    {
        // Both dataset files are copied from streaming assets to persistentDataPath/QCAR; WWW is
        // used because on Android, streaming assets sit inside the package and File APIs cannot
        // open them.
        string[] filesInOBB = { "dada_AR_Animal.xml", "dada_AR_Animal.dat" };
        foreach (string filename in filesInOBB)
        {
            string uri = Application.streamingAssetsPath + "/QCAR/" + filename;

            API.Log("uri>>>>>>>>>>>>>>>>>>>>" + uri);

            string outputFilePath = Application.persistentDataPath + "/QCAR/" + filename;

            API.Log("outputFilePath>>>>>>>>>>>>>>>>>>>>" + outputFilePath);

            API.Log("拷贝文件");

            //检查输出目录是否存在，不存在，创建
            if (!Directory.Exists(Path.GetDirectoryName(outputFilePath)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(outputFilePath));
           
                yield return new WaitForEndOfFrame();
            }
            //如果文件存在，就跳过（偷懒的写法）
            if (!File.Exists(outputFilePath))
            {
                // Files that already exist are kept, so a copy already present is never refreshed
                // from streaming assets.
                WWW www = new WWW(uri);
           
                yield return www;
                //将提取的文件内容保存到OutputPath
                Save(www, outputFilePath);
            }
            yield return new WaitForEndOfFrame();
        }
    }
    void Save(WWW www, string outputPath)
    {
        // Writes whatever bytes the request returned, then logs whether the file now exists.
        File.WriteAllBytes(outputPath, www.bytes);
        if (File.Exists(outputPath))
        {
            Debug.Log("File successfully saved at: " + outputPath);
        }
        else
        {
            Debug.Log("Failure!! - File does not exist at: " + outputPath);
        }
    }
    #endregion
}
