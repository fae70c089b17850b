// The panels that the main and the viewer scene share (in Unity, prefabs that both scenes use): the
// activation and success panels, the language panel, the eye-rest screens, the screenshot with its
// logo canvas and the walkthrough. Each takes what differs between the two scenes.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>The language codes in the scripts' order cn, en, vn, th, de.</summary>
    static readonly string[] Codes = { "_cn", "_en", "_vn", "_th", "_de" };

    /// <summary>A text per language, text_cn ... text_de, inactive.</summary>
    static GameObject[] LanguageTexts(Transform panel)
    {
        var texts = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            texts[i] = Label("text" + Codes[i], panel).gameObject;
            texts[i].SetActive(false);
        }
        return texts;
    }

    /// <summary>The activation panel (in trial: a locked card in main, every sixth animal in the
    /// viewer): its text in each language, buy, activate and close, with RemoteActive walking buy (0)
    /// and activate (1), each with a highlight per language (cn, en, vn, th); and the success panel
    /// that ActiveSucces shows on "OnSuccess", with its text in each language and the TV remote's
    /// hints (RemoteActiveSuccessPanel). Returns the activation panel's texts.</summary>
    static GameObject[] ActivationPanels(Transform canvas, ActiveSucces success, GameObject remote, UnityAction buy, UnityAction activate, UnityAction close)
    {
        GameObject panel = Ui("ActivationPanel", canvas);
        GameObject[] texts = LanguageTexts(panel.transform);
        Image[][] lights = { new Image[2], new Image[2], new Image[2], new Image[2] };
        void Option(string name, UnityAction click, int option)
        {
            Transform button = Tool(name, panel.transform, click).transform;
            for (int i = 0; i < 4; i++) lights[i][option] = Mark(button, "Highlight" + Codes[i]);
        }
        Option("Buy", buy, 0);
        Option("Activation", activate, 1);
        Tool("Close", panel.transform, close);
        var remoteActive = panel.AddComponent<RemoteActive>();
        remoteActive.Image_cn = lights[0];
        remoteActive.Image_en = lights[1];
        remoteActive.Image_vn = lights[2];
        remoteActive.Image_th = lights[3];
        remoteActive.RemoteControl = remote;
        panel.SetActive(false);

        GameObject successPanel = Ui("ActiveSuccessPanel", canvas);
        success.Success_Count = LanguageTexts(successPanel.transform);
        var remoteSuccess = successPanel.AddComponent<RemoteActiveSuccessPanel>();
        remoteSuccess.Image_cn = Mark(successPanel.transform, "remote_cn");
        remoteSuccess.Image_en = Mark(successPanel.transform, "remote_en");
        remoteSuccess.Image_vn = Mark(successPanel.transform, "remote_vn");
        remoteSuccess.Image_tn = Mark(successPanel.transform, "remote_th");
        successPanel.SetActive(false);
        success.Success = successPanel;
        success.NOActiveSuccess = panel;
        return texts;
    }

    /// <summary>The language panel that `languageClose` opens from the language `button` (whose name
    /// markers CnName, VnName, ThName, DeName it adds): three slots Language_0-2 with their labels
    /// and close buttons (DestroyClose); a language placed in a slot becomes its child 1, so child 0
    /// is the label when `labelsInSlots`, else the close button (then the labels are Text_n and the
    /// buttons Close_n beside the slots, not in them). The tiles of the four languages offered (cn,
    /// en, vn, de: the prompts DragDropScene and LanguageControl know; Choice&lt;code&gt;_&lt;n&gt;,
    /// n its ChoiceTxt entry, under `tileHolder` when given) that a child drags onto a slot
    /// (DragDropScene; the drag layer's Rigidbody2D gives the dragged copy its contacts) or picks
    /// with the remote (LanguageControl: tiles 0-3, then 4 the name-text switch `textSwitch`, which
    /// shows or hides `names`); the name of each language; the tile per language that Language_Close
    /// copies into the slots (prefabs in the project: here under an inactive holder).</summary>
    static GameObject LanguagePanel(Transform canvas, Language_Close languageClose, GameObject button, GameObject names, GameObject remote,
        bool labelsInSlots, string tileHolder, string textSwitch)
    {
        GameObject panel = Ui("LanguageObj", canvas);
        Sprite[] sprites = System.Array.ConvertAll(Codes, Blank);
        Text title = Label("Title", panel.transform);
        var slots = new GameObject[3];
        var slotTexts = new Text[3];
        var slotLights = new Image[3];
        var closes = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            slots[i] = Ui("Language_" + i, panel.transform, typeof(BoxCollider2D));
            slots[i].transform.localPosition = new Vector3(300f * (i - 1), 200f, 0f);
            slots[i].GetComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
            slotTexts[i] = Label(labelsInSlots ? "Text" : "Text_" + i, labelsInSlots ? slots[i].transform : panel.transform);
            slotLights[i] = Mark(slotTexts[i].transform);
            closes[i] = Ui(labelsInSlots ? "Close_" + i : "Close", labelsInSlots ? panel.transform : slots[i].transform, typeof(Image));
            var destroyClose = closes[i].AddComponent<DestroyClose>();
            destroyClose.ButtonClose = slots[i];
            closes[i].AddComponent<Button>().onClick.AddListener(destroyClose.DelButtonClose);
            closes[i].SetActive(false);
        }
        GameObject choiceTxt = Ui("ChoiceTxt", panel.transform);
        string[] languageNames = { "中文", "English", "Tiếng Việt", "ภาษาไทย", "Deutsch" };
        var choiceTexts = new Text[5];
        for (int i = 0; i < 5; i++) (choiceTexts[i] = Label(Codes[i], choiceTxt.transform)).text = languageNames[i];
        choiceTxt.SetActive(false);
        GameObject dragLayer = Ui("DragLayer", panel.transform, typeof(Rigidbody2D));
        Transform tileParent = tileHolder == null ? panel.transform : Ui(tileHolder, panel.transform).transform;
        int[] tileLanguages = { 0, 1, 2, 4 };
        var tiles = new Image[4];
        var tileLights = new Image[5];
        for (int i = 0; i < 4; i++)
        {
            int n = tileLanguages[i];
            GameObject tile = Ui("Choice" + Codes[n] + "_" + n, tileParent, typeof(Image), typeof(BoxCollider2D));
            tile.transform.localPosition = new Vector3(200f * i - 300f, -100f, 0f);
            tile.GetComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
            (tiles[i] = tile.GetComponent<Image>()).sprite = sprites[n];
            tileLights[i] = Mark(tile.transform);
            var drag = tile.AddComponent<DragDropScene>();
            drag.Language_t = dragLayer;
            drag.LangBtn = tile;
            drag.Language_Hot = slots;
            drag.ChoiceLangue = dragLayer;
            drag.CloseBtn = closes;
            drag.XSTxt = title;
        }
        GameObject prefabs = Ui("LanguageTiles", panel.transform);
        var languageTiles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            languageTiles[i] = Ui(Codes[i], prefabs.transform, typeof(Image), typeof(BoxCollider2D));
            languageTiles[i].GetComponent<Image>().sprite = sprites[i];
        }
        prefabs.SetActive(false);
        GameObject openText = Tool(textSwitch, panel.transform, languageClose.ButtonTextOpen);
        tileLights[4] = Mark(openText.transform);
        Tool("Close", panel.transform, languageClose.CloseButton);
        var languageControl = panel.AddComponent<LanguageControl>();
        languageControl.RemoteConsole = remote;
        languageControl.RemoteImageCountDown = slotLights;
        languageControl.RemoteImageCountRight = tileLights;
        languageControl.ChoiceCount = tiles;
        languageControl.Language_Hot = slots;
        languageControl.ButtonClose = closes;
        languageControl.Index_TB = 4;
        panel.SetActive(false);

        languageClose.Language_txt = slotTexts;
        languageClose.XSTxt = title;
        languageClose.ChoiceTxt = choiceTexts;
        languageClose.ListChoiceLangue = languageTiles;
        languageClose.Language_n = slots;
        languageClose.CloseBtn = closes;
        languageClose.thisLanguage = panel;
        languageClose.CnName = Ui("CnName", button.transform);
        languageClose.VnName = Ui("VnName", button.transform);
        languageClose.ThName = Ui("ThName", button.transform);
        languageClose.DeName = Ui("DeName", button.transform);
        languageClose.OpenText = openText.GetComponent<Image>();
        languageClose.OpenTextUI = new[] { Blank("text_on"), Blank("text_off") };
        languageClose.yuYanOBJ = names;
        languageClose.LanguageUI = sprites;
        languageClose.LanguageBtn = button;
        return panel;
    }

    /// <summary>The eye-rest screen, a panel per language in RestTime's order under `parent`: the
    /// times-table question a x b, the time, the answer field and its OK button, between which the
    /// remote moves a highlight (RemoteRestTime); `camera` is the scene's camera.</summary>
    static void RestPanels(RestTime rest, Transform parent, Camera camera)
    {
        rest.a = new Text[5];
        rest.b = new Text[5];
        rest.TimeM = new Text[5];
        rest.TimeS = new Text[5];
        rest.End = new InputField[5];
        rest.Mathematics = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject panel = rest.Mathematics[i] = Ui("Mathematics" + Codes[i], parent);
            rest.a[i] = Label("a", panel.transform);
            rest.b[i] = Label("b", panel.transform);
            rest.TimeM[i] = Label("TimeM", panel.transform);
            rest.TimeS[i] = Label("TimeS", panel.transform);
            rest.End[i] = Ui("End", panel.transform, typeof(Image)).AddComponent<InputField>();
            GameObject ok = Tool("OK", panel.transform, rest.OnSubmit);
            var remoteRest = panel.AddComponent<RemoteRestTime>();
            remoteRest.thisInput_text = rest.End[i];
            remoteRest.ImageBg = new[] { Mark(rest.End[i].transform), Mark(ok.transform) };
            panel.SetActive(false);
        }
        rest.MainCamin = camera;
    }

    /// <summary>The screenshot, its click sound on its own object, and the canvas that shows in the
    /// picture, with the logo when `logo`.</summary>
    static ScreenShot ScreenShotAndLogo(bool logo)
    {
        var shot = Obj("ScreenShot", null, typeof(AudioSource)).AddComponent<ScreenShot>();
        shot.GetComponent<AudioSource>().clip = AudioClip.Create("camera_click", 22050, 1, 44100, false);
        GameObject logoCanvas = Ui("LogoCanvas", null, typeof(Canvas));
        if (logo)
        {
            shot.Logo = Ui("logo", logoCanvas.transform, typeof(Image));
            shot.Logo.SetActive(false);
        }
        logoCanvas.SetActive(false);
        shot.LogoCanvas = logoCanvas.GetComponent<Canvas>();
        return shot;
    }

    /// <summary>The walkthrough of the first visit: the dimmed background, the layer a control is
    /// lifted to, and per language (SummaryControl's sets cn, vn, en, th, de) a callout `callout`n,
    /// its cloud as child 0, for each control in `positions` (the last, null, lifts none); the
    /// remote comes on at the end.</summary>
    static SummaryControl Walkthrough(Transform canvas, string callout, Transform[] positions, Transform rotation, GameObject remote)
    {
        GameObject summary = Ui("Summary", canvas);
        var walkthrough = summary.AddComponent<SummaryControl>();
        walkthrough.background = Ui("background", summary.transform, typeof(Image));
        walkthrough.background.SetActive(false);
        walkthrough.layer3 = Ui("layer3", summary.transform).transform;
        GameObject Callouts(string code, out Transform[] callouts)
        {
            GameObject set = Ui("Summary" + code, summary.transform);
            callouts = new Transform[positions.Length];
            for (int i = 0; i < callouts.Length; i++)
            {
                callouts[i] = Ui(callout + i, set.transform).transform;
                Ui("Cloud", callouts[i], typeof(Image));
                callouts[i].gameObject.SetActive(false);
            }
            set.SetActive(false);
            return set;
        }
        walkthrough.parentOfSummary_cn = Callouts("_cn", out walkthrough.UIPositions2);
        walkthrough.parentOfSummary = Callouts("_vn", out walkthrough.UIPositions);
        walkthrough.parentOfSummary_en = Callouts("_en", out walkthrough.UIPositions_en);
        walkthrough.parentOfSummary_th = Callouts("_th", out walkthrough.UIPositions_th);
        walkthrough.parentOfSummary_de = Callouts("_de", out walkthrough.UIPositions_de);
        walkthrough.positions = positions;
        Sprite[] Clouds(string code) { return new[] { Blank("cloud" + code + "_0"), Blank("cloud" + code + "_1"), Blank("cloud" + code + "_2") }; }
        walkthrough.CloudImage_cn = Clouds("_cn");
        walkthrough.CloudImage_vn = Clouds("_vn");
        walkthrough.CloudImage_en = Clouds("_en");
        walkthrough.RoteTran = rotation;
        walkthrough.Remote = remote;
        return walkthrough;
    }
}
