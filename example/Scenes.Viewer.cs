// The viewer scene: the animal browser (Viewer), its info panel (GameUI), the catalogue (LineHeight,
// RemoteCatalogue), touch (GesturesAction2), holography (HolographyControl), the back key (LanQHSP),
// the TV remote's toolbar (RemoteViewer), the language panel (Language_Close, DragDropScene,
// DestroyClose, LanguageControl), the eye-rest timer (RestTime, RemoteRestTime), the screenshot
// (ScreenShot), the walkthrough (SummaryControl) and the activation panels (RemoteActive,
// ActiveSucces, RemoteActiveSuccessPanel).
using UnityEngine;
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
        // The screenshot; its logo canvas has no logo.
        ScreenShot screenShot = ScreenShotAndLogo(false);

        Transform canvas = Ui("Canvas", null, typeof(Canvas)).transform;
        // The toolbar; each tool has a highlight that the TV remote turns on (RemoteViewer's slots 0-6).
        GameObject mainUI = Ui("MainUI", canvas);
        Transform bar = mainUI.transform;
        var highlights = new Image[7];
        GameObject holographyBtn = Tool("Holography", bar, holography.OnClick_holographySwitch);
        Image holographyHighlight = highlights[0] = Mark(holographyBtn.transform);
        GameObject rotation = Tool("Rotation", bar, null);
        Image rotationHighlight = Mark(rotation.transform);
        // The language button opens the language panel (Language_Close).
        GameObject language = Tool("Language", bar, null);
        var languageClose = language.AddComponent<Language_Close>();
        language.AddComponent<Button>().onClick.AddListener(languageClose.OpenLange);
        highlights[1] = Mark(language.transform);
        GameObject info = Tool("Info", bar, null);
        highlights[2] = Mark(info.transform);
        GameObject catalogue = Tool("Catalogue", bar, viewer.OpenCataloguePanel);
        highlights[3] = Mark(catalogue.transform);
        GameObject screenShotTool = Tool("ScreenShot", bar, screenShot.TakeScreenShot);
        highlights[4] = Mark(screenShotTool.transform);
        GameObject home = Tool("Home", bar, back.APPLeve_home);
        highlights[6] = Mark(home.transform);
        Tool("Last", bar, viewer.OnLastBut);
        GameObject next = Tool("Next", bar, viewer.OnNextBut);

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
        highlights[5] = Mark(animalNameInfo.transform);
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
        Tool("Close", cataloguePanel.transform, viewer.OpenCataloguePanel);
        cataloguePanel.SetActive(false);

        // The activation panel (every sixth load in trial) and the success panel; ActiveSucces is on the
        // canvas, listening from the start.
        var activeSucces = canvas.gameObject.AddComponent<ActiveSucces>();
        GameObject[] textCount = ActivationPanels(canvas, activeSucces, remote.gameObject, viewer.GoWeb, viewer.GoActivation, viewer.ShowActivationPanel);
        GameObject activationPanel = activeSucces.NOActiveSuccess, activeSuccessPanel = activeSucces.Success;

        // The language panel (each slot holds its close button, the labels beside the slots).
        GameObject languageObj = LanguagePanel(canvas, languageClose, language, yuYan, remote.gameObject, false, null, "TextSwitch");
        GameObject loadingPanel = Ui("LoadingPanel", canvas);

        // The eye-rest screens under Rest; the viewer's camera stays on while resting.
        var rest = Ui("Rest", canvas).AddComponent<RestTime>();
        RestPanels(rest, rest.transform, mainCamera.GetComponent<Camera>());

        // The walkthrough of the first visit: eight callouts (the TV variant skips the last), the
        // toolbar's controls one by one; the last lifts none.
        // It comes after RestTime, whose Start then listens for the remote's FestYK already.
        Walkthrough(canvas, "Callout", new[] { next.transform, holographyBtn.transform, language.transform, info.transform, catalogue.transform,
            screenShotTool.transform, home.transform, null }, rotation.transform, remote.gameObject);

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

        holography.CnName = languageClose.CnName;
        holography.DeName = languageClose.DeName;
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
        back.ImgLan = languageClose.LanguageUI;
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
