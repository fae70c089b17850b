/*
 * Drives a Unity animal viewer: it builds a list of model bundle names and a matching list of
 * scene numbers from two dictionaries, keeps one model at a time under the model container, and
 * switches models through buttons, catalogue clicks or a timed holography mode. Every switch goes
 * through GetModel, which clears the old model, picks the background, skybox and fog, and requests
 * the bundle. onLoadComplete then clones the model with a shadow and starts its name audio, which
 * plays once per language through chained bundle loads and coroutines that share nameStep and
 * delayTime. At startup a shadow prefab, a catalogue entry prefab and an icon bundle are loaded,
 * the catalogue is built, and only then is the first model requested. Input arrives as Messenger
 * events registered in Start and Monitor and removed in OnDestroy; in trial mode navigation is
 * limited to the indices in list3 and every sixth switch opens the activation panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;

// 个人查看器(正式发布版里的)的控制脚本
//	1 首次读取ViewerMode3下的内容进行动物模型加载
//	2 触发动物模型控制
//	3 动物模式的加载完成更换
//	4 UI显示更换
//	5 动物名称读取更换
//	6 动物Touch的操作
//	7 场景的更换
// 
public class Viewer : MonoBehaviour
{
    /// <summary>
    /// Uris of model bundles recorded by onLoadComplete, each kept once; static, so shared by all
    /// instances, and emptied by AutoUnloadBundle once its count passes API.MaxAssetLimit.
    /// </summary>
    public static ArrayList AssetBundleLoadedArr = new ArrayList();
    private int[] list3; //试用列表
    private int[] specialAnimals; //特殊动物列表
    private Dictionary<string, string> animalModelDic = new Dictionary<string, string>();//动物英文名<---->unity动物名
    private Dictionary<string, int> animalSceneIndexDic = new Dictionary<string, int>();//动物英文名<---->Viewer3动物场景的下标
    /// <summary>
    /// Model bundle names taken from animalModelDic's values; an index into this list is the model
    /// number used by nowModel, list3, specialAnimals, GetModel and the animalName broadcast.
    /// </summary>
    private ArrayList list = new ArrayList();
    /// <summary>
    /// Scene numbers kept in the same order as list, so sceneNumbers[n] is the scene for list[n]; the
    /// numbers start at 1, hence the "- 1" in GetModel.
    /// </summary>
    private ArrayList sceneNumbers = new ArrayList();

    private bool loaded = true; //是否初始化加载完成,用于在切换某个动物模型时，如果未加载完则则不会允许再加载其他动物
    private string yuenan_txt = "Chọn ngôn ngữ";
    private string zhongwen_txt = "选择语言";
    private string english_txt = "Choose a language";
    private string dewen_txt = "Sprache auswählen";

    public Transform model;  //加载的3D模型Transform容器
    public GameObject lastModeBut;  //上一个动物模型按钮
    public GameObject nextModeBut;   //下一个动物模型按钮
    public GameObject languageBut;//选择语言按钮
    public GameObject Catalogue;
    public GameObject CataloguePanel;

    public GameObject ActivationPanel; //激活流程的panel
    public GameObject BuyBut; //购买按钮
    public GameObject ActivationBut; //激活按钮
    public GameObject ActivationPanelCloseBut; //激活panel的关闭按钮
    public GameObject return_UI;
    public GameObject MainUI;
    public Image imageBgUI;
    public bool isUseSceneSkyboxes = true;//这个变量存储是否使用场景的skyboxes，可以由自己设置

    private int nowModel;  //当前要显示的动物对象的下标
    private int nowListModel;  //当前要显示的动物对象对应的试用列表的下标
    private Animation ani;
    private AudioSource ans;
    private GameObject tempMode;  //暂存当前动物模型对象
    private int nameStep;    //动物音效为多种语言时，记录已播放的次数
    private float delayTime;  //为每个动物定义一个延迟时间
    private GameObject catalogueObj;  //初始化目录对象列表
    private GameObject shadow;  //阴影对象
    private int currentSceneNum;//场景的下标
    public Camera mainCamera;//主摄像机
    public GameObject[] viewerBG;//场景背景数组
    public GameObject bgSounds;//背景音效
    public Material[] skyBoxs;//skyBox素材
    public GameObject LoadingPanel;
    public Text[] Language_txt;
    public Text[] ChoiceTxt;
    public GameObject[] ListChoiceLangue;
    public GameObject[] Language_n;
    public GameObject[] CloseBtn;

    public GameObject InfoUI;

    private int TrialNum;
    public Text text1;
    public Text text2;

    public GameObject Holography;
    public GameObject Rotation;
    public GameObject[] textCount;
    /// <summary>
    /// Yaw offset in degrees counted by the arrow keys, in steps of 20 from 0 to 340; each key turns
    /// the container 20 degrees from its own angle.
    /// </summary>
    private float RotationFloat = 0;
    private FileStream fs;//文件读取
    //动物切换时重置项目
    private float PositionFloat = 1;
    private float preEulerX;
    private string writeStr = String.Empty;
    private string prekey = String.Empty;
    private Vector3 tempLocalScale = new Vector3(1, 1, 1);
    public Transform cam1;
    public Transform cam2;
    public Transform changeAnimalSoundPrefab;
    /// <summary>
    /// Instance of changeAnimalSoundPrefab made by LoadChangeAnimalSound; each call destroys the
    /// previous instance first, so at most one exists.
    /// </summary>
    private Transform currentTF;

    public Transform parentOfPanel;//目录列表
    private int index;//index
    //初始化
    void Start()
    {
        // The loading panel stays up until onLoadImage has built the catalogue and requested the
        // first model.
        LoadingPanel.SetActive(true);
        initViewer();
        Language.AudioLanguare = Language.language;
        // Start registers these three listeners; Monitor, called from initViewer, registers the
        // rest.
        Messenger.AddListener<bool>("SetBackgroundSound", new Callback<bool>(SetBackgroundSound));
        //继续监听,是为了先触发无限旋转状态
        Messenger.AddListener<string>("model", RotationObj);
        Messenger.AddListener("restRotPoins", restRopoins);
        // The IsYK preference picks the control object: a value of 1 shows Rotation and hides
        // Holography, while any other value, including an unset key that PlayerPrefs reads as 0,
        // does the opposite.
        if (PlayerPrefs.GetInt("IsYK") != 1)
        {
            Holography.SetActive(true);
            Rotation.SetActive(false);
        }
        else
        {
            Holography.SetActive(false);
            Rotation.SetActive(true);
        }
    }
    /// <summary>
    /// Resets the arrow-key rotation count to 0 and the zoom so the next model starts at scale 1;
    /// the container keeps its angle.
    /// </summary>
    void restRopoins()
    {
        RotationFloat = 0;
        PositionFloat = 1;
    }

    void Update()
    {
        // In holography view mode the viewer advances by itself: every 5 seconds of Time.time the
        // start time is reset and OnNextBut is called, which is ignored while the previous switch
        // is still inside its 0.5 second lock.
        if (API.holographyViewMode)
        {
            if (Time.time - API.holographyViewModeStartTime >= 5)
            {
                API.holographyViewModeStartTime = Time.time;
                OnNextBut();
            }
            if (tempMode != null)
            {
                // Spins the current model about its local y axis at 60 degrees per second,
                // independent of frame rate.
                tempMode.transform.Rotate(new Vector3(0, 1, 0), 60 * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// True when the given model name sits at one of the specialAnimals indices.
    /// </summary>
    private bool GetAnimalSubscript(string AnimalName)
    {
        // Each entry of specialAnimals is used as an index into list, so every entry must lie
        // between 0 and list.Count - 1, or the lookup throws.
        foreach (int i in specialAnimals)
        {
            if (list[i].Equals(AnimalName))
            {
                return true;
            }
        }
        return false;
    }

    void OnDestroy()
    {
        // Stops the pending Played call and the named name-audio coroutines, then removes each
        // Messenger handler that Start and Monitor registered, so later broadcasts no longer reach
        // this destroyed component.
        CancelInvoke("Played");
        StopCoroutine("DelayLoad");
        StopCoroutine("DelayLoadvnen");
        StopCoroutine("DelayLoadvncn");
        Messenger.RemoveListener<string>("CatalogueObj", OnCatalogueObj);
        Messenger.RemoveListener("UIPlayInfo", UIPlayInfo);
        Messenger.RemoveListener("InfoAudio", InfoAudio);
        Messenger.RemoveListener("InfoAudioEnd", InfoAudioEnd);
        Messenger.RemoveListener<bool>("SetBackgroundSound", SetBackgroundSound);
        Messenger.RemoveListener("OnLastBut", OnLastBut);
        Messenger.RemoveListener("OnNextBut", OnNextBut);
        Messenger.RemoveListener("JoystickButton4", OpenCataloguePanel);
        Messenger.RemoveListener("JoystickButton10", GoWeb);
        Messenger.RemoveListener("JoystickButton13", GoActivation);
        Messenger.RemoveListener<string>("model", RotationObj);
        Messenger.RemoveListener("restRotPoins", restRopoins);
    }

    //播放游鱼移动的动画
    private void PlayFishMove(GameObject animalGO)
    {
        // The Animator is searched on this object and then on its parents; without one, the fish
        // animation is skipped.
        Animator animator = animalGO.GetComponentInParent<Animator>();
        if (animator != null)
        {
            SetDefaultRotation(animalGO);
            // The rotation is restored and the Animator rebound before playing, so fish_circle
            // starts from the model's original pose and not from where the last run left it.
            animator.Rebind();
            if (!animator.enabled)
            {
                animator.enabled = true;
            }
            animator.Play("fish_circle");
        }
    }


    private void SetDefaultRotation(GameObject animalGO)
    {
        // Restores the Euler angles kept in an OriginalData component on this object or its
        // children; an object without one keeps its current rotation.
        OriginalData originalData = animalGO.GetComponentInChildren<OriginalData>();
        if (originalData != null)
        {
            animalGO.transform.localEulerAngles = originalData.originalLocalEulerAngles;
        }
    }


    //初始化查看器：加载动物
    private void initViewer()
    {
        Monitor();
        API.Log("go active: " + API.GoActive);
        // Trial mode is decided once here: off when API.GoActive is false, otherwise on unless
        // API.CheckIsActivated reports activation. list3 is filled only in trial mode, and every
        // trial path reads it.
        if (API.GoActive == false)
        {
            Viewer.isTrial = false;
        }
        else
        {
            Viewer.isTrial = !API.CheckIsActivated();
        }
        animalModelDic = API.getAnimalModel();
        animalSceneIndexDic = ViewerScene.getAnimalModel();
        if (Viewer.isTrial)
        {
            list3 = API.TrialList();
        }
        // specialAnimals holds indices into list, read by GetAnimalSubscript.
        specialAnimals = API.GetSpecialAnimal_animationTime();
        // Must run after both dictionaries are assigned, because it copies their values into list
        // and sceneNumbers.
        SetModel();
        InitPrefab();
    }

    /**
	 * 初始化加载Prefab:
	 * 	1 阴影
	 * 	2 目录对象
	 * */
    private void InitPrefab()
    {
        // Both prefab bundles are requested here; onLoadCatalogueObj then requests the icon bundle
        // and onLoadImage requests the first model, and onLoadComplete needs the shadow prefab
        // from onLoadShadow by the time that model arrives.
        API.LoadBundle("shadow", onLoadShadow);
        API.LoadBundle("catalogueobj", onLoadCatalogueObj);
    }

    private void Monitor()
    {
        // Registers the button, catalogue and info-audio handlers; OnDestroy removes the same set.
        Messenger.AddListener("JoystickButton10", GoWeb);
        Messenger.AddListener("JoystickButton13", GoActivation);
        Messenger.AddListener("OnLastBut", OnLastBut);
        Messenger.AddListener("OnNextBut", OnNextBut);
        Messenger.AddListener("JoystickButton4", OpenCataloguePanel);
        Messenger.AddListener<string>("CatalogueObj", OnCatalogueObj);
        Messenger.AddListener("UIPlayInfo", UIPlayInfo);
        Messenger.AddListener("InfoAudio", InfoAudio);
        Messenger.AddListener("InfoAudioEnd", InfoAudioEnd);
    }

    /// <summary>
    /// Static, so the trial flag keeps its value across instances and is visible to any code
    /// reading Viewer.isTrial until initViewer sets it again.
    /// </summary>
    public static bool isTrial = false;//是否是试用版
    /// <summary>
    /// Static open state of the catalogue panel, assigned only by OpenCataloguePanel.
    /// </summary>
    public static bool cataloguePanelSwitch = false;
    /// <summary>
    /// Mutes every background AudioSource and lowers the container's own AudioSource to 0.05 while
    /// an info clip plays; InfoAudioEnd undoes both and sets the volume to 1, not to any earlier
    /// value.
    /// </summary>
    void InfoAudio()
    {
        if (bgSounds != null)
        {
            AudioSource[] aus = bgSounds.GetComponentsInChildren<AudioSource>();
            foreach (AudioSource au in aus)
            {
                au.mute = true;
            }
        }
        model.GetComponent<AudioSource>().volume = 0.05f;
    }

    void InfoAudioEnd()
    {
        if (bgSounds != null)
        {
            AudioSource[] aus = bgSounds.GetComponentsInChildren<AudioSource>();
            foreach (AudioSource au in aus)
            {
                au.mute = false;
            }
        }
        model.GetComponent<AudioSource>().volume = 1f;
    }



    /// <summary>
    /// Handles a catalogue click that carries a model name: the first matching entry of list
    /// becomes nowModel, the model is loaded and the catalogue panel is toggled, which closes it
    /// when it is open. A name not found in list changes nothing.
    /// </summary>
    private void OnCatalogueObj(string name)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (Viewer.isTrial)
            {
                if (list[i].Equals(name))
                {
                    Debug.Log(name);
                    nowModel = i;
                    for (int j = 0; j < list3.Length; j++)
                    {
                        // In trial mode the position inside list3 is also found, so the previous
                        // and next buttons continue from the clicked model; if the index occurs
                        // more than once, the last match wins.
                        if (i == list3[j]) //找到当前动物在试用列表中的下标
                        {
                            nowListModel = j;
                        }
                    }
                    GetModel(nowModel);
                    OpenCataloguePanel();
                    break;
                }
            }
            else
            {
                if (list[i].Equals(name))
                {
                    nowModel = i;
                    GetModel(nowModel);
                    OpenCataloguePanel();
                    break;
                }
            }

        }
    }
    //上一个动物场景：1.没有动画，2.动物声音关闭
    public void OnLastBut()
    {
        // Coroutines are stopped and the info panel moved back to (0, -20) even when the press is
        // then ignored. Stepping back only happens when the 0.5 second lock of the last switch has
        // ended and a model exists. In trial mode the code walks list3 backwards and wraps: with
        // four entries and nowListModel 0, it moves to 3 and shows model list3[3]. Otherwise
        // nowModel wraps from 0 to list.Count - 1.
        StopAllCoroutines();
        InfoUI.GetComponent<RectTransform>().localPosition = new Vector3(0, -20);
        if (loaded && tempMode != null)  //loaded：判断是否加载完动物模型；tempMode：临时动物对象
        {
            // Cleared here and set again by DelayLoadComplete, which GetModel schedules 0.5
            // seconds later.
            loaded = false;
            if (Viewer.isTrial)
            {
                if (nowListModel < 1)
                {
                    nowListModel = list3.Length - 1;
                }
                else
                {
                    nowListModel--;
                }
                nowModel = list3[nowListModel]; //得到list3数组中的动物下标，用来获取特定动物
            }
            else
            {
                if (nowModel < 1)
                {
                    nowModel = (list.Count - 1);
                }
                else
                {
                    nowModel--;
                }
            }
            GetModel(nowModel);
        }
    }
    //下一个动物场景
    public void OnNextBut()
    {
        // Mirrors OnLastBut going forwards: the last position wraps to 0, so in trial mode with
        // four entries nowListModel 3 becomes 0 and model list3[0] is shown. The same loaded and
        // tempMode checks apply.
        StopAllCoroutines();
        InfoUI.GetComponent<RectTransform>().localPosition = new Vector3(0, -20);
        if (loaded && tempMode != null)  //loaded：判断是否加载完动物模型；tempMode：临时动物对象
        {
            loaded = false;
            if (Viewer.isTrial)
            {
                if (nowListModel == list3.Length - 1)
                {
                    nowListModel = 0;
                }
                else
                {
                    nowListModel++;
                }
                nowModel = list3[nowListModel];
            }
            else
            {
                if (nowModel == (list.Count - 1))
                {
                    nowModel = 0;
                }
                else
                {
                    nowModel++;
                }
            }
            GetModel(nowModel);
        }
    }

    /// <summary>
    /// Toggles between the catalogue panel and the main UI through the static switch, then
    /// broadcasts OffDrag with true when the catalogue has just opened and false when it has just
    /// closed.
    /// </summary>
    public void OpenCataloguePanel()
    {
        if (cataloguePanelSwitch == false)
        {
            CataloguePanel.SetActive(true);
            cataloguePanelSwitch = true;
            MainUI.SetActive(false);
        }
        else
        {
            CataloguePanel.SetActive(false);
            cataloguePanelSwitch = false;
            MainUI.SetActive(true);
        }

        Messenger.Broadcast<bool>("OffDrag", cataloguePanelSwitch);
    }

    //字典集合循环后添加到List集合中
    private void SetModel()
    {
        // Only the values are kept; their order follows the dictionary's enumeration, and sceneNumbers
        // relies on the same order.
        foreach (KeyValuePair<string, string> kv in animalModelDic)
        {
            list.Add(kv.Value);
        }
        foreach (KeyValuePair<string, int> kv in animalSceneIndexDic)
        {
            // A dictionary with fewer entries than animalModelDic leaves later models without a
            // scene number, and the sceneNumbers lookup in GetModel then throws for them.
            sceneNumbers.Add(kv.Value);
        }


    }
    //通过动物模型下标（唯一id）获取动物模型
    private void GetModel(int num)
    {
        // Central step for every model change. It stops coroutines, the pending Played call and
        // the container's audio, and resets the name-audio counters, so nothing from the previous
        // model's name sequence carries over.
        StopAllCoroutines();
        CancelInvoke("Played");
        model.GetComponent<AudioSource>().Stop();
        nameStep = 0;
        delayTime = 0;
        if (Viewer.isTrial)
        {
            // Counts switches in trial mode, the first load included. On the sixth the activation
            // panel opens with the textCount entry for the current language and the count
            // restarts, so the panel reopens on the twelfth, eighteenth and so on. A language
            // matching none of the five codes leaves all textCount entries as they were.
            TrialNum++;
            if (TrialNum == 6)
            {
                //弹出激活窗口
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
                ActivationPanel.SetActive(true);
                //重置计数变量
                TrialNum = 0;
            }

        }
        // Every child of the container, the previous model included, is destroyed before the new
        // bundle is requested, and AutoUnloadBundle runs once per child.
        foreach (Transform tf in model)  //如果当前模型空间中存储着元素
        {
            Destroy(tf.gameObject);
            AutoUnloadBundle(); //尝试清理资源
        }
        // The bundle is named by list[num]; onLoadComplete receives it and creates the new model.
        API.LoadBundle(((string)list[num]), onLoadComplete);
        // Holds the model index here, not the scene number.
        currentSceneNum = num;
        if (viewerBG != null)
        {
            // Scene number n selects viewerBG[n - 1] and skyBoxs[n - 1]: for sceneNumbers[num] of
            // 3, index 2 is shown and becomes the camera skybox, and every other background is
            // hidden. A scene number of 0 or above viewerBG.Length matches no index, so all
            // backgrounds are hidden and the skybox stays as it was.
            if (isUseSceneSkyboxes)
            {
                for (int i = 0; i < viewerBG.Length; i++)
                {
                    //将所有对应场景下标的viewerBG[i]激活
                    if (i == ((int)sceneNumbers[num] - 1))
                    {
                        mainCamera.GetComponent<Skybox>().material = skyBoxs[i];
                        if (viewerBG[i] != null)
                        {
                            viewerBG[i].SetActive(true);
                        }
                    }
                    else
                    {
                        if (viewerBG[i] != null)
                        {
                            viewerBG[i].SetActive(false);
                        }
                    }
                }
            }
            else
            {
                // Without scene skyboxes, only indices 0, 2 and 3 change the skybox. Indices 0 to
                // 3 each set the same ambient colour and turn fog on with their own fog colour;
                // index 1 keeps the previous skybox, and higher indices change neither.
                for (int i = 0; i < viewerBG.Length; i++)
                {
                    if (i == ((int)sceneNumbers[num] - 1))
                    {
                        if (i == 0 || i == 2 || i == 3)
                        {
                            mainCamera.GetComponent<Skybox>().material = skyBoxs[i];
                        }
                        if (i == 0)
                        {
                            Color color = new Color(164f / 255, 178f / 255, 208f / 255, 1f);
                            RenderSettings.ambientLight = color;
                            color = new Color(33f / 255, 167f / 255, 186f / 255, 1);
                            RenderSettings.fog = true;
                            RenderSettings.fogColor = color;
                        }
                        else if (i == 1)
                        {
                            Color color = new Color(164f / 255, 178f / 255, 208f / 255, 1);
                            RenderSettings.ambientLight = color;
                            color = new Color(54f / 255, 78f / 255, 148f / 255, 1);
                            RenderSettings.fog = true;
                            RenderSettings.fogColor = color;
                        }
                        else if (i == 2)
                        {
                            Color color = new Color(164f / 255, 178f / 255, 208f / 255, 1);
                            RenderSettings.ambientLight = color;
                            color = new Color(191f / 255, 221f / 255, 1, 1);
                            RenderSettings.fog = true;
                            RenderSettings.fogColor = color;
                        }
                        else if (i == 3)
                        {
                            Color color = new Color(164f / 255, 178f / 255, 208f / 255, 1);
                            RenderSettings.ambientLight = color;
                            color = new Color(231f / 255, 228f / 255, 193f / 255, 1);
                            RenderSettings.fog = true;
                            RenderSettings.fogColor = color;
                        }
                        viewerBG[i].SetActive(true);
                    }
                    else
                    {
                        viewerBG[i].SetActive(false);
                    }
                }
            }
        }
        // Listeners receive the model name and its index in list.
        Messenger.Broadcast<string, int>("animalName", (string)list[num], num);
        // Releases the loaded lock after a fixed 0.5 seconds, however long the bundle takes, so
        // the previous and next buttons respond again from then on.
        Invoke("DelayLoadComplete", 0.5f);
        // OffDrag false is sent after every switch, the same value OpenCataloguePanel sends when
        // the catalogue closes.
        Messenger.Broadcast<bool>("OffDrag", false);
    }

    /// <summary>
    /// A value of false mutes each AudioSource under bgSounds and true unmutes them; nothing
    /// happens when bgSounds is unset.
    /// </summary>
    private void SetBackgroundSound(bool enable)
    {
        if (bgSounds != null)
        {
            AudioSource[] aus = bgSounds.GetComponentsInChildren<AudioSource>();
            foreach (AudioSource au in aus)
            {
                au.mute = !enable;
            }
        }
    }


    /// <summary>
    /// Scheduled by GetModel 0.5 seconds after each switch; it lets OnLastBut and OnNextBut act
    /// again.
    /// </summary>
    private void DelayLoadComplete()
    {
        loaded = true;
    }
    //加载完动物模型，添加影子; 确认语言版本并进行对应的文件加载
    void onLoadComplete(string uri, AssetBundle bundle)
    {
        // A null bundle or uri ends here, so no model and no name audio follow for that switch.
        if (bundle == null || uri == null)
        {
            return;
        }

        // Each uri is recorded once, so AutoUnloadBundle can unload it later.
        if (!AssetBundleLoadedArr.Contains(uri))
        {
            AssetBundleLoadedArr.Add(uri);
        }
        CancelInvoke("Played"); //便于处理所有声音全部播放完毕之后的逻辑关系
        StopCoroutine("DelayLoad");
        StopCoroutine("DelayLoadvnen");
        StopCoroutine("DelayLoadvncn");

        // Only the first asset in the bundle is used, as the model prefab.
        UnityEngine.Object[] objs = bundle.LoadAllAssets();   //加载动物
        if (objs == null)
        {
            return;
        }
        if (objs.Length > 0)
        {
            GameObject temp = (objs[0] as GameObject);
            tempMode = UnityEngine.Object.Instantiate(temp);
            // The model is named after the uri's file name without its extension. That name is
            // matched by the shadow exceptions below, forms the name-audio bundle names
            // s_<name><language>, and locates the <name>touch child used by the touch-audio code.
            tempMode.name = Path.GetFileNameWithoutExtension(uri);
            tempMode.transform.SetParent(model);
            // In holography mode, new models start at 1.2 times unit scale.
            if (API.holographyMode)
            {
                tempMode.transform.localScale = 1.2f * Vector3.one;
            }
            API.currentAnimalHeightKey = tempMode.name;
            // The shadow prefab kept by onLoadShadow is cloned under each model; if it has not
            // arrived yet, Instantiate receives null and throws.
            GameObject templeShadow = UnityEngine.Object.Instantiate(shadow);
            templeShadow.transform.SetParent(tempMode.transform);

            //游泳动物和小动物没有阴影
            if (tempMode.transform.name == "ant" || tempMode.transform.name == "butterfly" || tempMode.transform.name == "swallow" || tempMode.transform.name == "magpie"  //
                || tempMode.transform.name == "panda" || tempMode.transform.name == "fox" || tempMode.transform.name == "lizard" || tempMode.transform.name == "octopus")
            {
                templeShadow.gameObject.SetActive(false);
            }
            //根据语言数量加载对应语言的名字音频
            if (Language.listLanguage.Count == 1) //只有一种语言时直接加载Language.language对应的音频
            {
                // With one language, the name clip is loaded once from s_<name><language>, for
                // example s_ant_en for model ant in language _en, and onLoadNameSource plays it.
                // Language counts other than 1, 2 or 3 play no name audio.
                API.LoadBundle("s_" + tempMode.name + Language.language, onLoadNameSource);
            }
            else if (Language.listLanguage.Count == 2)
            {
                // Two-language sequence: the first coroutine run loads listLanguage[0];
                // onLoadTwoNameSource restarts it when nameStep is 1, and the second run waits for the
                // first clip before loading listLanguage[1].
                StartCoroutine("DelayLoadvncn");
            }
            else if (Language.listLanguage.Count == 3)
            {
                // Three-language sequence: onLoadThreeNameSource restarts the coroutine after each
                // clip until nameStep reaches 3, then resets nameStep to 0.
                StartCoroutine("DelayLoadvncnen");
            }
        }
    }


    /// <summary>
    /// Reports whether the AudioSource of the model's &lt;name&gt;touch child is playing; the model
    /// must have that child, or FindChild returns null and the call throws.
    /// </summary>
    private bool GetYellStatus()
    {
        if (tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().isPlaying)
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Each call replaces the previous instance with a new one, so repeated calls never leave more
    /// than one, and an unset prefab makes the call do nothing.
    /// </summary>
    private void LoadChangeAnimalSound()
    {
        //如果实例化的预制为空，则返回
        if (changeAnimalSoundPrefab == null)
        {
            Debug.Log("Prefab is NULL");
            return;
        }
        //如果currentTransform不为空，则销毁实例化的预制
        if (currentTF != null)
        {
            //立即销毁实例化的预制
            DestroyImmediate(currentTF.gameObject);
            currentTF = Instantiate(changeAnimalSoundPrefab);
        }
        else
        {
            currentTF = Instantiate(changeAnimalSoundPrefab);
        }
    }

	//音频
    void onLoadNameSource(string uri, AssetBundle bundle)
    {
        // Plays the single-language name clip on the model's own AudioSource and schedules Played
        // for the clip's length. A disabled AudioSource means no clip and no Played, and a null
        // bundle or a missing model returns at once.
        if (bundle == null || tempMode == null)
        {
            return;
        }
        UnityEngine.Object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0)
        {
            //改动此处,解决加载AudioSound显示未实例化问题             
            AudioClip a = (objs[0] as AudioClip);
            AudioSource audioSource = tempMode.GetComponent<AudioSource>();
            if (audioSource.enabled)
            {
                if (GetYellStatus())
                {
                    tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
                }
                else
                {
                    tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
                }
                audioSource.clip = a;
                audioSource.Play();
                // After this delay Played keeps polling every 0.1 seconds until the source stops,
                // so a late start still ends in a single played broadcast.
                Invoke("Played", audioSource.clip.length);
            }
        }
    }


    //将外部资源文件提取出来放入场景中，然后播放，主要用于播放语音讲解声音
    void onLoadTwoNameSource(string uri, AssetBundle bundle)
    {
        // Plays each clip of the two-language sequence on the model's AudioSource, replacing any
        // clip still playing there.
        if (bundle == null)
        {
            return;
        }
        UnityEngine.Object[] objs = bundle.LoadAllAssets();
        // A missing model skips both playback and the restart, which ends the sequence.
        if (objs.Length > 0 && tempMode != null)
        {
            if (GetYellStatus())
            {
                tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
            }
            else
            {
                tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
            }
            AudioClip a = (objs[0] as AudioClip);
            tempMode.GetComponent<AudioSource>().clip = a;
            tempMode.GetComponent<AudioSource>().Play();
            // nameStep == 1 means only the first language has played; its length becomes the wait
            // before the second language.
            if (nameStep == 1)
            {
                delayTime = tempMode.GetComponent<AudioSource>().clip.length;
                StartCoroutine("DelayLoadvncn");
            }


        }
    }

    public void TouchName()
    {
        // Plays the model's <name>touch clip; needs a loaded model that has that child.
        tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().Play();
    }
    /**
	 *  依次播放3种语言的名字
	 **/
    void onLoadThreeNameSource(string uri, AssetBundle bundle)
    {
        if (bundle == null)
        {
            return;
        }
        UnityEngine.Object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0 && tempMode != null)
        {
            if (GetYellStatus())
            {
                tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
            }
            else
            {
                tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
            }
            AudioClip a = (objs[0] as AudioClip);
            tempMode.GetComponent<AudioSource>().clip = a;
            tempMode.GetComponent<AudioSource>().Play();
            // When nameStep has reached 3, the last clip has started and the count is reset for
            // the next model. At 1 or 2, the clip length becomes the wait before the coroutine
            // loads the next language: for clips of 2 s, 3 s and 1 s, the languages start at about
            // 0 s, 2 s and 5 s, not counting bundle load time.
            if (nameStep == 3)
            {
                nameStep = 0;
            }
            else
            {
                delayTime = tempMode.GetComponent<AudioSource>().clip.length;
                StartCoroutine("DelayLoadvncnen");
            }

        }
    }

    void onLoadShadow(string uri, AssetBundle bundle)
    {
        if (bundle == null)
        {
            return;
        }
        UnityEngine.Object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0)
        {
            // The first asset becomes the shadow prefab cloned under each model.
            shadow = (objs[0] as GameObject);
        }
        // The bundle is unloaded by the prefab's name once the prefab is kept.
        API.UnLoadBundle(shadow.name);
    }



    void onLoadCatalogueObj(string uri, AssetBundle bundle)
    {
        if (bundle == null)
        {
            return;
        }
        UnityEngine.Object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0)
        {
            catalogueObj = (objs[0] as GameObject);
            // The icon bundle is requested only after the catalogue prefab is stored, because
            // onLoadImage clones that prefab for every entry.
            API.LoadBundle("c_icons" + API.assetbundle_extension, onLoadImage);
        }
    }

	//添加动物名称
    void onLoadImage(string uri, AssetBundle bundle)
    {
        if (bundle == null)
        {
            return;
        }
        UnityEngine.Object[] objs = bundle.LoadAllAssets();
        Dictionary<string, Texture2D> iconDic = new Dictionary<string, Texture2D>();
        // Icons are keyed by texture name with every "c_" removed, so c_ant is stored as ant,
        // which matches the model names in list. Two textures with the same resulting key make
        // Dictionary.Add throw.
        foreach (UnityEngine.Object obj in objs)
        {
            if (obj is Texture2D)
            {
                Texture2D icon = (obj as Texture2D);
                iconDic.Add(icon.name.Replace("c_", string.Empty), icon);
            }
        }
        if (!Viewer.isTrial)  //不是试用版
        {
            // Full version: one catalogue entry per model in list order, each named after its icon
            // and holding a cloned background image. Every name in list needs an icon, or the
            // dictionary lookup throws KeyNotFoundException.
            foreach (string name in list)
            {
                Texture2D icon = iconDic[name];
                GameObject g = UnityEngine.Object.Instantiate(catalogueObj);
                g.name = icon.name.Replace("c_", string.Empty);
                g.transform.SetParent(parentOfPanel);
                GameObject gback = UnityEngine.Object.Instantiate(imageBgUI.gameObject);
                gback.transform.SetParent(g.transform);
                g.GetComponent<RectTransform>().localScale = Vector3.one;
                // The sprite takes the 256 by 256 region from the texture's origin with pivot (1,
                // 1), which assumes icons of at least that size.
                g.GetComponent<Image>().sprite = Sprite.Create(icon, new Rect(0, 0, 256, 256), new Vector2(1, 1));
                API.UnLoadBundle(icon.name);
            }
        }
        else 	//是试用版
        {
            //通过list3得到试用列表中动物的名字
            for (int i = 0; i < list3.Length; i++)
            {
                // Trial version: only models whose list index appears in list3 get entries, in
                // list3 order.
                Texture2D icon = iconDic[((string)list[list3[i]])]; //得到icon名称
                GameObject g = UnityEngine.Object.Instantiate(catalogueObj);
                g.name = icon.name.Replace("c_", string.Empty);
                g.transform.SetParent(parentOfPanel);
                GameObject gback = UnityEngine.Object.Instantiate(imageBgUI.gameObject);
                gback.transform.SetParent(g.transform);
                g.GetComponent<RectTransform>().localScale = Vector3.one;
                g.GetComponent<Image>().sprite = Sprite.Create(icon, new Rect(0, 0, 256, 256), new Vector2(1, 1));
                API.UnLoadBundle(icon.name);
            }
        }

        Messenger.Broadcast("ComputeHight");

        // The first model is list3[0] in trial mode; otherwise it is a random index from 0 to 98,
        // because the upper bound of Random.Next is exclusive.
        if (Viewer.isTrial)
        {
            nowModel = list3[0];
        }
        else
        {
            // The generator is seeded from GetRandomSeed and not from the default constructor.
            System.Random random = new System.Random(GetRandomSeed());
            nowModel = random.Next(0, 99);
        }
        GetModel(nowModel);
        LoadingPanel.SetActive(false);
    }
    //获取随机种子
    private static int GetRandomSeed()
    {
        // Four random bytes from the cryptographic generator become one Int32, so the seed can be
        // any int, negative values included.
        byte[] bytes = new byte[4];
        System.Security.Cryptography.RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
        rng.GetBytes(bytes);
        return BitConverter.ToInt32(bytes, 0);
    }
    private bool Exists(int n)
    {
        // True when n is one of the indices in list3; it reads list3, so it only works once trial
        // mode has filled it.
        for (int i = 0; i < list3.Length; i++)
        {
            if (n == list3[i])
            {
                return true;
            }
        }
        return false;
    }


    private void Played()
    {
        // Polls every 0.1 seconds until the model's AudioSource stops, then broadcasts played once
        // and resets the touch volume 0.1 seconds later. GetModel and onLoadComplete cancel any
        // pending call, so a polling loop does not outlive a model switch.
        if (tempMode.GetComponent<AudioSource>().isPlaying)
        {
            Invoke("Played", 0.1f);
        }
        else
        {
            Messenger.Broadcast("played");
            Invoke("DelayChangeVolume", 0.1f);
        }
    }

    private void DelayChangeVolume()
    {
        // Runs 0.1 seconds after played is broadcast and does nothing once the model is gone.
        if (tempMode == null)
        {
            return;
        }
        if (GameUI.PlayIng())
        {
            tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
        }
        else
        {
            tempMode.transform.FindChild(tempMode.name + "touch").GetComponent<AudioSource>().volume = 1f;
        }
    }

    IEnumerator DelayLoad()
    {
        // Same two-step pattern as DelayLoadvncn in reverse order: the first run loads
        // listLanguage[1] at once, and the run with nameStep 2 waits delayTime and then loads
        // listLanguage[0].
        nameStep++;
        if (nameStep == 2)
        {
            yield return new WaitForSeconds(delayTime);
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[0], onLoadTwoNameSource);
            // With nameStep and delayTime back at 0, onLoadTwoNameSource does not restart a
            // coroutine when the second clip arrives.
            nameStep = 0;
            delayTime = 0;
            Invoke("Played", tempMode.GetComponent<AudioSource>().clip.length);
        }
        else
        {
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[1], onLoadTwoNameSource);
        }
    }



    IEnumerator DelayLoadvnen()
    {
        // Two-step pattern with fixed suffixes: the first run loads the _vn clip, and the run with
        // nameStep 2 waits delayTime and then loads the _en clip.
        nameStep++;
        if (nameStep == 2)
        {
            yield return new WaitForSeconds(delayTime);
            API.LoadBundle("s_" + tempMode.name + "_en", onLoadTwoNameSource);
            nameStep = 0;
            delayTime = 0;
            Invoke("Played", tempMode.GetComponent<AudioSource>().clip.length);
        }
        else
        {
            API.LoadBundle("s_" + tempMode.name + "_vn", onLoadTwoNameSource);
        }
    }



    IEnumerator DelayLoadvncn()
    {
        // The first run (step 1) loads listLanguage[0] at once, with no wait. onLoadTwoNameSource
        // plays it, stores its length in delayTime and restarts this coroutine; step 2 waits that
        // long, loads listLanguage[1] and resets the counters. For a 2 second first clip, the
        // second language is requested about 2 seconds after the first one started.
        nameStep++;
        if (nameStep == 2)
        {
            yield return new WaitForSeconds(delayTime);
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[1], onLoadTwoNameSource);
            nameStep = 0;
            delayTime = 0;
            Invoke("Played", tempMode.GetComponent<AudioSource>().clip.length);
        }
        else
        {
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[0], onLoadTwoNameSource);
        }
    }



    /// <summary>
    /// nameStep == 1 and nameStep == 2 load the first and second languages after waiting delayTime; nameStep == 3
    /// loads the last one and schedules Played.
    /// </summary>
    IEnumerator DelayLoadvncnen()
    {
        nameStep++;
        if (nameStep == 3)
        {
            yield return new WaitForSeconds(delayTime);
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[2], onLoadThreeNameSource);
            // nameStep stays at 3 here; onLoadThreeNameSource resets it to 0 when this last clip
            // arrives.
            delayTime = 0;
            Invoke("Played", tempMode.GetComponent<AudioSource>().clip.length);
        }
        else if (nameStep == 2)
        {
            yield return new WaitForSeconds(delayTime);
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[1], onLoadThreeNameSource);
            delayTime = 0;
        }
        else if (nameStep == 1)
        {
            // On the first run delayTime is still 0 from GetModel, so the first language loads
            // after a zero-second wait.
            yield return new WaitForSeconds(delayTime);
            API.LoadBundle("s_" + tempMode.name + Language.listLanguage[0], onLoadThreeNameSource);
        }
    }
    //网站按钮
    public void GoWeb()
    {
        // Opens one of two API addresses, chosen by the same IsYK preference that Start reads.
        Application.OpenURL(PlayerPrefs.GetInt("IsYK") == 1 ? API.JXGETURL_TV : API.JXGETURL);
    }
    //注册信息激活
    public void GoActivation()
    {
        // Each call adds a new GameObject named _Activation with an ADemo component, so repeated
        // calls create repeated objects.
        GameObject g = new GameObject("_Activation");
        g.AddComponent<ADemo>();
    }
    //关闭注册信息激活页面
    public void ShowActivationPanel()
    {
        // Hides the activation panel and textCount entries 0 to 2; entries 3 and 4 keep their
        // state.
        ActivationPanel.SetActive(false);
        textCount[0].SetActive(false);
        textCount[1].SetActive(false);
        textCount[2].SetActive(false);
    }
    //播放
    private void UIPlayInfo()
    {
        // Broadcasts played at once when the model's AudioSource is idle; while it is playing
        // nothing is sent here, and the broadcast is left to Played.
        if (tempMode == null || tempMode.GetComponent<AudioSource>() == null)
        {
            return;
        }
        if (tempMode.GetComponent<AudioSource>().isPlaying == false)
        {
            Messenger.Broadcast("played");
        }
    }
    //自动卸载加载bundle的资源文件
    //当资源集合count大于指定的清理数量API.MaxAssetLimit时卸载清理
    private void AutoUnloadBundle()
    {
        // If API.MaxAssetLimit were 10, the eleventh recorded uri would unload all recorded
        // bundles and the list would start again empty. Resources.UnloadUnusedAssets runs on every
        // call, whatever the count.
        if (AssetBundleLoadedArr.Count > API.MaxAssetLimit)
        {
            foreach (string uri in AssetBundleLoadedArr)
            {
                API.UnLoadBundle(uri);
            }
            AssetBundleLoadedArr.Clear();
        }
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Scales the current model to 1.1, while onLoadComplete gives new models 1.2 in holography
    /// mode.
    /// </summary>
    private void OnHolographyModeEnter()
    {
        if (tempMode != null)
        {
            tempMode.transform.localScale = 1.1f * Vector3.one;
        }
    }

    /// <summary>
    /// Puts the current model back to unit scale.
    /// </summary>
    private void OnHolographyModeExist()
    {
        if (tempMode != null)
        {
            tempMode.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Handles the arrow key named in str. Left and right turn the model container 20 degrees about
    /// y from its current angle and update the RotationFloat count; up and down scale only the
    /// container's first child. The container needs at least one child, since GetChild(0) throws
    /// otherwise, and GetChild(0).parent is the container itself.
    /// </summary>
    public void RotationObj(string str)
    {
        API.Log("str>>>>>>>>" + str);
        //右旋转
        if (str == "RightArrow")
        {
            // Right arrow counts down: 0 → 340 on one press, then 320.
            if (RotationFloat <= 0)
            {
                RotationFloat = 340;
            }
            else
            {
                RotationFloat -= 20f;
            }
            model.transform.GetChild(0).parent.localEulerAngles = new Vector3(model.localEulerAngles.x, model.localEulerAngles.y - 20, model.localEulerAngles.z);
        }
        //左旋转
        if (str == "LeftArrow")
        {
            // Left arrow counts up to 340 and the next press goes back to 0.
            if (RotationFloat >= 340)
            {
                RotationFloat = 0;
            }
            else
            {
                RotationFloat += 20f;
            }
            model.transform.GetChild(0).parent.localEulerAngles = new Vector3(model.localEulerAngles.x, model.localEulerAngles.y + 20, model.localEulerAngles.z);
        }
        //放大
        if (str == "UpArrow")
        {
            // The limit is tested before the 0.2 step, so the factor can end up as much as 0.2
            // past API.scaleMax.
            if (PositionFloat > API.scaleMax)
            {
                return;
            }
            Debug.Log(PositionFloat);
            PositionFloat += 0.2f;
            // The scale is rebuilt as tempLocalScale, (1, 1, 1), times the factor, replacing any
            // other scale on the child; two presses from 1 give about 1.4 on each axis.
            model.transform.GetChild(0).transform.localScale = tempLocalScale * PositionFloat;
        }
        //缩小
        if (str == "DownArrow")//缩小
        {
            // Mirrors the up arrow: the test comes before subtracting, so the factor can drop as
            // much as 0.2 below API.scaleMin.
            if (PositionFloat < API.scaleMin)
            {
                return;
            }
            Debug.Log(PositionFloat);
            PositionFloat -= 0.2f;
            model.transform.GetChild(0).transform.localScale = tempLocalScale * PositionFloat;
        }
    }
}
