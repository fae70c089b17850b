/*
 * Moves a highlight across four buttons per language set with the left and right arrow keys, using
 * one shared Index for all sets. Moving the highlight swaps a button's sprite for its ImageCount_*
 * entry, and every button in the active set is first restored from the sprites saved in Start.
 * Only the set whose suffix matches Language.language is redrawn on arrow presses. PlayerPrefs
 * "IsYK" is written as 1 on arrow presses and confirms; when it already reads 1 at Start, the
 * first button of every set begins highlighted. JoystickButton0 highlights the first button when
 * none is highlighted, and otherwise broadcasts "JoystickButton" with the current Index through
 * Messenger.
 */
using UnityEngine;
using UnityEngine.UI;
public class RemoteHome: MonoBehaviour {
	public Image[] RemoteImageCount_cn;
	public Image[] RemoteImageCount_en;
	public Image[] RemoteImageCount_vn;
	public Image[] RemoteImageCount_th;
	private KeyCode currentKey;
	/// <summary>
	/// -1 means no button is highlighted yet; each arrow press leaves it within 0..3.
	/// </summary>
	private int Index=-1;

	/// <summary>
	/// Unhighlighted sprites, sized for four buttons, are written back before each move so that
	/// only one button in a set stays highlighted.
	/// </summary>
	private Sprite[] ImageCountBack_cn=new Sprite[4];
	private Sprite[] ImageCountBack_en=new Sprite[4];
	private Sprite[] ImageCountBack_vn=new Sprite[4];
	private Sprite[] ImageCountBack_th=new Sprite[4];
	public Sprite[] ImageCount_cn;
	public Button[]	BtnCount_cn;
	public Sprite[] ImageCount_en;
	public Button[]	BtnCount_en;
	public Button[]	BtnCount_vn;
	public Sprite[] ImageCount_vn;
	public Button[]	BtnCount_th;
	public Sprite[] ImageCount_th;
	// Use this for initialization
	void Start () {
		// The sprites must be captured before the IsYK branch below runs; otherwise the saved copy
		// for button 0 would be the highlighted sprite, and that button could never be restored.
		for (int i = 0; i <BtnCount_cn.Length; i++) {
			ImageCountBack_cn [i] = BtnCount_cn [i].GetComponent<Image> ().sprite;
			ImageCountBack_en [i] = BtnCount_en [i].GetComponent<Image> ().sprite;
			ImageCountBack_vn [i] = BtnCount_vn [i].GetComponent<Image> ().sprite;
			ImageCountBack_th [i] = BtnCount_th [i].GetComponent<Image> ().sprite;
		}
		// With IsYK stored as 1, every language set starts with button 0 highlighted, so whichever
		// set is shown already has a focus.
		if (PlayerPrefs.GetInt ("IsYK") == 1) {
			Index = 0;
			BtnCount_cn [0].GetComponent<Image> ().sprite = ImageCount_cn[0];
			// SetNativeSize resizes the Image to the new sprite's pixel size, so a highlighted
			// sprite of a different size is drawn at its own dimensions.
			BtnCount_cn [0].GetComponent<Image> ().SetNativeSize ();
			BtnCount_en [0].GetComponent<Image> ().sprite = ImageCount_en[0];
			BtnCount_en [0].GetComponent<Image> ().SetNativeSize ();
			BtnCount_vn [0].GetComponent<Image> ().sprite = ImageCount_vn[0];
			BtnCount_vn [0].GetComponent<Image> ().SetNativeSize ();
			BtnCount_th [0].GetComponent<Image> ().sprite = ImageCount_th[0];
			BtnCount_th [0].GetComponent<Image> ().SetNativeSize ();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Left arrow steps the highlight back with wraparound; only the buttons of the current
		// language are restored and redrawn.
		if(Input.GetKeyDown(KeyCode.LeftArrow)){
			PlayerPrefs.SetInt ("IsYK", 1);
			if (Language.language == "_cn") {
				for (int i = 0; i < BtnCount_cn.Length; i++) {
					BtnCount_cn [i].GetComponent<Image> ().sprite = ImageCountBack_cn [i];
					BtnCount_cn [i].GetComponent<Image> ().SetNativeSize ();
				}
				// From 0, or from -1 when nothing is highlighted yet, Index wraps to 3; for
				// example, 2 becomes 1 and 0 becomes 3.
				if (Index > 0) {
					Index--;
				} else {
					Index = 3;
				}
				BtnCount_cn [Index].GetComponent<Image> ().sprite = ImageCount_cn[Index];
				BtnCount_cn [Index].GetComponent<Image> ().SetNativeSize ();
			} else if (Language.language == "_en") {
				for (int i = 0; i < BtnCount_cn.Length; i++) {
					BtnCount_en [i].GetComponent<Image> ().sprite = ImageCountBack_en [i];
					BtnCount_en [i].GetComponent<Image> ().SetNativeSize ();
				}
				if (Index > 0) {
					Index--;
				} else {
					Index = 3;
				}
				BtnCount_en [Index].GetComponent<Image> ().sprite = ImageCount_en[Index];
				BtnCount_en [Index].GetComponent<Image> ().SetNativeSize ();

			} else if (Language.language == "_vn") {
				for (int i = 0; i < BtnCount_cn.Length; i++) {
					BtnCount_vn [i].GetComponent<Image> ().sprite = ImageCountBack_vn [i];
					BtnCount_vn [i].GetComponent<Image> ().SetNativeSize ();
				}
				if (Index > 0) {
					Index--;
				} else {
					Index = 3;
				}
				BtnCount_vn [Index].GetComponent<Image> ().sprite = ImageCount_vn[Index];
				BtnCount_vn [Index].GetComponent<Image> ().SetNativeSize ();

			} else if (Language.language == "_th") {
				for (int i = 0; i < BtnCount_cn.Length; i++) {
					BtnCount_th [i].GetComponent<Image> ().sprite = ImageCountBack_th [i];
					BtnCount_th [i].GetComponent<Image> ().SetNativeSize ();
				}
				if (Index > 0) {
					Index--;
				} else {
					Index = 3;
				}
				BtnCount_th [Index].GetComponent<Image> ().sprite = ImageCount_th[Index];
				BtnCount_th [Index].GetComponent<Image> ().SetNativeSize ();
			}
		}else if(Input.GetKeyDown(KeyCode.RightArrow)){
			PlayerPrefs.SetInt ("IsYK", 1);
			if (Language.language == "_cn") {
				for (int i = 0; i < BtnCount_cn.Length; i++) {
					BtnCount_cn [i].GetComponent<Image> ().sprite = ImageCountBack_cn [i];
					BtnCount_cn [i].GetComponent<Image> ().SetNativeSize ();
				}
				// Index advances only while it is below 3, and otherwise wraps to 0; for example,
				// -1 becomes 0, 2 becomes 3 and 3 becomes 0.
				if (Index < RemoteImageCount_cn.Length && Index < 3) {
					Index++;
				} else {
					Index = 0;
				}
				BtnCount_cn [Index].GetComponent<Image> ().sprite = ImageCount_cn[Index];
				BtnCount_cn [Index].GetComponent<Image> ().SetNativeSize ();
			} else if (Language.language == "_en") {
				for (int i = 0; i < BtnCount_cn.Length; i++) {
					BtnCount_en [i].GetComponent<Image> ().sprite = ImageCountBack_en [i];
					BtnCount_en [i].GetComponent<Image> ().SetNativeSize ();
				}
				if (Index < RemoteImageCount_cn.Length && Index < 3) {
					Index++;
				} else {
					Index = 0;
				}
				BtnCount_en [Index].GetComponent<Image> ().sprite = ImageCount_en[Index];
				BtnCount_en [Index].GetComponent<Image> ().SetNativeSize ();

			} else if (Language.language == "_vn") {
				for (int i = 0; i < BtnCount_vn.Length; i++) {
					BtnCount_vn [i].GetComponent<Image> ().sprite = ImageCountBack_vn [i];
					BtnCount_vn [i].GetComponent<Image> ().SetNativeSize ();
				}
				if (Index < RemoteImageCount_vn.Length && Index < 3) {
					Index++;
				} else {
					Index = 0;
				}
				BtnCount_vn [Index].GetComponent<Image> ().sprite = ImageCount_vn[Index];
				BtnCount_vn [Index].GetComponent<Image> ().SetNativeSize ();

			} else if (Language.language == "_th") {
				for (int i = 0; i < BtnCount_th.Length; i++) {
					BtnCount_th [i].GetComponent<Image> ().sprite = ImageCountBack_th [i];
					BtnCount_th [i].GetComponent<Image> ().SetNativeSize ();
				}
				if (Index < RemoteImageCount_th.Length && Index < 3) {
					Index++;
				} else {
					Index = 0;
				}
				BtnCount_th [Index].GetComponent<Image> ().sprite = ImageCount_th[Index];
				BtnCount_th [Index].GetComponent<Image> ().SetNativeSize ();
			}
		}else if(Input.GetKeyDown(KeyCode.UpArrow)){
			// Up and down arrows only move Index from -1 to 0 without drawing a highlight, so a
			// later confirm broadcasts 0; otherwise they do nothing.
			if (Index == -1) {
				Index = 0;
				return;
			}
		}else if(Input.GetKeyDown(KeyCode.DownArrow)){
			if (Index == -1) {
				Index = 0;
				return;
			}
		}else if(Input.GetKeyDown(KeyCode.JoystickButton0)){
			// A first confirm only highlights button 0 in all four sets and broadcasts nothing;
			// later confirms with Index in 0..3 broadcast the index and store IsYK.
			if (Index == -1) {
				Index = 0;
				BtnCount_cn [0].GetComponent<Image> ().sprite = ImageCount_cn[0];
				BtnCount_cn [0].GetComponent<Image> ().SetNativeSize ();
				BtnCount_en [0].GetComponent<Image> ().sprite = ImageCount_en[0];
				BtnCount_en [0].GetComponent<Image> ().SetNativeSize ();
				BtnCount_vn [0].GetComponent<Image> ().sprite = ImageCount_vn[0];
				BtnCount_vn [0].GetComponent<Image> ().SetNativeSize ();
				BtnCount_th [0].GetComponent<Image> ().sprite = ImageCount_th[0];
				BtnCount_th [0].GetComponent<Image> ().SetNativeSize ();
			}else if(Index<=3&&Index>=0){
				Messenger.Broadcast<int> ("JoystickButton",Index);
				PlayerPrefs.SetInt ("IsYK", 1);
			}
		}
	}
}
