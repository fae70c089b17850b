/*
 * Runs a one-time, step-by-step walkthrough over a scene's controls, or skips it when the scene's
 * learned flag in API is already set. Start picks the step panels and text parent for
 * Language.language, turns on the dim background and moves the step-0 control under layer3 so it
 * shows above the dim. Each key press in Update shows the panel at index, hides the others,
 * returns the lifted control to preParent and lifts positions[index]. When index reaches the panel
 * count, the learned flag goes to API and PlayerPrefs, Remote is enabled and this object is
 * destroyed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class SummaryControl : MonoBehaviour {

	public GameObject parentOfSummary;

	public GameObject parentOfSummary_cn;
	public GameObject parentOfSummary_en;
	public GameObject parentOfSummary_th;
	public GameObject parentOfSummary_de;

	private GameObject currentParentOfSummary;

	public GameObject background;

	/// <summary>
	/// Controls lifted above the dim at each step, indexed like the step panels; an entry may be
	/// null for a step that lifts nothing.
	/// </summary>
	public Transform[] positions;

	/// <summary>
	/// Step panels used for "_vn"; UIPositions2 is the "_cn" set.
	/// </summary>
	public Transform[] UIPositions;

	public Transform[] UIPositions2;

	public Transform[] UIPositions_en;

	public Transform[] UIPositions_th;

	public Transform[] UIPositions_de;

	private Transform[] currentUIPositions;

	public Transform  layer1;

	public Transform layer2;

	public Transform layer3;

	public GameObject Remote;

	/// <summary>
	/// Parent the lifted control had before it was moved under layer3, so it can be put back.
	/// </summary>
	private Transform preParent;

	// The control now above the dim background (the last one lifted), which goes back to preParent.
	private Transform lifted;

	/// <summary>
	/// Next step to show; starts at 1 because Start already shows step 0.
	/// </summary>
	private int index = 1;

	public Sprite[] CloudImage_cn;
	public Sprite[] CloudImage_vn;
	public Sprite[] CloudImage_en;
	public Sprite[] CloudImage_th;

	public Transform RoteTran;
	// Use this for initialization
	void Start () {
		// With IsYK set to 1, step 1 lifts RoteTran instead, and the cn, vn and en panels of steps
		// 1 and 5 get another cloud sprite at its native size and a new local position; the th and
		// de panels keep theirs.
		if (PlayerPrefs.GetInt ("IsYK") == 1) {
			if (API.loadName == "main") {
				positions [1] = RoteTran;
				UIPositions2[1].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_cn[2];
				UIPositions[1].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_vn[2];
				UIPositions_en[1].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_en[2];

				UIPositions2[1].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions[1].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions_en[1].transform.GetChild(0).GetComponent<Image>().SetNativeSize();

				UIPositions2[1].GetComponent<RectTransform>().transform.localPosition = new Vector3 (50,20,0);
				UIPositions[1].GetComponent<RectTransform>().transform.localPosition = new Vector3 (50,20,0);
				UIPositions_en[1].GetComponent<RectTransform>().transform.localPosition = new Vector3 (50,20,0);


				UIPositions2[5].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_cn[1];
				UIPositions[5].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_vn[1];
				UIPositions_en[5].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_en[1];

				UIPositions2[5].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions[5].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions_en[5].transform.GetChild(0).GetComponent<Image>().SetNativeSize();

				UIPositions2[5].GetComponent<RectTransform>().transform.localPosition = new Vector3 (0,0,0);
				UIPositions[5].GetComponent<RectTransform>().transform.localPosition = new Vector3 (0,0,0);
				UIPositions_en[5].GetComponent<RectTransform>().transform.localPosition = new Vector3 (0,0,0);

			} else if (API.loadName == "viewer") {
				positions [1] = RoteTran;
				UIPositions2[1].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_cn[2];
				UIPositions[1].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_vn[2];
				UIPositions_en[1].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_en[2];

				UIPositions2[1].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions[1].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions_en[1].transform.GetChild(0).GetComponent<Image>().SetNativeSize();


				UIPositions2[1].GetComponent<RectTransform>().transform.localPosition = new Vector3 (235,40,0);
				UIPositions[1].GetComponent<RectTransform>().transform.localPosition = new Vector3 (235,40,0);
				UIPositions_en[1].GetComponent<RectTransform>().transform.localPosition = new Vector3 (235,40,0);


				UIPositions2[5].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_cn[0];
				UIPositions[5].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_vn[0];
				UIPositions_en[5].transform.GetChild(0).GetComponent<Image>().sprite = CloudImage_en[0];

				UIPositions2[5].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions[5].transform.GetChild(0).GetComponent<Image>().SetNativeSize();
				UIPositions_en[5].transform.GetChild(0).GetComponent<Image>().SetNativeSize();

				UIPositions2[5].GetComponent<RectTransform>().transform.localPosition = new Vector3 (0,0,0);
				UIPositions[5].GetComponent<RectTransform>().transform.localPosition = new Vector3 (0,0,0);
				UIPositions_en[5].GetComponent<RectTransform>().transform.localPosition = new Vector3 (0,0,0);
			}
		}



		// Already learned in this scene, so Remote is shown and the walkthrough removed.
		if (Application.loadedLevelName.Contains ("viewer")) {
			if (API.isLearned_Viewer) {
					Remote.SetActive (true);
					Destroy (gameObject);
					return;
			}
		}
		if (Application.loadedLevelName.Contains ("main")) {
			if (API.isLearned_Main) {
					Remote.SetActive (true);
					Destroy (gameObject);
					return;
			}
		}
		background.SetActive (true);

		preParent = positions [0].parent;
		positions [0].SetParent (layer3);
		lifted = positions [0];

		// Language.language has to be one of these five values, since currentParentOfSummary and
		// currentUIPositions are used right after.
		if (Language.language == "_cn") {
			currentParentOfSummary = parentOfSummary_cn;
			currentUIPositions = UIPositions2;
		} else if (Language.language == "_en") {
			currentParentOfSummary = parentOfSummary_en;
			currentUIPositions = UIPositions_en;
		} else if (Language.language == "_vn") {
			currentParentOfSummary = parentOfSummary;
			currentUIPositions = UIPositions;
		} else if (Language.language == "_th") {
			currentParentOfSummary = parentOfSummary_th;
			currentUIPositions = UIPositions_th;
		} else if (Language.language == "_de") {
			currentParentOfSummary = parentOfSummary_de;
			currentUIPositions = UIPositions_de;
		}
		currentParentOfSummary.SetActive (true);
		currentUIPositions [0].gameObject.SetActive (true);
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.anyKeyDown) {

			// In main, moving on to step 5 hides every child of the step-4 control.
			if (Application.loadedLevelName.Contains ("main")) {
				if (index == 5) {
					foreach (Transform child in positions[4]) {
						child.gameObject.SetActive (false);
					}
				}
			}

			// All panels shown, so this press ends the walkthrough. It fires only when index
			// equals the panel count exactly, e.g. with 8 panels on the press after step 7.
			if (index == currentUIPositions.Length) {
				// The control still lifted to layer3 goes back to the parent it came from.
				lifted.SetParent (preParent);
				currentParentOfSummary.SetActive (false);

				background.SetActive (false);

				// The scene name picks which learned flag is stored, so Start skips the
				// walkthrough on later loads.
				if (Application.loadedLevelName.Contains ("viewer")) {
					API.isLearned_Viewer = true;
					PlayerPrefs.SetInt("isLearned_Viewer",1);
					Destroy (gameObject);
					Remote.SetActive (true);
					return;
				}
				else if (Application.loadedLevelName.Contains ("main")) {
					API.isLearned_Main = true;
					PlayerPrefs.SetInt("isLearned_Main",1);
					Destroy (gameObject);
					Remote.SetActive (true);
					return;
				} else {
					Destroy (gameObject);
				}
			}

			// Shows only the panel at index and hides every other panel from 1 up; panel 0 is
			// hidden only on the move to step 1.
			for (int i = 1; i < currentUIPositions.Length; i++) {
				if (i == index) {
					if (i == 1) {
						currentUIPositions [0].gameObject.SetActive (false);
						positions [0].SetParent (preParent);
					}

					// Leaving a main-scene control whose name holds "leftandright" hides its
					// children; they are shown again below when such a control is lifted.
					if (Application.loadedLevelName.Contains ("main")) {
						if(lifted.name.Contains("leftandright"))
						{
							foreach (Transform child in lifted) 
							{
								child.gameObject.SetActive(false);
							}

						}
					}

					// The lifted control is put back with the preParent saved when it was lifted,
					// before preParent is overwritten below.
					lifted.SetParent (preParent);
					currentUIPositions [i].gameObject.SetActive (true);
					// A null entry lifts nothing, so lifted still names the control already
					// returned and preParent keeps its value.
					if (positions [i] != null) {
						preParent = positions [i].parent;
						positions [i].SetParent (layer3);
						lifted = positions [i];

						if (Application.loadedLevelName.Contains ("main")) {
							if(positions[index].name.Contains("leftandright"))
							{
								foreach (Transform child in positions[index]) 
								{
									child.gameObject.SetActive(true);
								}
								
							}
						}
					}
				} else {
					currentUIPositions [i].gameObject.SetActive (false);
				}
			}
			index++;

			// With IsYK set to 1 some steps are skipped: in main a press taking index from 5 to 6
			// goes on to 7, and 8 to 9 goes to 10; in viewer 6 to 7 goes to 8. Skipped panels stay
			// hidden.
			if(API.loadName == "viewer")
			{
				if(PlayerPrefs.GetInt ("IsYK") == 1 && index == 7)
				{
					index++;
				}
			}
			else if(API.loadName == "main")
			{
				if(PlayerPrefs.GetInt ("IsYK") == 1)
				{
					if(index == 6)
					{
						index++;
					}
					if(index == 9)
					{
						index++;
					}
				}
			}
		}
	}
}
