/*
 * Drives one Vuforia image target's 3D animal, from recognising the card through loading, showing
 * and tearing down the model. When the card is found, IsActived is set so a proxy parent exists
 * under the ParentOfModels object, and the model bundle is requested through API.LoadBundle. Its
 * callback instantiates the model under that proxy and chains a shadow bundle load, whose callback
 * calls OnTrackingFound to enable renderers, register with SceneControl, load a ground scene and
 * play effects and sound. Update copies the target's pose to the proxy, filtering out small
 * jitter, or pins it in holography mode. When the card is lost, the OnTrackingLost coroutine
 * either parks the model under a lost-card holder or destroys it, then clears the scene, unloads
 * bundles and resets IsActived. State is shared with other handlers through static API fields,
 * AssetBundleLoadedArr and Language_Close.listAnimaObj.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Vuforia;
using UnityEngine.UI;
using System.IO;

public class TrackableEventHandler : MonoBehaviour, ITrackableEventHandler
{
    /// <summary>
    /// Maps a target name to the asset bundle name of its animal. It is filled in Start only when
    /// the app is not activated.
    /// </summary>
    Dictionary<string, string> animalModelDic = new Dictionary<string, string>();
    /// <summary>
    /// Keys of animalModelDic in enumeration order. The entries of list3 are indices into this
    /// list.
    /// </summary>
    ArrayList list = new ArrayList();
    /// <summary>
    /// Start resets this to 0. In OnTrackingFound, 0 selects PerformDefualtScene and any other
    /// value loads the bundle "ground" plus this number.
    /// </summary>
    public int sceneIndex = 1;
    private TrackableBehaviour mTrackableBehaviour;

    private GameObject FXPre;
    private GameObject FXGO;
    private EllipsoidParticleEmitter ellipsoidParticleEmitter;
    private ParticleRenderer particleRenderer;

    private SoundControl soundControl;//声音脚本
    /// <summary>
    /// Static and shared by every handler: the bundle names loaded since the last bulk unload.
    /// AutoUnloadBundle unloads all of them at once when the count passes API.MaxAssetLimit.
    /// </summary>
    public static ArrayList AssetBundleLoadedArr = new ArrayList();

    private SceneControl sceneControl;

    public GameObject subGo;
    public GameObject animalGo;
    private GameObject sceneGo;
    private GameObject shadowGo;
    private GameObject captionGo;

    private int[] list3;

    /// <summary>
    /// The target position and Euler angles last copied to parentOfThis. Update measures movement
    /// from these values, not from the previous frame.
    /// </summary>
    private Vector3 prePos = Vector3.zero;
    private Vector3 preEular = Vector3.zero;

    private GameObject parentOfModels;
    public GameObject parentOfThis;
    public GameObject parentOfThisLost;
    private OriginalData originalData;

    private bool isActived = false;

    /// <summary>
    /// thresholdD switches between 0 and maxThresholdD according to average movement. thresholdR is
    /// compared against the distance between Euler angle vectors, in degrees.
    /// </summary>
    private float maxThresholdD = 8f;
    private float tThresholdD = 2f;
    private float thresholdD = 8f;
    private float thresholdR = 2f;
    private Transform myTransform;

    /// <summary>
    /// Rolling window for the jitter filter. index cycles from 0 to periodCount - 1, and
    /// totalDeltaD sums the distances recorded in the window.
    /// </summary>
    private int periodCount = 5;
    private float[] deltaDs;
    private float totalDeltaD = 0;
    private int index = 0;
    /// <summary>
    /// True while the card is lost. onLoadBundle drops a bundle that arrives in this state, and
    /// ResetModelOriginalData uses it to choose between restoring and destroying.
    /// </summary>
    public bool disapear = false;

    private Vector3 originScale;
    public GameObject parentOflostGo;

    /// <summary>
    /// Target names that already own a holder under parentOflostGo, so OnlyOneAnimal reuses that
    /// holder instead of creating a duplicate.
    /// </summary>
    private List<string> lostAniName = new List<string>();
    private string animalModeName;
    private int TrialNum = 0;
    private bool isLoadingScene;
    /// <summary>
    /// Set for the whole run of OnTrackingLost, so a found event arriving mid-sequence can tell
    /// that the sequence is still running.
    /// </summary>
    private bool isLosing;
    private Camera _camera;
    /// <summary>
    /// Setting true calls InitlizeParents, which creates the proxy parent only once. Setting false
    /// destroys nothing; it only lets the next found event load a new model.
    /// </summary>
    public bool IsActived
    {
        get { return isActived; }
        set {
            isActived = value;
            if (value)
            {
                InitlizeParents();
            }
        }
    }

    void Start()
    {

        // May be null if no object carries the tag; OnlyOneAnimal later parents to it.
        parentOflostGo = GameObject.FindWithTag("ParentOfLostGO");
        mTrackableBehaviour = GetComponent<TrackableBehaviour>();
        if (mTrackableBehaviour)
        {
            // Registration is what makes Vuforia call OnTrackableStateChanged on this component.
            mTrackableBehaviour.RegisterTrackableEventHandler(this);
        }
        myTransform = this.transform;
        // The buffer is sized once here, so periodCount must be set before Start runs.
        deltaDs = new float[periodCount];
        _camera = Camera.main;
        // list and list3 are built only when API.CheckIsActivated() is false at Start.
        // OnTrackableStateChanged reads them only under the same condition.
        if (!API.CheckIsActivated())
        {
            animalModelDic = API.getAnimalModel();//获取所有动物模型的字典
            foreach (KeyValuePair<string, string> data in animalModelDic)//遍历key值
            {
                list.Add(data.Key);
            }
            list3 = API.TrialList();
        }
        sceneIndex = 0;
    }

    void Update()
    {
        // Nothing is followed until a found event has activated the handler and created the proxy
        // parent.
        if (IsActived &&
            parentOfThis != null)
        {
            if (!API.holographyMode)
            {
                // This is the distance since the last copied pose, so slow drift accumulates until
                // it crosses the threshold.
                deltaDs[index] = Vector3.Distance(prePos, myTransform.position);

                totalDeltaD += deltaDs[index];
                index++;
                // Every periodCount frames the average decides the threshold. For example, a
                // window total of 50 gives 50 / 5 = 10, which is at least 8, so thresholdD becomes
                // 0 and the proxy follows every frame. A total of 15 gives 3, so moves under 8
                // units are ignored.
                if (index == periodCount)
                {
                    if (totalDeltaD / periodCount >= maxThresholdD)
                    {
                        thresholdD = 0;
                    }
                    else
                    {
                        thresholdD = maxThresholdD;
                    }
                    index = 0;
                    totalDeltaD = 0;
                    deltaDs.Initialize();
                }
                //如果大于指定抖动位置
                if (Vector3.Distance(prePos, myTransform.position) >= thresholdD)
                {
                    parentOfThis.transform.position = myTransform.position;
                    prePos = myTransform.position;
                    //如果大于指定抖动角度
                    if (Vector3.Distance(preEular, myTransform.eulerAngles) >= thresholdR)
                    {
                        parentOfThis.transform.eulerAngles = myTransform.eulerAngles;
                        preEular = myTransform.eulerAngles;
                    }
                }
                // originScale is the proxy scale recorded when it was created; any difference from
                // it makes the proxy take the target's scale.
                if (parentOfThis.transform.localScale != originScale)
                {
                    parentOfThis.transform.localScale = transform.localScale;
                }
            }
            else
            {
                // In holography mode only yaw follows the card. The proxy stays at its local
                // origin with a fixed 1.2 scale.
                parentOfThis.transform.eulerAngles = new Vector3(0, myTransform.eulerAngles.y, 0);
                if (parentOfThis.transform.localPosition != Vector3.zero)
                {
                    parentOfThis.transform.localPosition = Vector3.zero;
                }
                if (parentOfThis.transform.localScale != 1.2f * Vector3.one)
                {
                    parentOfThis.transform.localScale = 1.2f * Vector3.one;
                }
            }
        }
    }

    /// <summary>
    /// Needs an object tagged ParentOfModels in the scene. The null guard means the proxy, named
    /// after this target, is created once and reused across every later activation.
    /// </summary>
    void InitlizeParents() //初始化动物今模型脱卡后父物体的初始位置（以及动物位置的初始化） 
    {
        //在XCamera组里新建一个GameObject，用来控制XCamera下的ARCamera进行动物模型的位置控制
        if (parentOfModels == null)
        {
            parentOfModels = GameObject.FindGameObjectWithTag("ParentOfModels");//动物模型的父物体
            parentOfThis = new GameObject(this.name);//动物模型自己的父物体
            parentOfThis.transform.parent = parentOfModels.transform;
            parentOfThis.transform.position = this.transform.position;
            parentOfThis.transform.eulerAngles = this.transform.eulerAngles;
            parentOfThis.transform.localScale = this.transform.localScale;
            // Recorded for the scale comparison in Update.
            originScale = this.parentOfThis.transform.localScale;
        }
    }

    public void OnTrackableStateChanged(TrackableBehaviour.Status previousStatus, TrackableBehaviour.Status newStatus)
    {
        // DETECTED, TRACKED and EXTENDED_TRACKED count as found; every other status goes to the
        // lost branch.
        if (newStatus == TrackableBehaviour.Status.DETECTED || newStatus == TrackableBehaviour.Status.TRACKED || newStatus == TrackableBehaviour.Status.EXTENDED_TRACKED)
        {
            // A lost sequence cut short here has already destroyed the model or handed it to the
            // lost holder, so it is stopped and the card is handled as after a finished one: the
            // model is loaded again.
            if (isLosing)
            {
                StopAllCoroutines();
                isLosing = false;
                IsActived = false;
            }
            //如果识别的是复合的图片，则进行判断
            if (API.GoActive)
            {
                if (!API.CheckIsActivated())
                {
                    // TrialNum counts found events in trial mode. When an allowed animal is loaded
                    // on the sixth count, the counter resets to 0 and the activation panel is
                    // shown, but the load still goes ahead.
                    API.currentActiveHandler = this;
                    TrialNum++;
                    // Each list3 entry indexes list, and the key found there is compared with this
                    // target's name. If no entry matches, the last iteration shows the activation
                    // panel. If list3 is empty, nothing happens.
                    for (int i = 0; i < list3.Length; i++)
                    {
                        //先判断当前识别的图片和要体验的动物是否是同一个
                        if ((string)list[list3[i]] == this.name)
                        {                           
                            Dictionary<string, string> animalModelDicAA = API.getAnimalModel();
                            if (!IsActived)
                            {
                                if (TrialNum == 6)
                                {
                                    TrialNum = 0;
                                    Messenger.Broadcast("ShowActivationPanel");
                                }
                                // The flag must be set before LoadBundle, because the setter
                                // creates the proxy parent and onLoadBundle ignores a bundle while
                                // the handler is inactive.
                                IsActived = true;
                                // this.name must be a key of the model dictionary, or the indexer
                                // throws.
                                animalModeName = API.getAnimalModel()[this.name];
                                API.LoadBundle(API.getAnimalModel()[this.name], onLoadBundle);
                            }
                            else
                            {
                                // Already active means a model is present or still loading, so it
                                // is only shown again.
                                OnTrackingFound();
                            }
                            break;
                        }
                        else if (i == list3.Length - 1)
                        {
                            //如果识别的图片不是体体验的动物图片则弹出激活界面
                            Messenger.Broadcast("ShowActivationPanel");
                        }
                    }
                    // Cleared so that a bundle finishing after this event is accepted by
                    // onLoadBundle.
                    disapear = false;
                }
                else
                {
                    API.currentActiveHandler = this;
                    if (!IsActived)
                    {
                        IsActived = true;
                        animalModeName = API.getAnimalModel()[this.name];
                        API.LoadBundle(API.getAnimalModel()[this.name], onLoadBundle);
                    }
                    else
                    {
                        OnTrackingFound();
                    }
                    disapear = false;
                }
            }
            else 
            {
                API.currentActiveHandler = this;
                if (!IsActived)
                {
                    IsActived = true;
                    animalModeName = API.getAnimalModel()[this.name];
                    API.Log(animalModeName);
                    API.LoadBundle(API.getAnimalModel()[this.name], onLoadBundle);
                }
                else
                {
                    OnTrackingFound();
                }
                disapear = false;
            }
        }
        else
        {
            // The coroutine runs up to its first yield before disapear is set on the next line.
            DealOnTrackingLost();
            disapear = true;
        }
    }

    /// <summary>
    /// Resets the ParentModelsRote values on every callback. In holography mode a bundle is dropped
    /// if another handler became active while it was loading, and any bundle is dropped if this
    /// handler was deactivated or lost.
    /// </summary>
    void onLoadBundle(string fname, AssetBundle bundle)
    {
        ParentModelsRote.PositionFloat = 1;
        ParentModelsRote.RotationFloat = 0;
        if (API.holographyMode && API.currentActiveHandler != this)
        {
            return;
        }
        if (bundle == null || !IsActived || disapear == true)
            return;
        // Recorded once per name so AutoUnloadBundle can unload it later.
        if (!AssetBundleLoadedArr.Contains(fname))
        {
            AssetBundleLoadedArr.Add(fname);
        }

        // Only the first asset in the bundle is used as the model prefab.
        object[] all = bundle.LoadAllAssets();
        if (all.Length > 0)
        {
            GameObject prefab = all[0] as GameObject;
            subGo = Instantiate(prefab) as GameObject;
            // The model is named after the bundle file, for example "animals/cat.ab" becomes
            // "cat". That name is the height key here and is compared with "ant" by the shadow
            // loader.
            subGo.name = Path.GetFileNameWithoutExtension(fname);
            API.currentAnimalHeightKey = subGo.name;
            if (API.holographyMode)
            {
                subGo.transform.SetParent(parentOfThis.transform);
                subGo.transform.localPosition = Vector3.zero;
                subGo.transform.localEulerAngles = Vector3.zero;
                subGo.transform.localScale = Vector3.one;
                // Resetting the last copied pose makes Update measure movement from where the
                // model appeared.
                prePos = transform.position;
                preEular = transform.eulerAngles;
                parentOfThis.transform.localScale = 1.2f * Vector3.one;
                parentOfThis.transform.position = Vector3.zero;
                parentOfThis.transform.eulerAngles = Vector3.one;
                API.currentModel = subGo;
            }
            else
            {
                subGo.transform.SetParent(parentOfThis.transform);
                subGo.transform.localPosition = Vector3.zero;
                subGo.transform.localEulerAngles = Vector3.zero;
                subGo.transform.localScale = Vector3.one;
                prePos = transform.position;
                preEular = transform.eulerAngles;
                parentOfThis.transform.position = transform.position;
            }
            // Looked up only when none is cached. OnlyOneAnimal clears the cache so the next model
            // gets its own reference.
            if (originalData == null)
            {
                originalData = subGo.GetComponentInChildren<OriginalData>();
                if (originalData != null)
                {
                    originalData.trackableEventHandler = this;
                    animalGo = originalData.gameObject;

                }
            }
            Language_Close.listAnimaObj.Add(animalModeName);
            Messenger.Broadcast("animalModelDicName", animalModeName);
            // Loading the shadow is chained after the model, and OnTrackingFound runs from the
            // shadow callback. The model is therefore shown only once that callback runs.
            API.LoadBundle("shadow", onLoadShadowBundle);//加载身体阴影
        }
    }
            
    /// <summary>
    /// Stops without calling OnTrackingFound if the shadow bundle failed or the model was removed
    /// or deactivated meanwhile. The "ant" model gets no shadow but is still shown.
    /// </summary>
    void onLoadShadowBundle(string fname, AssetBundle bundle)
    {
        if (bundle == null || subGo == null || !IsActived)
        {
            return;
        }
        if (subGo.name != "ant")//判断不等于蚂蚁
        {
            object[] all = bundle.LoadAllAssets();
            if (all.Length > 0)
            {
                GameObject prefab = all[0] as GameObject;
                shadowGo = Instantiate(prefab) as GameObject;
                shadowGo.name = "shadow";

                shadowGo.transform.SetParent(subGo.transform);
                shadowGo.transform.localPosition = Vector3.zero;
                shadowGo.transform.localEulerAngles = Vector3.zero;
                shadowGo.transform.localScale = new Vector3(1, 1, 1);
            }
        }
        OnTrackingFound();
    }

	/// <summary>
	/// With a limit of 3, four recorded names unload all four and clear the list, while three names
	/// unload nothing. Unused assets are released in both cases.
	/// </summary>
	void AutoUnloadBundle()
	{
		if( AssetBundleLoadedArr.Count > API.MaxAssetLimit)
		{
			foreach( string str in AssetBundleLoadedArr)
			{
				API.UnLoadBundle(str);
			}
			AssetBundleLoadedArr.Clear();
		}
        Resources.UnloadUnusedAssets();
	}

    void OnTrackingFound()//动物识卡后的一些操作  打破了unity的生命周期
    {
        // Stops a pending closeFX or a lost sequence on this component before the model is shown
        // again.
        StopAllCoroutines();
        if (API.currentHandler != null && API.currentHandler != this && API.holographyMode)
        {
            // Started on the previous handler's component, so a later StopAllCoroutines here cannot
            // cancel its cleanup.
            API.currentHandler.StartCoroutine(API.currentHandler.OnTrackingLost());
        }
        // Set after the previous handler's cleanup has been started, so that cleanup still runs
        // for it.
        API.currentHandler = this;
        Messenger.Broadcast("HunterSystem_CurrentListChanged", this, true);//向外广播通知加进当前的识卡列表
        // The true argument includes inactive children, so components disabled during a loss are
        // enabled again.
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        Collider[] colliderComponents = GetComponentsInChildren<Collider>(true);

        foreach (Renderer component in rendererComponents)//显示3D物体
        {
            component.enabled = true;
        }
        foreach (Collider component in colliderComponents)//显示碰撞器
        {
            component.enabled = true;
        }
        // Needs an object tagged ActionControl holding a SceneControl.
        if (sceneControl == null)
        {
            GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
            sceneControl = SceneControlGO.GetComponent<SceneControl>();
        }
        sceneControl.AddActiveAnimal(this);//自定义把动物的脚本添加到SceneControl活跃的模型列表中
        // A ground scene is requested only when none is present and SceneControl has sceneMode on.
        if (sceneGo == null)
        {
            if (sceneControl.sceneMode)
            {
                //云场景
                if (sceneIndex == 0)//云场景为空
                {
                    PerformDefualtScene();
                }
                else
                {
                    PerformScene();
                }
            }
        }
        // The template is found by tag once, and its clone is made under the proxy 0.4 units up.
        // closeFX destroys the clone after 0.8 s, after which FXGO compares equal to null, so the
        // next found event makes a new one.
        if (FXPre == null)
        {//添加粒子云
            FXPre = GameObject.FindWithTag("FX");
        }
        if (FXPre != null && FXGO == null)
        {
            FXGO = Instantiate(FXPre);
        }
        if (FXGO != null)
        {
            ellipsoidParticleEmitter = FXGO.GetComponent<EllipsoidParticleEmitter>();
            FXGO.transform.parent = parentOfThis.transform;
            FXGO.transform.localPosition = new Vector3(0, 0.4f, 0);
            ellipsoidParticleEmitter.emit = true;
            // Started by name, so the StopAllCoroutines at the start of the next OnTrackingFound
            // can cancel it. The clone then survives and is reused.
            StartCoroutine("closeFX");
        }

        //播放解说声音
        if (soundControl == null)
        {
            // Looked up from the model under the proxy and cached.
            soundControl = parentOfThis.GetComponentInChildren<SoundControl>();
        }
        if (soundControl != null)
        {
            Messenger.Broadcast("PlayAudio_info");
            soundControl.playTxtSound();

        }
        // A model parked under the lost holder is destroyed as soon as any card is found.
        if (API.obj3d != null)
        {
            GameObject.DestroyImmediate(API.obj3d);
            API.Log(" DestroyImmediate(API.obj3d)");
        }
	}

    void DealOnTrackingLost()//模型考前的一些操作  打破 unity的生命周期
    {
        // While exiting, the lost sequence is skipped and only the hunting flag is cleared.
        if (API.exiting)
        {
            API.hunting = false;
            return;
        }
        Messenger.Broadcast("DealOnTrackingLost");
        StartCoroutine(OnTrackingLost());
    }

    /// <summary>
    /// Public so that another handler can start it on this component. When HunterSystemController
    /// reports exactly one animal, that animal's object is parked one frame later by OnlyOneAnimal.
    /// Otherwise this model is removed from the caption list and destroyed.
    /// </summary>
    public IEnumerator OnTrackingLost()//模型考前的其他操作   打破了unity的生命周期
    {
        isLosing = true;
        Debug.Log("1111111111111");
        if (HunterSystemController.currentAnimalsDic.Count == 1)//场景中只有一只动物
        {
            Debug.Log(">>>>>>>>>>>>>>一只动物脱卡>>>>>>>>>>>>");
            // Found by the first name in AnimalNameList; if no object has that name, nothing is
            // parked.
            API.obj3d = GameObject.Find(HunterSystemController.AnimalNameList[0]);
            if (API.obj3d != null)//解决3D动物直接连续拿起放下后，再次放下后不会被识别到的问题
            {
                Debug.Log(API.obj3d.name);
                yield return new WaitForEndOfFrame();
                OnlyOneAnimal();
            }
        }
        else
        {
            Debug.Log(">>>>>>>>>>>>N只动物脱卡>>>>>>>>>>>>>>>>>>>>>");
            if (subGo != null)
            {
                Language_Close.listAnimaObj.Remove(subGo.name);
                if (Language_Close.listAnimaObj.Count > 0)
                {
                    // The caption falls back to the most recently added remaining animal, or rolls
                    // back when none is left.
                    Messenger.Broadcast("RemoveObj", Language_Close.listAnimaObj[Language_Close.listAnimaObj.Count - 1]);//以另外一只动物的名字来命名
                }
                else
                {
                    Messenger.Broadcast("RemoveObjOne");//回退动画
                }
                Messenger.Broadcast("HunterSystem_CurrentListChanged", this, false);

                DestroyImmediate(subGo);//销毁动物模型
            }
        }
        yield return null;//等待下一帧  作用是为了只有一只动物脱卡的时候让其在生成一次

        if (sceneControl == null)//SceneControl控制器脚本是否为空  解决A动物脱卡即将离开视野，B动物识卡，导致A动物脱卡不会运行的情况
        {
            GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
            if (SceneControlGO != null)
            {
                sceneControl = SceneControlGO.GetComponent<SceneControl>();
            }
        }
        if (sceneControl != null)
        {
            sceneControl.RemoveActiveAnimal(this);//把脱卡的动物从SceneControl控制器的动物list中删除
        }
        if (sceneGo != null)
        {
            DestroyImmediate(sceneGo);//删除脱卡动物的背景
        }
        // OnlyOneAnimal has already moved the parked model out of parentOfThis, so the loop below
        // does not destroy it.
        yield return new WaitForEndOfFrame();//等待下一帧

        AutoUnloadBundle();//自动卸载AB包

        //销毁子物体
        if (parentOfThis != null)//销毁动物模型父物体的所有子物体
        {
            // Children are removed from the last index down, so destroying one does not shift the
            // indices still to visit.
            for (int i = parentOfThis.transform.childCount - 1; i >= 0; i--)
            {
                GameObject go = parentOfThis.transform.GetChild(i).gameObject;
                DestroyImmediate(go);
            }
        }
        isLosing = false;
        // The proxy parent is kept. Clearing the flag makes the next found event load the model
        // again.
        IsActived = false;//动物今模型脱卡后父物体的初始位置（以及动物位置的初始化）
    }

    /// <summary>
    /// Waits API.disapearTime seconds, then hides the target's renderers and runs the same teardown
    /// as a multi-animal loss. It clears the whole caption list rather than removing one name.
    /// </summary>
    IEnumerator DelayTrackingLost()
    {
        yield return new WaitForSeconds(API.disapearTime);
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);

        foreach (Renderer component in rendererComponents)
        {
            component.enabled = false;
        }
        if (subGo != null)
        {
            Messenger.Broadcast("RemoveObjOne");//回退动画
            ParentModelsRote.PositionFloat = 1;
            ParentModelsRote.RotationFloat = 0;
            Language_Close.listAnimaObj.Clear();
            Messenger.Broadcast("HunterSystem_CurrentListChanged", this, false);
            DestroyImmediate(subGo);
        }
        if (sceneControl == null)
        {
            GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
            if (SceneControlGO != null)
            {
                sceneControl = SceneControlGO.GetComponent<SceneControl>();
            }
        }
        if (sceneControl != null)
        {
            sceneControl.RemoveActiveAnimal(this);
        }
        if (sceneGo != null)
        {
            DestroyImmediate(sceneGo);
        }
        AutoUnloadBundle();

        if (parentOfThis != null)
        {
            for (int i = parentOfThis.transform.childCount - 1; i >= 0; i--)
            {
                GameObject go = parentOfThis.transform.GetChild(i).gameObject;
                DestroyImmediate(go);
            }
        }
        IsActived = false;
    }

    /// <summary>
    /// Re-enables the target's renderers, stops the parked object's animator and moves API.obj3d
    /// under a holder named after this target below parentOflostGo. The holder's pose is then set
    /// according to the active camera and platform, with the poses logged before and after.
    /// </summary>
    void OnlyOneAnimal()//只有一只动物脱卡
    {
        Renderer[] rendererComponents = GetComponentsInChildren<Renderer>(true);
        foreach (Renderer component in rendererComponents)
        {
            component.enabled = true;
        }
        if (API.obj3d != null && _camera != null)
        {
            Animator animator = API.obj3d.GetComponent<Animator>();//确认是否脱卡时是执行动画状态，让动画暂停
            if (animator != null)
            {
                animator.Stop();
            }
            if (lostAniName.Contains(this.name))
            {
                 // Reuses the holder created by an earlier loss of the same target.
                 parentOfThisLost = parentOflostGo.transform.FindChild(this.name).gameObject;
                 API.obj3d.transform.parent = parentOfThisLost.transform;//改父给已有的父物体
            }
            else
            {
                parentOfThisLost = new GameObject(this.name);
                parentOfThisLost.transform.parent = parentOflostGo.transform;
                API.obj3d.transform.parent = parentOfThisLost.transform;//改父给新建的父物体
            }

            //本地数组添加动物名字
            if (!lostAniName.Contains(this.name))
            {
                lostAniName.Add(this.name);
            }

            //从Hunter System Controller移除当前列表
            Messenger.Broadcast("HunterSystem_CurrentListChanged", this, false);
            // Cleared so the next onLoadBundle caches the OriginalData of the new model.
            originalData = null;
            //10.16获取摄像头前后的问题
            if (BFCamera.instanse.currentCamera == "back")
            {
                API.Log("bfCamera.currentCamera  is  back");
                API.Log("模型脱卡－－－后置相机位置" + _camera.transform.localPosition);
                API.Log("模型脱卡－－－后置相机角度" + _camera.transform.localEulerAngles);
                API.Log("模型脱卡－－－模型位置" + API.obj3d.transform.localPosition);
                API.Log("模型脱卡－－－模型角度" + API.obj3d.transform.localEulerAngles);

                parentOfThisLost.transform.localPosition = new Vector3(0, -1000, 900);
                parentOfThisLost.transform.localEulerAngles = Vector3.zero;
                parentOfThisLost.transform.localScale = new Vector3(899, 899, 899);

                API.obj3d.transform.parent = parentOfThisLost.transform;
                API.obj3d.transform.localPosition = Vector3.zero;
                API.obj3d.transform.localEulerAngles = Vector3.zero;
                API.obj3d.transform.localScale = Vector3.one;

                API.Log("模型脱卡－-赋值后－－后置相机位置" + _camera.transform.localPosition);
                API.Log("模型脱卡－-赋值后－－后置相机角度" + _camera.transform.localEulerAngles);
                API.Log("模型脱卡－-赋值后－－模型位置" + API.obj3d.transform.localPosition);
                API.Log("模型脱卡－-赋值后－－模型角度" + API.obj3d.transform.localEulerAngles);
            }
            else if (BFCamera.instanse.currentCamera == "front")
            {
                API.Log("bfCamera.currentCamera  is  front");
                API.Log("模型脱卡－－－前置相机位置" + _camera.transform.localPosition);
                API.Log("模型脱卡－－－前置相机角度" + _camera.transform.localEulerAngles);
                API.Log("模型脱卡－－－模型位置" + API.obj3d.transform.localPosition);
                API.Log("模型脱卡－－－模型角度" + API.obj3d.transform.localEulerAngles);
                if (Application.platform == RuntimePlatform.Android)
                {
                    API.Log("Application.platform  is Android");
                    parentOfThisLost.transform.localPosition = new Vector3(0, -1000, 900);
                    parentOfThisLost.transform.localEulerAngles = new Vector3(0, 180, 0);
                    parentOfThisLost.transform.localScale = new Vector3(899, 899, 899);

                    API.obj3d.transform.parent = parentOfThisLost.transform;
                    API.obj3d.transform.localPosition = Vector3.zero;
                    API.obj3d.transform.localEulerAngles = Vector3.zero;
                    API.obj3d.transform.localScale = Vector3.one;

                }
                else if (Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    API.Log("Application.platform  is IPhonePlayer");
                    parentOflostGo.transform.localPosition = new Vector3(-80, -1600, -1570);
                    parentOflostGo.transform.localEulerAngles = new Vector3(300, 345, 25);
                    parentOfThisLost.transform.localPosition = new Vector3(-130, -2000, 300);
                    parentOfThisLost.transform.localEulerAngles = Vector3.zero;
                    parentOfThisLost.transform.localScale = new Vector3(899, 899, 899);

                    API.obj3d.transform.parent = parentOfThisLost.transform;
                    API.obj3d.transform.localPosition = Vector3.zero;
                    API.obj3d.transform.localEulerAngles = Vector3.zero;
                    API.obj3d.transform.localScale = Vector3.one;
                }

                API.Log("模型脱卡－-赋值后－－前置相机位置" + _camera.transform.localPosition);
                API.Log("模型脱卡－-赋值后－－前置相机角度" + _camera.transform.localEulerAngles);
                API.Log("模型脱卡－-赋值后－－模型位置" + API.obj3d.transform.localPosition);
                API.Log("模型脱卡－-赋值后－－模型角度" + API.obj3d.transform.localEulerAngles);
            }
        }
    }

    /// <summary>
    /// Destroys the particle clone 0.8 s after it was spawned.
    /// </summary>
    IEnumerator closeFX()
    {
        yield return new WaitForSeconds(0.8f);
        if (FXGO != null)
        {
            Destroy(FXGO);
        }
    }

    /// <summary>
    /// Counts proxies under ParentOfModels that hold at least one child. Returns 0 before
    /// InitlizeParents has found that object.
    /// </summary>
    int GetVisiableModelCount()
    {
        int count = 0;
        if (parentOfModels != null)
        {
            foreach (Transform _childModel in parentOfModels.transform)
            {
                if (_childModel.childCount != 0)
                {
                    count++;
                }

            }
        }
        return count;
    }

    /// <summary>
    /// Uses Destroy, which takes effect at the end of the frame, unlike the DestroyImmediate calls
    /// in the teardown paths.
    /// </summary>
    public void DestoryScene()
    {
        if (sceneGo != null)
        {
            Destroy(sceneGo);
        }
    }


    void onLoadSceneBundle(string fname, AssetBundle bundle)
    {
        // The flag is cleared before any check, so a failed or ignored load does not block later
        // scene requests.
        isLoadingScene = false;
        if (bundle == null || !IsActived)
            return;
        object[] all = bundle.LoadAllAssets();
        if (all.Length > 0)
        {
            GameObject prefab = all[0] as GameObject;
            GameObject tempSceneGO = Instantiate(prefab) as GameObject;
            tempSceneGO.name = Path.GetFileNameWithoutExtension(fname);
            tempSceneGO.transform.parent = parentOfThis.transform;
            tempSceneGO.transform.localScale = new Vector3(1, 1, 1);
            tempSceneGO.transform.localPosition = new Vector3(0, 0, 0);
            tempSceneGO.transform.localEulerAngles = new Vector3(0, 0, 0);
            // Layer 9 is applied to every descendant of the new scene. The previous scene is
            // destroyed only after its replacement exists.
            SetLayer(tempSceneGO.transform, 9);
            if (sceneGo != null)
            {
                Destroy(sceneGo);
            }
            sceneGo = tempSceneGO;
        }
        if (sceneControl == null)
        {
            GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
            sceneControl = SceneControlGO.GetComponent<SceneControl>();
        }
        // With more than one active animal, outlines are cleared on every active proxy and only
        // this proxy gets one.
        if (sceneControl.activeTrackableEventHandlerList.Count > 1)
        {
            //先清楚已有背景轮廓
            for (int i = 0; i < sceneControl.activeTrackableEventHandlerList.Count; i++)
            {
                TrackableEventHandler trackableEventHandler = (TrackableEventHandler)sceneControl.activeTrackableEventHandlerList[i];
                sceneControl.ClearOutLine(trackableEventHandler.parentOfThis.transform);
            }
            //重新加上当前新轮廓名单
            sceneControl.AddOutLine(parentOfThis.transform);
        }
    }

    /// <summary>
    /// A scale of 0 is ignored; for example, 1.5 sets the animal to (1.5, 1.5, 1.5).
    /// </summary>
    public void SetModelAttackingScale(float scale)
    {
        if (animalGo != null && scale != 0)
        {
            animalGo.transform.localScale = scale * Vector3.one;
        }
    }

    /// <summary>
    /// World Euler angles of the proxy; it requires the proxy to exist.
    /// </summary>
    public Vector3 GetResetRot()
    {
        return parentOfThis.transform.eulerAngles;
    }
    /// <summary>
    /// While the card is visible, animalGo goes back under subGo and subGo back under the proxy,
    /// the shadow is shown and OriginalData resets scale and rotation. After a loss, the animal is
    /// destroyed and the same teardown as OnTrackingLost runs.
    /// </summary>
    public void ResetModelOriginalData()
    {
        if (!disapear)
        {
            animalGo.transform.SetParent(subGo.transform);
            animalGo.transform.localPosition = Vector3.zero;
            animalGo.transform.localEulerAngles = Vector3.zero;

            subGo.transform.SetParent(parentOfThis.transform);
            subGo.transform.localPosition = Vector3.zero;

            SetShadow(true);
            originalData.ResetScaleAndRotate();
        }
        else
        {
            DestroyImmediate(animalGo);

            if (sceneControl == null)
            {
                GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
                if (SceneControlGO != null)
                {
                    sceneControl = SceneControlGO.GetComponent<SceneControl>();
                }
            }
            if (sceneControl != null)
            {
                sceneControl.RemoveActiveAnimal(this);
            }
            if (sceneGo != null)
            {
                DestroyImmediate(sceneGo);
            }

            AutoUnloadBundle();

            if (parentOfThis != null)
            {
                for (int i = parentOfThis.transform.childCount - 1; i >= 0; i--)
                {
                    GameObject go = parentOfThis.transform.GetChild(i).gameObject;
                    DestroyImmediate(go);
                }
            }

            IsActived = false;
        }
    }

    /// <summary>
    /// Only descendants are changed, not layerTr itself. Children already on layer 8 keep their
    /// layer, but their own children are still visited.
    /// </summary>
    public void SetLayer(Transform layerTr, int layer)
    {
        foreach (Transform child in layerTr)
        {
            if (child.gameObject.layer != 8)
            {
                child.gameObject.layer = layer;
            }
            if (child.childCount > 0)
            {
                SetLayer(child, layer);
            }
        }
    }

    public void SetShadow(bool isShow)
    {
        if (shadowGo != null)
        {
            shadowGo.SetActive(isShow);
        }
    }

    /// <summary>
    /// The isLoadingScene guard lets only one scene request run at a time. The bundle name is built
    /// from sceneIndex, for example 3 gives "ground3".
    /// </summary>
    public void PerformScene()
    {

        if (isLoadingScene)
        {
            return;
        }

        if (sceneControl == null)
        {
            GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
            sceneControl = SceneControlGO.GetComponent<SceneControl>();
        }
        string abName = "ground" + sceneIndex.ToString();
        isLoadingScene = true;
        API.LoadBundle(abName, onLoadSceneBundle);
    }

    /// <summary>
    /// Looks up this target's default ground in SceneControl and stores it in sceneIndex. For
    /// example, an entry of 2 loads "ground2" and leaves sceneIndex at 2, so later requests take
    /// the PerformScene path.
    /// </summary>
    public void PerformDefualtScene()
    {


        if (isLoadingScene)
        {
            return;
        }

        if (sceneControl == null)
        {
            GameObject SceneControlGO = GameObject.FindWithTag("ActionControl");
            sceneControl = SceneControlGO.GetComponent<SceneControl>();
        }
        int tempSceneIndex = sceneControl.animalSceneIndexDic[this.gameObject.name];
        string abName = "ground" + tempSceneIndex.ToString();
        sceneIndex = tempSceneIndex;
        isLoadingScene = true;
        API.LoadBundle(abName, onLoadSceneBundle);
    }
}
