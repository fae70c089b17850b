/*
 * Builds a lookup from fixed lowercase string keys to integer codes from 1 to 4. getAnimalModel is
 * static, so it can be called without an instance of this MonoBehaviour in the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Windows;
using UnityEngine.SceneManagement;

public class ViewerScene : MonoBehaviour
{

    /// <summary>
    /// Returns a newly built dictionary on every call, so one caller can change its copy without
    /// affecting other callers. Each call repeats all 100 insertions.
    /// </summary>
    public static Dictionary<string, int> getAnimalModel()
    {
        // Uses the default string comparer, so lookups are ordinal and case-sensitive, and a key
        // must match exactly, including letter case.
        Dictionary<string, int> dic = new Dictionary<string, int>();
        // Add throws ArgumentException on a repeated key, so adding a key that is already listed
        // here would make every call fail.
        dic.Add("houzi", 1);
        dic.Add("xiongmao", 1);
        dic.Add("lang", 4);
        dic.Add("huli", 1);
        dic.Add("daxingxing", 1);
        dic.Add("huangshulang", 1);
        dic.Add("laohu", 1);
        dic.Add("beijixiong", 3);
        dic.Add("xiong", 1);
        dic.Add("daxiang", 1);
        dic.Add("changjinglu", 1);
        dic.Add("banma", 1);
        dic.Add("bao", 1);
        dic.Add("huanxiong", 1);
        dic.Add("bawanglong", 1);
        dic.Add("sanjiaolong", 1);
        dic.Add("wanlong", 1);
        dic.Add("yilong", 1);
        dic.Add("meihualu", 1);
        dic.Add("hema", 1);
        dic.Add("xiniu", 1);
        dic.Add("shizi", 1);
        dic.Add("eyu", 1);
        dic.Add("daishu", 1);
        dic.Add("milu", 1);
        dic.Add("ma", 1);
        dic.Add("she", 4);
        dic.Add("qingwa", 1);
        dic.Add("wugui", 1);
        dic.Add("luotuo", 4);
        dic.Add("shuiniu", 1);
        dic.Add("mianyang", 1);
        dic.Add("bianfu", 1);
        dic.Add("laoshu", 1);
        dic.Add("fenghuang", 1);
        dic.Add("songshu", 1);
        dic.Add("yangtuo", 1);
        dic.Add("long", 1);
        dic.Add("lu", 1);
        dic.Add("shanyang", 1);
        dic.Add("gou", 1);
        dic.Add("mao", 1);
        dic.Add("nainiu", 1);
        dic.Add("zhu", 1);
        dic.Add("tuzi", 1);
        dic.Add("yazi", 1);
        dic.Add("gongji", 1);
        dic.Add("muji", 1);
        dic.Add("e", 1);
        dic.Add("xiyi", 4);
        dic.Add("shenxianyu", 2);
        dic.Add("haixing", 3);
        dic.Add("fancheyu", 2);
        dic.Add("jinqiangyu", 2);
        dic.Add("haibao", 2);
        dic.Add("shuimu", 2);
        dic.Add("haidan", 2);
        dic.Add("longxia", 2);
        dic.Add("qie", 3);
        dic.Add("hujing", 2);
        dic.Add("pangxie", 2);
        dic.Add("zhangyu", 2);
        dic.Add("haitun", 2);
        dic.Add("haishen", 2);
        dic.Add("yao", 2);
        dic.Add("lanqiangyu", 2);
        dic.Add("hudieyu", 2);
        dic.Add("shiziyu", 2);
        dic.Add("moxiangjing", 2);
        dic.Add("wuzei", 2);
        dic.Add("haixiang", 2);
        dic.Add("xiaochouyu", 2);
        dic.Add("haima", 2);
        dic.Add("shayu", 2);
        dic.Add("haigui", 2);
        dic.Add("hudie", 1);
        dic.Add("zhizhu", 1);
        dic.Add("cangying", 1);
        dic.Add("mayi", 4);
        dic.Add("wenzi", 1);
        dic.Add("mifeng", 1);
        dic.Add("fengniao", 1);
        dic.Add("piaochong", 1);
        dic.Add("woniu", 1);
        dic.Add("tuoniao", 4);
        dic.Add("qingting", 1);
        dic.Add("huangchong", 1);
        dic.Add("maotouying", 1);
        dic.Add("xiezi", 4);
        dic.Add("tanglang", 1);
        dic.Add("yanzi", 1);
        dic.Add("dayan", 1);
        dic.Add("tujiu", 1);
        dic.Add("laoying", 1);
        dic.Add("he", 1);
        dic.Add("wuya", 1);
        dic.Add("gezi", 1);
        dic.Add("kongque", 1);
        dic.Add("yingwu", 1);
        dic.Add("xique", 1);
        // The values are only 1, 2, 3 or 4. Reading a key that is not listed through the indexer
        // throws KeyNotFoundException, while TryGetValue returns false.
        return dic;

    }
}
