/*
 * Holds the static language code and audio language that other scripts read. It shows the language
 * button, and APPLeve sets API.loadName to "main" before loading the "loading" scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Language : MonoBehaviour
{
    /// <summary>
    /// Language code compared elsewhere, as LanQHSP does with values such as _cn and _en.
    /// </summary>
    public static string language;

    public Image LanguageBtn;
    public Image Introduction;
    public static string AudioLanguare;
    public static string EVENT_LANGUAGE_HAS_CHANGED = "Language has changed";
    public static List<string> listLanguage = new List<string>();

    public Sprite[] ImgLan;

    public GameObject animalNameInfo;
    public GameObject LanBtn;
    public static bool trueLanguage = false;
    void Start()
    {
    }

    public void changeLanguage()
    {
        LanBtn.SetActive(true);
    }

    public void APPLeve()
    {
        API.loadName = "main";
        Application.LoadLevel("loading");
    }
}
