/*
 * Moves a highlight across four cards with Left and Right, using Image_a while racePanel is active
 * and Image_b otherwise; each card's first child is its highlight. All input is ignored while
 * EduSystem.NO_YES is false. JoystickButton0 clears NO_YES and then does one of three things: it
 * broadcasts OnFirstScreen or OnFinishPanel when that screen is showing, or else reports the
 * highlighted card through OnCardClick. In each case the highlight is reset to card 0. Menu
 * returns home through the loading scene.
 */
using UnityEngine;

public class RemoteEdu : MonoBehaviour {
    public GameObject[] Image_b;
    public GameObject[] Image_a;
    public GameObject racePanel;
    public GameObject racePanel_b;
    public GameObject firstScreen;
    public GameObject finishPanel;
    /// <summary>
    /// Highlighted card, 0 to 3, shared by both card sets; it is -1 until the first move or
    /// confirm.
    /// </summary>
    int Index = -1;//目标索引
    // Use this for initialization
    void Start()
    {
    }
    void OnEnable()
    {
        if(PlayerPrefs.GetInt("IsYK") == 1)
        {
            Messenger.Broadcast("FestYK");
        }

    }
    // Update is called once per frame
    void Update () {
        if (EduSystem.NO_YES)
        {

            if (Input.GetKeyDown(KeyCode.LeftArrow))
            {
                API.Log("左");
                if (racePanel.activeInHierarchy)
                {
                    // Clears every Image_a highlight; the loop is bounded by Image_b.Length, so
                    // both arrays need the same length.
                    for (int i = 0; i < Image_b.Length; i++)//先关上一个
                    {
                        Image_a[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    // Left wraps: -1 or 0 goes to 3, and others step back one. Right mirrors this,
                    // sending -1 and 3 to 0.
                    if (Index > 0)
                    {
                        Index = Index - 1;
                    }
                    else
                    {
                        Index = 3;
                    }
                    Debug.Log("LeftArrow>>>>>>>>>>>>>>" + Index);
                    Image_a[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                }
                else
                {
                    for (int i = 0; i < Image_b.Length; i++)//先关上一个
                    {
                        Image_b[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    if (Index > 0)
                    {
                        Index = Index - 1;
                    }
                    else
                    {
                        Index = 3;
                    }
                    Debug.Log("LeftArrow>>>>>>>>>>>>>>" + Index);
                    Image_b[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                }

            }

            else if (Input.GetKeyDown(KeyCode.RightArrow))
            {
                API.Log("右");
                if (racePanel.activeInHierarchy)
                {
                    for (int i = 0; i < Image_a.Length; i++)//先关上一个
                    {
                        Image_a[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    if (Index < Image_a.Length && Index < 3)
                    {
                        Index = Index + 1;
                    }
                    else
                    {
                        Index = 0;
                    }
                    Debug.Log("RightArrow>>>>>>>>>>>" + Index);
                    Image_a[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                }
                else
                {
                    for (int i = 0; i < Image_b.Length; i++)//先关上一个
                    {
                        Image_b[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    if (Index < Image_b.Length && Index < 3)
                    {
                        Index = Index + 1;
                    }
                    else
                    {
                        Index = 0;
                    }
                    Debug.Log("RightArrow>>>>>>>>>>>" + Index);
                    Image_b[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                }

            }
            else if (Input.GetKeyDown(KeyCode.Menu))
            {
                API.loadName = "home";
                Application.LoadLevel("loading");
            }
            else if (Input.GetKeyDown(KeyCode.JoystickButton0))
            {
                // NO_YES is set true again only on the first-screen and finish-panel paths, so
                // after a card click input stays locked until something else sets it.
                EduSystem.NO_YES = false;
                
                if (firstScreen.activeInHierarchy)
                {
                    EduSystem.NO_YES = true;
                    Messenger.Broadcast("OnFirstScreen");
                    

                    Index = 0;
                    // Both sets get card 0 highlighted, so whichever panel shows next starts with
                    // a selection.
                    Image_b[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                    Image_a[Index].transform.GetChild(0).gameObject.SetActive(true);//再开

                }
                else if (finishPanel.activeInHierarchy)
                {
                    EduSystem.NO_YES = true;
                    Messenger.Broadcast("OnFinishPanel");
                    Index = 0;
                    Image_b[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                    Image_a[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                }
                else
                {
                    for (int i = 0; i < Image_a.Length; i++)//先关上一个
                    {
                        Image_a[i].transform.GetChild(0).gameObject.SetActive(false);
                        Image_b[i].transform.GetChild(0).gameObject.SetActive(false);
                    }
                    // The name sent is taken from Image_b at Index in both panels, so Index must
                    // be 0 to 3 when this runs.
                    Messenger.Broadcast<string>("OnCardClick", Image_b[Index].gameObject.name);
                    Index = 0;
                    Image_a[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                    Image_b[Index].transform.GetChild(0).gameObject.SetActive(true);//再开
                }
            }
        }
    }
}
