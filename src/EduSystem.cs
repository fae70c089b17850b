/*
 * Runs a picture-and-word matching quiz for animals in several languages. Start wires the click
 * handlers, builds per-animal name tables from API data and starts loading the icon textures. When
 * the player enters, gogo waits for the icons and then calls restart, which shuffles the names and
 * calls getNext. Each getNext call draws the next four names, fills the cards and answer buttons,
 * picks the correct slot and queues one spoken clip per language. A click is scored against
 * answer_idx, and afterRoundResult then calls getNext again until total questions have been asked,
 * when racComplete shows the stars and statistics.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

public class EduSystem : MonoBehaviour
{
    public GameObject loading;
    public Text win;
    public Text lose;
    public Image EnterImage;
    public Image FinsImage;
    /// <summary>
    /// Both counters are reset to zero in restart and are compared in racComplete to choose the
    /// encouragement text.
    /// </summary>
    private int win_count;
    private int lose_count;
	/// <summary>
	/// Number of questions in one round; getNext finishes the round once page reaches it.
	/// </summary>
	private int total = 20;
    /// <summary>
    /// getNext sets this to 0 or 1 at random for each question, so restart lays out its panels from
    /// the previous question's mode before getNext replaces it.
    /// </summary>
    public int mod; // 0 图 1 文字

    public Slider progressbar;

    public GameObject firstScreen;
    public GameObject racePanel;//图对词
    public GameObject racePanel_B;//词对图
    public GameObject result_sucess;//结果正确
    public GameObject result_fail;//结果错误
    public GameObject finishPanel;

    /// <summary>
    /// Indexed like the four names drawn in getNext, so it needs at least four entries, and the
    /// digit in each GameObject's name must equal its index.
    /// </summary>
    public RawImage[] cardArr;

    /// <summary>
    /// Same four-slot order as cardArr; onCardClick parses the slot index from the GameObject name,
    /// for example "answer2".
    /// </summary>
    public AnswerItem[] answerArr;

    public Text questionText;
    public Text subText_A;
    public RawImage questionCard;
    public Text subText_B;

    public Star[] starArr;

    public Text encourageText;
    public Text statisticsText;
    public AudioClip[] audioArr;

    public AudioSource audioSouce;
    public AudioSource musicSouce;

    public static bool NO_YES = true;

    public Text result_yes_Text;
    public Text result_no_Text;
    public Text playagin_Text;
    /*
     * 第一个界面
     */
    public Text first_enter_class;
    public Text first_screen_title;
    public Text first_screen_desc;
    /// <summary>
    /// Keyed by texture name with "c_" removed; nameList holds the same keys and is consumed four
    /// at a time.
    /// </summary>
    Dictionary<string, Texture2D> iconDic = new Dictionary<string, Texture2D>();
    List<string> nameList = new List<string>();
    /// <summary>
    /// Keyed by English animal name, so each icon name must equal an English name from
    /// API.getAnimalModel, or getNext fails on the lookup.
    /// </summary>
    Dictionary<string, Hashtable> LangDic = new Dictionary<string, Hashtable>();

    bool _musicSwitch = true;
    /// <summary>
    /// Any assignment stops the music; switching it back on does not restart it, and playBgMusic
    /// checks the flag at the next restart.
    /// </summary>
    public bool MusicSwitch {
        get { return _musicSwitch; }
        set {
            _musicSwitch = value;
            if (musicSouce != null) {
                musicSouce.Stop();
            }
            return;
        }
    }

    bool _audioSwitch = true;
    /// <summary>
    /// Any assignment stops the question voice. While it is off, later question clips are not
    /// played.
    /// </summary>
    public bool AudioSwitch {
        get {
            return _audioSwitch;
        }
        set {
            _audioSwitch = value;
            if (audioSouce != null) {
                audioSouce.Stop();
            }
            return;
        }
    }
    
    /// <summary>
    /// Maps a text key to a Hashtable of language code to text; Awake fills it before any
    /// Translation call.
    /// </summary>
    Hashtable L = new Hashtable(); // languare hashtable

    /// <summary>
    /// Set by onLoadIcons once the icon bundle is in; gogo waits on it before the first round.
    /// </summary>
    bool isRead;
    /// <summary>
    /// Count of questions already asked in the round; group is the index of the next four-name
    /// block in nameList.
    /// </summary>
    int page;
    int group;
    /// <summary>
    /// Slot 0 to 3 holding the right answer; clicks are scored against it.
    /// </summary>
    int answer_idx;
    string answer = string.Empty;

	/// <summary>
	/// Fills L from the arrays below and sets the static labels in the current Language.language,
	/// so it must finish before Translation is used anywhere else.
	/// </summary>
	void Awake ()
    {
		// Each entry is a language code, a colon, then the text; getLangArr turns an array into a
		// code-to-text table.
		string[] ss = {
			"cn:请选择对应的图",
			"en:Please select the corresponding picture",
			"vn:Xin hãy chọn hình vẽ tương ứng",
            "th:กรุณาเลือกรูปภาพให้สอดคล้องกัน",
            "de:Wähle das passende Bild"
		};
		string[] ss1 = {
            "cn:请选择对应的词汇",
            "en:Please select the corresponding vocabulary",
			"vn:Xin hãy chọn từ tương ứng",
            "th:กรุณาเลือกคำศัพท์ให้สอดคล้องกัน",
            "de:Wähle den passenden Tiernamen"
		};
		string[] ss2 = {
            "cn:(正确:{0}题   错误:{1}题)",
            "en:( Correct:{0}      Error:{1}  )",
			"vn:( Đúng:{0}đề     Sai:{1}đề)",
            "th:(ถูกต้อง:{0}đề     ไม่ถูกต้อง:{1}đề)",
            "de:(Richtig:{0}   Falsch:{1})"
		};
		string[] ss3 = {
            "cn:回答正确",
			"en:Yes",
			"vn:Đúng",
            "th:คำตอบถูกต้อง",
            "de:Richtig"
		};
		string[] ss4 = {
            "cn:回答错误",
			"en:No",
			"vn:Sai",
            "th:คำตอบไม่ถูกต้อง",
            "de:Falsch"
		};
		string[] ss5 = {
            "cn:再接再厉",
			"en:Make persistent efforts",
			"vn:Hãy nỗ lực liên tục",
            "th:กรุณาให้ความตั้งใจมากกว่าเดิม",
            "de:Ausgezeichnet"
		};
		string[] ss6 = {
            "cn:请继续努力",
            "en:Please continue to work hard",
			"vn:Xin hãy tiếp tục làm việc chăm chỉ",
            "th:กรุณาพยายามเรียนรู้ต่อ",
            "de:Streng dich an!"
		};
		string[] ss7 = {
            "cn:再玩一次",
			"en:Play Again",
			"vn:Chơi một lần nữa",
            "th:สอบใหม่อีกครั้ง",
            "de:Neuer Versuch"
		};
		string[] ss8 = {
            "cn:奇妙课堂",
			"en:Class",
			"vn:Lớp Học",
            "th:ทดสอบดินแดนมหาสนุก",
            "de:Spiel"
		};
		string[] ss9 = {
            "cn:通过奇妙小课堂的随机题目，锻炼孩子的对图形抽象、文字、语言记忆能力，激发孩子的学习兴趣，在学习中获得成就感。在玩乐中巩固孩子在奇妙动物园里学到的各个知识点，达到真正寓教于乐的目的。家长也可以从中了解到孩子的学习能力以及兴趣点，更有目的性地对孩子进行培养！",
			"en:Through the wonderful small class of random questions, exercise the child's graphics abstract, text, language memory ability, to stimulate the child's learning interest, in the study to get a sense of accomplishment. Consolidate the children learn in the wonderful zoo each knowledge point in the play, achieve the purpose of entertaining. Parents can also learn from the children's learning ability and interest points, and more to the children to develop a more purposeful!",
			"vn:Thông qua chủ đề ngẫu nhiên của lớp nhỏ kỳ diệu sự luyện tập khả năng nhớ 、ngôn ngữ và trừu tượng hình của trẻ em, kích thích sự yêu thích học tập của trẻ em, cho các trẻ em thu nhận thành tựu trong quá trình học tập.Hơn nữa có thể nắm bắt các điểm tri thức trong qua trình trò chơi qua vườn bách thú kỳ diệu để đạt được mục tích học tập vui vẻ.Đối với các bố mẹ cũng có thể tìm hiểu được điểm thú vị và khả năng học tập của trẻ em,sau đó đào tạo trẻ em với tính mục tích.",
            "th:เด็กสามารถเรียนรู้เกี่ยวกับสัตว์หลายชนิด จากการทำการทดสอบ ดินแดนมหาสนุก แล้วเด็กๆได้ฝึกการอ่านตัวหนังสือและการพูดภาษาช่วยกระตุ้นความน่า สนใจของเด็ก ในการเรียนรู้ความรู้ต่างๆ ที่ได้เรียนรู้ในดินแดนมหาสนุก ผู้ปกครองสามารถเรียนรู้ความสามารถของเด็ก และเพิ่มความน่าสนใจมากขึ้น เพื่อวัตถุประสงค์การพัฒนาการสอนเด็ก\n",
            "de:Im Smart Zoo Spielmodus können Kinder die Tiere anhand der Tierskizzen oder der Aussprache des Tiernamens, in verschiedenen Sprachen, erlernen. Dies hilft Kindern Tiere und deren Namen in verschiedenen Sprachen zu lernen und fördert dadurch die Entwicklung."
        };

		string[] ss10 = {
            "cn:进入课堂",
			"en:Enter",
			"vn:đi vào",
            "th:เข้าไปทดสอบ",
            "de:Start"
		};

		// Hashtable.Add throws if a key is added twice, so each text key may appear only once.
		L.Add ("please_select_card", getLangArr (ss));
		L.Add ("please_select_txt",    getLangArr (ss1));
		// This text has {0} and {1} slots, which racComplete fills with the win and lose counts
		// through string.Format.
		L.Add ("static_txt", getLangArr (ss2));
		L.Add ("answer_ok", getLangArr (ss3));
		L.Add ("answer_err", getLangArr (ss4));
		L.Add ("encourage_txt_0", getLangArr (ss5));
		L.Add ("encourage_txt_1", getLangArr (ss6));
		L.Add ("playagin_txt", getLangArr (ss7));
		L.Add ("first_screen_title_txt", getLangArr (ss8));
		L.Add ("first_screen_desc_txt", getLangArr (ss9));
		L.Add ("first_enter_class_txt", getLangArr (ss10));

        subText_A.text = Translation("please_select_card");
        subText_B.text = Translation("please_select_txt");
        result_yes_Text.text = Translation("answer_ok");
        result_no_Text.text = Translation("answer_err");
        playagin_Text.text = Translation("playagin_txt");
		first_screen_title.text = Translation ("first_screen_title_txt");

		// For size

		Dictionary<string,int> p = new Dictionary<string, int> (); 
		p.Add ("en", 50);
		p.Add ("vn", 46);
        p.Add("de", 58);
		first_screen_desc.text = "<color=#ffffff>talterio</color>" + setFontSize (Translation ("first_screen_desc_txt"), p);
		
		first_enter_class.text = Translation ("first_enter_class_txt");
	}

	/// <summary>
	/// Strips underscores from the current language, for example "_vn" becomes "vn", and wraps str
	/// in a size tag for the first matching key; with no match str comes back unchanged.
	/// </summary>
	string setFontSize(string str, Dictionary<string,int> pList ){
		string l = Language.language.Replace ("_", string.Empty);
		foreach (var de in pList) {
			if (l == de.Key) {
				str = "<size="+de.Value+">"+str+"</size>";
				break;
			}
		}
		return str;
	}



	/// <returns>返回翻译文本 如果没有就返回传入文本</returns>
	/// <param name="str">Key.</param>
	string Translation(string str){




		// Hashtable returns null for a missing key, so an unknown text key or a language without
		// an entry returns the key itself; for example, "answer_ok" under "_de" gives "Richtig",
		// and an unknown "foo" gives "foo".
		string l = Language.language.Replace ("_", string.Empty);
		if (L[str] != null && (L [str] as Hashtable) [l] != null) {
			return (L [str] as Hashtable) [l].ToString ();
		} else {
			return str;
		}
	}

	// 将语言文本重新排序为 哈希表 以语言缩写为key
	Hashtable getLangArr(string[] str){

		// For example, "en:( Correct:{0}      Error:{1}  )" is stored under "en" with the rest
		// kept whole.
		Hashtable hs = new Hashtable ();

		for (int i = 0; i < str.Length; i++) {
			// A limit of two parts splits only at the first colon, so colons inside the translated
			// text survive.
			string[] ss = str [i].Split (new char[]{ ':' },2);
			// An entry with no colon is logged and skipped, not stored.
			if (ss.Length < 2) {
				Debug.LogError("语言输入错误"+ss.Length+",==>"+str[i]);
				continue;
			}
			hs.Add(ss[0],ss[1]);
		}
		return hs;
	}

    /// <summary>
    /// 第一次进入游戏
    /// </summary>
    public void OnFirstEnter()
    {
        // Also registered in Start as the "OnFirstScreen" listener; gogo holds off the first round
        // until the icons have loaded.
        NO_YES = true;
        firstScreen.SetActive(false);
        EnterImage.gameObject.SetActive(false);
        StartCoroutine(gogo());
    }

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        // Shows the entry screen and the loading overlay, wires input, then starts the name and
        // icon loading; the round itself starts only from OnFirstEnter.
        firstScreen.SetActive(true);

		// PlayerPrefs.GetInt returns 0 for a missing key, so both images stay hidden unless the
		// preference was stored as 1.
		if (PlayerPrefs.GetInt ("IsYK") == 1) {
			EnterImage.gameObject.SetActive (true);
			FinsImage.gameObject.SetActive (true);
		} else {
			EnterImage.gameObject.SetActive (false);
			FinsImage.gameObject.SetActive (false);
		}
        if (audioSouce == null)
            Debug.LogError("无声音源组件，请检查");
        if (GameObject.FindObjectOfType<FingerGestures>() != null)
            Destroy(GameObject.FindObjectOfType<FingerGestures>().gameObject);

        loading.SetActive(true);

        // The message path passes a GameObject name to raceA, which scores it exactly as a direct
        // click through onCardClick does.
        Messenger.AddListener<string>("OnCardClick",raceA);
        Messenger.AddListener("OnFinishPanel", restart);

        for(int i=0;i<cardArr.Length;i++)
        {
            EventListener.Get(cardArr[i].gameObject).onClick = this.onCardClick;
        }
        for(int i=0;i<answerArr.Length;i++)
        {
            EventListener.Get(answerArr[i].gameObject).onClick = this.onCardClick;
			answerArr [i].setItemsFont ();
            answerArr[i].clear();
        }

        EventListener.Get(result_sucess).onClick = this.onResultClick;
        EventListener.Get(result_fail).onClick = this.onResultClick;

        progressbar.value = 0;
        progressbar.gameObject.SetActive(true);

        racePanel_B.SetActive(false);
        racePanel.SetActive(false);
        result_sucess.SetActive(false);
        result_fail.SetActive(false);
        finishPanel.SetActive(false);
        // LangDic must be filled before the first getNext, which reads it for every drawn name.
        initLangDic();
        loadIcons();
        Messenger.AddListener("OnFirstScreen", OnFirstEnter);
    }

    /// <summary>
    /// Scores a choice given by object name; StopAllCoroutines ends any running question-voice
    /// chain before the result sound plays.
    /// </summary>
    private void raceA(string arg1)
    {
        StopAllCoroutines();
        if (audioSouce.isPlaying)
            audioSouce.Stop();
        // "card2" becomes "2" and "answer3" becomes "3"; any name holding other characters makes
        // int.Parse throw.
        string ss = arg1.Replace("card", string.Empty);
        ss = ss.Replace("answer", string.Empty);
        int index = int.Parse(ss);
        racePanel.SetActive(false);
        racePanel_B.SetActive(false);
        bool isRight = index == answer_idx;
        result_sucess.SetActive(isRight);
        result_fail.SetActive(!isRight);
        if (isRight)
        {
            AudioSource audiosou = result_sucess.GetComponent<AudioSource>();
            if (audiosou != null && _audioSwitch)
                audiosou.Play();
            win_count++;
            win.text = win_count.ToString();
            UITweenSystem uits = win.GetComponent<UITweenSystem>();
            if (uits != null)
                uits.run();
            UITweenSystem uits2 = result_sucess.GetComponent<UITweenSystem>();
            if (uits2 != null)
                uits2.run();
        }
        else
        {
            AudioSource audiosou = result_fail.GetComponent<AudioSource>();
            if (audiosou != null && _audioSwitch)
                audiosou.Play();
            lose_count++;
            lose.text = lose_count.ToString();
            UITweenSystem uits = lose.GetComponent<UITweenSystem>();
            if (uits != null)
                uits.run();
            UITweenSystem uits2 = result_fail.GetComponent<UITweenSystem>();
            if (uits2 != null)
                uits2.run();
        }
        // The next question follows after two seconds unless onResultClick cuts the wait short.
        Invoke("afterRoundResult", 2f);
    }


    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="v"></param>
    private void playBgMusic(bool v)
    {
        // Plays looping at 0.3 volume only when asked to and the music switch is on; any other
        // call stops the music.
        if (v && _musicSwitch)
        {
            musicSouce.Play();
            musicSouce.loop = true;
            musicSouce.volume = 0.3f;
        }
        else
        {
            musicSouce.Stop();
        }

    }
    /// <summary>
    /// 加载图片资源
    /// </summary>
    void loadIcons()
    {
        API.LoadBundle("c_icons" + API.assetbundle_extension, this.onLoadIcons);
    }
    /// <summary>
    /// 加载到图片资源
    /// </summary>
    /// <param name="uri"></param>
    /// <param name="bundle"></param>
    void onLoadIcons(string uri, AssetBundle bundle)
    {
        // On a null bundle isRead stays false and the loading overlay stays up, so gogo keeps
        // waiting.
        if (bundle == null)
        {
            return;
        }

        // Both collections are rebuilt from scratch; non-texture assets are skipped, and two
        // textures with the same name after the "c_" prefix is removed would make Dictionary.Add
        // throw.
        Object[] objs = bundle.LoadAllAssets();
        iconDic = new Dictionary<string, Texture2D>();
        nameList = new List<string>();
        foreach (var obj in objs)
        {
            if (obj is Texture2D)
            {
                Texture2D tex = obj as Texture2D;
                string s = tex.name.Replace("c_",string.Empty);
                iconDic.Add(s, tex);
                nameList.Add(s);
            }
        }
        loading.SetActive(false);
        isRead = true;
    }
    private IEnumerator gogo()
    {
        // Polls once per frame until the icons are ready, then waits 0.1 seconds before the round
        // begins.
        while (!isRead)
            yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(0.1f);
        restart();
    }
    /// <summary>
    /// 下一个
    /// </summary>
    void getNext()
    {
        // Random.Range with int arguments excludes the upper bound, so mode is 0 or 1; it is
        // picked before the end check, and racComplete hides both panels again.
        mod = (Random.Range(0, 2));
        switch (mod)
        {
            case 0:
                racePanel.SetActive(true);
                racePanel_B.SetActive(false);
                break;
            case 1:
                racePanel.SetActive(false);
                racePanel_B.SetActive(true);
                break;
        }

        // After the 20th question page equals total, so the next call shows the finish panel
        // instead of drawing.
        if (page >= total)
        {
            racComplete();
            return;
        }
        // Starts over from a reordered list when fewer than four names remain. For example, with
        // 30 names, group 7 needs 28 to 32, which is more than 30. This needs at least four icons,
        // or GetRange throws.
        if (group * 4 + 4 > nameList.Count)
        {
            group = 0;
            nameList = nameList.OrderBy(n => Random.Range(0f, 1f)).ToList();
        }
        

        

        // Language codes are stripped of underscores to match the LangDic keys, for example "_th"
        // becomes "th".
        List<string> langList = Language.listLanguage;
        // Takes the block at group, for example group 2 yields names 8 to 11 of the shuffled list.
        List<string> currChooseList = nameList.GetRange(group * 4, 4);//每一局的时候随机选四种



        for (int i = 0; i < currChooseList.Count; i++) //四局里面依次创建四个卡片
        {
            string n = currChooseList[i];
            cardArr[i].texture = iconDic[n];
            for (int j = 0; j < langList.Count; j++)
            {
                string transKey = langList[j].Replace("_", string.Empty);
                // A language missing from the animal's table gives null here and ToString then
                // throws, so every listed language needs a name for each drawn animal.
                string name = LangDic[n][transKey].ToString();//查找对应的卡片动物名字
                name = name.Replace("_", " ");
                answerArr[i].setText(transKey,name);//设置卡片对应的动物名字
            }
        }
        // Range 0 to 3 matches the slots of cardArr and answerArr, so the index parsed from a
        // clicked name lines up with it.
        answer_idx = Random.Range(0, 4); //设置正确答案的随机位置
        answer = currChooseList[answer_idx];  //正确答案的动物名字
        Debug.Log(answer);

        // Queues one sound bundle per language, for example "s_cat_en" for answer "cat" in
        // English; playQuestSound plays them one after another.
        soundArr = new List<string>();
        List<string> NameArr = new List<string>();
        for (int j = 0; j < langList.Count; j++)
        {
            string transKey = langList[j].Replace("_", string.Empty);

            NameArr.Add(LangDic[answer][transKey].ToString());


            string sound = "s_" + answer + "_" + transKey;
            soundArr.Add(sound);
        }


        string[] str_arr = NameArr.ToArray();

        // The question text lists the answer's name in every language, separated by " | ", with
        // underscores shown as spaces.
        string tempStr = string.Join(" | ",str_arr);
        tempStr = tempStr.Replace("_", " ");
        questionText.text = tempStr;
        questionCard.texture = iconDic[answer];
        // Ends any voice chain still running from the previous question so two queues never play
        // at once.
        StopAllCoroutines();
        if (audioSouce.isPlaying)
            audioSouce.Stop();
        playQuestSound();
        // Counters advance only after the question is built, so after the 5th question the bar
        // reads 5 / 20 = 0.25.
        page++;
        group++;
        progressbar.value = (float)(page) / (float)(total);
    }
    /// <summary>
    /// 启蒙课堂开始新的一局
    /// </summary>
    public void restart()
    {
        // Resets the round, clears the stars through level(0, total), zeroes the scores, restarts
        // the music and shuffles names before drawing the first question.
        page = 0;
        group = 0;
        progressbar.value = 0;
        progressbar.gameObject.SetActive(true);
        level(0, total);
        win_count = 0;
        lose_count = 0;
        win.text = win_count.ToString();
        lose.text = lose_count.ToString();
        switch (mod)
        {
            case 0:
                racePanel.SetActive(true);
                racePanel_B.SetActive(false);
                break;
            case 1:
                racePanel.SetActive(false);
                racePanel_B.SetActive(true);
                break;
        }
        result_sucess.SetActive(false);
        result_fail.SetActive(false);
        finishPanel.SetActive(false);
        StopAllCoroutines();

        if (audioSouce.isPlaying)
            audioSouce.Stop();

        playBgMusic(true);

        // Sorting by a fresh random key per element shuffles the list, so each round draws names
        // in a new order.
        nameList = nameList.OrderBy(n => Random.Range(0f, 1f)).ToList();
        getNext();
    }

    /// <summary>
    /// 回合数量满足要求
    /// </summary>
    void racComplete()
    {
        // Ends the round: stops the music, shows the finish panel and lights stars in proportion
        // to the share of correct answers.
        playBgMusic(false);
        NO_YES = true;
        racePanel.SetActive(false);
        racePanel_B.SetActive(false);
        result_sucess.SetActive(false);
        result_fail.SetActive(false);
        finishPanel.SetActive(true);
        level(win_count, lose_count + win_count);
        // Only a strict majority of wins gets the first text; a 10 to 10 split gets
        // encourage_txt_1.
        if (win_count > lose_count)
        {
            encourageText.text = "<color=#e61e4a>" + Translation("encourage_txt_0") + "</color>";

        }
        else
        {
            encourageText.text = "<color=#35a9e2>" + Translation("encourage_txt_1") + "</color>";
        }
        string tempStr = "<color=#000000>" + Translation("static_txt") + "</color>";
        statisticsText.text = string.Format(tempStr, win_count, lose_count);
        progressbar.gameObject.SetActive(false);
    }

    private void initLangDic()
    {
        // Rebuilds LangDic from API.getAnimalModel, whose keys are animal codes and whose values
        // are English names; the other API tables are read with the same code to fill each
        // language, and "id" counts entries in enumeration order.
        LangDic.Clear();
        int index = 0;



        foreach (KeyValuePair<string,string> animalNameDic in API.getAnimalModel())
        {
            string animale_code = animalNameDic.Key;
            Hashtable langinfo = new Hashtable();
            langinfo["id"] = index;
            langinfo["en"] = animalNameDic.Value;
            langinfo["cn"] = API.getAnimalName()[animale_code];
            langinfo["vn"] = API.getAnimalYN()[animale_code];
            langinfo["th"] = API.getAnimalTH()[animale_code];
            langinfo["de"] = API.getAnimalDE()[animale_code];
			langinfo["pingyin"] = API.getAnimalPY()[animale_code];
			
			
            // The English name is the key, so a repeated English name would make Dictionary.Add
            // throw.
            LangDic.Add(animalNameDic.Value, langinfo);
            index++;
        }
    }
    /// <summary>
    /// 选项四个中的一个被点击
    /// </summary>
    /// <param name="obj"></param>
    void onCardClick(GameObject obj)
    {
        // Same scoring as raceA, but reached directly from the EventListener on a card or answer
        // button.
        StopAllCoroutines();
        if (audioSouce.isPlaying)
            audioSouce.Stop();


        string ss = obj.name.Replace("card", string.Empty);
        ss = ss.Replace("answer", string.Empty);
        int index = int.Parse(ss);
        racePanel.SetActive(false);
        racePanel_B.SetActive(false);
        bool isRight = index == answer_idx;
        result_sucess.SetActive(isRight);
        result_fail.SetActive(!isRight);
        if (isRight)
        {
            AudioSource audiosou = result_sucess.GetComponent<AudioSource>();
            if (audiosou != null && _audioSwitch) audiosou.Play();
            win_count++;
            win.text = win_count.ToString();
            UITweenSystem uits = win.GetComponent<UITweenSystem>();
            if (uits != null) uits.run();
            UITweenSystem uits2 = result_sucess.GetComponent<UITweenSystem>();
            if (uits2 != null) uits2.run();
        }
        else
        {
            AudioSource audiosou = result_fail.GetComponent<AudioSource>();
            if (audiosou != null && _audioSwitch) audiosou.Play();
            lose_count++;
            lose.text = lose_count.ToString();
            UITweenSystem uits = lose.GetComponent<UITweenSystem>();
            if (uits != null) uits.run();
            UITweenSystem uits2 = result_fail.GetComponent<UITweenSystem>();
            if (uits2 != null) uits2.run();
        }
        Invoke("afterRoundResult", 2f);
    }

    //当提示正确和错误是点击屏幕退出
    void onResultClick(GameObject obj)
    {
        // Cancelling first keeps afterRoundResult from running a second time when the two-second
        // timer fires.
        CancelInvoke("afterRoundResult");
        afterRoundResult();
    }
    //回合结束后，进入下一回合
    void afterRoundResult()
    {
        // Clears the result overlays, then getNext shows the next question or, after the last one,
        // the finish panel.
        result_sucess.SetActive(false);
        result_fail.SetActive(false);
        NO_YES = true;
        getNext();
    }


    void level(int p, int _total)
    {
        // A zero total returns early and leaves the stars as they were.
        if (_total < 1)
        {
            Debug.Log("分母为0");
            return;
        }
        int amount = starArr.Length;
        // Stars lit = round(star count × p / total); with 3 stars and 14 of 20 correct, 42 / 20 =
        // 2.1 gives 2 stars.
        int readLevel = Mathf.RoundToInt((float)amount * p / _total); //rounded
        for (int i = 0; i < amount; i++)
        {
            // All stars are switched off first, so a lower score also turns off stars lit earlier.
            starArr[i].isOn = false;
        }
        for (int i = 0; i < readLevel; i++)
        {
            starArr[i].isOn = true;
        }
    }

    /// <summary>
    /// FIFO queue of sound bundle names for the current question, refilled by getNext.
    /// </summary>
    List<string> soundArr = new List<string>();
    void playQuestSound()
    {
        // An empty queue ends the chain.
        if (soundArr.Count < 1)
        {
            return;
        }
        // Takes the front name; the chain continues through onSoundLoad and playsound, which calls
        // back here when a clip ends.
        string s = soundArr[0];
        soundArr.RemoveAt(0);
		API.LoadBundle (s, this.onSoundLoad);
    }
    void onSoundLoad(string fname, AssetBundle bundle)
    {
        StartCoroutine(playsound(fname, bundle));
    }
    IEnumerator playsound(string fname, AssetBundle bundle)
    {
        // A bundle that failed to load is skipped and the next language is tried.
        if (bundle == null)
        {
            if (soundArr.Count > 0)
                playQuestSound();
            yield break;
        }
        Object[] objs = bundle.LoadAllAssets();
        if (objs.Length > 0)
        {
            AudioClip effect = objs[0] as AudioClip;
            audioSouce.clip = effect;

            // The clip plays one frame after it is assigned and only while AudioSwitch is on; when
            // the switch is off isPlaying stays false and the loop passes through the whole queue
            // without sound.
            yield return new WaitForEndOfFrame();
            if (_audioSwitch) audioSouce.Play();
            while (audioSouce.isPlaying)
            {
                yield return new WaitForEndOfFrame();
            }
            playQuestSound();
        }
    }

    float touchTime = 0;
    void Update()
    {
		// The first Escape press shows a toast through the Android activity, in German or English
		// only; a second press within two seconds goes home.
		if (Input.GetKeyUp (KeyCode.Escape)) {

			NO_YES = true;
			// touchTime starts at 0, so the first press after two seconds of runtime always takes
			// the toast branch.
			if (Time.realtimeSinceStartup - touchTime >= 2) {
				touchTime = Time.realtimeSinceStartup;
				using (AndroidJavaClass jc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
					using (AndroidJavaObject playerActivity = jc.GetStatic<AndroidJavaObject> ("currentActivity")) {
						if (Language.language == "_de")
						{
							playerActivity.Call ("MakeToast", new object[]{ "zurück zum Hauptmenü" });
						}
						else if(Language.language == "_en")
						{
							playerActivity.Call ("MakeToast", new object[]{ "Back to main menu" });
						}
					}
				}
			} else {
				Goto_Home ();
			}
		}

    }

    public void Goto_Home()
    {
        // Stores the target scene name in API.loadName, then opens the "loading" scene.
        API.loadName = "home";
        Application.LoadLevel("loading");
    }

    private void OnDestroy()
    {
        if (loading != null)
        {
            loading.SetActive(false);
        }
        // Drops any pending afterRoundResult call and stops coroutines on MeLoadBundle.self if
        // that object exists.
        CancelInvoke();
        MeLoadBundle t = MeLoadBundle.self;
        if (t != null) t.StopAllCoroutines();
    }
}
