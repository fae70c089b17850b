/*
 * Drives the animal information panel: it shows localized names, loads the introduction text and
 * narration clip for the selected animal, and reports whether the narration is playing. Start
 * picks the name display for the current language, fills the name dictionaries from API and
 * subscribes handlers to Messenger events; OnRemove undoes those subscriptions. A selection
 * ("animalName") or a language change ("CloseLanguage") finds the animal's dictionary key, writes
 * the name labels and requests two asset bundles, whose loads come back through OnRead (text,
 * font, colors) and OnAudiO (clip). The static flags ONoff, PlayIngOff and PlayAudioClose and the
 * static clip adiu are shared with other classes and persist between instances.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
	private GameObject tempMode;
	private string name_t;

	public Text Introduction_t;
	public GameObject animalNameInfo;
	/// <summary>
	/// Model name of the selected animal, taken from the "animalName" message; CloseLanguage reuses
	/// it to reload the bundles for the new language.
	/// </summary>
	private string animalName_ui;
	/// <summary>
	/// Dictionary key whose model name equals animalName_ui; every name dictionary is indexed with
	/// it, so they must all share the same keys.
	/// </summary>
	private string animalKey;
	private GameObject animaAuid;

	/// <summary>
	/// Narration clip from the most recent OnAudiO load; being static, it outlives this component
	/// and OnPlayAudio plays it only when it is not null.
	/// </summary>
	private static AudioClip adiu;

	public GameObject animalInfoTxt;

    /// <summary>
    /// Mirrors whether the narration AudioSource is playing; OnPlayStart refreshes it and other
    /// code reads it through PlayIng.
    /// </summary>
    public static bool PlayIngOff = false;
    public Material[] ColorImg;

	public Text CN_name, EN_name, PY_name, VN_name, DE_name, TH_thname, TH_pyname, TH_cnname, TH_enname, TH_dename;
	public Text CNEN_CN_name, CNEN_EN_name, CNEN_PY_name, CNEN_DE_name;

	public Text DEYU_EN_name, DEYU_DE_name;

	private int animalNum;

	public Camera MainCam;
	public Sprite[] img;
	public Image but;
	public Scrollbar Scrollbar;

	/// <summary>
	/// All dictionaries below are filled in Start from API and share keys; animalModelDic holds the
	/// model names, which also serve as the English labels.
	/// </summary>
	Dictionary<string, string> animalModelDic = new Dictionary<string, string> ();
	Dictionary<string, string> animalName_CN = new Dictionary<string, string> ();
	Dictionary<string, string> animalName_PY = new Dictionary<string, string> ();
	Dictionary<string, string> animalName_VN = new Dictionary<string, string> ();
	Dictionary<string, string> animalName_TH = new Dictionary<string, string> ();
	Dictionary<string, string> animalName_DE = new Dictionary<string, string> ();

    private Vector3 animalInfoTxtPosition;
    private static string url = "http://app.example/";
    /// <summary>
    /// True while the information panel is closed; animalInfo toggles it, and OnRead, OnPlayAudio
    /// and holography_Info_Close check it before showing the panel or playing audio.
    /// </summary>
    public static bool ONoff = true;
	/// <summary>
	/// Four name displays indexed by language: 0 Chinese, 1 Vietnamese, 2 Thai, 3 English and
	/// German.
	/// </summary>
	public GameObject[] AnimalNameCount;
	/// <summary>
	/// Introduction fonts: OnRead uses index 0 for Chinese, English and Thai, and index 1 for
	/// Vietnamese and any other code.
	/// </summary>
	public Font[] FontCount;
	//声音的开与关
	public static bool PlayAudioClose = true;

	void Start () {

		// Language codes include the leading underscore; "_en" and "_de" both turn on display 3,
		// and an unknown code leaves all four displays as they are.
		if(Language.language == "_cn")
		{
			AnimalNameCount[0].SetActive(true);
			AnimalNameCount[1].SetActive(false);
			AnimalNameCount[2].SetActive(false);
			AnimalNameCount[3].SetActive(false);
		}
		else if(Language.language == "_en")
		{
			AnimalNameCount[0].SetActive(false);
			AnimalNameCount[1].SetActive(false);
			AnimalNameCount[2].SetActive(false);
			AnimalNameCount[3].SetActive(true);
			
		}
		else if(Language.language == "_vn")
		{
			AnimalNameCount[0].SetActive(false);
			AnimalNameCount[1].SetActive(true);
			AnimalNameCount[2].SetActive(false);
			AnimalNameCount[3].SetActive(false);
		}
		else if(Language.language == "_th")
		{
			AnimalNameCount[0].SetActive(false);
			AnimalNameCount[1].SetActive(false);
			AnimalNameCount[2].SetActive(true);
			AnimalNameCount[3].SetActive(false);
		}
		else if(Language.language == "_de")
		{
			AnimalNameCount[0].SetActive(false);
			AnimalNameCount[1].SetActive(false);
			AnimalNameCount[2].SetActive(false);
			AnimalNameCount[3].SetActive(true);
			
		}

		// Each new scene instance starts with the panel closed, although the flag is static.
		ONoff = true;
		animalModelDic = API.getAnimalModel ();//生物模型名
		animalName_CN = API.getAnimalName ();//中文名
		animalName_PY = API.getAnimalPY ();//拼音名
		animalName_VN = API.getAnimalYN ();//越南拼音名
		animalName_DE = API.getAnimalDE ();//德语拼音名
        animalName_TH = API.getAnimalTH ();//泰语名

        // The handler takes the model name and a number; the other events carry no arguments.
        Messenger.AddListener<string, int>("animalName", animalName);


		Messenger.AddListener("JoystickButton3",animalInfo);
		Messenger.AddListener ("played", OnPlayAudio);
		Messenger.AddListener ("isPlaying", OnPlayStart);
		Messenger.AddListener("CloseLanguage",CloseLanguage);
		Messenger.AddListener("CloseAudioCount",CloseAudioCount);
		Messenger.AddListener("holography_Info_Open",holography_Info_Open);
		Messenger.AddListener("holography_Info_Close",holography_Info_Close);
	}

	/// <summary>
	/// Waits until the end of the current frame, then hides all four name displays and the panel
	/// together.
	/// </summary>
	IEnumerator  holography_InfoDely(){
		
		yield return new WaitForEndOfFrame ();
		AnimalNameCount[0].SetActive(false);
		AnimalNameCount[1].SetActive(false);
		AnimalNameCount[2].SetActive(false);
		AnimalNameCount[3].SetActive(false);
		animalNameInfo.SetActive(false);
	}

	void holography_Info_Open(){
		
		StartCoroutine(holography_InfoDely ());
	}

	/// <summary>
	/// Stops the current narration and blocks later Chinese playback through PlayAudioClose.
	/// </summary>
	void CloseAudioCount(){
		animalNameInfo.GetComponent<AudioSource> ().Stop();
		PlayAudioClose = false;
	  
	}

	public void SwitchScene(){
		Application.LoadLevel("loading");
	}
    
	//翻译界面退出时
	void CloseLanguage(){

		// The same key lookup as in animalName; if no model name matches, animalKey keeps its
		// previous value, and with duplicate values the last match wins.
		foreach (KeyValuePair<string, string> kvp in animalModelDic) {

			if (kvp.Value.Equals (animalName_ui)) {
				animalKey = kvp.Key;
			}
		}
		// Returns before any bundle is requested when one of these three labels is unassigned,
		// even for languages that write other labels.
		if (CN_name == null || EN_name == null || PY_name == null) {
			return;
		} else {
			if (Language.language == "_cn") {
				
				API.LoadBundle(animalName_ui+"_cn", OnRead);
				
				CNEN_CN_name.text = animalName_CN[animalKey].Replace("_"," ");
				CNEN_EN_name.text = animalModelDic[animalKey].Replace("_"," ");
				CNEN_PY_name.text = animalName_PY[animalKey].Replace("_"," ");
				CNEN_DE_name.text = animalName_DE[animalKey].Replace("_"," ");
				
				if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
				}
				API.LoadBundle("s_" + animalName_ui + "_info_cn", OnAudiO);
				
			} else if (Language.language == "_en") {
				
				API.LoadBundle(animalName_ui+"_en", OnRead);
				DEYU_EN_name.text = animalModelDic[animalKey].Replace("_"," ");
				DEYU_DE_name.text = animalName_DE[animalKey].Replace("_"," ");
				if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
				}
				Debug.Log("s_" + animalName_ui + "_info_en" +">>>>>>>>>>>>>>>>>>>>>>>>>");
				API.LoadBundle("s_" + animalName_ui + "_info_en", OnAudiO);
			} else if (Language.language == "_vn") {
				
				API.LoadBundle(animalName_ui+"_vn", OnRead);
				CN_name.text = animalName_CN[animalKey].Replace("_"," ");
				EN_name.text = animalModelDic[animalKey].Replace("_"," ");
				PY_name.text = animalName_PY[animalKey].Replace("_"," ");
				VN_name.text = animalName_VN[animalKey].Replace("_"," ");
				DE_name.text = animalName_DE[animalKey].Replace("_"," ");
				if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
				}
				API.LoadBundle("s_" + animalName_ui + "_info_vn", OnAudiO);
			}
			else if(Language.language == "_th")
			{
				
				
				API.LoadBundle(animalName_ui+"_th", OnRead);
				TH_cnname.text = animalName_CN[animalKey].Replace("_"," ");
				TH_enname.text = animalModelDic[animalKey].Replace("_"," ");
				TH_pyname.text = animalName_PY[animalKey].Replace("_"," ");
				TH_thname.text = animalName_TH[animalKey].Replace("_"," ");
				TH_dename.text = animalName_DE[animalKey].Replace("_"," ");
				if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
				}
				API.LoadBundle("s_" + animalName_ui + "_info_th", OnAudiO);
			}
			else if(Language.language == "_de")
			{
				
				
				API.LoadBundle(animalName_ui+"_de", OnRead);
				DEYU_EN_name.text = animalModelDic[animalKey].Replace("_"," ");
				DEYU_DE_name.text = animalName_DE[animalKey].Replace("_"," ");
				if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
				}
				API.LoadBundle("s_" + animalName_ui + "_info_de", OnAudiO);
			}
		}
		// Runs after whichever branch was taken, including none; for a known code it builds the
		// same name as that branch, e.g. "s_lion_info" + "_vn" gives "s_lion_info_vn", so OnAudiO
		// receives that bundle again.
		API.LoadBundle("s_" + animalName_ui + "_info" + Language.language, OnAudiO);

	}

	/// <summary>
	/// Must be called to balance the subscriptions made in Start; it removes all eight listeners
	/// and hides all four name displays.
	/// </summary>
	public void OnRemove(){
        Messenger.RemoveListener<string, int>("animalName", animalName);
		Messenger.RemoveListener ("played", OnPlayAudio);
		Messenger.RemoveListener ("isPlaying", OnPlayStart);
		Messenger.RemoveListener("CloseLanguage",CloseLanguage);
		Messenger.RemoveListener("CloseAudioCount",CloseAudioCount);
		Messenger.RemoveListener("holography_Info_Open",holography_Info_Open);
		Messenger.RemoveListener("holography_Info_Close",holography_Info_Close);
		Messenger.RemoveListener("JoystickButton3",animalInfo);
		AnimalNameCount[0].SetActive(false);
		AnimalNameCount[1].SetActive(false);
		AnimalNameCount[2].SetActive(false);
		AnimalNameCount[3].SetActive(false);
	}


    //当单机名称 触发 动物名称事件，将动物名字的组合放到打开信息
    private void animalName(string name, int animal)
    {
		// Kept so a later "CloseLanguage" event can rebuild the texts for the same animal.
		animalName_ui = name;
		animalNum = animal;

		foreach (KeyValuePair<string, string> kvp in animalModelDic)
		{

			if (kvp.Value.Equals(animalName_ui))
			{
				animalKey = kvp.Key;
			}
		}

        // Each branch requests the introduction text as name plus language code, e.g. "lion" with
        // "_th" loads "lion_th", and the narration as "s_lion_info_th". Underscores in names
        // become spaces, so "polar_bear" is shown as "polar bear".
        if(Language.language == "_cn")
        {
			API.LoadBundle(name+"_cn", OnRead);
	
			// The indexers throw KeyNotFoundException when a dictionary lacks animalKey, so every
			// name dictionary needs an entry for each model.
			CNEN_CN_name.text = animalName_CN[animalKey].Replace("_"," ");
			CNEN_EN_name.text = animalModelDic[animalKey].Replace("_"," ");
			CNEN_PY_name.text = animalName_PY[animalKey].Replace("_"," ");
			CNEN_DE_name.text = animalName_DE[animalKey].Replace("_"," ");

			// Stops the previous animal's narration before the new clip is loaded, so the old
			// audio does not keep playing under the new texts.
			if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
			}
			API.LoadBundle("s_"+name+"_info_cn", OnAudiO);

        }
        else if(Language.language == "_en")
        {
			Debug.Log("播放声音了。。。。。。。。。。。。。");
			API.LoadBundle(name+"_en", OnRead);
			DEYU_EN_name.text = animalModelDic[animalKey].Replace("_"," ");
			DEYU_DE_name.text = animalName_DE[animalKey].Replace("_"," ");

			if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
			}
			API.LoadBundle("s_"+name+"_info"+Language.language, OnAudiO);

			
        } else if(Language.language == "_vn"){

			API.LoadBundle(name+"_vn", OnRead);
			CN_name.text = animalName_CN[animalKey].Replace("_"," ");
			EN_name.text = animalModelDic[animalKey].Replace("_"," ");
			PY_name.text = animalName_PY[animalKey].Replace("_"," ");
			VN_name.text = animalName_VN[animalKey].Replace("_"," ");
			DE_name.text = animalName_DE[animalKey].Replace("_"," ");

			if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
			}

			Debug.Log("s_"+name+"_info"+Language.language);
			API.LoadBundle("s_"+name+"_info"+Language.language, OnAudiO);
						
        }
        else if(Language.language == "_th")
        {

			
			API.LoadBundle(name+"_th", OnRead);
			TH_cnname.text = animalName_CN[animalKey].Replace("_"," ");
			TH_enname.text = animalModelDic[animalKey].Replace("_"," ");
			TH_pyname.text = animalName_PY[animalKey].Replace("_"," ");
			TH_thname.text = animalName_TH[animalKey].Replace("_"," ");
			TH_dename.text = animalName_DE[animalKey].Replace("_"," ");

			if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
			}
			API.LoadBundle("s_"+name+"_info"+Language.language, OnAudiO);
		}
		else
		{

			
			API.LoadBundle(name+"_de", OnRead);
			DEYU_EN_name.text = animalModelDic[animalKey].Replace("_"," ");
			DEYU_DE_name.text = animalName_DE[animalKey].Replace("_"," ");
			if(animalNameInfo != null){
				animalNameInfo.GetComponent<AudioSource>().Stop();
			}

			Debug.Log("s_"+name+"_info"+Language.language);
			API.LoadBundle("s_"+name+"_info"+Language.language, OnAudiO);
		}
	}
	/// <summary>
	/// The same check is repeated per language; for an unknown code, or when the panel or its
	/// AudioSource is missing, PlayIngOff keeps its old value.
	/// </summary>
	private void OnPlayStart()
    {
		if (Language.language == "_cn")
        {
			if(animalNameInfo == null || animalNameInfo.GetComponent<AudioSource>() == null)
				return;
	
			if (animalNameInfo.GetComponent<AudioSource>().isPlaying)
			{
				PlayIngOff = true;
			}
			else
			{
				PlayIngOff = false;
			}

		}
		else if(Language.language == "_en")
        {
			if(animalNameInfo == null || animalNameInfo.GetComponent<AudioSource>() == null)
				return;

			if (animalNameInfo.GetComponent<AudioSource>().isPlaying)
			{
				PlayIngOff = true;
			}
			else
			{
				PlayIngOff = false;
			}

        }
        else if(Language.language == "_vn") //声音播放状态
        {
			if(animalNameInfo == null || animalNameInfo.GetComponent<AudioSource>() == null)
				return;

			if (animalNameInfo.GetComponent<AudioSource>().isPlaying)
			{
				PlayIngOff = true;
			}
			else
			{
				PlayIngOff = false;
			}


        } 
		else if(Language.language == "_th")
		{
			if(animalNameInfo == null || animalNameInfo.GetComponent<AudioSource>() == null)
				return;

			if (animalNameInfo.GetComponent<AudioSource>().isPlaying)
			{
				PlayIngOff = true;
			}
			else
			{
				PlayIngOff = false;
			}
		}
		else if(Language.language == "_de")
		{
			if(animalNameInfo == null || animalNameInfo.GetComponent<AudioSource>() == null)
				return;

			if (animalNameInfo.GetComponent<AudioSource>().isPlaying)
			{
				PlayIngOff = true;
			}
			else
			{
				PlayIngOff = false;
			}
		}
	}



	/// <summary>
	/// Shows the floating name display for the current language again, the one Start turned on:
	/// Chinese uses index 0, Vietnamese 1, Thai 2, and English and any other code 3.
	/// </summary>
	void holography_Info_Close(){

		if (Language.language == "_cn") { //开启漂浮全息图

			AnimalNameCount [0].SetActive (true);

		} else if (Language.language == "_en") { //开启漂浮全息图

			AnimalNameCount [3].SetActive (true);
			
		} else if (Language.language == "_vn") { //开启漂浮全息图

			AnimalNameCount [1].SetActive (true);
			
		} else if (Language.language == "_th") { //开启漂浮全息图

			AnimalNameCount [2].SetActive (true);
			
		} else {
			AnimalNameCount [3].SetActive (true);
		}
		if (HolographyControl.HolographyControlBL) {

			animalNameInfo.SetActive (false);
		} else if(!ONoff){//开启漂浮全息图
			animalNameInfo.SetActive (true);
		}else {
			animalNameInfo.SetActive (false);
		}
	}

	/// <summary>
	/// Plays the most recently loaded narration, but only while the panel is open (ONoff false) and
	/// a clip was loaded. Afterwards it refreshes PlayIngOff in every case.
	/// </summary>
	void OnPlayAudio()
    {
		if(animalNameInfo == null)
			return;
        if (ONoff == false && adiu != null)
        {
			if (Language.language == "_cn") {

				// PlayAudioClose gates only this Chinese branch; the other languages play whenever
				// the panel is open and a clip exists.
				if(PlayAudioClose){
					animalNameInfo.GetComponent<AudioSource> ().clip = adiu;
					animalNameInfo.GetComponent<AudioSource> ().Play ();
					CancelInvoke ("DelaySend");
					if(Language.language == "_cn"){
					// Schedules DelaySend for the clip length, e.g. 12.5 seconds, so
					// "InfoAudioEnd" is broadcast when the narration should finish.
					Invoke ("DelaySend", animalNameInfo.GetComponent<AudioSource> ().clip.length);
					}
				}
            }
            else if(Language.language == "_en")
            {
				animalNameInfo.GetComponent<AudioSource> ().clip = adiu;
				animalNameInfo.GetComponent<AudioSource> ().Play ();
				CancelInvoke ("DelaySend");
				Invoke ("DelaySend" , animalNameInfo.GetComponent<AudioSource> ().clip.length);
	
            }
            else if(Language.language == "_vn")
            {
				animalNameInfo.GetComponent<AudioSource> ().clip = adiu;
				animalNameInfo.GetComponent<AudioSource> ().Play ();
				CancelInvoke ("DelaySend");
				Invoke ("DelaySend" , animalNameInfo.GetComponent<AudioSource> ().clip.length);
  

            }else if(Language.language == "_th") 
            {
				animalNameInfo.GetComponent<AudioSource> ().clip = adiu;
				animalNameInfo.GetComponent<AudioSource> ().Play ();
				CancelInvoke ("DelaySend");
				Invoke ("DelaySend" , animalNameInfo.GetComponent<AudioSource> ().clip.length);


            }else if(Language.language == "_de") 
            {
				animalNameInfo.GetComponent<AudioSource> ().clip = adiu;
				animalNameInfo.GetComponent<AudioSource> ().Play ();
				CancelInvoke ("DelaySend");
				Invoke ("DelaySend" , animalNameInfo.GetComponent<AudioSource> ().clip.length);


            }
            
            // Reached for any language whenever the panel is open and adiu exists, even when the
            // Chinese branch skipped playback; CancelInvoke first keeps a single pending
            // DelaySend, timed from the clip currently on the AudioSource.
            Messenger.Broadcast("InfoAudio");
            CancelInvoke ("DelaySend");
            Invoke("DelaySend", animalNameInfo.GetComponent<AudioSource>().clip.length);

        }
		OnPlayStart();
	}

	/// <summary>
	/// Sends the end-of-narration event, either from the timer set in OnPlayAudio or when the panel
	/// is closed in animalInfo.
	/// </summary>
	void DelaySend()
    {
		Messenger.Broadcast("InfoAudioEnd");
	}

	/// <summary>
	/// Takes the first asset of the bundle as the clip; if it is not an AudioClip, "as" gives null,
	/// and OnPlayAudio will not play it.
	/// </summary>
	void OnAudiO(string uri,AssetBundle bundle)
	{
		if(bundle == null || animalNameInfo == null) 
			return;

		// A bundle with no assets leaves both adiu and the AudioSource clip unchanged.
		var objects = bundle.LoadAllAssets();
		if(objects.Length > 0)
		{
			adiu = objects[0] as AudioClip;
			animalNameInfo.GetComponent<AudioSource>().clip = adiu;
		}
	}


    public static bool PlayIng()
    {
        return PlayIngOff;
    }

	/// <summary>
	/// Callback for the introduction-text bundle; a null bundle or asset list ends it before
	/// anything changes.
	/// </summary>
	private void OnRead(string uri,AssetBundle bundle)
    {
		Debug.Log(uri);

		if(bundle == null)
			return;

		var objects = bundle.LoadAllAssets();
		if (objects == null) {
			return;
		}

		if(objects.Length > 0)
        {
            // The first asset is used as the introduction text, which is assigned after the
            // language branch sets the font.
            TextAsset txt = objects[0] as TextAsset;


            if (Language.language == "_cn")
            {

				// The panel is only made visible when the user has opened it and
				// HolographyControlBL is false; a closed panel stays as it is.
				if (ONoff == false) {
					if (HolographyControl.HolographyControlBL) {
						animalNameInfo.SetActive (false);
					} else {
						animalNameInfo.SetActive (true);
					}
				}
				Introduction_t.font = FontCount [0];
            }
			else if (Language.language == "_en")
            {
                
				if (ONoff == false) {
					if (HolographyControl.HolographyControlBL) {
						animalNameInfo.SetActive (false);
					} else {
						animalNameInfo.SetActive (true);
					}
				}
                Introduction_t.font = FontCount[0];

            }
            else if (Language.language == "_vn")
            {
				

				if (ONoff == false) {
					if (HolographyControl.HolographyControlBL) {
						animalNameInfo.SetActive (false);
					} else {
						animalNameInfo.SetActive (true);
					}
				}
                Introduction_t.font = FontCount[1];
           

			}else if (Language.language == "_th")
			{
               

				if (ONoff == false) {
					if (HolographyControl.HolographyControlBL) {
						animalNameInfo.SetActive (false);
					} else {
						animalNameInfo.SetActive (true);
					}
				}
				Introduction_t.font = FontCount[0];
            }
			else
            {
			
				if (ONoff == false) {
					if (HolographyControl.HolographyControlBL) {
						animalNameInfo.SetActive (false);
					} else {
						animalNameInfo.SetActive (true);
					}
				}
                Introduction_t.font = FontCount[1];
          
			}
			Introduction_t.text = txt.text;
		}


		// Colors the English and German labels by skybox material name: "wild_skybox" and
		// "iceland_skybox" give ColorImg[0], "desert_skybox" and "water_skybox" give ColorImg[1],
		// and the German label always gets ColorImg[4]. Any other skybox name leaves both
		// materials unchanged. This step runs even when the bundle held no assets.
		if (Language.language == "_en") {

			if (MainCam.GetComponent<Skybox>().material.name == "wild_skybox")
			{
				DEYU_EN_name.material = ColorImg[0];
				DEYU_DE_name.material = ColorImg[4];
			}
			else if (MainCam.GetComponent<Skybox>().material.name == "desert_skybox")
			{
				DEYU_EN_name.material = ColorImg[1];
				DEYU_DE_name.material = ColorImg[4];

			}else if (MainCam.GetComponent<Skybox>().material.name == "water_skybox")
			{
				DEYU_EN_name.material = ColorImg[1];
				DEYU_DE_name.material = ColorImg[4];
			}else if (MainCam.GetComponent<Skybox>().material.name == "iceland_skybox"){
				DEYU_EN_name.material = ColorImg[0];
				DEYU_DE_name.material = ColorImg[4];
		
			}

		} else {

			if (MainCam.GetComponent<Skybox>().material.name == "wild_skybox")
			{
				DEYU_EN_name.material = ColorImg[0];
				DEYU_DE_name.material = ColorImg[4];
				
			}
			else if (MainCam.GetComponent<Skybox>().material.name == "desert_skybox")
			{
				DEYU_EN_name.material = ColorImg[1];
				DEYU_DE_name.material = ColorImg[4];
				
			}else if (MainCam.GetComponent<Skybox>().material.name == "water_skybox")
			{
				DEYU_EN_name.material = ColorImg[1];
				DEYU_DE_name.material = ColorImg[4];
			}else if (MainCam.GetComponent<Skybox>().material.name == "iceland_skybox"){
				DEYU_EN_name.material = ColorImg[0];
				DEYU_DE_name.material = ColorImg[4];
				
			}
		}

	}
    //生物的介绍第二个按钮，显示 ONoff用于判断显示与关闭
    public void animalInfo()
    {
        // Opening clears ONoff, shows the panel, stops any running clip, shows sprite img[1] and
        // announces playback; closing reverses this with img[0] and "InfoAudioEnd".
        if (ONoff == true)
        {
            ONoff = false;
            animalNameInfo.SetActive(true);
			animalNameInfo.GetComponent<AudioSource> ().Stop ();
			but.GetComponent<Image>().sprite = img[1];
            Messenger.Broadcast("UIPlayInfo");
  			Messenger.Broadcast("InfoAudio");
        }
        else
        {
            ONoff = true;
            animalNameInfo.SetActive(false);
			animalNameInfo.GetComponent<AudioSource> ().Stop ();
			but.GetComponent<Image>().sprite = img[0];
            Messenger.Broadcast("InfoAudioEnd");
        }
    }


}
