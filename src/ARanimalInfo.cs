/*
 * Plays a spoken description for the current animal, fetched from an asset bundle, and lets the
 * user switch this narration on and off with a UI button or joystick button 3. Start registers
 * every handler with Messenger. An animal name arriving on "animalNameAR" is accepted only if it
 * matches the last name received on "LastAnimname". The accepted name and the first entry of
 * Language.listLanguage form a bundle name, and the bundle is loaded. OnAudiO takes the first
 * asset as the clip, and PlayInfo plays it only while narration is on, broadcasting "InfoAudio"
 * before and "InfoAudioEnd" after.
 */
using UnityEngine;
using System.Collections;

public class ARanimalInfo : MonoBehaviour {
	public GameObject animalNameInfo;
	public UnityEngine.UI.Image AudioBtn;
	public Sprite[] AudioBtn_Start;
	private bool audioOn;//声音是否开启
	/// <summary>
	/// Static, so every instance shares it; it is true while a narration clip is marked as playing.
	/// </summary>
	public static bool animalPlayIng;//动物是否有播放音效
	private static AudioClip adiu = null;
	private string LastAnimname;
	private string animal_Name;
	private AudioSource AnimalPlay;
	void Start () {
		Messenger.AddListener<int>("JoystickButton3", JoystickButton3);
		// Index 1 of AudioBtn_Start is the off look and index 0 the on look, so narration starts
		// off.
		AudioBtn.sprite = AudioBtn_Start [1];
		audioOn = false;
		AnimalPlay =animalNameInfo.GetComponent<AudioSource>();
		Messenger.AddListener<string>("animalNameAR",animalName);	
		Messenger.AddListener<string>("LastAnimname",OnLastAnimname);
		Messenger.AddListener("PlayAudio_info", IsPlayIng);
		Messenger.AddListener("OK_ARInfo", IsARInfo);
		Messenger.AddListener("TouchAudio", IsTouchAudio);

		Messenger.AddListener ("Main_CloseAudioCount", Main_CloseAudioCount);
	}
	/// <summary>
	/// Stops playback and any PlayInfo polling loop. "InfoAudioEnd" is broadcast only if a clip was
	/// marked as playing.
	/// </summary>
	void Main_CloseAudioCount(){
		AnimalPlay.Stop();
		StopAllCoroutines();
		if (animalPlayIng) {
			animalPlayIng = false;
			Messenger.Broadcast ("InfoAudioEnd");
		}
	}

	void JoystickButton3(int arg1){
		changeLanguage ();
	}
	/// <summary>
	/// The this == null test catches calls reaching a destroyed component, since Unity reports
	/// destroyed objects as null.
	/// </summary>
	void IsTouchAudio(){
		if(this ==null || AnimalPlay==null)
			return;
		if (AnimalPlay.isPlaying) {
			animalPlayIng =true;
		}else{
			animalPlayIng =false;
		}

	}


	void OnLastAnimname(string ANname){
		LastAnimname = ANname;
	}
	/// <summary>
	/// Replays whatever clip is already on the source, unless Language.language is "_en".
	/// </summary>
	void IsARInfo(){
		if(this ==null || animalNameInfo==null || AnimalPlay==null)
			return;
		if(Language.language=="_en"){
			return;
		}
		AnimalPlay.Play ();
	}
	/// <summary>
	/// Must mirror every AddListener in Start, so no handler stays registered after destruction;
	/// change both places together.
	/// </summary>
	public void OnRemove(){
		Messenger.RemoveListener<int>("JoystickButton3", JoystickButton3);
		Messenger.RemoveListener<string>("LastAnimname",OnLastAnimname);
		Messenger.RemoveListener<string>("animalNameAR",animalName);
		Messenger.RemoveListener("PlayAudio_info", IsPlayIng);
		Messenger.RemoveListener ("OK_ARInfo", IsARInfo);
		Messenger.RemoveListener("TouchAudio", IsTouchAudio);
		Messenger.RemoveListener ("Main_CloseAudioCount", Main_CloseAudioCount);
	}
	void OnDestroy(){
		OnRemove();
	}
	void Update () {
	}
	void IsPlayIng(){
		if (AnimalPlay != null) {
			AnimalPlay.Stop ();
			animalPlayIng = false;
		}
	}
	/// <summary>
	/// Example: with LastAnimname "cat" and language "_vn", bundle "s_cat_info_vn" is requested. A
	/// name that differs from LastAnimname is ignored, and language codes outside the five listed
	/// load nothing.
	/// </summary>
	void animalName(string ANname){
		
		if (LastAnimname == ANname) {
			animal_Name = ANname;
			IsPlayIng ();
			if (Language.listLanguage [0] == "_en") {
				
				API.LoadBundle("s_" + ANname + "_info_en", OnAudiO);
				
			} 
			else if (Language.listLanguage [0] == "_vn") {
				API.LoadBundle("s_" + ANname + "_info_vn", OnAudiO);
				
			} else if (Language.listLanguage [0] == "_cn") {
				API.LoadBundle("s_" + ANname + "_info_cn", OnAudiO);
				
			} else if (Language.listLanguage [0] == "_th") {
				API.LoadBundle ("s_" + ANname + "_info_th", OnAudiO);
			}
			else if (Language.listLanguage [0] == "_de") {
				API.LoadBundle ("s_" + ANname + "_info_de", OnAudiO);
			}
		}
	}
	
	/// <summary>
	/// An empty bundle plays nothing, and a non-audio first asset becomes null through "as".
	/// </summary>
	void OnAudiO(string uri, AssetBundle bundle){

		if (bundle == null || AnimalPlay ==null) 
			return;
		object[] a = bundle.LoadAllAssets ();
		if (a.Length > 0) {
			adiu = a [0] as AudioClip;
			StartCoroutine (PlayInfo (adiu));
		}
	}
	IEnumerator PlayInfo(AudioClip adiu){

		if (AnimalPlay == null)
			yield break;
		AnimalPlay.clip = adiu;
		// The clip is assigned either way but plays only while audioOn is true, that is, after
		// changeLanguage has switched narration on.
		if (audioOn) {
			animalPlayIng = true;
			Messenger.Broadcast ("InfoAudio");
			yield return new WaitForEndOfFrame ();
			AnimalPlay.Play ();
			// Polls once per frame until the clip ends. Main_CloseAudioCount can end this loop
			// early through StopAllCoroutines.
			while(AnimalPlay.isPlaying){
				yield return new WaitForEndOfFrame();
			}
			animalPlayIng = false;
			Messenger.Broadcast ("InfoAudioEnd");
		}
	}

	//切换动物声音语言
	public void changeLanguage(){
		if(animalNameInfo==null)
			return;
		// Switching on reloads the current animal's bundle, and OnAudiO then plays it because
		// audioOn is already true. Switching off also clears the clip, so IsARInfo has nothing to
		// replay.
		if (audioOn == false) {
			Messenger.Broadcast ("InfoAudio");
			AudioBtn.sprite = AudioBtn_Start [0];
			audioOn = true;
			AnimalPlay.Stop ();
			if (Language.listLanguage [0] == "_en") {
				API.LoadBundle("s_" + animal_Name + "_info_en", OnAudiO);
			} 
			else if (Language.listLanguage [0] == "_vn") {
				API.LoadBundle("s_" + animal_Name + "_info_vn", OnAudiO);
				
			} else if (Language.listLanguage [0] == "_cn") {
				API.LoadBundle("s_" + animal_Name + "_info_cn", OnAudiO);
				
			} else if (Language.listLanguage [0] == "_th") {
				API.LoadBundle ("s_" + animal_Name + "_info_th", OnAudiO);
			}
			else if (Language.listLanguage [0] == "_de") {
				API.LoadBundle ("s_" + animal_Name + "_info_de", OnAudiO);
			}
		} else if (audioOn == true) {
			animalPlayIng = false;
			Messenger.Broadcast ("InfoAudioEnd");
			AudioBtn.sprite = AudioBtn_Start [1];
			audioOn = false;
			AnimalPlay.Stop ();
			AnimalPlay.clip = null;
		}
	}
}
