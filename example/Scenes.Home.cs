// The scene set-up of `home` (the menu: Home, GesturesActionMain and RemoteHome) and `loading`.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Index l of LanguageCount and of buttons follows this order, and RemoteHome takes indices 0
    /// to 3 (cn, en, vn, th).
    /// </summary>
    static readonly string[] homeLanguages = { "cn", "en", "vn", "th", "de" };
    /// <summary>
    /// This order fixes the listeners at indices 0 to 3 and the sprite names that Highlights
    /// builds; reordering it changes which handler each button calls.
    /// </summary>
    static readonly string[] homeButtons = { "main", "viewer", "about", "shop" };
    static readonly string[] homeAnimals = { "elephant", "crocodile", "giraffe", "butterfly" };

    static partial void BuildHome()
    {
        GameObject camera = Obj("Main Camera", null, typeof(Camera));
        camera.tag = "MainCamera";
        Obj("EventSystem", null, typeof(EventSystem));
        GameObject list = Obj("List", null);
        // Each animal becomes "JX_Models_AM01_" plus its name, with a BoxCollider, under List, and
        // List is later handed to GesturesActionMain.
        foreach (string animal in homeAnimals) Obj("JX_Models_AM01_" + animal, list.transform, typeof(BoxCollider));

        // Home, GesturesActionMain and RemoteHome share this one object, so GetComponent on go
        // retrieves each of them.
        GameObject go = Obj("Home", null, typeof(Home), typeof(GesturesActionMain), typeof(RemoteHome),
            typeof(TapRecognizer), typeof(DragRecognizer), typeof(SwipeRecognizer));
        Home home = go.GetComponent<Home>();
        Transform canvas = Ui("Canvas", null, typeof(Canvas)).transform;
        home.model = Obj("model", null).transform;
        home.MainCamera = camera.GetComponent<Camera>();
        home.MainAudio = Obj("MainAudio", null, typeof(AudioSource)).GetComponent<AudioSource>();
        home.AboutPanel = Ui("AboutPanel", canvas);
        home.AboutPanel.SetActive(false);
        home.LogoUI = new Image[2];
        for (int i = 0; i < 2; i++)
        {
            home.LogoUI[i] = Ui("Logo_" + i, canvas, typeof(Image)).GetComponent<Image>();
            // Both logos start hidden.
            home.LogoUI[i].gameObject.SetActive(false);
        }

        // One menu panel per language (LanguageCount), each with the four buttons in RemoteHome's order.
        home.LanguageCount = new GameObject[homeLanguages.Length];
        // A jagged array indexed [language][button]: 5 languages × 4 buttons gives 20 buttons.
        var buttons = new Button[homeLanguages.Length][];
        for (int l = 0; l < homeLanguages.Length; l++)
        {
            home.LanguageCount[l] = Ui("Menu_" + homeLanguages[l], canvas);
            // Every menu panel starts inactive; nothing here activates any of them.
            home.LanguageCount[l].SetActive(false);
            buttons[l] = new Button[homeButtons.Length];
            for (int b = 0; b < homeButtons.Length; b++)
            {
                GameObject button = Ui(homeButtons[b], home.LanguageCount[l].transform, typeof(Image), typeof(Button));
                button.GetComponent<Image>().sprite = Blank(homeButtons[b]);
                buttons[l][b] = button.GetComponent<Button>();
            }
            // Each language's panel wires its four buttons to the same four Home methods.
            buttons[l][0].onClick.AddListener(home.APPLeve_main);
            buttons[l][1].onClick.AddListener(home.APPLeve_viewer);
            buttons[l][2].onClick.AddListener(home.APPLeve_about);
            buttons[l][3].onClick.AddListener(home.APPLeve_shop);
        }

        GesturesActionMain gestures = go.GetComponent<GesturesActionMain>();
        gestures.List = list;
        gestures.AboutPanel = home.AboutPanel;

        // The remote's highlight sprites for the cn, en, vn and th menus.
        RemoteHome remote = go.GetComponent<RemoteHome>();
        // buttons[4], the de menu, is not passed to RemoteHome.
        remote.BtnCount_cn = buttons[0];
        remote.BtnCount_en = buttons[1];
        remote.BtnCount_vn = buttons[2];
        remote.BtnCount_th = buttons[3];
        // Each call builds a new array, so the four languages never share one sprite array.
        remote.ImageCount_cn = Highlights();
        remote.ImageCount_en = Highlights();
        remote.ImageCount_vn = Highlights();
        remote.ImageCount_th = Highlights();
        // ConvertAll maps each button to its Image component, keeping the homeButtons order.
        remote.RemoteImageCount_cn = System.Array.ConvertAll(buttons[0], b => b.GetComponent<Image>());
        remote.RemoteImageCount_vn = System.Array.ConvertAll(buttons[2], b => b.GetComponent<Image>());
        remote.RemoteImageCount_th = System.Array.ConvertAll(buttons[3], b => b.GetComponent<Image>());
    }

    static Sprite[] Highlights()
    {
        // Yields four sprites named after the buttons plus "_on", for example "main_on" and
        // "shop_on".
        return System.Array.ConvertAll(homeButtons, b => Blank(b + "_on"));
    }

    static partial void BuildLoading()
    {
        Obj("Loading", null, typeof(Loading));
        // The label "Text" sits on a new Canvas and shows "Loading..." together with a
        // LoadSceneAnimation.
        Text text = Label("Text", Ui("Canvas", null, typeof(Canvas)).transform);
        text.text = "Loading...";
        text.gameObject.AddComponent<LoadSceneAnimation>();
    }
}
