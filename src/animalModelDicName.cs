/*
 * Shows a scanned animal's name in one or two of the selected languages. Start loads from API a
 * dictionary mapping each animal key to the value used for _en, plus _CN, _VN, _TH and _DE name
 * dictionaries under the same keys, and subscribes four Messenger handlers. The two show handlers
 * reverse-look-up the key whose value equals the received string. They then fill TextOne or the
 * two TextCount labels according to Language.listLanguage, with underscores swapped for spaces and
 * the matching font. The other two handlers hide both panels and blank the labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class animalModelDicName : MonoBehaviour
{

    /// <summary>
    /// Indexed by language code: 0 for _cn, 1 for _en, 2 for _vn, 3 for _th and 4 for _de, so it
    /// needs at least five entries.
    /// </summary>
    public Font[] FontCount;
    /// <summary>
    /// Only indices 0 and 1 are used, for the first and second selected language in the TowName
    /// panel.
    /// </summary>
    public Text[] TextCount;
    /// <summary>
    /// Label shown through OneName when exactly one language is selected.
    /// </summary>
    public Text TextOne;
    public GameObject OneName;
    public GameObject TowName;
    Dictionary<string, string> animalName_CN = new Dictionary<string, string>();
    /// <summary>
    /// Maps each animal key to the string that arrives in messages. That same value is the text
    /// shown for _en.
    /// </summary>
    Dictionary<string, string> animalModelDic = new Dictionary<string, string>();
    Dictionary<string, string> animalName_VN = new Dictionary<string, string>();  //越南语英文名对比字典
    Dictionary<string, string> animalName_TH = new Dictionary<string, string>();  //泰国语英文名对比字典
    Dictionary<string, string> animalName_DE = new Dictionary<string, string>();  //德国语英文名对比字典
    /// <summary>
    /// Set by the reverse lookup and kept between calls, so a string that matches nothing reuses
    /// the previous animal's key.
    /// </summary>
    private string animalKey;
    /// <summary>
    /// While this object is inactive, the show handlers draw nothing.
    /// </summary>
    public GameObject yuyanObj;
    // Use this for initialization
    void Start()
    {
        // All five dictionaries must share the same keys, because the handlers index each one with
        // the same animalKey and a missing key throws KeyNotFoundException.
        animalModelDic = API.getAnimalModel();
        animalName_CN = API.getAnimalName();
        animalName_VN = API.getAnimalYN();
        animalName_TH = API.getAnimalTH();
        animalName_DE = API.getAnimalDE();
        // The handlers are registered only here, so no message reaches this component before Start
        // has run.
        Messenger.AddListener<string>("animalModelDicName", animalModelDicn);
        Messenger.AddListener("DealOnTrackingLost", DealOnTrackingLost);
        Messenger.AddListener<string>("RemoveObj", RemoveObj);
        Messenger.AddListener("RemoveObjOne", RemoveObjOne);
    }

    /// <summary>
    /// Hides both panels and blanks all three labels. Unlike DealOnTrackingLost it has no null
    /// checks, so every referenced object must be assigned.
    /// </summary>
    void RemoveObjOne()
    {
        OneName.SetActive(false);
        TowName.SetActive(false);
        TextCount[0].text = string.Empty;
        TextCount[1].text = string.Empty;
        TextOne.text = string.Empty;
    }
    /// <summary>
    /// Uses the same display logic as animalModelDicn, but looks up the key before the yuyanObj
    /// check, so animalKey changes even when nothing is drawn. In the two-language branch it also
    /// writes TextOne when the first language is _cn.
    /// </summary>
    void RemoveObj(string str)
    {
        // Scans every entry without stopping, so if several values equal str the last one
        // enumerated wins. If none match, animalKey is left unchanged.
        foreach (KeyValuePair<string, string> kv in animalModelDic)
        {
            if (kv.Value.Equals(str))
            {
                animalKey = kv.Key;
            }
        }
        if (!yuyanObj.activeSelf)
        {
            return;
        }
        // Any count other than 1 takes the two-language branch, which reads indices 0 and 1. The
        // list therefore needs at least two entries there, and entries after the second are
        // ignored.
        if (Language.listLanguage.Count == 1)
        {

            OneName.SetActive(true);
            TowName.SetActive(false);
            // A code that matches none of the five leaves TextOne's text and font as they were.
            if (Language.listLanguage[0] == "_cn")
            {
                // Underscores in stored names become spaces, so a stored value a_b displays as "a
                // b".
                TextOne.text = animalName_CN[animalKey].Replace("_", " ");
                TextOne.font = FontCount[0];
            }
            else if (Language.listLanguage[0] == "_en")
            {
                TextOne.text = animalModelDic[animalKey].Replace("_", " ");
                TextOne.font = FontCount[1];
            }
            else if (Language.listLanguage[0] == "_vn")
            {
                TextOne.text = animalName_VN[animalKey].Replace("_", " ");
                TextOne.font = FontCount[2];

            }
            else if (Language.listLanguage[0] == "_th")
            {
                TextOne.text = animalName_TH[animalKey].Replace("_", " ");
                TextOne.font = FontCount[3];
            }
            else if (Language.listLanguage[0] == "_de")
            {
                TextOne.text = animalName_DE[animalKey].Replace("_", " ");
                TextOne.font = FontCount[4];
            }
        }
        else
        {
            OneName.SetActive(false);
            TowName.SetActive(true);
            if (Language.listLanguage[0] == "_cn")
            {
                TextOne.text = animalName_CN[animalKey].Replace("_", " ");
                TextOne.font = FontCount[0];
            }
            if (Language.listLanguage[0] == "_cn")
            {
                TextCount[0].text = animalName_CN[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[0];
            }
            else if (Language.listLanguage[0] == "_en")
            {
                TextCount[0].text = animalModelDic[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[1];
            }
            else if (Language.listLanguage[0] == "_vn")
            {
                TextCount[0].text = animalName_VN[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[2];

            }
            else if (Language.listLanguage[0] == "_th")
            {
                TextCount[0].text = animalName_TH[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[3];
            }
            else if (Language.listLanguage[0] == "_de")
            {
                TextCount[0].text = animalName_DE[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[4];
            }

            if (Language.listLanguage[1] == "_cn")
            {
                TextCount[1].text = animalName_CN[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[0];
            }
            else if (Language.listLanguage[1] == "_en")
            {
                TextCount[1].text = animalModelDic[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[1];
            }
            else if (Language.listLanguage[1] == "_vn")
            {
                TextCount[1].text = animalName_VN[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[2];

            }
            else if (Language.listLanguage[1] == "_th")
            {
                TextCount[1].text = animalName_TH[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[3];
            }
            else if (Language.listLanguage[1] == "_de")
            {
                TextCount[1].text = animalName_DE[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[4];
            }
        }
    }
    /// <summary>
    /// Each panel is hidden only if it is assigned. The labels are blanked only when all three are
    /// assigned.
    /// </summary>
    void DealOnTrackingLost()
    {
        if (OneName != null)
        {
            OneName.SetActive(false);
        }
        if (TowName != null)
        {
            TowName.SetActive(false);
        }

        if (TextOne != null && TextCount[0] != null && TextCount[1] != null)
        {
            TextOne.text = string.Empty;
            TextCount[0].text = string.Empty;
            TextCount[1].text = string.Empty;
        }
    }
    /// <summary>
    /// 显示扫描动物的名称
    /// </summary>
    /// <param name="str">动物标头</param>
    void animalModelDicn(string str)
    {
        // Returns before the lookup while yuyanObj is hidden, so animalKey keeps its previous
        // value.
        if (!yuyanObj.activeSelf)
        {
            return;
        }
        // Reverse lookup by value: str must equal a value of animalModelDic exactly, since the
        // dictionary is keyed the other way.
        foreach (KeyValuePair<string, string> kv in animalModelDic)
        {
            if (kv.Value.Equals(str))
            {

                animalKey = kv.Key;
            }
        }


        // With exactly one language, OneName shows TextOne. Otherwise TowName shows TextCount[0]
        // and TextCount[1].
        if (Language.listLanguage.Count == 1)
        {
            // The panels are null-checked here, but the labels and dictionaries below are not.
            if (OneName != null)
            {
                OneName.SetActive(true);
            }
            if (TowName != null)
            {
                TowName.SetActive(false);
            }
            if (Language.listLanguage[0] == "_cn")
            {
                TextOne.text = animalName_CN[animalKey].Replace("_", " ");
                TextOne.font = FontCount[0];
            }
            else if (Language.listLanguage[0] == "_en")
            {
                TextOne.text = animalModelDic[animalKey].Replace("_", " ");
                TextOne.font = FontCount[1];
            }
            else if (Language.listLanguage[0] == "_vn")
            {
                TextOne.text = animalName_VN[animalKey].Replace("_", " ");
                TextOne.font = FontCount[2];

            }
            else if (Language.listLanguage[0] == "_th")
            {
                TextOne.text = animalName_TH[animalKey].Replace("_", " ");
                TextOne.font = FontCount[3];
            }
            else if (Language.listLanguage[0] == "_de")
            {
                TextOne.text = animalName_DE[animalKey].Replace("_", " ");
                TextOne.font = FontCount[4];
            }
        }
        else
        {
            if (OneName != null)
            {
                OneName.SetActive(false);
            }
            if (TowName != null)
            {
                TowName.SetActive(true);
            }
            // Example: with listLanguage {"_vn", "_de"}, TextCount[0] gets the _VN name in
            // FontCount[2] and TextCount[1] gets the _DE name in FontCount[4].
            if (Language.listLanguage[0] == "_cn")
            {
                TextCount[0].text = animalName_CN[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[0];
            }
            else if (Language.listLanguage[0] == "_en")
            {
                Debug.Log("第2.0次已经执行");
                TextCount[0].text = animalModelDic[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[1];
            }
            else if (Language.listLanguage[0] == "_vn")
            {
                TextCount[0].text = animalName_VN[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[2];
            }
            else if (Language.listLanguage[0] == "_th")
            {
                TextCount[0].text = animalName_TH[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[3];
            }
            else if (Language.listLanguage[0] == "_de")
            {
                TextCount[0].text = animalName_DE[animalKey].Replace("_", " ");
                TextCount[0].font = FontCount[4];
            }

            // The second label is chosen independently of the first, so picking the same code
            // twice shows the same name on both labels.
            if (Language.listLanguage[1] == "_cn")
            {
                TextCount[1].text = animalName_CN[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[0];
            }
            else if (Language.listLanguage[1] == "_en")
            {
                TextCount[1].text = animalModelDic[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[1];
            }
            else if (Language.listLanguage[1] == "_vn")
            {
                TextCount[1].text = animalName_VN[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[2];
            }
            else if (Language.listLanguage[1] == "_th")
            {
                TextCount[1].text = animalName_TH[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[3];
            }
            else if (Language.listLanguage[1] == "_de")
            {
                TextCount[1].text = animalName_DE[animalKey].Replace("_", " ");
                TextCount[1].font = FontCount[4];
            }
        }





    }

    // Update is called once per frame
    void Update()
    {

    }
}
