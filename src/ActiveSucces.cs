/*
 * Replaces the not-activated panel with the success panel when "OnSuccess" is broadcast, then
 * shows the single Success_Count variant that matches Language.language. APPLeve_shop opens one of
 * two API URLs, chosen by the IsYK player preference.
 */
using UnityEngine;
using Vuforia;

public class ActiveSucces : MonoBehaviour {

	public GameObject Success;
	public GameObject NOActiveSuccess;
	public GameObject[] Success_Count;
	public void APPLeve_shop(){

		// PlayerPrefs.GetInt returns 0 for a missing key, so API.JXGETURL is opened unless IsYK is
		// stored as exactly 1.
		if (PlayerPrefs.GetInt ("IsYK") == 1) {
			Application.OpenURL (API.JXGETURL_TV);
		} else {
			Application.OpenURL (API.JXGETURL);
		}
	}
	void OnEnable(){
		
	}
	void OnDisable(){

	}
	void Start () {
		Messenger.AddListener("OnSuccess",OpenActive);
	}

	void JoystickButton10(){
		APPLeve_shop ();
	}
	void Update () {
	}
	public void OpenActive(){
		NOActiveSuccess.SetActive (false);
		Success.SetActive (true);
		API.Log(Language.language+">>>>>>>>>>>>>>>>>");
		// Index order is cn, en, vn, th, de, so Success_Count needs at least five entries. For any
		// other language code, the panel still shows, but the variants keep their previous states.
		if (Language.language == "_cn") {
			Success_Count [0].SetActive (true);
			Success_Count [1].SetActive (false);
			Success_Count [2].SetActive (false);
			Success_Count [3].SetActive (false);
			Success_Count [4].SetActive (false);

		} else if (Language.language == "_en") {
			Success_Count [0].SetActive (false);
			Success_Count [1].SetActive (true);
			Success_Count [2].SetActive (false);
			Success_Count [3].SetActive (false);
			Success_Count [4].SetActive (false);
		} else if (Language.language == "_vn") {
			Success_Count [0].SetActive (false);
			Success_Count [1].SetActive (false);
			Success_Count [2].SetActive (true);
			Success_Count [3].SetActive (false);
			Success_Count [4].SetActive (false);
		}else if (Language.language == "_th") {
			
			Success_Count [0].SetActive (false);
			Success_Count [1].SetActive (false);
			Success_Count [2].SetActive (false);
			Success_Count [3].SetActive (true);
			Success_Count [4].SetActive (false);
			
		}else  if (Language.language == "_de") {
			
			Success_Count [0].SetActive (false);
			Success_Count [1].SetActive (false);
			Success_Count [2].SetActive (false);
			Success_Count [3].SetActive (false);
			Success_Count [4].SetActive (true);
		}
	}
}
