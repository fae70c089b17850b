// The Education scene: the quiz. EduSystem is given its panels, texts, the four cards card0-card3
// (pictures) on racePanel_B and the four answers answer0-answer3 (names, a Text per chosen
// language) on racePanel, the stars, the progress bar and its two AudioSources; RemoteEdu the
// same cards and answers, each with its highlight as child 0.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Fills one "EduSystem" object with both EduSystem and RemoteEdu, so the two scripts share the
    /// same panels, cards and answers instead of separate copies.
    /// </summary>
    static partial void BuildEducation()
    {
        // Unity UI needs an EventSystem in the scene, or the enter and playagin buttons built
        // below would never receive their clicks.
        Obj("EventSystem", null, typeof(EventSystem));
        GameObject system = Obj("EduSystem", null);
        EduSystem edu = system.AddComponent<EduSystem>();
        RemoteEdu remote = system.AddComponent<RemoteEdu>();
        // The two AudioSources sit on their own child objects, "question" and "music", and are
        // stored in the fields audioSouce and musicSouce.
        edu.audioSouce = Obj("question", system.transform).AddComponent<AudioSource>();
        edu.musicSouce = Obj("music", system.transform).AddComponent<AudioSource>();
        // Gives a one-minute mono clip: 44100 * 60 = 2,646,000 samples at 44,100 Hz; no sample
        // data is set here.
        edu.musicSouce.clip = AudioClip.Create("edu_music", 44100 * 60, 1, 44100, false);

        Transform canvas = Ui("Canvas", null).transform;
        edu.loading = Ui("loading", canvas);
        edu.progressbar = Ui("progressbar", canvas).AddComponent<Slider>();
        edu.win = Label("win", canvas);
        // The win and lose labels each get an alpha_text tween from UITweenSystem.
        edu.win.gameObject.AddComponent<UITweenSystem>().type = UITweenSystem.UITWEENTYPE.alpha_text;
        edu.lose = Label("lose", canvas);
        edu.lose.gameObject.AddComponent<UITweenSystem>().type = UITweenSystem.UITWEENTYPE.alpha_text;

        edu.firstScreen = Ui("firstScreen", canvas);
        Transform first = edu.firstScreen.transform;
        edu.first_screen_title = Label("title", first);
        edu.first_screen_desc = Label("desc", first);
        Button enter = Ui("enter", first).AddComponent<Button>();
        // The listener is added at run time, so it is not a persistent listener that would appear
        // on the Button in the inspector.
        enter.onClick.AddListener(edu.OnFirstEnter);
        edu.first_enter_class = Label("text", enter.transform);
        edu.EnterImage = Ui("EnterImage", first).AddComponent<Image>();

        edu.racePanel = Ui("racePanel", canvas);
        edu.questionCard = Ui("questionCard", edu.racePanel.transform).AddComponent<RawImage>();
        edu.subText_B = Label("subText", edu.racePanel.transform);
        // The five fonts are made once, in the order cn, en, vn, th, de, and every AnswerItem
        // shares the same Font objects.
        Font[] fonts = { new Font("cn_font"), new Font("en_font"), new Font("vn_font"), new Font("th_font"), new Font("de_font") };
        edu.answerArr = new AnswerItem[4];
        remote.Image_a = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject answer = Ui("answer" + i, edu.racePanel.transform);
            // Each highlight is created before AnswerItem adds its labels, which is what makes it
            // child 0; it starts hidden.
            Ui("highlight", answer.transform).SetActive(false);
            AnswerItem item = answer.AddComponent<AnswerItem>();
            // Each answer gets three Text labels, text0 to text2, while all five fonts are
            // assigned to it.
            item.textArr = new Text[] { Label("text0", answer.transform), Label("text1", answer.transform), Label("text2", answer.transform) };
            item.cnFont = fonts[0];
            item.enFont = fonts[1];
            item.vnFont = fonts[2];
            item.thFont = fonts[3];
            item.deFont = fonts[4];
            // answerArr and Image_a are filled in step, so index i in both refers to the same
            // answer object.
            edu.answerArr[i] = item;
            remote.Image_a[i] = answer;
        }

        edu.racePanel_B = Ui("racePanel_B", canvas);
        edu.questionText = Label("questionText", edu.racePanel_B.transform);
        edu.subText_A = Label("subText", edu.racePanel_B.transform);
        edu.cardArr = new RawImage[4];
        remote.Image_b = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject card = Ui("card" + i, edu.racePanel_B.transform);
            Ui("highlight", card.transform).SetActive(false);
            // The RawImage sits on the card object itself, not on its highlight child.
            edu.cardArr[i] = card.AddComponent<RawImage>();
            remote.Image_b[i] = card;
        }

        // Each result panel gets its sound name, "edu_right" or "edu_wrong", and a "text" label as
        // a child.
        edu.result_sucess = EduResult("result_sucess", canvas, "edu_right");
        edu.result_yes_Text = Label("text", edu.result_sucess.transform);
        edu.result_fail = EduResult("result_fail", canvas, "edu_wrong");
        edu.result_no_Text = Label("text", edu.result_fail.transform);

        edu.finishPanel = Ui("finishPanel", canvas);
        Transform finish = edu.finishPanel.transform;
        edu.starArr = new Star[5];
        for (int i = 0; i < 5; i++)
        {
            // Each of the five stars has a child "light" whose RawImage becomes the star's
            // lightStar.
            edu.starArr[i] = Ui("star" + i, finish).AddComponent<Star>();
            edu.starArr[i].lightStar = Ui("light", edu.starArr[i].transform).AddComponent<RawImage>();
        }
        edu.encourageText = Label("encourageText", finish);
        edu.statisticsText = Label("statisticsText", finish);
        Button again = Ui("playagin", finish).AddComponent<Button>();
        again.onClick.AddListener(edu.restart);
        edu.playagin_Text = Label("text", again.transform);
        edu.FinsImage = Ui("FinsImage", finish).AddComponent<Image>();

        // RemoteEdu receives the same four panel objects that EduSystem holds.
        remote.racePanel = edu.racePanel;
        remote.racePanel_b = edu.racePanel_B;
        remote.firstScreen = edu.firstScreen;
        remote.finishPanel = edu.finishPanel;
    }

    /// <summary>A result panel: tapped to go on, with its sound and its entry tween.</summary>
    static GameObject EduResult(string name, Transform parent, string sound)
    {
        // The UITweenSystem requested from Ui is fetched back so its type can be set to scale.
        GameObject panel = Ui(name, parent, typeof(UITweenSystem));
        panel.GetComponent<UITweenSystem>().type = UITweenSystem.UITWEENTYPE.scale;
        // The clip is 44,100 samples at 44,100 Hz, that is one second, mono.
        panel.AddComponent<AudioSource>().clip = AudioClip.Create(sound, 44100, 1, 44100, false);
        return panel;
    }
}
