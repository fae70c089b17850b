using UnityEngine;
using UnityEngine.UI;
using MeExtension;

/// <summary>
/// 语言 控制类
/// </summary>
public class LanguageControl : MonoBehaviour
{

    public GameObject RemoteConsole;
    /// <summary>
    /// 向下箭头灯泡数组
    /// </summary>
    public Image[] RemoteImageCountDown;

    /// <summary>
    /// 向右箭头灯泡数组
    /// </summary>
    public Image[] RemoteImageCountRight;
    /// <summary>
    /// Indexed by the right-bulb position, so it must be ordered like RemoteImageCountRight.
    /// </summary>
    public Image[] ChoiceCount;
    /// <summary>
    /// Drop slots. Child 1 of each slot holds the chosen language copy.
    /// </summary>
    public GameObject[] Language_Hot;
    /// <summary>
    /// 是否按下了向下箭头
    /// </summary>
    private bool Down = false;

    /// <summary>
    /// 是否按下了向右箭头
    /// </summary>
    private bool Right = false;

    /// <summary>
    /// 向下箭头灯泡数组 下标
    /// </summary>
    private int Index_Down = -1;

    /// <summary>
    /// 向右箭头灯泡数组下标
    /// </summary>
    private int Index_Right = -1;

    /// <summary>
    /// 关闭按钮
    /// </summary>
    public GameObject[] ButtonClose;

    private GameObject ObjLanguage;
    /// <summary>
    /// 向右灯泡数组 最多 选择个数
    /// </summary>
    public int Index_TB;

    private string yuenan_txt = "Chọn ngôn ngữ";
    private string zhongwen_txt = "选择语言";
    private string english_txt = "Choose a language";
    private string dewen_txt = "Sprache auswählen";

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            // Leaving the right row clears its bulbs and resets its index, so coming back starts
            // again from the wrap point.
            if (Right)
            {
                for (int i = 0; i < RemoteImageCountRight.Length; i++)
                {
                    RemoteImageCountRight[i].gameObject.SetActive(false);
                }
                Index_Right = -1;
            }
            Down = true;
            Right = false;
            for (int i = 0; i < RemoteImageCountDown.Length; i++)
            {
                RemoteImageCountDown[i].gameObject.SetActive(false);
            }
            if (Index_Down > 0)
            {
                Index_Down = Index_Down - 1;
            }
            else
            {
                // Up from -1 or 0 wraps to 2, so RemoteImageCountDown and Language_Hot need at
                // least three entries.
                Index_Down = 2;
            }
            RemoteImageCountDown[Index_Down].gameObject.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (Right)
            {
                for (int i = 0; i < RemoteImageCountRight.Length; i++)
                {
                    RemoteImageCountRight[i].gameObject.SetActive(false);
                }
                Index_Right = -1;
            }
            Down = true;
            Right = false;
            for (int i = 0; i < RemoteImageCountDown.Length; i++)
            {
                RemoteImageCountDown[i].gameObject.SetActive(false);
            }
            // Down cycles only through indices 0..2, whatever the array length. From -1 the first
            // press lands on 0, and pressing at 2 wraps to 0.
            if (Index_Down < RemoteImageCountDown.Length && Index_Down < 2)
            {
                Index_Down++;
            }
            else
            {
                Index_Down = 0;
            }
            RemoteImageCountDown[Index_Down].gameObject.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (Down)
            {
                for (int i = 0; i < RemoteImageCountDown.Length; i++)
                {
                    RemoteImageCountDown[i].gameObject.SetActive(false);
                }
                Down = false;
                Index_Down = -1;
            }
            Right = true;
            for (int i = 0; i < RemoteImageCountRight.Length; i++)
            {
                RemoteImageCountRight[i].gameObject.SetActive(false);
            }
            if (Index_Right > 0)
            {
                Index_Right = Index_Right - 1;
            }
            else
            {
                // Left from -1 or 0 wraps to Index_TB, under the same bound as the right arrow.
                Index_Right = Index_TB;
            }
            RemoteImageCountRight[Index_Right].gameObject.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (Down)
            {
                for (int i = 0; i < RemoteImageCountDown.Length; i++)
                {
                    RemoteImageCountDown[i].gameObject.SetActive(false);
                }
            }
            Right = true;
            Down = false;
            Index_Down = -1;

            for (int i = 0; i < RemoteImageCountRight.Length; i++)
            {
                RemoteImageCountRight[i].gameObject.SetActive(false);
            }
            // Right cycles 0..Index_TB. Index_TB must be below RemoteImageCountRight.Length, or
            // the SetActive below indexes out of range.
            if (Index_Right < RemoteImageCountRight.Length && Index_Right < Index_TB)
            {
                Index_Right++;
            }
            else
            {
                Index_Right = 0;
            }
            RemoteImageCountRight[Index_Right].gameObject.SetActive(true);
        }
        else if (Input.GetKeyDown(KeyCode.Menu))
        {
            API.loadName = "home";
            Application.LoadLevel("loading");
        }
        else if (Input.GetKeyDown(KeyCode.JoystickButton0))
        {
            #region 确认键
            if (Right)
            {
                // -1 means nothing is selected. Index 4 is never copied into a slot; it opens the
                // YK text box below instead.
                if (Index_Right != -1 && Index_Right != 4)//如果点确认 没有选择到右边的第五个 自定义编辑 图片
                {
                    for (int i = 0; i < Language_Hot.Length; i++) //这个for循环 用来分配 生成的 新的图片 放在哪个车间
                    {
                        // A slot with two or more children counts as filled, with the chosen copy
                        // at child 1. The copy goes into the first slot with fewer than two
                        // children. If every slot is full, the confirm does nothing.
                        if (Language_Hot[i].transform.childCount >= 2)
                        {
                            continue;
                        }
                        //判断 下标0 后面有没有图片  有的话 继续循环 直到 没有车间


                        if (ChoiceCount[Index_Right].GetComponent<BoxCollider2D>() == null)
                        {
                            // A choice without a BoxCollider2D aborts the whole confirm, not just
                            // this slot.
                            return;
                        }
                        /*******************生成新的图片*************************/
                        ObjLanguage = Instantiate(ChoiceCount[Index_Right].gameObject);
                        ObjLanguage.transform.SetParent(Language_Hot[i].transform);//新生成的图片的父对象 分别放到 Language_Hot 父集 所对应的车间 因为上面判断了 后面还有图片就会继续循环
                        ObjLanguage.transform.localScale = new Vector3(1, 1, 1);
                        ObjLanguage.transform.localPosition = new Vector3(0, 0, 0);
                        // The copy is named after its sprite. The duplicate check below and the
                        // ChoiceLanguage broadcast compare against this name.
                        ObjLanguage.name = ChoiceCount[Index_Right].GetComponent<Image>().sprite.name;

                        //把点击确认后的 语言和序号 储存起来 传到另一个脚本

                        int languageNo = int.Parse(ChoiceCount[Index_Right].name.Replace("Choice" + ChoiceCount[Index_Right].sprite.name + "_", string.Empty));//获得语言 序号 传到下个脚本
                        // Slot names must be "Language_" followed by a number, and choice names
                        // must be "Choice" + sprite name + "_" + number. Any other name makes
                        // int.Parse throw.
                        int slot = int.Parse(Language_Hot[i].gameObject.name.Replace("Language_", string.Empty));//获得 Language_ 车间 数序     传到下个脚本

                        Messenger.Broadcast("BtnLanguage", ChoiceCount[Index_Right].sprite.name, languageNo, slot);

                        //新选择进来的 重新选择语言
                        if (Language_Hot[0].transform.childCount >= 2)
                        {
                            Messenger.Broadcast("ChoiceLanguage", Language_Hot[0].transform.GetChild(1).gameObject.name);

                            // Child 1 of slot 0 sets the current language after every add.
                            Language.language = Language_Hot[0].transform.GetChild(1).GetComponent<Image>().sprite.name;
                        }

                        for (int ii = 0; ii < Language_Hot.Length; ii++)
                        {
                            // Skips the slot just filled and any empty slot. This assumes each
                            // slot's name number equals its array index, and that ButtonClose is
                            // aligned with Language_Hot. The result is that a language stays in
                            // only one slot.
                            if (int.Parse(Language_Hot[i].gameObject.name.Replace("Language_", string.Empty)) == ii || Language_Hot[ii].transform.childCount <= 1)
                            {
                                Debug.Log("排除第" + ii + "个");
                                continue;
                            }
                            else
                            {
                                Debug.Log("对比" + ii);
                                if (ChoiceCount[Index_Right].GetComponent<Image>().sprite.name == Language_Hot[ii].transform.GetChild(1).gameObject.name)
                                {
                                    Messenger.Broadcast("DelLanguage_Hot", ii);
                                    // Destroy runs at the end of the frame, so childCount still
                                    // counts this object until then.
                                    Destroy(Language_Hot[ii].transform.GetChild(1).gameObject);
                                    ButtonClose[ii].SetActive(false);
                                }

                            }

                        }
                        // Only one copy is placed per confirm.
                        return;
                    }
                }
                if (Index_Right == 4)//判断是否选择第五个图片
                {
                    Messenger.Broadcast("YKtxtOpen");
                }
                #endregion
            }

            else if (Down)
            {
                //点击确认删除语言
                Debug.Log("Index_Down>>>>>>>>>" + Index_Down);
                // Index_Down indexes Language_Hot and ButtonClose directly, so slot order must
                // match the down bulbs.
                if (Language_Hot[Index_Down].transform.childCount >= 2)
                {
                    Messenger.Broadcast("DelButtonClose", Index_Down);
                    ButtonClose[Index_Down].SetActive(false);

                    Destroy(Language_Hot[Index_Down].transform.GetChild(1).gameObject);
                }
            }
        }
    }
    void OnEnable()
    {
        // The remote console is hidden for as long as this panel is enabled, and shown again when
        // it is disabled.
        RemoteConsole.SetActive(false);
    }
    void OnDisable()
    {
        RemoteConsole.SetActive(true);

    }
}
