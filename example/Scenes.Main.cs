// The main scene: the AR camera (Vuforia, narration), the 100 card targets (TrackableEventHandler),
// the holders of the shown and the kept models, scenery (SceneControl), hunting
// (HunterSystemController), touch (GesturesAction), the camera switch and focus (BFCamera,
// CameraMode), the name label (animalModelDicName), the toolbar (UIControl) and the TV remote
// (RemoteControl, ParentModelsRote).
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
        Obj("ParentOfModels", null).tag = "ParentOfModels";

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

        Transform canvas = Ui("Canvas", null, typeof(Canvas), typeof(GraphicRaycaster)).transform;
        // The toolbar; each tool the TV remote reaches has a highlight (RemoteControl's slots 0-6).
        GameObject mainUI = Ui("MainUI", canvas);
        var highlights = new Image[7];
        Image HighlightOf(GameObject tool, int slot)
        {
            var h = Ui("Highlight", tool.transform).AddComponent<Image>();
            h.gameObject.SetActive(false);
            if (slot >= 0) highlights[slot] = h;
            return h;
        }
        GameObject Tool(string name, UnityAction click)
        {
            GameObject tool = Ui(name, mainUI.transform, typeof(Image));
            if (click != null) tool.AddComponent<Button>().onClick.AddListener(click);
            return tool;
        }
        GameObject holography = Tool("Holography", null);
        Image holographyHighlight = HighlightOf(holography, 0);
        GameObject rotation = Tool("Rotation", null);
        Image rotationHighlight = HighlightOf(rotation, -1);
        GameObject language = Tool("Language", null);
        HighlightOf(language, 1);
        GameObject audio = Tool("Audio", info.changeLanguage);
        HighlightOf(audio, 2);
        GameObject scene = Tool("Scene", sceneControl.SceneMode);
        HighlightOf(scene, 3);
        HighlightOf(Tool("ToggleUI", ui.ToggleUI), 4);
        GameObject screenShot = Tool("ScreenShot", null);
        HighlightOf(screenShot, 5);
        GameObject home = Tool("Home", ui.Goto_Home);
        HighlightOf(home, 6);
        GameObject rotateCamera = Tool("rotate_camera", bfCamera.changeBFCamera);
        GameObject left = Tool("left", sceneControl.ChangeSceneLeft);
        GameObject right = Tool("right", sceneControl.ChangeSceneRight);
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

        GameObject activationPanel = Ui("ActivationPanel", canvas);
        var activationTexts = new GameObject[5];
        string[] languages = { "cn", "en", "vn", "th", "de" };
        for (int i = 0; i < 5; i++)
        {
            activationTexts[i] = Label("text_" + languages[i], activationPanel.transform).gameObject;
            activationTexts[i].SetActive(false);
        }
        activationPanel.SetActive(false);
        GameObject activeSuccessPanel = Ui("ActiveSuccessPanel", canvas);
        activeSuccessPanel.SetActive(false);
        GameObject languageObj = Ui("LanguageObj", canvas);
        languageObj.SetActive(false);
        GameObject holographyCam = Obj("holography_Cam", null);
        holographyCam.SetActive(false);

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

        var remote = Obj("RemoteControl", null).AddComponent<RemoteControl>();
        remote.RemoteImageCount = highlights;
        remote.ActiveSuccessPanel = activeSuccessPanel;
        remote.RotationImage = rotationHighlight;
        remote.HolographyImage = holographyHighlight;
        remote.RemoteImage = new[] { Blank("rotate_off"), Blank("rotate_on") };
        remote.RotationObj = rotation;
        ui.RemoteControlObj = remote.gameObject;
    }
}
