/*
 * Runs a remote-control menu of seven highlighted buttons (Index 0 to 6 in RemoteImageCount) and
 * routes arrow and confirm keys to other parts of the program through Messenger broadcasts. Left
 * and Right move the highlight unless rotation mode is on; in that mode all four arrows are
 * forwarded to modelMain instead. JoystickButton0 acts on the highlighted button in delayII:
 * button 0 toggles rotation mode, and button 3 toggles ScenCont, which decides whether Up and Down
 * send JoystickButton11 and JoystickButton12. If the activation-success panel is showing, confirm
 * loads the main scene instead.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class RemoteControl : MonoBehaviour
{
    public Image[] RemoteImageCount;
    public GameObject ActiveSuccessPanel;
    public GameObject ActivationPanel;
    public Image RotationImage;
    public Image HolographyImage;
    public Sprite[] RemoteImage;
    public GameObject RotationObj;
    int Index = -1;
    /// <summary>
    /// Toggled by each confirm on button 3; while it is false and rotation mode is off, Up and Down
    /// do nothing.
    /// </summary>
    bool ScenCont;
    /// <summary>
    /// Static, so rotation mode is shared by all instances and keeps its value across scene loads.
    /// </summary>
    public static bool IsYKRot = false;
    private void OnApplicationFocus()
    {
    }

    private void OnApplicationPause()
    {
    }

    // Use this for initialization
    void Start()
    {

        Messenger.AddListener("CloseRot", CloseRot);
        // Slot 0 becomes the rotation highlight, with button 0 preselected, only when the remote
        // preference is 1; otherwise slot 0 becomes the holography highlight and nothing is
        // selected.
        if (PlayerPrefs.GetInt("IsYK") != 1)
        {
            RemoteImageCount[0] = HolographyImage;
        }
        else
        {
            Index = 0;
            
            RemoteImageCount[Index] = RotationImage;
           
            RemoteImageCount[Index].gameObject.SetActive(true);
            RemoteImageCount[Index].gameObject.SetActive(true);
            RemoteImageCount[Index].gameObject.SetActive(true);
            RemoteImageCount[Index].gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            
            StartCoroutine(delayII());
        }
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
          

            if (IsYKRot)
            {
                Messenger.Broadcast("modelMain", "UpArrow");
            }
            else
            {
                if (ScenCont)
                {
                    Messenger.Broadcast("JoystickButton11");
                }
            }
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
          

            if (IsYKRot)
            {
                Messenger.Broadcast("modelMain", "DownArrow");
            }
            else
            {
                if (ScenCont)
                {
                    Messenger.Broadcast("JoystickButton12");
                }
            }
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
         

            if (IsYKRot)
            {
                Messenger.Broadcast("modelMain", "LeftArrow");
            }
            else
            {
                for (int i = 0; i < RemoteImageCount.Length; i++)
                {
                    RemoteImageCount[i].gameObject.SetActive(false);
                }

                // Wraps over seven buttons: -1 or 0 goes to 6, others step back one, so
                // RemoteImageCount needs at least seven entries.
                if (Index > 0)
                {
                    Index = Index - 1;
                }
                else
                {
                    Index = 6;
                }
                RemoteImageCount[Index].gameObject.SetActive(true);
            }
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
           

            if (IsYKRot)
            {
                Messenger.Broadcast("modelMain", "RightArrow");
            }
            else
            {
                for (int i = 0; i < RemoteImageCount.Length; i++)
                {
                    RemoteImageCount[i].gameObject.SetActive(false);
                }
                // -1 goes to 0, 6 wraps to 0, and others step forward one.
                if (Index < RemoteImageCount.Length && Index < 6)
                {
                    Index = Index + 1;
                }
                else
                {
                    Index = 0;
                }
                RemoteImageCount[Index].gameObject.SetActive(true);
            }
        }
        else if (Input.GetKeyDown(KeyCode.Menu))
        {
            Messenger.Broadcast("ARTouchAudioObj");
        }
    }

    void CloseRot()
    {
        RotationObj.GetComponent<Image>().sprite = RemoteImage[0];
    }
    /// <summary>
    /// Flips rotation mode and sets the rotate button's sprite to match: RemoteImage[1] while on,
    /// RemoteImage[0] while off. CloseRot sets only the sprite back to RemoteImage[0] and leaves
    /// IsYKRot as it is.
    /// </summary>
    void OnIsYKRot()
    {
        if (!IsYKRot)
        {
            RotationObj.GetComponent<Image>().sprite = RemoteImage[1]; //旋转变成 按下
            IsYKRot = true;
        }
        else
        {
            RotationObj.GetComponent<Image>().sprite = RemoteImage[0];
            IsYKRot = false;
        }
    }
    void OnEnable()
    {
        if (PlayerPrefs.GetInt("IsYK") == 1)
        {
            Messenger.Broadcast("FestYK");
        }
     
    }
    IEnumerator delayII()
    {
        yield return new WaitForSeconds(0.1f);

        yield return new WaitForEndOfFrame();
        // The success panel takes priority: confirm then loads the main scene through the loading
        // scene and skips the button actions.
        if (ActiveSuccessPanel.activeInHierarchy)
        {
            API.loadName = "main";
            Application.LoadLevel("loading");
            yield break;
        }
        if (Index == 0)
        {
                Messenger.Broadcast("restRotPoinsMain");
                OnIsYKRot();
            
        }
        else if (Index == 1)
        {
            
            Messenger.Broadcast("JoystickButton2", Index);
            
            // Disabling this object stops its Update and coroutines; the next OnEnable broadcasts
            // FestYK again when the remote preference is 1.
            gameObject.SetActive(false);
           
        }
        else if (Index == 2)
        {
            
              Messenger.Broadcast("JoystickButton3", Index);
              
        }
        else if (Index == 3)
        {
          
            
            Messenger.Broadcast("JoystickButton4", Index);
           

            if (!ScenCont)
            {
                ScenCont = true;
            }
            else
            {
                ScenCont = false;
            }
        }
        else if (Index == 4)
        {
           
            Messenger.Broadcast("JoystickButton6");
         
        }
        else if (Index == 5)
        {
            Messenger.Broadcast("JoystickButton7");
           


        }
        else if (Index == 6)
        {
          
            Messenger.Broadcast("MainRetrunHome");
        }
    }
}
