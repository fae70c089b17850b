/*
 * Lets the user drag a language button onto numbered slots to pick languages. Pressing spawns a
 * shrunken, collider-less copy of LangBtn under Language_t, dragging moves that copy with the
 * mouse, and releasing restores its size and collider and schedules DelBoj. When this object's
 * collider touches a slot named "Language_N", LangBtn moves into Language_Hot[N], listeners are
 * told through Messenger, and slot 0 also sets the display language. Every handler returns early
 * once LangBtn has no BoxCollider2D, and the collision handler destroys that collider, so each
 * button is placed at most once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDropScene : MonoBehaviour, IDragHandler, IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Parent for the copy created in OnPointerDown.
    /// </summary>
    public GameObject Language_t;

    /// <summary>
    /// Copy being dragged; it stays null until the first press, which is why OnDrag checks it.
    /// </summary>
    private GameObject ObjLanguage;
    public GameObject LangBtn;
    /// <summary>
    /// Slots indexed by the number in a collider's "Language_N" name; child 1 of a slot is treated
    /// as the language it currently holds.
    /// </summary>
    public GameObject[] Language_Hot;
    public GameObject ChoiceLangue;
    /// <summary>
    /// Close buttons matched by index to Language_Hot; one is hidden when its slot's language is
    /// removed.
    /// </summary>
    public GameObject[] CloseBtn;

    public Text XSTxt;
    private string yuenan_txt = "Chọn ngôn ngữ";//越南
    private string zhongwen_txt = "选择语言"; //中文
    private string english_txt = "Choose a language";//英语
    private string dewen_txt = "Sprache auswählen";//德文
    // Use this for initialization
    void Start()
    {

    }

    public void OnDrag(PointerEventData eventData)
    {
        if (LangBtn.GetComponent<BoxCollider2D>() == null)
        {
            return;
        }
        GetComponent<RectTransform>().pivot = new Vector2(0.0f, 0.0f);
        if (ObjLanguage == null)
        {
            return;
        }
        ObjLanguage.transform.position = Input.mousePosition;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (LangBtn.GetComponent<BoxCollider2D>() == null)
        {
            return;
        }
        ObjLanguage = Instantiate(LangBtn);//创建被拖动图片
        ObjLanguage.name = gameObject.name;
        ObjLanguage.transform.GetComponent<RectTransform>().position = LangBtn.transform.GetComponent<RectTransform>().position;
        ObjLanguage.transform.SetParent(Language_t.transform);
        ObjLanguage.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);//拖拽中0.8比例
        // The copy's collider stays off during the drag and is turned back on in OnPointerUp.
        ObjLanguage.gameObject.GetComponent<BoxCollider2D>().enabled = false;//停用复制的
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        if (LangBtn.GetComponent<BoxCollider2D>() == null)
        {
            return;
        }
        ObjLanguage.transform.localScale = new Vector3(1, 1, 1);//拖拽中原始比例
        ObjLanguage.gameObject.GetComponent<BoxCollider2D>().enabled = true;
        
        // Waits 0.05 s instead of calling DelBoj at once, so the re-enabled collider can touch a
        // slot first.
        Invoke("DelBoj", 0.05f);
    }
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (LangBtn.GetComponent<BoxCollider2D>() == null)
        {
            return;
        }

        string languageCode = LangBtn.GetComponent<Image>().sprite.name;
        Debug.Log("Choice" + GetComponent<Image>().sprite.name);

        // For a name like "Choice_en_3" with sprite "_en", removing "Choice_en_" leaves "3".
        int Language_No = int.Parse(gameObject.name.Replace("Choice"+ GetComponent<Image>().sprite.name + "_", string.Empty));
            int slot = int.Parse(coll.gameObject.name.Replace("Language_", string.Empty));//插入数据
            // SetParent adds LangBtn as the slot's last child.
            LangBtn.transform.SetParent(Language_Hot[slot].transform);
          
            LeanTween.moveLocal(LangBtn.gameObject, coll.transform.localPosition, 0.1f);//移动动画
            gameObject.name = LangBtn.GetComponent<Image>().sprite.name;
            Debug.Log(">>>>>>>>>>>>2>>>>>>>>>>>>>"+ LangBtn.GetComponent<Image>().sprite.name);
        Messenger.Broadcast<string,int, int>("BtnLanguage", LangBtn.GetComponent<Image>().sprite.name, Language_No, slot);
        // The first slot sets the display language.
        if (slot == 0)
        {
            Messenger.Broadcast<string>("ChoiceLanguage", languageCode);
            // This uses this object's sprite name, while the broadcast above sends LangBtn's
            // sprite name.
            Language.language = GetComponent<Image>().sprite.name;
        }
            LangBtn.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            // With the collider gone, every handler here returns early from now on.
            Destroy(LangBtn.gameObject.GetComponent<BoxCollider2D>());
            //清空插入语言的原始语言的语言关键字x
            if (Language_Hot[slot].transform.childCount > 2)
            {
                // A count above 2 means an earlier language still sits at index 1 ahead of the
                // newly added LangBtn, so it is removed.
                Destroy(Language_Hot[slot].transform.GetChild(1).gameObject);
            }

            //被选用的孩子存在的时候隐藏
            for (int i = 0; i < Language_Hot.Length; i++)
            {

                // Skips the slot that was just filled; this parses the same number as slot.
                if (int.Parse(coll.gameObject.name.Replace("Language_", string.Empty)) == i)
                {
                    continue;
                }
                else
                {
                    if (Language_Hot[i].transform.childCount > 1)
                    {
                       // A slot whose held language has this sprite's name is cleared, which keeps
                       // a language in only one slot.
                       if( GetComponent<Image>().sprite.name == Language_Hot[i].transform.GetChild(1).gameObject.name)
                        {
                            Messenger.Broadcast<int>("DelLanguage_Hot", i);
                            Destroy(Language_Hot[i].transform.GetChild(1).gameObject);
                            CloseBtn[i].SetActive(false);
                        }

                    }
                }
            }
            //修改按钮实时改变语言
            if (XSTxt != null)
            {
                // Only "_en" and "_de" change XSTxt; any other code leaves its text as it is.
                if (Language.language == "_en")
                {
                    XSTxt.text = "Display language";
                }
                else if (Language.language == "_de")
                {
                    XSTxt.text = "Sprache anzeigen";
                }

            }

    }
    void DelBoj()
    {

        for (int i = 0; i < ChoiceLangue.transform.childCount; i++)
        {

            // Destroy takes effect at the end of the frame, so childCount does not shrink during
            // this loop.
            Destroy(ChoiceLangue.transform.GetChild(i).gameObject);
        }

    }

}
