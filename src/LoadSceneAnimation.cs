/*
 * Replays the attached Text as a typing animation, adding one character every 0.02 s and repeating
 * without end; it does nothing when API.loadName is "main". The characters and the Text are cached
 * in static fields, so a later Start continues from the current text length through LoadGoon
 * instead of starting over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadSceneAnimation : MonoBehaviour
{
    public static Text text;
    public static string[] text_;

    void Start()
    {
        if (API.loadName == "main")
        {
            return;
        }
        if (text == null)
        {
            text = GetComponent<Text>();
        }
        if (text_ == null)
        {
            text_ = new string[text.text.Length];
            for (int i = 0; i < text.text.Length; i++)
            {
                text_[i] = text.text.Substring(i, 1);
            }
            StartCoroutine("Load");
        }
        else
        {
            StartCoroutine("LoadGoon");
        }
    }

    IEnumerator Load()
    {
        text.text = string.Empty;
        for (int i = 0; i < text_.Length; i++)
        {
            text.text += text_[i];
            yield return new WaitForSeconds(0.02f);
        }
        StartCoroutine("Load");
    }
    IEnumerator LoadGoon()
    {
        // Example: with 10 cached characters and 4 already shown, sum = 6 + 10 = 16. The loop runs
        // 6 times and appends characters 4 through 9, then Load starts again.
        int sum = text_.Length - text.text.Length;
        sum += text_.Length;
        for (int i = text_.Length; i < sum; i++)
        {
            text.text += text_[text.text.Length];
            yield return new WaitForSeconds(0.02f);
        }
        StartCoroutine("Load");
    }

}
