// The main scene: the AR camera (Vuforia, narration), the 100 card targets (TrackableEventHandler),
// the holders of the shown and the kept models, scenery (SceneControl), hunting
// (HunterSystemController), touch (GesturesAction), the camera switch and focus (BFCamera,
// CameraMode), the name label (animalModelDicName), the toolbar (UIControl) and the TV remote
// (RemoteControl, ParentModelsRote); the language panel (Language_Close, DragDropScene,
// LanguageControl, DestroyClose), the eye-rest screen (RestTime, RemoteRestTime), the screenshot
// (ScreenShot), the walkthrough (SummaryControl), holography (HolographyControl_For_Main) and the
// activation panels (ActiveSucces, RemoteActive, RemoteActiveSuccessPanel).
using UnityEngine;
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
        ScreenShot shot = ScreenShotAndLogo(true);
        var holographyControl = Obj("HolographyControl", null).AddComponent<HolographyControl_For_Main>();
        var success = Obj("ActiveSucces", null).AddComponent<ActiveSucces>();
        // The TV remote's toolbar handler waits until the walkthrough is over (SummaryControl shows it).
        var remote = Obj("RemoteControl", null).AddComponent<RemoteControl>();
        remote.gameObject.SetActive(false);

        Transform canvas = Ui("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster)).transform;
        // The toolbar (a tool is a button); each tool the TV remote reaches has a highlight (RemoteControl's
        // slots 0-6).
        GameObject mainUI = Ui("MainUI", canvas);
        Transform bar = mainUI.transform;
        var highlights = new Image[7];
        GameObject holography = Tool("Holography", bar, null);
        Image holographyHighlight = highlights[0] = Mark(holography.transform);
        GameObject rotation = Tool("Rotation", bar, null);
        Image rotationHighlight = Mark(rotation.transform);
        GameObject language = Tool("Language", bar, languageClose.OpenLange);
        highlights[1] = Mark(language.transform);
        GameObject audio = Tool("Audio", bar, info.changeLanguage);
        highlights[2] = Mark(audio.transform);
        GameObject scene = Tool("Scene", bar, sceneControl.SceneMode);
        highlights[3] = Mark(scene.transform);
        GameObject toggleUI = Tool("ToggleUI", bar, ui.ToggleUI);
        highlights[4] = Mark(toggleUI.transform);
        GameObject screenShot = Tool("ScreenShot", bar, shot.TakeScreenShot);
        highlights[5] = Mark(screenShot.transform);
        GameObject home = Tool("Home", bar, ui.Goto_Home);
        highlights[6] = Mark(home.transform);
        GameObject rotateCamera = Tool("rotate_camera", bar, bfCamera.changeBFCamera);
        // The scenery arrows, together as the walkthrough shows them.
        GameObject leftAndRight = Ui("leftandright", mainUI.transform);
        GameObject left = Tool("left", leftAndRight.transform, sceneControl.ChangeSceneLeft);
        GameObject right = Tool("right", leftAndRight.transform, sceneControl.ChangeSceneRight);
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

        // The activation and success panels; the success panel has the shop.
        GameObject[] activationTexts = ActivationPanels(canvas, success, remote.gameObject, ui.GoWeb, ui.GoActivation, ui.HideActivationPanel);
        GameObject activationPanel = success.NOActiveSuccess, activeSuccessPanel = success.Success;
        Tool("Shop", activeSuccessPanel.transform, success.APPLeve_shop);

        // The language panel (each slot holds its label; the tiles under Choices), the eye-rest screens
        // on the canvas (the AR camera is off while resting) and what the screenshot hides.
        GameObject languageObj = LanguagePanel(canvas, languageClose, language, animalName, remote.gameObject, true, "Choices", "OpenText");
        RestPanels(rest, canvas, camera.GetComponent<Camera>());
        rest.qCARBehaviour = arCamera.GetComponent<VuforiaBehaviour>();
        shot.uiControl = ui;
        shot.YuYanObj = animalName;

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

        // The walkthrough: ten callouts, the scenery arrows together as one control.
        Walkthrough(canvas, "Callout_", new[] { language.transform, holography.transform, audio.transform, scene.transform, leftAndRight.transform,
            toggleUI.transform, rotateCamera.transform, screenShot.transform, home.transform, null }, rotation.transform, remote.gameObject);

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
