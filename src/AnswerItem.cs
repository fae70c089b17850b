/*
 * Holds one Text per configured language and fills the Text for a given language code with
 * size-tagged rich text. setItemsFont must run before setText: it pairs the entries of
 * Language.listLanguage with textArr by index, gives each Text its language's font, and builds the
 * map that setText reads.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class AnswerItem : MonoBehaviour
{
    public Font cnFont;
    public Font enFont;
    public Font vnFont;
    public Font thFont;
    public Font deFont;
    /// <summary>
    /// Indexed in step with Language.listLanguage, so it needs at least as many entries as that
    /// list or setItemsFont goes out of range.
    /// </summary>
    public Text[] textArr;
    private Dictionary<string, Text> textDic = new Dictionary<string, Text>();

    public AnswerItem()
    {

    }

    public void setItemsFont()
    {
        // The map is rebuilt on every call, so calling setItemsFont again does not hit duplicate
        // keys in Add, but a code that appears twice in the list still would.
        textDic = new Dictionary<string, Text>();
        List<string> _listLanguage = Language.listLanguage;
        for (int i = 0; i < _listLanguage.Count; i++)
        {
            string t = _listLanguage[i];
            // Keys drop the underscore, so "_en" is stored as "en", and setText must be called
            // with the bare code.
            t = t.Replace("_", string.Empty);
            textDic.Add(t, textArr[i]);

            if (t == "en")
            {
                textArr[i].font = enFont;
            }

            else if (t == "cn")
            {
                textArr[i].font = cnFont;
            }

            else if (t == "vn")
            {
                textArr[i].font = vnFont;
            }
            else if (t == "th")
            {
                textArr[i].font = thFont;
            }
            else if (t == "de")
            {
                textArr[i].font = deFont;
            }
            else
            {
                Debug.LogError("不存在的语言，请检查：" + t);
            }
        }
    }

    /// <summary>
    /// Empties every Text in textArr, including any beyond the language list, and toggles enabled
    /// off and on as setText does.
    /// </summary>
    public void clear()
    {
        for (int i = 0; i < textArr.Length; i++)
        {
            textArr[i].text = string.Empty;
            textArr[i].enabled = false;
            textArr[i].enabled = true;
        }
    }

    public void setText(string lang, string _name)
    {
        // The size tags stack. A 20-character name is first wrapped in size 40, and because the
        // wrapped string is then longer than 11 it is wrapped again in size 50, which becomes the
        // outer tag. A 5-character name gets only size 60, and a name of 1 or 2 characters gets
        // 50.
        if (_name.Length > 16)
        {
            _name = "<size=40>" + _name + "</size>";
        }

        if (_name.Length > 11)
        {
            _name = "<size=50>" + _name + "</size>";
        }
        else if (_name.Length > 9)
        {
            _name = "<size=58>" + _name + "</size>";
        }
        else if (_name.Length > 2)
        {
            _name = "<size=60>" + _name + "</size>";
        }
        else
        {
            _name = "<size=50>" + _name + "</size>";
        }

        if (lang == "en")
        {
            _name = "<i>" + _name + "</i>";
        }

        // The dictionary indexer throws KeyNotFoundException if lang was not among the codes
        // registered by setItemsFont.
        textDic[lang].text = _name;
        textDic[lang].enabled = false;
        textDic[lang].enabled = true;
    }
}
