// The main scene: the AR camera (Vuforia, narration), the 100 card targets (TrackableEventHandler),
// the holders of the shown and the kept models, scenery (SceneControl), hunting
// (HunterSystemController), touch (GesturesAction), the camera switch and focus (BFCamera,
// CameraMode), the name label (animalModelDicName), the toolbar (UIControl) and the TV remote
// (RemoteControl, ParentModelsRote); the language panel (Language_Close, DragDropScene,
// LanguageControl, DestroyClose), the eye-rest screen (RestTime, RemoteRestTime), the screenshot
// (ScreenShot), the walkthrough (SummaryControl), holography (HolographyControl_For_Main) and the
// activation panels (ActiveSucces, RemoteActive, RemoteActiveSuccessPanel).
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Vuforia;

public static partial class Scenes
{
    static partial void BuildMain()
    {
        Obj("EventSystem", null, typeof(EventSystem));

        // The AR camera; the kept models' holder follows its camera.
        GameObject arCamera = Obj("ARCamera", null, typeof(VuforiaBehaviour), typeof(ComponentFactoryStarterBehaviour));
        GameObject camera = Obj("Camera", arCamera.transform, typeof(Camera));
        camera.tag = "MainCamera";
        Obj("ParentOfLostGO", camera.transform).tag = "ParentOfLostGO";
        GameObject animalNameInfo = Obj("animalNameInfo", arCamera.transform, typeof(AudioSource));
        var info = arCamera.AddComponent<ARanimalInfo>();
        GameObject parentOfModels = Obj("ParentOfModels", null);
        parentOfModels.tag = "ParentOfModels";

        // One image target for each card of the data set, laid side by side as cards on a table, so two
        // animals stand apart (a hunter runs to its prey).
        int n = 0;
        foreach (string card in API.getAnimalModel().Keys)
        {
            GameObject target = Obj(card, null, typeof(ImageTargetBehaviour), typeof(TrackableEventHandler));
            target.transform.position = new Vector3(2f * n++, 0f, 0f);
        }

        GameObject actionControl = Obj("SceneControl", null);
        actionControl.tag = "ActionControl";
        var sceneControl = actionControl.AddComponent<SceneControl>();
        GameObject groundLight = Obj("GroundLight", null);
        groundLight.SetActive(false);
        var ui = Obj("UIControl", null).AddComponent<UIControl>();
        var bfCamera = Obj("BFCamera", null).AddComponent<BFCamera>();
        Obj("CameraMode", null, typeof(CameraMode));
        Obj("HunterSystemController", null, typeof(HunterSystemController));
        var gestures = Obj("Gestures", null, typeof(TapRecognizer), typeof(DragRecognizer)).AddComponent<GesturesAction>();
        gestures.sceneControl = sceneControl;
        var rote = Obj("ParentModelsRote", null).AddComponent<ParentModelsRote>();
        var languageClose = Obj("Language_Close", null).AddComponent<Language_Close>();
        var rest = Obj("RestTime", null).AddComponent<RestTime>();
        var shot = Obj("ScreenShot", null, typeof(AudioSource)).AddComponent<ScreenShot>();
        shot.GetComponent<AudioSource>().clip = AudioClip.Create("camera_click", 22050, 1, 44100, false);
        var holographyControl = Obj("HolographyControl", null).AddComponent<HolographyControl_For_Main>();
        var success = Obj("ActiveSucces", null).AddComponent<ActiveSucces>();
        // The TV remote's toolbar handler waits until the walkthrough is over (SummaryControl shows it).
        var remote = Obj("RemoteControl", null).AddComponent<RemoteControl>();
        remote.gameObject.SetActive(false);

        string[] codes = { "_cn", "_en", "_vn", "_th", "_de" };
        Transform canvas = Ui("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster)).transform;
        // A highlight that a remote turns on.
        Image Mark(Transform parent, string name = "Highlight")
        {
            GameObject h = Ui(name, parent, typeof(Image));
            h.SetActive(false);
            return h.GetComponent<Image>();
        }
        // The toolbar (a tool is a button, also on the panels below); each tool the TV remote reaches has a
        // highlight (RemoteControl's slots 0-6).
        GameObject mainUI = Ui("MainUI", canvas);
        var highlights = new Image[7];
        Image HighlightOf(GameObject tool, int slot)
        {
            Image h = Mark(tool.transform);
            if (slot >= 0) highlights[slot] = h;
            return h;
        }
        GameObject Tool(string name, UnityAction click, Transform parent = null)
        {
            GameObject tool = Ui(name, parent ?? mainUI.transform, typeof(Image));
            if (click != null) tool.AddComponent<Button>().onClick.AddListener(click);
            return tool;
        }
        GameObject holography = Tool("Holography", null);
        Image holographyHighlight = HighlightOf(holography, 0);
        GameObject rotation = Tool("Rotation", null);
        Image rotationHighlight = HighlightOf(rotation, -1);
        GameObject language = Tool("Language", languageClose.OpenLange);
        HighlightOf(language, 1);
        GameObject cnName = Ui("CnName", language.transform), vnName = Ui("VnName", language.transform);
        GameObject thName = Ui("ThName", language.transform), deName = Ui("DeName", language.transform);
        GameObject audio = Tool("Audio", info.changeLanguage);
        HighlightOf(audio, 2);
        GameObject scene = Tool("Scene", sceneControl.SceneMode);
        HighlightOf(scene, 3);
        GameObject toggleUI = Tool("ToggleUI", ui.ToggleUI);
        HighlightOf(toggleUI, 4);
        GameObject screenShot = Tool("ScreenShot", shot.TakeScreenShot);
        HighlightOf(screenShot, 5);
        GameObject home = Tool("Home", ui.Goto_Home);
        HighlightOf(home, 6);
        GameObject rotateCamera = Tool("rotate_camera", bfCamera.changeBFCamera);
        // The scenery arrows, together as the walkthrough shows them.
        GameObject leftAndRight = Ui("leftandright", mainUI.transform);
        GameObject left = Tool("left", sceneControl.ChangeSceneLeft, leftAndRight.transform);
        GameObject right = Tool("right", sceneControl.ChangeSceneRight, leftAndRight.transform);
        left.SetActive(false);
        right.SetActive(false);

        // The animal's name in one language or two.
        GameObject animalName = Ui("AnimalName", canvas);
        GameObject oneName = Ui("OneName", animalName.transform);
        Text textOne = Label("TextOne", oneName.transform);
        oneName.SetActive(false);
        GameObject towName = Ui("TowName", animalName.transform);
        var textCount = new[] { Label("Text0", towName.transform), Label("Text1", towName.transform) };
        towName.SetActive(false);
        var names = animalName.AddComponent<animalModelDicName>();
        names.FontCount = new[] { new Font("font_cn"), new Font("font_en"), new Font("font_vn"), new Font("font_th"), new Font("font_de") };
        names.TextCount = textCount;
        names.TextOne = textOne;
        names.OneName = oneName;
        names.TowName = towName;
        names.yuyanObj = animalName;

        // The activation panel (a text per language, each with the remote's highlights of buy and
        // activate for cn, en, vn and th) and the success panel (a text per language, the shop, the
        // remote's hints).
        GameObject activationPanel = Ui("ActivationPanel", canvas);
        var activationTexts = new GameObject[5];
        var choices = new Image[4][];
        for (int i = 0; i < 5; i++)
        {
            activationTexts[i] = Label("text" + codes[i], activationPanel.transform).gameObject;
            if (i < 4) choices[i] = new[] { Mark(activationTexts[i].transform, "Buy"), Mark(activationTexts[i].transform, "Activation") };
            activationTexts[i].SetActive(false);
        }
        Tool("Buy", ui.GoWeb, activationPanel.transform);
        Tool("Activation", ui.GoActivation, activationPanel.transform);
        Tool("Close", ui.HideActivationPanel, activationPanel.transform);
        var remoteActive = activationPanel.AddComponent<RemoteActive>();
        remoteActive.Image_cn = choices[0];
        remoteActive.Image_en = choices[1];
        remoteActive.Image_vn = choices[2];
        remoteActive.Image_th = choices[3];
        remoteActive.RemoteControl = remote.gameObject;
        activationPanel.SetActive(false);
        GameObject activeSuccessPanel = Ui("ActiveSuccessPanel", canvas);
        var successTexts = new GameObject[5];
        var hints = new Image[4];
        for (int i = 0; i < 5; i++)
        {
            successTexts[i] = Label("text" + codes[i], activeSuccessPanel.transform).gameObject;
            successTexts[i].SetActive(false);
            if (i < 4) hints[i] = Mark(activeSuccessPanel.transform, "remote" + codes[i]);
        }
        Tool("Shop", success.APPLeve_shop, activeSuccessPanel.transform);
        var remoteSuccess = activeSuccessPanel.AddComponent<RemoteActiveSuccessPanel>();
        remoteSuccess.Image_cn = hints[0];
        remoteSuccess.Image_en = hints[1];
        remoteSuccess.Image_vn = hints[2];
        remoteSuccess.Image_tn = hints[3];
        activeSuccessPanel.SetActive(false);
        success.Success = activeSuccessPanel;
        success.NOActiveSuccess = activationPanel;
        success.Success_Count = successTexts;

        // The language panel: three slots Language_0-2, each with its label as child 0 (the language
        // placed in it becomes child 1) and its close button; the tiles of the four languages a child
        // drags onto a slot or picks with the remote, named Choice<sprite>_<n> by ChoiceTxt's order
        // cn, en, vn, th, de; the layer a dragged copy moves on; the name-text switch. The copies that
        // fill the slots on opening come from a tile per language (ListChoiceLangue).
        GameObject languageObj = Ui("LanguageObj", canvas);
        Text title = Label("Title", languageObj.transform);
        var slots = new GameObject[3];
        var slotTexts = new Text[3];
        var slotHighlights = new Image[3];
        var slotCloses = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            slots[i] = Ui("Language_" + i, languageObj.transform);
            slots[i].transform.localPosition = new Vector3(300f * (i - 1), 200f, 0f);
            slots[i].AddComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
            slotTexts[i] = Label("Text", slots[i].transform);
            slotHighlights[i] = Mark(slotTexts[i].transform);
            slotCloses[i] = Ui("Close_" + i, languageObj.transform, typeof(Image));
            var destroyClose = slotCloses[i].AddComponent<DestroyClose>();
            destroyClose.ButtonClose = slots[i];
            slotCloses[i].AddComponent<Button>().onClick.AddListener(destroyClose.DelButtonClose);
            slotCloses[i].SetActive(false);
        }
        GameObject namesOfLanguages = Ui("ChoiceTxt", languageObj.transform);
        string[] languageNames = { "中文", "English", "Tiếng Việt", "ภาษาไทย", "Deutsch" };
        var choiceTexts = new Text[5];
        for (int i = 0; i < 5; i++) (choiceTexts[i] = Label(codes[i], namesOfLanguages.transform)).text = languageNames[i];
        namesOfLanguages.SetActive(false);
        GameObject dragLayer = Ui("DragLayer", languageObj.transform, typeof(Rigidbody2D));
        Transform choiceTiles = Ui("Choices", languageObj.transform).transform;
        int[] tileLanguages = { 0, 1, 2, 4 };
        var tiles = new Image[4];
        var tileHighlights = new Image[5];
        for (int i = 0; i < 4; i++)
        {
            string code = codes[tileLanguages[i]];
            GameObject tile = Ui("Choice" + code + "_" + tileLanguages[i], choiceTiles);
            tile.transform.localPosition = new Vector3(200f * i - 300f, -100f, 0f);
            (tiles[i] = tile.AddComponent<Image>()).sprite = Blank(code);
            tile.AddComponent<BoxCollider2D>().size = new Vector2(100f, 100f);
            tileHighlights[i] = Mark(tile.transform);
            var drag = tile.AddComponent<DragDropScene>();
            drag.Language_t = dragLayer;
            drag.LangBtn = tile;
            drag.Language_Hot = slots;
            drag.ChoiceLangue = dragLayer;
            drag.CloseBtn = slotCloses;
            drag.XSTxt = title;
        }
        GameObject prefabs = Ui("LanguageTiles", languageObj.transform);
        var languageTiles = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            languageTiles[i] = Ui(codes[i], prefabs.transform, typeof(BoxCollider2D));
            languageTiles[i].AddComponent<Image>().sprite = Blank(codes[i]);
        }
        prefabs.SetActive(false);
        GameObject openText = Tool("OpenText", languageClose.ButtonTextOpen, languageObj.transform);
        tileHighlights[4] = Mark(openText.transform);
        Tool("Close", languageClose.CloseButton, languageObj.transform);
        var languageControl = languageObj.AddComponent<LanguageControl>();
        languageControl.RemoteConsole = remote.gameObject;
        languageControl.RemoteImageCountDown = slotHighlights;
        languageControl.RemoteImageCountRight = tileHighlights;
        languageControl.ChoiceCount = tiles;
        languageControl.Language_Hot = slots;
        languageControl.ButtonClose = slotCloses;
        languageControl.Index_TB = 4;
        languageObj.SetActive(false);

        languageClose.Language_txt = slotTexts;
        languageClose.XSTxt = title;
        languageClose.ChoiceTxt = choiceTexts;
        languageClose.ListChoiceLangue = languageTiles;
        languageClose.Language_n = slots;
        languageClose.CloseBtn = slotCloses;
        languageClose.thisLanguage = languageObj;
        languageClose.CnName = cnName;
        languageClose.VnName = vnName;
        languageClose.ThName = thName;
        languageClose.DeName = deName;
        languageClose.OpenText = openText.GetComponent<Image>();
        languageClose.OpenTextUI = new[] { Blank("text_on"), Blank("text_off") };
        languageClose.yuYanOBJ = animalName;
        languageClose.LanguageUI = System.Array.ConvertAll(codes, Blank);
        languageClose.LanguageBtn = language;

        // The eye-rest screen, a panel per language in RestTime's order: the times-table question a x b,
        // the time, the answer field and its OK button, between which the remote moves a highlight.
        rest.a = new Text[5];
        rest.b = new Text[5];
        rest.TimeM = new Text[5];
        rest.TimeS = new Text[5];
        rest.End = new InputField[5];
        rest.Mathematics = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject panel = rest.Mathematics[i] = Ui("Mathematics" + codes[i], canvas);
            rest.a[i] = Label("a", panel.transform);
            rest.b[i] = Label("b", panel.transform);
            rest.TimeM[i] = Label("TimeM", panel.transform);
            rest.TimeS[i] = Label("TimeS", panel.transform);
            rest.End[i] = Ui("End", panel.transform).AddComponent<InputField>();
            GameObject ok = Tool("OK", rest.OnSubmit, panel.transform);
            var remoteRest = panel.AddComponent<RemoteRestTime>();
            remoteRest.thisInput_text = rest.End[i];
            remoteRest.ImageBg = new[] { Mark(rest.End[i].transform), Mark(ok.transform) };
            panel.SetActive(false);
        }
        rest.qCARBehaviour = arCamera.GetComponent<VuforiaBehaviour>();
        rest.MainCamin = camera.GetComponent<Camera>();

        // The screenshot's logo.
        GameObject logoCanvas = Ui("LogoCanvas", null, typeof(Canvas));
        GameObject logo = Ui("logo", logoCanvas.transform, typeof(Image));
        logo.SetActive(false);
        logoCanvas.SetActive(false);
        shot.LogoCanvas = logoCanvas.GetComponent<Canvas>();
        shot.uiControl = ui;
        shot.YuYanObj = animalName;
        shot.Logo = logo;

        // Holography: the four cameras of the pyramid and their return button.
        GameObject holographyCam = Obj("holography_Cam", null);
        var holographyCams = new Transform[4];
        string[] sides = { "up", "down", "left", "right" };
        for (int i = 0; i < 4; i++) holographyCams[i] = Obj(sides[i], holographyCam.transform, typeof(Camera)).transform;
        GameObject holographyReturn = Ui("Return", Ui("UI", holographyCam.transform, typeof(Canvas)).transform, typeof(Image));
        holographyCam.SetActive(false);
        holographyControl.holography_CamGO = holographyCam;
        holographyControl.holography_UIBtnGO = holography;
        holographyControl.holography_Return_UIBtnGO = holographyReturn;
        holographyControl.holography_Return_Btn = home.GetComponent<Button>();
        holographyControl.holography_CamTFArray = holographyCams;
        holographyControl.hideUIGOArray = new[] { mainUI };
        holographyControl.bfCamera = bfCamera;
        holographyControl.ModelsParent = parentOfModels.transform;

        // The walkthrough of the first visit: the dimmed background, the layer a control is lifted
        // to, and per language (SummaryControl's sets vn, cn, en, th, de) ten callouts, each with its
        // cloud as child 0, one for each control in `positions`, the last (touching the animal) for none.
        GameObject summary = Ui("Summary", canvas);
        var walkthrough = summary.AddComponent<SummaryControl>();
        walkthrough.background = Ui("background", summary.transform, typeof(Image));
        walkthrough.background.SetActive(false);
        walkthrough.layer3 = Ui("layer3", summary.transform).transform;
        GameObject Callouts(string code, out Transform[] callouts)
        {
            GameObject set = Ui("Summary" + code, summary.transform);
            callouts = new Transform[10];
            for (int i = 0; i < 10; i++)
            {
                callouts[i] = Ui("Callout_" + i, set.transform).transform;
                Ui("Cloud", callouts[i], typeof(Image));
                callouts[i].gameObject.SetActive(false);
            }
            set.SetActive(false);
            return set;
        }
        walkthrough.parentOfSummary = Callouts("_vn", out walkthrough.UIPositions);
        walkthrough.parentOfSummary_cn = Callouts("_cn", out walkthrough.UIPositions2);
        walkthrough.parentOfSummary_en = Callouts("_en", out walkthrough.UIPositions_en);
        walkthrough.parentOfSummary_th = Callouts("_th", out walkthrough.UIPositions_th);
        walkthrough.parentOfSummary_de = Callouts("_de", out walkthrough.UIPositions_de);
        walkthrough.positions = new[] { language.transform, holography.transform, audio.transform, scene.transform, leftAndRight.transform,
            toggleUI.transform, rotateCamera.transform, screenShot.transform, home.transform, null };
        Sprite[] Clouds(string code) { return new[] { Blank("cloud" + code + "_0"), Blank("cloud" + code + "_1"), Blank("cloud" + code + "_2") }; }
        walkthrough.CloudImage_cn = Clouds("_cn");
        walkthrough.CloudImage_vn = Clouds("_vn");
        walkthrough.CloudImage_en = Clouds("_en");
        walkthrough.RoteTran = rotation.transform;
        walkthrough.Remote = remote.gameObject;

        info.animalNameInfo = animalNameInfo;
        info.AudioBtn = audio.GetComponent<Image>();
        info.AudioBtn_Start = new[] { Blank("audio_on"), Blank("audio_off") };

        sceneControl.left = left;
        sceneControl.right = right;
        sceneControl.sceneBut = scene;
        sceneControl.ImgScene = new[] { Blank("scene_off"), Blank("scene_on") };
        sceneControl.GroundLightGo = groundLight;

        ui.BFCame = rotateCamera;
        ui.sceneControl = sceneControl;
        ui.Buttons = new[] { holography, language, audio, scene, rotateCamera, screenShot, home, rotation, left, right };
        ui.ActivationPanel = activationPanel;
        ui.textCount = activationTexts;
        ui.LanguageUI = new[] { Blank("_cn"), Blank("_en"), Blank("_vn"), Blank("_de") };
        ui.holography_CamGO = holographyCam;
        ui.LanguageObj = languageObj;
        ui.ActiveSuccessPanel = activeSuccessPanel;
        ui.ARcame = arCamera;

        rote.Holography = holography;
        rote.Rotation = rotation;
        rote.sceneControl = sceneControl;

        remote.RemoteImageCount = highlights;
        remote.ActiveSuccessPanel = activeSuccessPanel;
        remote.RotationImage = rotationHighlight;
        remote.HolographyImage = holographyHighlight;
        remote.RemoteImage = new[] { Blank("rotate_off"), Blank("rotate_on") };
        remote.RotationObj = rotation;
        ui.RemoteControlObj = remote.gameObject;
    }
}
