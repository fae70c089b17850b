// The viewer scene: the animal browser (Viewer), its info panel (GameUI), the catalogue (LineHeight,
// RemoteCatalogue), touch (GesturesAction2), holography (HolographyControl), the back key (LanQHSP),
// the TV remote's toolbar (RemoteViewer), the language panel (Language_Close, DragDropScene,
// DestroyClose, LanguageControl), the eye-rest timer (RestTime, RemoteRestTime), the screenshot
// (ScreenShot), the walkthrough (SummaryControl) and the activation panels (RemoteActive,
// ActiveSucces, RemoteActiveSuccessPanel).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    static partial void BuildViewer()
    {
        Obj("EventSystem", null, typeof(EventSystem));
        GameObject mainCamera = Obj("MainCamera", null, typeof(Camera), typeof(Skybox));
        mainCamera.tag = "MainCamera";
        GameObject model = Obj("model", null, typeof(AudioSource));
        Transform backgrounds = Obj("Backgrounds", null).transform;
        // The background kinds in ViewerScene's order: 1 land, 2 sea, 3 polar, 4 desert.
        string[] kinds = { "land", "sea", "polar", "desert" };
        string[] skyboxes = { "wild_skybox", "water_skybox", "iceland_skybox", "desert_skybox" };
        var viewerBG = new GameObject[4];
        var skyBoxs = new Material[4];
        for (int i = 0; i < 4; i++)
        {
            viewerBG[i] = Obj(kinds[i], backgrounds);
            skyBoxs[i] = new Material(skyboxes[i]);
        }

        GameObject holographyCam = Obj("holography_Cam", null);
        var holographyCams = new Transform[4];
        string[] sides = { "up", "down", "left", "right" };
        for (int i = 0; i < 4; i++) holographyCams[i] = Obj(sides[i], holographyCam.transform, typeof(Camera)).transform;
        Transform holographyUI = Ui("UI", holographyCam.transform, typeof(Canvas)).transform;
        GameObject viewMode = Ui("ViewMode", holographyUI, typeof(Image));
        viewMode.SetActive(false);
        GameObject holographyReturn = Ui("Return", holographyUI, typeof(Image));
        holographyCam.SetActive(false);

        var viewer = Obj("Viewer", null).AddComponent<Viewer>();
        var holography = Obj("HolographyControl", null).AddComponent<HolographyControl>();
        var back = Obj("LanQHSP", null).AddComponent<LanQHSP>();
        var remote = Obj("RemoteControl", null).AddComponent<RemoteViewer>();
        var gestures = Obj("Gestures", null, typeof(TapRecognizer), typeof(DragRecognizer)).AddComponent<GesturesAction2>();
        gestures.model = model;
        // The screenshot's click sound is on its own object; the logo canvas shows in the picture.
        var screenShot = Obj("ScreenShot", null, typeof(AudioSource)).AddComponent<ScreenShot>();
        screenShot.GetComponent<AudioSource>().clip = AudioClip.Create("camera_click", 22050, 1, 44100, false);
        GameObject logoCanvas = Ui("LogoCanvas", null, typeof(Canvas));
        logoCanvas.SetActive(false);
        screenShot.LogoCanvas = logoCanvas.GetComponent<Canvas>();

        Transform canvas = Ui("Canvas", null, typeof(Canvas)).transform;
        // The toolbar; each tool has a highlight that the TV remote turns on (RemoteViewer's slots 0-6).
        GameObject mainUI = Ui("MainUI", canvas);
        var highlights = new Image[7];
        Image HighlightOf(GameObject tool, int slot)
        {
            GameObject h = Ui("Highlight", tool.transform, typeof(Image));
            h.SetActive(false);
            if (slot >= 0) highlights[slot] = h.GetComponent<Image>();
            return h.GetComponent<Image>();
        }
        GameObject Tool(string name, UnityAction click)
        {
            GameObject tool = Ui(name, mainUI.transform, typeof(Image));
            if (click != null) tool.AddComponent<Button>().onClick.AddListener(click);
            return tool;
        }
        GameObject holographyBtn = Tool("Holography", holography.OnClick_holographySwitch);
        Image holographyHighlight = HighlightOf(holographyBtn, 0);
        GameObject rotation = Tool("Rotation", null);
        Image rotationHighlight = HighlightOf(rotation, -1);
        // The language button opens the language panel (Language_Close); its name markers follow the language.
        GameObject language = Tool("Language", null);
        var languageClose = language.AddComponent<Language_Close>();
        language.AddComponent<Button>().onClick.AddListener(languageClose.OpenLange);
        GameObject cnName = Ui("CnName", language.transform);
        GameObject deName = Ui("DeName", language.transform);
        GameObject vnName = Ui("VnName", language.transform);
        GameObject thName = Ui("ThName", language.transform);
        HighlightOf(language, 1);
        GameObject info = Tool("Info", null);
        HighlightOf(info, 2);
        GameObject catalogue = Tool("Catalogue", viewer.OpenCataloguePanel);
        HighlightOf(catalogue, 3);
        GameObject screenShotTool = Tool("ScreenShot", screenShot.TakeScreenShot);
        HighlightOf(screenShotTool, 4);
        GameObject home = Tool("Home", back.APPLeve_home);
        HighlightOf(home, 6);
        Tool("Last", viewer.OnLastBut);
        GameObject next = Tool("Next", viewer.OnNextBut);

        // The info panel: the names of the current languages (under YuYan, which the name-text switch
        // shows or hides), and the intro text with its narration.
        GameObject gameUIObject = Ui("GameUI", canvas);
        var gameUI = gameUIObject.AddComponent<GameUI>();
        info.AddComponent<Button>().onClick.AddListener(gameUI.animalInfo);
        GameObject yuYan = Ui("YuYan", gameUIObject.transform);
        GameObject Names(string name, params string[] labels)
        {
            GameObject group = Ui(name, yuYan.transform);
            foreach (string label in labels) Label(label, group.transform);
            return group;
        }
        gameUI.AnimalNameCount = new[]
        {
            Names("CNEN", "CNEN_CN_name", "CNEN_EN_name", "CNEN_PY_name", "CNEN_DE_name"),
            Names("VN", "CN_name", "EN_name", "PY_name", "VN_name", "DE_name"),
            Names("TH", "TH_cnname", "TH_enname", "TH_pyname", "TH_thname", "TH_dename"),
            Names("DEYU", "DEYU_EN_name", "DEYU_DE_name"),
        };
        Text NameText(string path) { return yuYan.transform.Find(path).GetComponent<Text>(); }
        gameUI.CNEN_CN_name = NameText("CNEN/CNEN_CN_name");
        gameUI.CNEN_EN_name = NameText("CNEN/CNEN_EN_name");
        gameUI.CNEN_PY_name = NameText("CNEN/CNEN_PY_name");
        gameUI.CNEN_DE_name = NameText("CNEN/CNEN_DE_name");
        gameUI.CN_name = NameText("VN/CN_name");
        gameUI.EN_name = NameText("VN/EN_name");
        gameUI.PY_name = NameText("VN/PY_name");
        gameUI.VN_name = NameText("VN/VN_name");
        gameUI.DE_name = NameText("VN/DE_name");
        gameUI.TH_cnname = NameText("TH/TH_cnname");
        gameUI.TH_enname = NameText("TH/TH_enname");
        gameUI.TH_pyname = NameText("TH/TH_pyname");
        gameUI.TH_thname = NameText("TH/TH_thname");
        gameUI.TH_dename = NameText("TH/TH_dename");
        gameUI.DEYU_EN_name = NameText("DEYU/DEYU_EN_name");
        gameUI.DEYU_DE_name = NameText("DEYU/DEYU_DE_name");
        GameObject animalNameInfo = Ui("animalNameInfo", gameUIObject.transform, typeof(AudioSource));
        GameObject introduction = Ui("Introduction", animalNameInfo.transform);
        gameUI.Introduction_t = Label("Introduction_t", introduction.transform);
        HighlightOf(animalNameInfo, 5);
        animalNameInfo.SetActive(false);
        gameUI.animalNameInfo = animalNameInfo;
        gameUI.MainCam = mainCamera.GetComponent<Camera>();
        gameUI.img = new[] { Blank("info_closed"), Blank("info_open") };
        gameUI.but = info.GetComponent<Image>();
        gameUI.ColorImg = new[] { new Material("name_light"), new Material("name_dark"), new Material("name_2"), new Material("name_3"), new Material("name_de") };
        gameUI.FontCount = new[] { new Font("font_latin"), new Font("font_extended") };

        // The catalogue: a grid of icons (filled by Viewer) that the TV remote walks; each icon's
        // highlight is a copy of ImageBg.
        GameObject cataloguePanel = Ui("CataloguePanel", canvas);
        GameObject grid = Ui("Grid", cataloguePanel.transform);
        GridLayoutGroup layout = grid.AddComponent<GridLayoutGroup>();
        layout.cellSize = new Vector2(360f, 360f);
        layout.spacing = new Vector2(38f, 38f);
        LineHeight lineHeight = grid.AddComponent<LineHeight>();
        lineHeight.scrollbar = Ui("Scrollbar", cataloguePanel.transform).AddComponent<Scrollbar>();
        grid.AddComponent<RemoteCatalogue>().remotecontrol = remote.gameObject;
        GameObject imageBg = Ui("ImageBg", cataloguePanel.transform, typeof(Image));
        imageBg.SetActive(false);
        Ui("Close", cataloguePanel.transform, typeof(Image)).AddComponent<Button>().onClick.AddListener(viewer.OpenCataloguePanel);
        cataloguePanel.SetActive(false);

        // The activation panel (every sixth load in trial): its text in each language, buy, activate
        // and close; RemoteActive walks buy (0) and activate (1), each with a highlight per language.
        GameObject activationPanel = Ui("ActivationPanel", canvas);
        var textCount = new GameObject[5];
        string[] languages = { "cn", "en", "vn", "th", "de" };
        for (int i = 0; i < 5; i++)
        {
            textCount[i] = Label("text_" + languages[i], activationPanel.transform).gameObject;
            textCount[i].SetActive(false);
        }
        var remoteActive = activationPanel.AddComponent<RemoteActive>();
        var optionLights = new Image[4, 2];
        void Option(string name, UnityAction click, int option)
        {
            GameObject button = Ui(name, activationPanel.transform, typeof(Image));
            button.AddComponent<Button>().onClick.AddListener(click);
            for (int i = 0; i < 4; i++)
            {
                optionLights[i, option] = Ui("Highlight_" + languages[i], button.transform).AddComponent<Image>();
                optionLights[i, option].gameObject.SetActive(false);
            }
        }
        Option("Buy", viewer.GoWeb, 0);
        Option("Activation", viewer.GoActivation, 1);
        Ui("Close", activationPanel.transform, typeof(Image)).AddComponent<Button>().onClick.AddListener(viewer.ShowActivationPanel);
        Image[] Lights(int i) { return new[] { optionLights[i, 0], optionLights[i, 1] }; }
        remoteActive.Image_cn = Lights(0);
        remoteActive.Image_en = Lights(1);
        remoteActive.Image_vn = Lights(2);
        remoteActive.Image_th = Lights(3);
        remoteActive.RemoteControl = remote.gameObject;
        activationPanel.SetActive(false);

        // The success panel that ActiveSucces (on the canvas, listening from the start) shows on
        // "OnSuccess", with its text in each language and the TV remote's hints
        // (RemoteActiveSuccessPanel).
        GameObject activeSuccessPanel = Ui("ActiveSuccessPanel", canvas);
        var successCount = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            successCount[i] = Label("text_" + languages[i], activeSuccessPanel.transform).gameObject;
            successCount[i].SetActive(false);
        }
        var remoteSuccess = activeSuccessPanel.AddComponent<RemoteActiveSuccessPanel>();
        Image RemoteHint(string lang)
        {
            var hint = Ui("remote_" + lang, activeSuccessPanel.transform).AddComponent<Image>();
            hint.gameObject.SetActive(false);
            return hint;
        }
        remoteSuccess.Image_cn = RemoteHint("cn");
        remoteSuccess.Image_en = RemoteHint("en");
        remoteSuccess.Image_vn = RemoteHint("vn");
        remoteSuccess.Image_tn = RemoteHint("th");
        activeSuccessPanel.SetActive(false);
        var activeSucces = canvas.gameObject.AddComponent<ActiveSucces>();
        activeSucces.Success = activeSuccessPanel;
        activeSucces.NOActiveSuccess = activationPanel;
        activeSucces.Success_Count = successCount;

        // The language panel: three slots Language_0-2, each with its close button (DestroyClose) as
        // child 0, so that a placed tile is child 1; their labels and remote highlights; the tiles of
        // the four languages offered (cn, en, vn, de: the prompts DragDropScene and LanguageControl
        // know; Choice<code>_<n>, n its ChoiceTxt entry) to drag onto a slot (DragDropScene; the
        // drag layer's Rigidbody2D gives the dragged copy its contacts, and tiles and slots lie
        // apart) or to choose by remote (LanguageControl: choices 0-3, then 4 the name-text
        // switch); the label of each language; the tiles Language_Close copies into the slots
        // (prefabs in the project: here under an inactive holder).
        GameObject languageObj = Ui("LanguageObj", canvas);
        string[] codes = { "_cn", "_en", "_vn", "_th", "_de" };
        Sprite[] languageSprites = { Blank("_cn"), Blank("_en"), Blank("_vn"), Blank("_th"), Blank("_de") };
        var slots = new GameObject[3];
        var closeButtons = new GameObject[3];
        var slotTexts = new Text[3];
        var slotLights = new Image[3];
        for (int i = 0; i < 3; i++)
        {
            slots[i] = Ui("Language_" + i, languageObj.transform, typeof(BoxCollider2D));
            slots[i].transform.localPosition = new Vector3(-300f + 300f * i, 100f, 0f);
            slots[i].GetComponent<BoxCollider2D>().size = new Vector2(160f, 160f);
            closeButtons[i] = Ui("Close", slots[i].transform, typeof(Image));
            var destroyClose = closeButtons[i].AddComponent<DestroyClose>();
            destroyClose.ButtonClose = slots[i];
            closeButtons[i].AddComponent<Button>().onClick.AddListener(destroyClose.DelButtonClose);
            closeButtons[i].SetActive(false);
            slotTexts[i] = Label("Text_" + i, languageObj.transform);
            slotLights[i] = Ui("SlotHighlight_" + i, languageObj.transform).AddComponent<Image>();
            slotLights[i].gameObject.SetActive(false);
        }
        GameObject dragLayer = Ui("Drag", languageObj.transform, typeof(Rigidbody2D));
        Text xsTxt = Label("XSTxt", languageObj.transform);
        int[] tileLanguages = { 0, 1, 2, 4 };
        var tiles = new Image[4];
        for (int i = 0; i < 4; i++)
        {
            int n = tileLanguages[i];
            GameObject tile = Ui("Choice" + codes[n] + "_" + n, languageObj.transform, typeof(Image), typeof(BoxCollider2D));
            tile.transform.localPosition = new Vector3(-300f + 200f * i, -150f, 0f);
            tile.GetComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
            tiles[i] = tile.GetComponent<Image>();
            tiles[i].sprite = languageSprites[n];
            var drop = tile.AddComponent<DragDropScene>();
            drop.Language_t = dragLayer;
            drop.LangBtn = tile;
            drop.Language_Hot = slots;
            drop.ChoiceLangue = dragLayer;
            drop.CloseBtn = closeButtons;
            drop.XSTxt = xsTxt;
        }
        GameObject textSwitch = Ui("TextSwitch", languageObj.transform, typeof(Image));
        textSwitch.AddComponent<Button>().onClick.AddListener(languageClose.ButtonTextOpen);
        var choiceLights = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            choiceLights[i] = Ui("ChoiceHighlight_" + i, languageObj.transform).AddComponent<Image>();
            choiceLights[i].gameObject.SetActive(false);
        }
        string[] languageNames = { "中文", "English", "Tiếng Việt", "ภาษาไทย", "Deutsch" };
        var choiceTxt = new Text[5];
        for (int i = 0; i < 5; i++)
        {
            choiceTxt[i] = Label("ChoiceTxt" + codes[i], languageObj.transform);
            choiceTxt[i].text = languageNames[i];
        }
        Ui("Close", languageObj.transform, typeof(Image)).AddComponent<Button>().onClick.AddListener(languageClose.CloseButton);
        GameObject prefabs = Ui("Prefabs", languageObj.transform);
        var listChoiceLangue = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            listChoiceLangue[i] = Ui(codes[i], prefabs.transform, typeof(Image), typeof(BoxCollider2D));
            listChoiceLangue[i].GetComponent<Image>().sprite = languageSprites[i];
        }
        prefabs.SetActive(false);
        var languageControl = languageObj.AddComponent<LanguageControl>();
        languageControl.RemoteConsole = remote.gameObject;
        languageControl.RemoteImageCountDown = slotLights;
        languageControl.RemoteImageCountRight = choiceLights;
        languageControl.ChoiceCount = tiles;
        languageControl.Language_Hot = slots;
        languageControl.ButtonClose = closeButtons;
        languageControl.Index_TB = 4;
        languageObj.SetActive(false);
        languageClose.Language_txt = slotTexts;
        languageClose.XSTxt = xsTxt;
        languageClose.ChoiceTxt = choiceTxt;
        languageClose.ListChoiceLangue = listChoiceLangue;
        languageClose.Language_n = slots;
        languageClose.CloseBtn = closeButtons;
        languageClose.thisLanguage = languageObj;
        languageClose.CnName = cnName;
        languageClose.VnName = vnName;
        languageClose.ThName = thName;
        languageClose.DeName = deName;
        languageClose.OpenText = textSwitch.GetComponent<Image>();
        languageClose.OpenTextUI = new[] { Blank("text_on"), Blank("text_off") };
        languageClose.yuYanOBJ = yuYan;
        languageClose.LanguageUI = languageSprites;
        languageClose.LanguageBtn = language;
        GameObject loadingPanel = Ui("LoadingPanel", canvas);

        // The eye-rest screen in each language: the times-table question a x b, the answer field, the
        // time and the submit button; RemoteRestTime moves the remote's highlight between the field
        // and the button. The viewer's camera stays on while resting.
        var rest = Ui("Rest", canvas).AddComponent<RestTime>();
        rest.a = new Text[5];
        rest.b = new Text[5];
        rest.End = new InputField[5];
        rest.TimeM = new Text[5];
        rest.TimeS = new Text[5];
        rest.Mathematics = new GameObject[5];
        Image Highlight(GameObject target)
        {
            var h = Ui("Highlight", target.transform).AddComponent<Image>();
            h.gameObject.SetActive(false);
            return h;
        }
        for (int i = 0; i < 5; i++)
        {
            GameObject panel = Ui("Mathematics" + codes[i], rest.transform);
            rest.Mathematics[i] = panel;
            rest.a[i] = Label("a", panel.transform);
            rest.b[i] = Label("b", panel.transform);
            rest.End[i] = Ui("End", panel.transform, typeof(Image)).AddComponent<InputField>();
            GameObject submit = Ui("Submit", panel.transform, typeof(Image));
            submit.AddComponent<Button>().onClick.AddListener(rest.OnSubmit);
            rest.TimeM[i] = Label("TimeM", panel.transform);
            rest.TimeS[i] = Label("TimeS", panel.transform);
            var remoteRest = panel.AddComponent<RemoteRestTime>();
            remoteRest.thisInput_text = rest.End[i];
            remoteRest.ImageBg = new[] { Highlight(rest.End[i].gameObject), Highlight(submit) };
            panel.SetActive(false);
        }
        rest.MainCamin = mainCamera.GetComponent<Camera>();

        // The walkthrough on the first visit: a dim background, the layer a control is lifted to,
        // and the eight callouts of each language (cn, vn, en, th, de; the TV variant skips the
        // last), each with its cloud picture. The toolbar's controls come one by one; the last
        // callout lifts none, as the end returns positions[index - 2]. The remote comes on at the
        // end. It comes after RestTime, whose Start then listens for the remote's FestYK already.
        GameObject summaryObject = Ui("Summary", canvas);
        var summary = summaryObject.AddComponent<SummaryControl>();
        summary.background = Ui("background", summaryObject.transform, typeof(Image));
        summary.background.SetActive(false);
        summary.layer3 = Ui("layer3", summaryObject.transform).transform;
        Transform[] Callouts(string lang)
        {
            GameObject set = Ui("Summary" + lang, summaryObject.transform);
            var callouts = new Transform[8];
            for (int i = 0; i < 8; i++)
            {
                callouts[i] = Ui("Callout" + i, set.transform).transform;
                Ui("Cloud", callouts[i], typeof(Image));
                callouts[i].gameObject.SetActive(false);
            }
            set.SetActive(false);
            return callouts;
        }
        summary.UIPositions2 = Callouts("_cn");
        summary.UIPositions = Callouts("_vn");
        summary.UIPositions_en = Callouts("_en");
        summary.UIPositions_th = Callouts("_th");
        summary.UIPositions_de = Callouts("_de");
        summary.parentOfSummary_cn = summary.UIPositions2[0].parent.gameObject;
        summary.parentOfSummary = summary.UIPositions[0].parent.gameObject;
        summary.parentOfSummary_en = summary.UIPositions_en[0].parent.gameObject;
        summary.parentOfSummary_th = summary.UIPositions_th[0].parent.gameObject;
        summary.parentOfSummary_de = summary.UIPositions_de[0].parent.gameObject;
        summary.positions = new[] { next.transform, holographyBtn.transform, language.transform, info.transform, catalogue.transform, screenShotTool.transform, home.transform, null };
        summary.RoteTran = rotation.transform;
        summary.Remote = remote.gameObject;
        summary.CloudImage_cn = new[] { Blank("cloud_cn_0"), Blank("cloud_cn_1"), Blank("cloud_cn_2") };
        summary.CloudImage_vn = new[] { Blank("cloud_vn_0"), Blank("cloud_vn_1"), Blank("cloud_vn_2") };
        summary.CloudImage_en = new[] { Blank("cloud_en_0"), Blank("cloud_en_1"), Blank("cloud_en_2") };

        viewer.model = model.transform;
        viewer.CataloguePanel = cataloguePanel;
        viewer.MainUI = mainUI;
        viewer.parentOfPanel = grid.transform;
        viewer.imageBgUI = imageBg.GetComponent<Image>();
        viewer.LoadingPanel = loadingPanel;
        viewer.InfoUI = introduction;
        viewer.ActivationPanel = activationPanel;
        viewer.textCount = textCount;
        viewer.Holography = holographyBtn;
        viewer.Rotation = rotation;
        viewer.mainCamera = mainCamera.GetComponent<Camera>();
        viewer.viewerBG = viewerBG;
        viewer.skyBoxs = skyBoxs;

        holography.CnName = cnName;
        holography.DeName = deName;
        holography.holography_CamGO = holographyCam;
        holography.holography_UIBtnGO = holographyBtn;
        holography.viewMode_UIBtnGO = viewMode;
        holography.holography_Return_UIBtnGO = holographyReturn;
        holography.mainCam = mainCamera;
        holography.holography_Return_Btn = home.GetComponent<Button>();
        holography.holography_CamTFArray = holographyCams;
        holography.hideUIGOArray = new[] { mainUI };
        holography.holographyUI = new[] { Blank("view_mode_on"), Blank("view_mode_off") };
        holography.viewerGO = viewer.gameObject;

        back.LanguageBtn = language.GetComponent<Image>();
        back.ImgLan = languageSprites;
        back.ActivationPanel = activationPanel;
        back.holography_CamGO = holographyCam;
        back.LanguageObj = languageObj;
        back.ActiveSuccessPanel = activeSuccessPanel;
        back.Catalogue = cataloguePanel;
        back.MainUI = mainUI;

        remote.RemoteImageCount = highlights;
        remote.EN_Introduction_ui = introduction;
        remote.HolographyImage = holographyHighlight;
        remote.RotationImage = rotationHighlight;
        remote.ActiveSuccessPanel = activeSuccessPanel;
        remote.RemoteImage = new[] { Blank("rotate_off"), Blank("rotate_on") };
        remote.RotationObj = rotation;
        // The remote waits for the walkthrough, which turns it on (SummaryControl.Remote).
        remote.gameObject.SetActive(false);

        screenShot.YuYanObj = yuYan;
    }
}
