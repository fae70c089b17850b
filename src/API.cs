/*
 * Keeps app-wide state in public static fields and offers static helpers that any script calls
 * without an instance. Large lookup tables turn a short animal key into an English model name with
 * getAnimalModel, and that model name then keys the camera, scale, offset and hunter tables.
 * Helpers that need a MonoBehaviour create a named GameObject under a shared "~ME~" root on first
 * use and forward each call to that component's static self. An RC4 keystream backs RC4, Encrypt
 * and SaveCount, and the MD5 and SHA-512 helpers render digests as hex text. Smaller utilities
 * measure mesh size, test whether the pointer is over UI, and turn logo textures into JPG bytes.
 */
using UnityEngine;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Every member shown is static, so all state lives for the whole app domain and is shared by every
/// scene and script. Fields are changed directly from outside, and nothing here resets them between
/// scenes, so values such as loadName or hunting keep whatever a caller last wrote until another
/// caller overwrites them.
/// </summary>
public class API
{
    /// <summary>
    /// A static field keeps its reference across scene loads, but Unity still destroys the scene
    /// object unless it is kept alive. After that the reference compares equal to null even though
    /// the field was never cleared.
    /// </summary>
    public static GameObject obj3d;

    private static Mesh mesh_a;


    /// <summary>
    /// Plain flags that other scripts set and read. No method in this class reads exiting,
    /// isLearned_Viewer or isLearned_Main, so their meaning is set entirely by those callers.
    /// </summary>
    static public bool exiting = false;
    static public bool isLearned_Viewer = false;
    static public bool isLearned_Main = false;
    static public string loadName = "home";
    static public string returnSceneName = "home";

    /// <summary>
    /// Encrypt changes only the first Encrypt_Len bytes of a buffer and uses Encrypt_Key as the RC4
    /// password. Both are public and writable. Data passed through Encrypt with one pair of values
    /// is only restored if the same pair is in effect when Encrypt runs on it again.
    /// </summary>
    static public int Encrypt_Len = 1024;
    static public string Encrypt_Key = "ENCRYPT_KEY_PLACEHOLDER";
    static public string AppVersion = "2.1.9.de";

    /// <summary>
    /// Scratch slot that every GetObjectSize call overwrites. It holds whichever mesh was measured
    /// last and is not cleared when the measured object is destroyed.
    /// </summary>
    static private Mesh mesh;
    /// <summary>
    /// A fixed moment built with DateTimeKind.Local. Note that DateTime comparison ignores Kind and
    /// compares ticks only, so comparing it against DateTime.UtcNow compares the raw values without
    /// converting time zones.
    /// </summary>
    static public System.DateTime date1 = new System.DateTime(2016,11,18,0,0,0,System.DateTimeKind.Local);

    /// <summary>
    /// A suffix string that no method in this class applies, so callers that build bundle file
    /// names append it themselves.
    /// </summary>
    static public string assetbundle_extension = ".jx";
    /// <summary>
    /// Gate for Log, LogError and LogWarning. While it is false those methods return without
    /// touching msg, so even a null message is harmless.
    /// </summary>
    static public bool usingDebug = false;
    /// <summary>
    /// Returned as-is by CheckIsActivated. This class only reads it and never sets it, so it stays
    /// false until another script assigns it.
    /// </summary>
    static public bool IsProductActivated = false;
    /// <summary>
    /// Returned by GetDeviceMAC and mixed into the SaveCount key. Until a caller stores a real
    /// value, every counter file is keyed from the literal "Default".
    /// </summary>
    static public string DeviceMAC = "Default";
    static public bool GoActive = true;
    static public int TimeNumber = 100;

    static public string JXHOME = "http://www.service3d.example:8001";
    static public string JXGETURL = "http://www.zooapp.example";
	static public string JXGETURL_TV = "http://www.service3d.example/zoo/get200tv.html";
    static public int MaxAssetLimit = 10;
    /// <summary>
    /// These references start null and are only held here. No code in this class assigns or clears
    /// them, so a model destroyed while still stored in currentModel afterwards compares equal to
    /// null.
    /// </summary>
    static public GameObject currentModel = null;
    static public TrackableEventHandler currentHandler = null;
    static public TrackableEventHandler currentActiveHandler = null;
    static public string currentAnimalHeightKey = string.Empty;

    /// <summary>
    /// Rebuilt from UUIDRoot on every read, so it follows Application.persistentDataPath. SaveCount
    /// writes its four encrypted counter bytes here. The file sits in the same logo folder as
    /// UUIDPath, and both SaveCount and SaveUUID create that folder when it is missing.
    /// </summary>
    public static string CounterPath
    {
        get
        {
            return UUIDRoot + "/logo/logo_cc.jpg";
        }
    }


    #region HolographyMode switch param
    /// <summary>
    /// Mode switches and tuning values shared across scripts. No method in this class reads any of
    /// them, so their effect depends entirely on the scripts that do; scaleMin is 0.6 and scaleMax
    /// is 1.6 by default.
    /// </summary>
    static public bool holographyMode = false;
    static public bool record = false;
    static public bool holographyViewMode = false;
    static public float holographyViewModeStartTime = 0;
    static public float disapearTime = 0;
    static public float scaleMax = 1.6f;
    static public float scaleMin = 0.6f;
    static public bool animationLoop = true;
    static public bool repeatAttacking = false;
    #endregion

    #region Dictionary for animal name
    /// <summary>
    /// Backing caches for the lazily built lookup tables. Each stays null until its getter first
    /// runs. After that the same Dictionary instance is returned on every call, so an entry that
    /// any caller adds or removes is seen by all later callers.
    /// </summary>
    static private Dictionary<string, string> animalModelDic = null;
    static private Dictionary<string, string> animalName = null;
    static private Dictionary<string, string> animalPY = null;
    static private Dictionary<string, string> AnimalDEDic = null;
    static private Dictionary<string, string> animalYN = null;
    static private Dictionary<string, string> animalTH = null;

    /// <summary>
    /// Cached like the name tables, but keyed by the English model names (the values of
    /// getAnimalModel) rather than by the short keys. AnimalCamHeightDicd backs
    /// getLeftCamHeightDic.
    /// </summary>
    static private Dictionary<string, float> AnimalCamHeightDic = null;
    static private Dictionary<string, float> AnimalCamHeightDicd = null;
    /// <summary>
    /// Public and null by default. getHunterSystemDic builds a fresh dictionary and never stores it
    /// here, so this field is non-null only after some caller assigns it.
    /// </summary>
    static public Dictionary<string, string> HunterSystemDic = null;
    /// <summary>
    /// Shared state for the hunting feature. Nothing in this class reads or writes hunting,
    /// huntingGO1 or huntingGO2 after their initial values.
    /// </summary>
    static public bool hunting = false;
    static public GameObject huntingGO1 = null;
    static public GameObject huntingGO2 = null;
    #endregion

    /// <summary>
    /// Maps each short key to the English model name that keys the camera and hunter tables.
    /// Example: "houzi" gives "monkey", and getCamHeightDic()["monkey"] is 0.73. The table is built
    /// once on the first call. Reading a missing key through the indexer throws
    /// KeyNotFoundException, so use TryGetValue to probe keys that may be unknown.
    /// </summary>
    static public Dictionary<string, string> getAnimalModel()
    {
        if (animalModelDic == null)
        {
            // The field is assigned before the Add calls. If an Add throws (Dictionary.Add rejects
            // a key already present with ArgumentException), the half-filled dictionary stays
            // cached and later calls return it without retrying. Keep every key unique when you
            // add entries.
            animalModelDic = new Dictionary<string, string>();
            animalModelDic.Add("houzi", "monkey");
            animalModelDic.Add("xiongmao", "panda");
            animalModelDic.Add("lang", "wolf");
            animalModelDic.Add("huli", "fox");
           animalModelDic.Add("daxingxing", "gorilla");
            animalModelDic.Add("huangshulang", "weasel");
            animalModelDic.Add("laohu", "tiger");
            // "beijixiong" and "xiong" map to separate models, "polar_bear" and "bear". Keys are
            // matched whole, so one key ending in another has no effect on lookups.
            animalModelDic.Add("beijixiong", "polar_bear");
            animalModelDic.Add("xiong", "bear");


            animalModelDic.Add("daxiang", "elephant");
            animalModelDic.Add("changjinglu", "giraffe");
            animalModelDic.Add("banma", "zebra");
            animalModelDic.Add("bao", "leopard");
            animalModelDic.Add("huanxiong", "raccoon");
            // Model names with more than one word use underscores, as in "tyrannosaurus_rex".
            // Those exact strings, underscore included, are the keys in the camera and hunter
            // tables, so a spelling change here must be made there too.
            animalModelDic.Add("bawanglong", "tyrannosaurus_rex");
            animalModelDic.Add("sanjiaolong", "triceratops");
            animalModelDic.Add("wanlong", "brachiosaurus");
            animalModelDic.Add("yilong", "pterosaur");
            animalModelDic.Add("meihualu", "sika");
            animalModelDic.Add("hema", "hippo");

            animalModelDic.Add("xiniu", "rhinoceros");
            animalModelDic.Add("shizi", "lion");
            animalModelDic.Add("eyu", "crocodile");
            animalModelDic.Add("daishu", "kangaroo");
            animalModelDic.Add("milu", "elk");
            animalModelDic.Add("ma", "horse");
            animalModelDic.Add("she", "snake");
            animalModelDic.Add("qingwa", "frog");
            animalModelDic.Add("wugui", "tortoise");
            animalModelDic.Add("luotuo", "camel");
            animalModelDic.Add("shuiniu", "buffalo");
            animalModelDic.Add("mianyang", "sheep");
            animalModelDic.Add("bianfu", "bat");
            animalModelDic.Add("laoshu", "mouse");
            animalModelDic.Add("fenghuang", "phoenix");
            animalModelDic.Add("songshu", "squirrel");
            animalModelDic.Add("yangtuo", "alpaca");
            animalModelDic.Add("long", "dragon");
            animalModelDic.Add("lu", "donkey");
            animalModelDic.Add("shanyang", "goat");
            animalModelDic.Add("gou", "dog");
            animalModelDic.Add("mao", "cat");
            animalModelDic.Add("nainiu", "cow");
            animalModelDic.Add("zhu", "pig");
            animalModelDic.Add("tuzi", "rabbit");
            animalModelDic.Add("yazi", "duck");
            animalModelDic.Add("gongji", "cock");
            animalModelDic.Add("muji", "hen");
            // A one-letter key is valid. Lookups are exact and case-sensitive, so "E" would not
            // find this entry.
            animalModelDic.Add("e", "goose");
            animalModelDic.Add("xiyi", "lizard");
            animalModelDic.Add("shenxianyu", "angelfish");
            animalModelDic.Add("haixiang", "walrus");
            animalModelDic.Add("fancheyu", "sunfish");
            animalModelDic.Add("jinqiangyu", "tuna");
            animalModelDic.Add("haibao", "seal");
            animalModelDic.Add("shuimu", "jellyfish");
            animalModelDic.Add("haidan", "sea_urchin");
            animalModelDic.Add("longxia", "lobster");
            animalModelDic.Add("qie", "penguin");
            animalModelDic.Add("hujing", "orca");
            animalModelDic.Add("pangxie", "crab");
            animalModelDic.Add("zhangyu", "octopus");
            animalModelDic.Add("haitun", "dolphin");
            animalModelDic.Add("haishen", "sea_cucumber");
            animalModelDic.Add("yao", "ray");
            animalModelDic.Add("lanqiangyu", "blue_marlin");
            animalModelDic.Add("hudieyu", "butterfly_fish");
            animalModelDic.Add("shiziyu", "lion_fish");
            animalModelDic.Add("moxiangjing", "cachalot");
            animalModelDic.Add("wuzei", "cuttle");
            animalModelDic.Add("haixing", "starfish");
            animalModelDic.Add("xiaochouyu", "clownfish");
            animalModelDic.Add("haima", "seahorse");
            animalModelDic.Add("shayu", "shark");
            animalModelDic.Add("haigui", "sea_turtle");
            animalModelDic.Add("hudie", "butterfly");
            animalModelDic.Add("zhizhu", "spider");
            animalModelDic.Add("cangying", "fly");
            animalModelDic.Add("mayi", "ant");
            animalModelDic.Add("wenzi", "mosquito");
            animalModelDic.Add("mifeng", "bee");
            animalModelDic.Add("fengniao", "hummingbird");
            animalModelDic.Add("piaochong", "ladybug");
            animalModelDic.Add("woniu", "snail");
            animalModelDic.Add("tuoniao", "ostrich");
            animalModelDic.Add("qingting", "dragonfly");
            animalModelDic.Add("huangchong", "grasshopper");
            animalModelDic.Add("maotouying", "owl");
            animalModelDic.Add("xiezi", "scorpion");
            animalModelDic.Add("tanglang", "mantis");
            animalModelDic.Add("yanzi", "swallow");
            animalModelDic.Add("dayan", "wild_goose");
            animalModelDic.Add("tujiu", "vulture");
            animalModelDic.Add("laoying", "eagle");
            animalModelDic.Add("he", "crane");
            animalModelDic.Add("wuya", "crow");
            animalModelDic.Add("gezi", "dove");
            animalModelDic.Add("kongque", "peacock");
            animalModelDic.Add("yingwu", "parrot");
            animalModelDic.Add("xique", "magpie");

        }
        return animalModelDic;
    }

    /// <summary>
    /// Keyed by the same short keys as getAnimalModel and mapped to Chinese-character labels; for
    /// example "laohu" gives "老虎". The table is cached after the first call, like getAnimalModel.
    /// </summary>
    static public Dictionary<string, string> getAnimalName()
    {
        if (animalName == null)
        {
            animalName = new Dictionary<string, string>();
            animalName.Add("houzi", "猴子");
            animalName.Add("xiongmao", "熊猫");
            animalName.Add("lang", "狼");
            animalName.Add("huli", "狐狸");
             animalName.Add("daxingxing", "大猩猩");
            animalName.Add("huangshulang", "黄鼠狼");
            animalName.Add("laohu", "老虎");
            animalName.Add("beijixiong", "北极熊");
            animalName.Add("xiong", "熊");


            animalName.Add("daxiang", "大象");
            animalName.Add("changjinglu", "长颈鹿");
            animalName.Add("banma", "斑马");
            animalName.Add("bao", "豹");
            animalName.Add("huanxiong", "浣熊");
            animalName.Add("bawanglong", "霸王龙");
            animalName.Add("sanjiaolong", "三角龙");
            animalName.Add("wanlong", "腕龙");
            animalName.Add("yilong", "翼龙");
            animalName.Add("meihualu", "梅花鹿");
            animalName.Add("hema", "河马");

            animalName.Add("xiniu", "犀牛");
            animalName.Add("shizi", "狮子");
            animalName.Add("eyu", "鳄鱼");
            animalName.Add("daishu", "袋鼠");
            animalName.Add("milu", "麋鹿");
            animalName.Add("ma", "马");
            animalName.Add("she", "蛇");
            animalName.Add("qingwa", "青蛙");
            animalName.Add("wugui", "乌龟");
            animalName.Add("luotuo", "骆驼");
            animalName.Add("shuiniu", "水牛");
            animalName.Add("mianyang", "绵羊");
            animalName.Add("bianfu", "蝙蝠");
            animalName.Add("laoshu", "老鼠");
            animalName.Add("fenghuang", "凤凰");
            animalName.Add("songshu", "松鼠");
            animalName.Add("yangtuo", "羊驼");
            animalName.Add("long", "龙");
            animalName.Add("lu", "驴");
            animalName.Add("shanyang", "山羊");
            animalName.Add("gou", "狗");
            animalName.Add("mao", "猫");
            animalName.Add("nainiu", "奶牛");
            animalName.Add("zhu", "猪");
            animalName.Add("tuzi", "兔子");
            animalName.Add("yazi", "鸭子");
            animalName.Add("gongji", "公鸡");
            animalName.Add("muji", "母鸡");
            animalName.Add("e", "鹅");
            animalName.Add("xiyi", "蜥蜴");
            animalName.Add("shenxianyu", "神仙鱼");
            animalName.Add("haixiang", "海象");
            animalName.Add("fancheyu", "翻车鱼");
            animalName.Add("jinqiangyu", "金枪鱼");
            animalName.Add("haibao", "海豹");
            animalName.Add("shuimu", "水母");
            animalName.Add("haidan", "海胆");
            animalName.Add("longxia", "龙虾");
            animalName.Add("qie", "企鹅");
            animalName.Add("hujing", "虎鲸");
            animalName.Add("pangxie", "螃蟹");
            animalName.Add("zhangyu", "章鱼");
            animalName.Add("haitun", "海豚");
            animalName.Add("haishen", "海参");
            animalName.Add("yao", "鳐");
            animalName.Add("lanqiangyu", "蓝枪鱼");
            animalName.Add("hudieyu", "蝴蝶鱼");
            animalName.Add("shiziyu", "狮子鱼");
            animalName.Add("moxiangjing", "抹香鲸");
            animalName.Add("wuzei", "乌贼");
            animalName.Add("haixing", "海星");
            animalName.Add("xiaochouyu", "小丑鱼");
            animalName.Add("haima", "海马");
            animalName.Add("shayu", "鲨鱼");
            animalName.Add("haigui", "海龟");
            animalName.Add("hudie", "蝴蝶");
            animalName.Add("zhizhu", "蜘蛛");
            animalName.Add("cangying", "苍蝇");
            animalName.Add("mayi", "蚂蚁");
            animalName.Add("wenzi", "蚊子");
            animalName.Add("mifeng", "蜜蜂");
            animalName.Add("fengniao", "蜂鸟");
            animalName.Add("piaochong", "瓢虫");
            animalName.Add("woniu", "蜗牛");
            animalName.Add("tuoniao", "鸵鸟");
            animalName.Add("qingting", "蜻蜓");
            animalName.Add("huangchong", "蝗虫");
            animalName.Add("maotouying", "猫头鹰");
            animalName.Add("xiezi", "蝎子");
            animalName.Add("tanglang", "螳螂");
            animalName.Add("yanzi", "燕子");
            animalName.Add("dayan", "大雁");
            animalName.Add("tujiu", "秃鹫");
            animalName.Add("laoying", "老鹰");
            animalName.Add("he", "鹤");
            animalName.Add("wuya", "乌鸦");
            animalName.Add("gezi", "鸽子");
            animalName.Add("kongque", "孔雀");
            animalName.Add("yingwu", "鹦鹉");
            animalName.Add("xique", "喜鹊");
        }
        return animalName;
    }

    /// <summary>
    /// Each value is the key spelled with tone marks and a space between syllables; for example
    /// "xiongmao" becomes "xióng māo". These strings contain non-ASCII vowels, so the source file
    /// must keep an encoding that preserves them, and display fonts need those glyphs.
    /// </summary>
    static public Dictionary<string, string> getAnimalPY()
    {
        if (animalPY == null)
        {
            animalPY = new Dictionary<string, string>();
            animalPY.Add("houzi", "hóu zi");
            animalPY.Add("xiongmao", "xióng māo");
            animalPY.Add("lang", "láng");
            animalPY.Add("huli", "hú li");
            animalPY.Add("daxingxing", "dà xīng xing");
            animalPY.Add("huangshulang", "huáng shǔ láng");
            animalPY.Add("laohu", "lǎo hǔ");
            animalPY.Add("beijixiong", "běi jí xióng");
            animalPY.Add("xiong", "xióng");


            animalPY.Add("daxiang", "dà xiàng");
            animalPY.Add("changjinglu", "cháng jǐng lù");
            animalPY.Add("banma", "bān mǎ");
            animalPY.Add("bao", "bào");
            animalPY.Add("huanxiong", "huàn xióng");
            animalPY.Add("bawanglong", "bà wáng lóng");
            animalPY.Add("sanjiaolong", "sān jiǎo lóng");
            animalPY.Add("wanlong", "wàn lóng");
            animalPY.Add("yilong", "yì lóng");
            animalPY.Add("meihualu", "méi huā lù");
            animalPY.Add("hema", "hé mǎ");

            animalPY.Add("xiniu", "xī niú");
            animalPY.Add("shizi", "shī zi");
            animalPY.Add("eyu", "è yú");
            animalPY.Add("daishu", "dài shǔ");
            animalPY.Add("milu", "mí lù");
            animalPY.Add("ma", "mǎ");
            animalPY.Add("she", "shé");
            animalPY.Add("qingwa", "qīng wā");
            animalPY.Add("wugui", "wū guī");
            animalPY.Add("luotuo", "luò tuo");
            animalPY.Add("shuiniu", "shuǐ niú");
            animalPY.Add("mianyang", "mián yáng");
            animalPY.Add("bianfu", "biān fú");
            animalPY.Add("laoshu", "lǎo shǔ");
            animalPY.Add("fenghuang", "fèng huáng");
            animalPY.Add("songshu", "sōng shǔ");
            animalPY.Add("yangtuo", "yáng tuó");
            animalPY.Add("long", "lóng");
            animalPY.Add("lu", "lù");
            animalPY.Add("shanyang", "shān yáng");
            animalPY.Add("gou", "gǒu");
            animalPY.Add("mao", "māo");
            animalPY.Add("nainiu", "nǎi niú");
            animalPY.Add("zhu", "zhū");
            animalPY.Add("tuzi", "tù zi");
            animalPY.Add("yazi", "yā zi");
            animalPY.Add("gongji", "gōng jī");
            animalPY.Add("muji", "mǔ jī");
            animalPY.Add("e", "é");
            animalPY.Add("xiyi", "xī yì");
            animalPY.Add("shenxianyu", "shén xian yú");
            animalPY.Add("haixiang", "hǎi xiàng");
            animalPY.Add("fancheyu", "fān chē yú");
            animalPY.Add("jinqiangyu", "jīn qiāng yú");
            animalPY.Add("haibao", "hǎi bào");
            animalPY.Add("shuimu", "shuǐ mǔ");
            animalPY.Add("haidan", "hǎi dǎn");
            animalPY.Add("longxia", "lóng xiā");
            animalPY.Add("qie", "qǐ é");
            animalPY.Add("hujing", "hǔ jīng");
            animalPY.Add("pangxie", "páng xiè");
            animalPY.Add("zhangyu", "zhāng yú");
            animalPY.Add("haitun", "hǎi tún");
            animalPY.Add("haishen", "hǎi shēn");
            animalPY.Add("yao", "yáo");
            animalPY.Add("lanqiangyu", "lán qiāng yú");
            animalPY.Add("hudieyu", "hú dié yú");
            animalPY.Add("shiziyu", "shī zi yú");
            animalPY.Add("moxiangjing", "mǒ xiāng jīng");
            animalPY.Add("wuzei", "wū zéi");
            animalPY.Add("haixing", "hǎi xīng");
            animalPY.Add("xiaochouyu", "xiǎo chǒu yú");
            animalPY.Add("haima", "hǎi mǎ");
            animalPY.Add("shayu", "shā yú");
            animalPY.Add("haigui", "hǎi guī");
            animalPY.Add("hudie", "hú dié");
            animalPY.Add("zhizhu", "zhī zhū");
            animalPY.Add("cangying", "cāng ying");
            animalPY.Add("mayi", "mǎ yǐ");
            animalPY.Add("wenzi", "wén zi");
            animalPY.Add("mifeng", "mì fēng");
            animalPY.Add("fengniao", "fēng niǎo");
            animalPY.Add("piaochong", "piáo chóng");
            animalPY.Add("woniu", "wō niú");
            animalPY.Add("tuoniao", "tuó niǎo");
            animalPY.Add("qingting", "qīng tíng");
            animalPY.Add("huangchong", "huáng chóng");
            animalPY.Add("maotouying", "māo tóu yīng");
            animalPY.Add("xiezi", "xiē zi");
            animalPY.Add("tanglang", "táng láng");
            animalPY.Add("yanzi", "yàn zi");
            animalPY.Add("dayan", "dà yàn");
            animalPY.Add("tujiu", "tū jiù");
            animalPY.Add("laoying", "lǎo yīng");
            animalPY.Add("he", "hè");
            animalPY.Add("wuya", "wū yā");
            animalPY.Add("gezi", "gē zi");
            animalPY.Add("kongque", "kǒng que");
            animalPY.Add("yingwu", "yīng wǔ");
            animalPY.Add("xique", "xǐ què");
        }
        return animalPY;
    }

    /// <summary>
    /// German labels. Several contain umlauts or ß, such as "Eisbär" and "Strauß", so the same
    /// encoding and font care applies. The table is cached in AnimalDEDic after the first call.
    /// </summary>
    static public Dictionary<string, string> getAnimalDE()
    {
        if (AnimalDEDic == null)
        {
            AnimalDEDic = new Dictionary<string, string>();
            AnimalDEDic = new Dictionary<string, string>();
            AnimalDEDic.Add("houzi", "Affe");
            AnimalDEDic.Add("xiongmao", "Panda");
            AnimalDEDic.Add("lang", "Wolf");
            AnimalDEDic.Add("huli", "Fuchs");
            AnimalDEDic.Add("daxingxing", "Gorilla");
            AnimalDEDic.Add("huangshulang", "Wiesel");
            AnimalDEDic.Add("laohu", "Tiger");
            AnimalDEDic.Add("beijixiong", "Eisbär");
            AnimalDEDic.Add("xiong", "Bär");

            AnimalDEDic.Add("daxiang", "Elefant");
            AnimalDEDic.Add("changjinglu", "Giraffe");
            AnimalDEDic.Add("banma", "Zebra");
            AnimalDEDic.Add("bao", "Leopard");
            AnimalDEDic.Add("huanxiong", "Waschbär");
            AnimalDEDic.Add("bawanglong", "Tyrannosaurus Rex");
            AnimalDEDic.Add("sanjiaolong", "Triceratops");
            AnimalDEDic.Add("wanlong", "Brachiosaurus");
            AnimalDEDic.Add("yilong", "Pterosaurus");
            AnimalDEDic.Add("meihualu", "Sikahirsch");
            AnimalDEDic.Add("hema", "Nilpferd");

            AnimalDEDic.Add("xiniu", "Nashorn");
            AnimalDEDic.Add("shizi", "Löwe");
            AnimalDEDic.Add("eyu", "Krokodil");
            AnimalDEDic.Add("daishu", "Känguru");
            AnimalDEDic.Add("milu", "Elch");
            AnimalDEDic.Add("ma", "Pferd");
            AnimalDEDic.Add("she", "Schlange");
            AnimalDEDic.Add("qingwa", "Frosch");
            AnimalDEDic.Add("wugui", "Schildkröte");
            AnimalDEDic.Add("luotuo", "Kamel");
            AnimalDEDic.Add("shuiniu", "Büffel");
            AnimalDEDic.Add("mianyang", "Schaf");
            AnimalDEDic.Add("bianfu", "Fledermaus");
            AnimalDEDic.Add("laoshu", "Maus");
            AnimalDEDic.Add("fenghuang", "Phönix");
            AnimalDEDic.Add("songshu", "Eichhörnchen");
            AnimalDEDic.Add("yangtuo", "Alpaka");
            AnimalDEDic.Add("long", "Drache");
            AnimalDEDic.Add("lu", "Esel");
            AnimalDEDic.Add("shanyang", "Ziege");
            AnimalDEDic.Add("gou", "Hund");
            AnimalDEDic.Add("mao", "Katze");
            AnimalDEDic.Add("nainiu", "Kuh");
            AnimalDEDic.Add("zhu", "Schwein");
            AnimalDEDic.Add("tuzi", "Hase");
            AnimalDEDic.Add("yazi", "Ente");
            AnimalDEDic.Add("gongji", "Hahn");
            AnimalDEDic.Add("muji", "Huhn");
            AnimalDEDic.Add("e", "Gans");
            AnimalDEDic.Add("xiyi", "Eidechse");
            AnimalDEDic.Add("shenxianyu", "Skalar");
            AnimalDEDic.Add("haixiang", "Walross");
            AnimalDEDic.Add("fancheyu", "Mondfisch");
            AnimalDEDic.Add("jinqiangyu", "Thunfisch");
            AnimalDEDic.Add("haibao", "Robbe");
            AnimalDEDic.Add("shuimu", "Qualle");
            AnimalDEDic.Add("haidan", "Seeigel");
            AnimalDEDic.Add("longxia", "Hummer");
            AnimalDEDic.Add("qie", "Pinguin");
            AnimalDEDic.Add("hujing", "Schwertwal");
            AnimalDEDic.Add("pangxie", "Krabbe");
            AnimalDEDic.Add("zhangyu", "Kraken");
            AnimalDEDic.Add("haitun", "Delphin");
            AnimalDEDic.Add("haishen", "Seegurke");
            AnimalDEDic.Add("yao", "Rochen");
            AnimalDEDic.Add("lanqiangyu", "Blauer Marlin");
            AnimalDEDic.Add("hudieyu", "Falterfisch");
            AnimalDEDic.Add("shiziyu", "Feuerfisch");
            AnimalDEDic.Add("moxiangjing", "Pottwal");
            AnimalDEDic.Add("wuzei", "Tintenfisch");
            AnimalDEDic.Add("haixing", "Seestern");
            AnimalDEDic.Add("xiaochouyu", "Clownfisch");
            AnimalDEDic.Add("haima", "Seepferd");
            AnimalDEDic.Add("shayu", "Hai");
            AnimalDEDic.Add("haigui", "Meeresschildkröte");
            AnimalDEDic.Add("hudie", "Schmetterling");
            AnimalDEDic.Add("zhizhu", "Spinne");
            AnimalDEDic.Add("cangying", "Fliege");
            AnimalDEDic.Add("mayi", "Ameise");
            AnimalDEDic.Add("wenzi", "Moskito");
            AnimalDEDic.Add("mifeng", "Biene");
            AnimalDEDic.Add("fengniao", "Kolibri");
            AnimalDEDic.Add("piaochong", "Marienkäfer");
            AnimalDEDic.Add("woniu", "Schnecke");
            AnimalDEDic.Add("tuoniao", "Strauß");
            AnimalDEDic.Add("qingting", "Libelle");
            AnimalDEDic.Add("huangchong", "Heuschrecke");
            AnimalDEDic.Add("maotouying", "Eule");
            AnimalDEDic.Add("xiezi", "Skorpion");
            AnimalDEDic.Add("tanglang", "Gottesanbeterin");
            AnimalDEDic.Add("yanzi", "Schwalbe");
            AnimalDEDic.Add("dayan", "Wildgans");
            AnimalDEDic.Add("tujiu", "Geier");
            AnimalDEDic.Add("laoying", "Adler");
            AnimalDEDic.Add("he", "Kranich");
            AnimalDEDic.Add("wuya", "Krähe");
            AnimalDEDic.Add("gezi", "Taube");
            AnimalDEDic.Add("kongque", "Pfau");
            AnimalDEDic.Add("yingwu", "Papagei");
            AnimalDEDic.Add("xique", "Elster");

        }
        return AnimalDEDic;
    }

    /// <summary>
    /// Vietnamese labels, many of them several words long with stacked diacritics; for example
    /// "beijixiong" gives "Gấu Bắc Cực". Value lengths differ widely, which matters for any
    /// fixed-width text field that shows them.
    /// </summary>
    static public Dictionary<string, string> getAnimalYN()
    {
        if (animalYN == null)
        {
            animalYN = new Dictionary<string, string>();
            animalYN.Add("houzi", "Con Khỉ");
            animalYN.Add("xiongmao", "Gấu Trúc");
            animalYN.Add("lang", "Chó Sói");
            animalYN.Add("huli", "Cáo");
            animalYN.Add("daxingxing", "Vượn");
            animalYN.Add("huangshulang", "Con Chồn Sóc");
            animalYN.Add("laohu", "Hổ");
            animalYN.Add("beijixiong", "Gấu Bắc Cực");
            animalYN.Add("xiong", "Con Gấu");


            animalYN.Add("daxiang", "Con Voi");
            animalYN.Add("changjinglu", "Hươu Cao Cổ");
            animalYN.Add("banma", "Ngựa Vằn");
            animalYN.Add("bao", "Báo");
            animalYN.Add("huanxiong", "Gấu Chuột Xù Lông");
            animalYN.Add("bawanglong", "Bá Vương Long");
            animalYN.Add("sanjiaolong", "Ba Góc Long");
            animalYN.Add("wanlong", "Họ Uyển Long");
            animalYN.Add("yilong", "Dực Long");
            animalYN.Add("meihualu", "Hươu Sao");
            animalYN.Add("hema", "Hà Mã");

            animalYN.Add("xiniu", "Con Tê Giác");
            animalYN.Add("shizi", "Sư Tử");
            animalYN.Add("eyu", "Cá Sấu");
            animalYN.Add("daishu", "Chuột Túi");
            animalYN.Add("milu", "Nai ở Bắc Âu");
            animalYN.Add("ma", "Ngựa");
            animalYN.Add("she", "Rắn");
            animalYN.Add("qingwa", "Ếch");
            animalYN.Add("wugui", "Rùa");
            animalYN.Add("luotuo", "Lạc Đà");
            animalYN.Add("shuiniu", "Trâu");
            animalYN.Add("mianyang", "Cừu");
            animalYN.Add("bianfu", "Bộ Dơi");
            animalYN.Add("laoshu", "Chuột");
            animalYN.Add("fenghuang", "Phượng Hoàng");
            animalYN.Add("songshu", "Họ Sóc");
            animalYN.Add("yangtuo", "Lạc đà Nhà Nam Mỹ");
            animalYN.Add("long", "Long");
            animalYN.Add("lu", "Con Lừa");
            animalYN.Add("shanyang", "Con Dê");
            animalYN.Add("gou", "Chó");
            animalYN.Add("mao", "Mèo");
            animalYN.Add("nainiu", "Bò Sữa");
            animalYN.Add("zhu", "Con Lợn");
            animalYN.Add("tuzi", "Thỏ");
            animalYN.Add("yazi", "Vịt");
            animalYN.Add("gongji", "Gà Trống");
            animalYN.Add("muji", "Gà Mái");
            animalYN.Add("e", "Con Lgỗng");
            animalYN.Add("xiyi", "Thằn Lằn");
            animalYN.Add("shenxianyu", "Cá Thần Tiên");
            animalYN.Add("haixiang", "Hải Tượng");
            animalYN.Add("fancheyu", "Cá Mặt Trăng");
            animalYN.Add("jinqiangyu", "Cá Ngừ");
            animalYN.Add("haibao", "Hải Cẩu");
            animalYN.Add("shuimu", "Sứa");
            animalYN.Add("haidan", "Cầu Gai");
            animalYN.Add("longxia", "Tôm Hùm");
            animalYN.Add("qie", "Chim Cánh Cụt");
            animalYN.Add("hujing", "Cá Hổ Kình");
            animalYN.Add("pangxie", "Cua");
            animalYN.Add("zhangyu", "Con Tuộc");
            animalYN.Add("haitun", "Cá Heo");
            animalYN.Add("haishen", "Hải Sâm");
            animalYN.Add("yao", "Cá Diều");
            animalYN.Add("lanqiangyu", "Cá Makaira");
            animalYN.Add("hudieyu", "Cá Bướm");
            animalYN.Add("shiziyu", "Cá Sư Tử");
            animalYN.Add("moxiangjing", "Cá Nhà Táng");
            animalYN.Add("wuzei", "Mực Nang");
            animalYN.Add("haixing", "Sao Biển");
            animalYN.Add("xiaochouyu", "Cá Hề");
            animalYN.Add("haima", "Cá Ngựa");
            animalYN.Add("shayu", "Cá Mập");
            animalYN.Add("haigui", "Rùa Biển");
            animalYN.Add("hudie", "Bướm");
            animalYN.Add("zhizhu", "Con Nhện");
            animalYN.Add("cangying", "Ruồi");
            animalYN.Add("mayi", "Con Kiến");
            animalYN.Add("wenzi", "Muỗi");
            animalYN.Add("mifeng", "Ong");
            animalYN.Add("fengniao", "Chim Ruồi");
            animalYN.Add("piaochong", "Bọ Rùa");
            animalYN.Add("woniu", "Ốc Sên");
            animalYN.Add("tuoniao", "Đà Điểu");
            animalYN.Add("qingting", "Con Chuồn Chuồn");
            animalYN.Add("huangchong", "Châu Chấu");
            animalYN.Add("maotouying", "Con Cú");
            animalYN.Add("xiezi", "Con Bò Cạp");
            animalYN.Add("tanglang", "Con Bọ Ngựa");
            animalYN.Add("yanzi", "Chim Yến");
            animalYN.Add("dayan", "Chim Nhạn");
            animalYN.Add("tujiu", "Chim Kên Kên");
            animalYN.Add("laoying", "Chim Ưng");
            animalYN.Add("he", "Con Hạc");
            animalYN.Add("wuya", "Con Quạ");
            animalYN.Add("gezi", "Chim Bồ Câu");
            animalYN.Add("kongque", "Con Công");
            animalYN.Add("yingwu", "Con Vẹt");
            animalYN.Add("xique", "Ác Là");
        }
        return animalYN;
    }

    /// <summary>
    /// Thai-script labels. Thai combines vowel and tone marks with consonants, so string Length
    /// counts UTF-16 code units rather than visible characters, and cutting a label by Length can
    /// split a character cluster.
    /// </summary>
    static public Dictionary<string, string> getAnimalTH()
    {
        if (animalTH == null)
        {
            animalTH = new Dictionary<string, string>();
            animalTH.Add("houzi", "ลิง");
            animalTH.Add("xiongmao", "หมีแพนด้า");
            animalTH.Add("lang", "หมาป่า");
            animalTH.Add("huli", "สุนัขจิิ้งจอก");
            animalTH.Add("daxingxing", "คิงคอง");
            animalTH.Add("huangshulang", "เพียงพอน");
            animalTH.Add("laohu", "เสือ");
            animalTH.Add("beijixiong", "หมีขาว");
            animalTH.Add("xiong", "หมี");

            animalTH.Add("daxiang", "ช้าง");
            animalTH.Add("changjinglu", "ยีราฟ");
            animalTH.Add("banma", "ม้าลาย");
            animalTH.Add("bao", "เสือดาว");
            animalTH.Add("huanxiong", "แรคคูน");
            animalTH.Add("bawanglong", "ทีเร็กซ์");
            animalTH.Add("sanjiaolong", "ไทรเซอราทอปส์");
            animalTH.Add("wanlong", "แบรคิโอซอรัส");
            animalTH.Add("yilong", "เทอโรซอร์");
            animalTH.Add("meihualu", "กวางซิกา");
            animalTH.Add("hema", "ฮิปโป");

            animalTH.Add("xiniu", "แรด");
            animalTH.Add("shizi", "สิงโต");
            animalTH.Add("eyu", "จระเข้");
            animalTH.Add("daishu", "จิงโจ้");
            animalTH.Add("milu", "กวางเอลก์");
            animalTH.Add("ma", "ม้า");
            animalTH.Add("she", "งู");
            animalTH.Add("qingwa", "กบ");
            animalTH.Add("wugui", "เต่า");
            animalTH.Add("luotuo", "อูฐ");
            animalTH.Add("shuiniu", "ควาย");
            animalTH.Add("mianyang", "แกะ");
            animalTH.Add("bianfu", "ค้างคาว");
            animalTH.Add("laoshu", "หนู");
            animalTH.Add("fenghuang", "นกฟีนิกซ์");
            animalTH.Add("songshu", "กระรอก");
            animalTH.Add("yangtuo", "อัลปากา");
            animalTH.Add("long", "มังกร");
            animalTH.Add("lu", "ลา");
            animalTH.Add("shanyang", "แพะ");
            animalTH.Add("gou", "หมา");
            animalTH.Add("mao", "แมว");
            animalTH.Add("nainiu", "วัว");
            animalTH.Add("zhu", "หมู");
            animalTH.Add("tuzi", "กระต่าย");
            animalTH.Add("yazi", "เป็ด");
            animalTH.Add("gongji", "ไก่ตัวผู้");
            animalTH.Add("muji", "ไก่ตัวเมีย");
            animalTH.Add("e", "ห่าน");
            animalTH.Add("xiyi", "ตะกวด");
            animalTH.Add("shenxianyu", "ปลาสินสมุทร");
            animalTH.Add("haixiang", "สิงโตทะเล");
            animalTH.Add("fancheyu", "ปลาแสงอาทิตย์");
            animalTH.Add("jinqiangyu", "ปลาทูน่า");
            animalTH.Add("haibao", "แมวน้ำ");
            animalTH.Add("shuimu", "แมงกระพรุน");
            animalTH.Add("haidan", "เม่นทะเล");
            animalTH.Add("longxia", "กุ้งมังกร");
            animalTH.Add("qie", "นกเพนกวิน");
            animalTH.Add("hujing", "วาฬเพชฌฆาต");
            animalTH.Add("pangxie", "ปู");
            animalTH.Add("zhangyu", "ปลาหมึกยักษ์");
            animalTH.Add("haitun", "ปลาโลมา");
            animalTH.Add("haishen", "ปลิงทะเล");
            animalTH.Add("yao", "ปลากระเบน");
            animalTH.Add("lanqiangyu", "ปลากระโทงแทง");
            animalTH.Add("hudieyu", "ปลาผีเสื้อ");
            animalTH.Add("shiziyu", "ปลาสิงโต");
            animalTH.Add("moxiangjing", "วาฬสเปิร์ม");
            animalTH.Add("wuzei", "ปลาหมึก");
            animalTH.Add("haixing", "ปลาดาว");
            animalTH.Add("xiaochouyu", "ปลาการ์ตูน");
            animalTH.Add("haima", "ม้าน้ำ");
            animalTH.Add("shayu", "ปลาฉลาม");
            animalTH.Add("haigui", "เต่าทะเล");
            animalTH.Add("hudie", "ผีเสื้อ");
            animalTH.Add("zhizhu", "แมงมุม");
            animalTH.Add("cangying", "แมลงวัน");
            animalTH.Add("mayi", "มด");
            animalTH.Add("wenzi", "ยุง");
            animalTH.Add("mifeng", "ผึ้ง");
            animalTH.Add("fengniao", "นกฮัมมิ่งเบิร์ด");
            animalTH.Add("piaochong", "แมลงเต่าทอง");
            animalTH.Add("woniu", "หอยทาก");
            animalTH.Add("tuoniao", "นกกระจอกเทศ");
            animalTH.Add("qingting", "แมลงปอ");
            animalTH.Add("huangchong", "ตั๊กแตน");
            animalTH.Add("maotouying", "นกฮูก");
            animalTH.Add("xiezi", "แมงป่อง");
            animalTH.Add("tanglang", "ตั๊กแตนตำข้าว");
            animalTH.Add("yanzi", "นกนางแอ่น");
            animalTH.Add("dayan", "ห่านป่า");
            animalTH.Add("tujiu", "แร้ง");
            animalTH.Add("laoying", "นกอินทรี");
            animalTH.Add("he", "นกกระเรียน");
            animalTH.Add("wuya", "อีกา");
            animalTH.Add("gezi", "นกพิราบ");
            animalTH.Add("kongque", "นกยูง");
            animalTH.Add("yingwu", "นกแก้ว");
            animalTH.Add("xique", "นกกางเขน");
        }
        return animalTH;
    }

    /// <summary>
    /// One float per model name, cached after the first call. Lookup chain example:
    /// getAnimalModel()["changjinglu"] is "giraffe", and this table gives 1.97 for it. A model name
    /// missing here throws through the indexer.
    /// </summary>
    static public Dictionary<string, float> getCamHeightDic()
    {
        if (AnimalCamHeightDic == null)
        {
            AnimalCamHeightDic = new Dictionary<string, float>();
            AnimalCamHeightDic.Add("monkey", 0.73f);
            AnimalCamHeightDic.Add("panda", 0.59f);
            AnimalCamHeightDic.Add("wolf", 0.64f);
            AnimalCamHeightDic.Add("fox", 0.72f);
            AnimalCamHeightDic.Add("gorilla", 1.01f);
            AnimalCamHeightDic.Add("weasel", 0.34f);
            AnimalCamHeightDic.Add("tiger", 1.26f);
            AnimalCamHeightDic.Add("polar_bear", 0.48f);
            AnimalCamHeightDic.Add("bear", 0.48f);


            AnimalCamHeightDic.Add("elephant", 0.99f);
            AnimalCamHeightDic.Add("giraffe", 1.97f);
            AnimalCamHeightDic.Add("zebra", 0.74f);
            AnimalCamHeightDic.Add("leopard", 0.38f);
            AnimalCamHeightDic.Add("raccoon", 0.21f);
            AnimalCamHeightDic.Add("tyrannosaurus_rex", 0.65f); ;
            AnimalCamHeightDic.Add("triceratops", 0.97f);
            AnimalCamHeightDic.Add("brachiosaurus", 0.81f);
            AnimalCamHeightDic.Add("pterosaur", 0.58f);
            AnimalCamHeightDic.Add("sika", 1.61f);
            AnimalCamHeightDic.Add("hippo", 0.45f);

            AnimalCamHeightDic.Add("rhinoceros", 0.63f);
            AnimalCamHeightDic.Add("lion", 0.53f);
            AnimalCamHeightDic.Add("crocodile", 0.38f);
            AnimalCamHeightDic.Add("kangaroo", 0.76f);
            AnimalCamHeightDic.Add("elk", 1.14f);
            AnimalCamHeightDic.Add("horse", 0.72f);
            AnimalCamHeightDic.Add("snake", 0.14f);
            AnimalCamHeightDic.Add("frog", 0.43f);
            AnimalCamHeightDic.Add("tortoise", 0.46f);
            AnimalCamHeightDic.Add("camel", 0.54f);
            AnimalCamHeightDic.Add("buffalo", 0.74f);
            AnimalCamHeightDic.Add("sheep", 0.36f);
            AnimalCamHeightDic.Add("bat", 0.77f);
            AnimalCamHeightDic.Add("mouse", 0.12f);
            AnimalCamHeightDic.Add("phoenix", 1.05f);
            AnimalCamHeightDic.Add("squirrel", 0.82f);
            AnimalCamHeightDic.Add("alpaca", 1.15f);
            AnimalCamHeightDic.Add("dragon", 0.55f);
            AnimalCamHeightDic.Add("donkey", 1.03f);
            AnimalCamHeightDic.Add("goat", 0.55f);
            AnimalCamHeightDic.Add("dog", 0.81f);
            AnimalCamHeightDic.Add("cat", 0.55f);
            AnimalCamHeightDic.Add("cow", 0.53f);
            AnimalCamHeightDic.Add("pig", 0.3f);
            AnimalCamHeightDic.Add("rabbit", 0.42f);
            AnimalCamHeightDic.Add("duck", 0.71f);
            AnimalCamHeightDic.Add("cock", 0.56f);
            AnimalCamHeightDic.Add("hen", 0.42f);
            AnimalCamHeightDic.Add("goose", 0.58f);
            AnimalCamHeightDic.Add("lizard", 0.29f);
            AnimalCamHeightDic.Add("angelfish", 0.56f);
            AnimalCamHeightDic.Add("walrus", 0.23f);
            AnimalCamHeightDic.Add("sunfish", 0.77f);
            AnimalCamHeightDic.Add("tuna", 0.46f);
            AnimalCamHeightDic.Add("seal", 0.48f);
            AnimalCamHeightDic.Add("jellyfish", 0.69f);
            AnimalCamHeightDic.Add("sea_urchin", 0.62f);
            AnimalCamHeightDic.Add("lobster", 0.3f);
            AnimalCamHeightDic.Add("penguin", 0.49f);
            AnimalCamHeightDic.Add("orca", 0.58f);
            AnimalCamHeightDic.Add("crab", 0.78f);
            AnimalCamHeightDic.Add("octopus", 1.27f);
            AnimalCamHeightDic.Add("dolphin", 0.67f);
            AnimalCamHeightDic.Add("sea_cucumber", 0.29f);
            AnimalCamHeightDic.Add("ray", 0.72f);
            AnimalCamHeightDic.Add("blue_marlin", 0.54f);
            AnimalCamHeightDic.Add("butterfly_fish", 0.63f);
            AnimalCamHeightDic.Add("lion_fish", 0.53f);
            AnimalCamHeightDic.Add("cachalot", 0.56f);
            AnimalCamHeightDic.Add("cuttle", 0.52f);
            AnimalCamHeightDic.Add("starfish", 0.42f);
            AnimalCamHeightDic.Add("clownfish", 0.64f);
            AnimalCamHeightDic.Add("seahorse", 1.28f);
            AnimalCamHeightDic.Add("shark", 0.55f);
            AnimalCamHeightDic.Add("sea_turtle", 0.7f);
            AnimalCamHeightDic.Add("butterfly", 0.51f);
            AnimalCamHeightDic.Add("spider", 0.41f);
            AnimalCamHeightDic.Add("fly", 0.28f);
            AnimalCamHeightDic.Add("ant", 0.42f);
            AnimalCamHeightDic.Add("mosquito", 0.68f);
            AnimalCamHeightDic.Add("bee", 0.32f);
            AnimalCamHeightDic.Add("hummingbird", 0.67f);
            AnimalCamHeightDic.Add("ladybug", 0.82f);
            AnimalCamHeightDic.Add("snail", 0.37f);
            AnimalCamHeightDic.Add("ostrich", 1.11f);
            AnimalCamHeightDic.Add("dragonfly", 0.51f);
            AnimalCamHeightDic.Add("grasshopper", 0.43f);
            AnimalCamHeightDic.Add("owl", 0.75f);
            AnimalCamHeightDic.Add("scorpion", 0.82f);
            AnimalCamHeightDic.Add("mantis", 0.65f);
            AnimalCamHeightDic.Add("swallow", 0.8f);
            AnimalCamHeightDic.Add("wild_goose", 1.07f);
            AnimalCamHeightDic.Add("vulture", 1.12f);
            AnimalCamHeightDic.Add("eagle", 1.36f);
            AnimalCamHeightDic.Add("crane", 1.51f);
            AnimalCamHeightDic.Add("crow", 1.08f);
            AnimalCamHeightDic.Add("dove", 0.87f);
            AnimalCamHeightDic.Add("peacock", 1.47f);
            AnimalCamHeightDic.Add("parrot", 0.89f);
            AnimalCamHeightDic.Add("magpie", 0.58f);
        }
        return AnimalCamHeightDic;
    }

    /// <summary>
    /// A second cached per-model table with its own values, not derived from getCamHeightDic. For
    /// example, "monkey" is 0.73 there and 1.01 here, so an edit to one table does not carry over
    /// to the other.
    /// </summary>
    static public Dictionary<string, float> getLeftCamHeightDic()
    {
        if (AnimalCamHeightDicd == null)
        {
            AnimalCamHeightDicd = new Dictionary<string, float>();
            AnimalCamHeightDicd.Add("monkey", 1.01f);
            AnimalCamHeightDicd.Add("panda", 0.89f);
            AnimalCamHeightDicd.Add("wolf", 0.92f);
            AnimalCamHeightDicd.Add("fox", 1.03f);
            AnimalCamHeightDicd.Add("gorilla", 1.35f);
            AnimalCamHeightDicd.Add("weasel", 0.56f);
            AnimalCamHeightDicd.Add("tiger", 1.98f);
            AnimalCamHeightDicd.Add("polar_bear", 0.68f);
            AnimalCamHeightDicd.Add("bear", 0.66f);


            AnimalCamHeightDicd.Add("elephant", 1.29f);
            AnimalCamHeightDicd.Add("giraffe", 2.69f);
            AnimalCamHeightDicd.Add("zebra", 0.99f);
            AnimalCamHeightDicd.Add("leopard", 0.59f);
            AnimalCamHeightDicd.Add("raccoon", 0.48f);
            AnimalCamHeightDicd.Add("tyrannosaurus_rex", 0.88f); ;
            AnimalCamHeightDicd.Add("triceratops", 1.43f);
            AnimalCamHeightDicd.Add("brachiosaurus", 1.18f);
            AnimalCamHeightDicd.Add("pterosaur", 0.85f);
            AnimalCamHeightDicd.Add("sika", 2.26f);
            AnimalCamHeightDicd.Add("hippo", 0.65f);

            AnimalCamHeightDicd.Add("rhinoceros", 0.88f);
            AnimalCamHeightDicd.Add("lion", 0.85f);
            AnimalCamHeightDicd.Add("crocodile", 0.73f);
            AnimalCamHeightDicd.Add("kangaroo", 0.94f);
            AnimalCamHeightDicd.Add("elk", 1.55f);
            AnimalCamHeightDicd.Add("horse", 0.98f);
            AnimalCamHeightDicd.Add("snake", 0.32f);
            AnimalCamHeightDicd.Add("frog", 0.72f);
            AnimalCamHeightDicd.Add("tortoise", 0.76f);
            AnimalCamHeightDicd.Add("camel", 0.74f);
            AnimalCamHeightDicd.Add("buffalo", 1.1f);
            AnimalCamHeightDicd.Add("sheep", 0.6f);
            AnimalCamHeightDicd.Add("bat", 1.08f);
            AnimalCamHeightDicd.Add("mouse", 0.37f);
            AnimalCamHeightDicd.Add("phoenix", 1.49f);
            AnimalCamHeightDicd.Add("squirrel", 1.02f);
            AnimalCamHeightDicd.Add("alpaca", 1.56f);
            AnimalCamHeightDicd.Add("dragon", 0.68f);
            AnimalCamHeightDicd.Add("donkey", 1.34f);
            AnimalCamHeightDicd.Add("goat", 0.7f);
            AnimalCamHeightDicd.Add("dog", 1.18f);
            AnimalCamHeightDicd.Add("cat", 0.76f);
            AnimalCamHeightDicd.Add("cow", 0.74f);
            AnimalCamHeightDicd.Add("pig", 0.52f);
            AnimalCamHeightDicd.Add("rabbit", 0.63f);
            AnimalCamHeightDicd.Add("duck", 0.98f);
            AnimalCamHeightDicd.Add("cock", 0.74f);
            AnimalCamHeightDicd.Add("hen", 0.66f);
            AnimalCamHeightDicd.Add("goose", 0.67f);
            AnimalCamHeightDicd.Add("lizard", 0.51f);
            AnimalCamHeightDicd.Add("angelfish", 0.68f);
            AnimalCamHeightDicd.Add("walrus", 0.54f);
            AnimalCamHeightDicd.Add("sunfish", 1.07f);
            AnimalCamHeightDicd.Add("tuna", 0.67f);
            AnimalCamHeightDicd.Add("seal", 0.75f);
            AnimalCamHeightDicd.Add("jellyfish", 0.96f);
            AnimalCamHeightDicd.Add("sea_urchin", 0.89f);
            AnimalCamHeightDicd.Add("lobster", 0.57f);
            AnimalCamHeightDicd.Add("penguin", 0.89f);
            AnimalCamHeightDicd.Add("orca", 0.92f);
            AnimalCamHeightDicd.Add("crab", 1.35f);
            AnimalCamHeightDicd.Add("octopus", 1.95f);
            AnimalCamHeightDicd.Add("dolphin", 1.03f);
            AnimalCamHeightDicd.Add("sea_cucumber", 0.68f);
            AnimalCamHeightDicd.Add("ray", 1.18f);
            AnimalCamHeightDicd.Add("blue_marlin", 0.97f);
            AnimalCamHeightDicd.Add("butterfly_fish", 0.85f);
            AnimalCamHeightDicd.Add("lion_fish", 0.77f);
            AnimalCamHeightDicd.Add("cachalot", 0.94f);
            AnimalCamHeightDicd.Add("cuttle", 0.83f);
            AnimalCamHeightDicd.Add("starfish", 0.87f);
            AnimalCamHeightDicd.Add("clownfish", 0.98f);
            AnimalCamHeightDicd.Add("seahorse", 1.73f);
            AnimalCamHeightDicd.Add("shark", 0.97f);
            AnimalCamHeightDicd.Add("sea_turtle", 1.03f);
            AnimalCamHeightDicd.Add("butterfly", 0.72f);
            AnimalCamHeightDicd.Add("spider", 0.64f);
            AnimalCamHeightDicd.Add("fly", 0.61f);
            AnimalCamHeightDicd.Add("ant", 0.81f);
            AnimalCamHeightDicd.Add("mosquito", 0.95f);
            AnimalCamHeightDicd.Add("bee", 0.63f);
            AnimalCamHeightDicd.Add("hummingbird", 1.07f);
            AnimalCamHeightDicd.Add("ladybug", 1.21f);
            AnimalCamHeightDicd.Add("snail", 0.63f);
            AnimalCamHeightDicd.Add("ostrich", 1.56f);
            AnimalCamHeightDicd.Add("dragonfly", 0.85f);
            AnimalCamHeightDicd.Add("grasshopper", 0.82f);
            AnimalCamHeightDicd.Add("owl", 0.95f);
            AnimalCamHeightDicd.Add("scorpion", 1.36f);
            AnimalCamHeightDicd.Add("mantis", 1.09f);
            AnimalCamHeightDicd.Add("swallow", 1.1f);
            AnimalCamHeightDicd.Add("wild_goose", 1.37f);
            AnimalCamHeightDicd.Add("vulture", 1.57f);
            AnimalCamHeightDicd.Add("eagle", 1.87f);
            AnimalCamHeightDicd.Add("crane", 2f);
            AnimalCamHeightDicd.Add("crow", 1.7f);
            AnimalCamHeightDicd.Add("dove", 1.36f);
            AnimalCamHeightDicd.Add("peacock", 2.06f);
            AnimalCamHeightDicd.Add("parrot", 0.89f);
            AnimalCamHeightDicd.Add("magpie", 0.94f);
        }
        return AnimalCamHeightDicd;
    }

    /// <summary>
    /// Unlike the cached tables, this builds and returns a new Dictionary on every call. Callers
    /// that look values up repeatedly should keep the returned instance rather than call this every
    /// frame, and changing the result affects only that caller.
    /// </summary>
    static public Dictionary<string, float> getAnimalCamHeight_Main()
    {
        Dictionary<string, float> AnimalCamHeightDic_Main = new Dictionary<string, float>();
        AnimalCamHeightDic_Main.Add("monkey", 1.1f);
        AnimalCamHeightDic_Main.Add("panda", 0.95f);
        AnimalCamHeightDic_Main.Add("wolf", 1.07f);
        AnimalCamHeightDic_Main.Add("fox", 1.26f);
        AnimalCamHeightDic_Main.Add("gorilla", 1.1f);
        AnimalCamHeightDic_Main.Add("weasel", 1.05f);
        AnimalCamHeightDic_Main.Add("tiger", 1.87f);
        AnimalCamHeightDic_Main.Add("polar_bear", 0.73f);
        AnimalCamHeightDic_Main.Add("bear", 0.67f);


        AnimalCamHeightDic_Main.Add("elephant", 1.2f);
        AnimalCamHeightDic_Main.Add("giraffe", 2.47f);
        AnimalCamHeightDic_Main.Add("zebra", 0.98f);
        AnimalCamHeightDic_Main.Add("leopard", 0.8f);
        AnimalCamHeightDic_Main.Add("raccoon", 0.88f);
        AnimalCamHeightDic_Main.Add("tyrannosaurus_rex", 0.83f); ;
        AnimalCamHeightDic_Main.Add("triceratops", 1.38f);
        AnimalCamHeightDic_Main.Add("brachiosaurus", 1.15f);
        AnimalCamHeightDic_Main.Add("pterosaur", 1.05f);
        AnimalCamHeightDic_Main.Add("sika", 2.29f);
        AnimalCamHeightDic_Main.Add("hippo", 0.83f);

        AnimalCamHeightDic_Main.Add("rhinoceros", 0.94f);
        AnimalCamHeightDic_Main.Add("lion", 0.79f);
        AnimalCamHeightDic_Main.Add("crocodile", 0.98f);
        AnimalCamHeightDic_Main.Add("kangaroo", 0.92f);
        AnimalCamHeightDic_Main.Add("elk", 1.31f);
        AnimalCamHeightDic_Main.Add("horse", 0.83f);
        AnimalCamHeightDic_Main.Add("snake", 0.72f);
        AnimalCamHeightDic_Main.Add("frog", 0.89f);
        AnimalCamHeightDic_Main.Add("tortoise", 1.01f);
        AnimalCamHeightDic_Main.Add("camel", 0.84f);
        AnimalCamHeightDic_Main.Add("buffalo", 1.07f);
        AnimalCamHeightDic_Main.Add("sheep", 0.9f);
        AnimalCamHeightDic_Main.Add("bat", 1.14f);
        AnimalCamHeightDic_Main.Add("mouse", 0.79f);
        AnimalCamHeightDic_Main.Add("phoenix", 1.73f);
        AnimalCamHeightDic_Main.Add("squirrel", 1.19f);
        AnimalCamHeightDic_Main.Add("alpaca", 1.53f);
        AnimalCamHeightDic_Main.Add("dragon", 1.12f);
        AnimalCamHeightDic_Main.Add("donkey", 1.21f);
        AnimalCamHeightDic_Main.Add("goat", 0.82f);
        AnimalCamHeightDic_Main.Add("dog", 1.28f);
        AnimalCamHeightDic_Main.Add("cat", 1.06f);
        AnimalCamHeightDic_Main.Add("cow", 0.84f);
        AnimalCamHeightDic_Main.Add("pig", 0.77f);
        AnimalCamHeightDic_Main.Add("rabbit", 0.83f);
        AnimalCamHeightDic_Main.Add("duck", 1.08f);
        AnimalCamHeightDic_Main.Add("cock", 0.84f);
        AnimalCamHeightDic_Main.Add("hen", 0.87f);
        AnimalCamHeightDic_Main.Add("goose", 0.81f);
        AnimalCamHeightDic_Main.Add("lizard", 0.92f);
        AnimalCamHeightDic_Main.Add("angelfish", 1.05f);
        AnimalCamHeightDic_Main.Add("walrus", 0.76f);
        AnimalCamHeightDic_Main.Add("sunfish", 1.08f);
        AnimalCamHeightDic_Main.Add("tuna", 0.92f);
        AnimalCamHeightDic_Main.Add("seal", 0.86f);
        AnimalCamHeightDic_Main.Add("jellyfish", 1.01f);
        AnimalCamHeightDic_Main.Add("sea_urchin", 1f);
        AnimalCamHeightDic_Main.Add("lobster", 0.86f);
        AnimalCamHeightDic_Main.Add("penguin", 1f);
        AnimalCamHeightDic_Main.Add("orca", 1.09f);
        AnimalCamHeightDic_Main.Add("crab", 1.56f);
        AnimalCamHeightDic_Main.Add("octopus", 1.64f);
        AnimalCamHeightDic_Main.Add("dolphin", 1.26f);
        AnimalCamHeightDic_Main.Add("sea_cucumber", 0.99f);
        AnimalCamHeightDic_Main.Add("ray", 1.31f);
        AnimalCamHeightDic_Main.Add("blue_marlin", 1.14f);
        AnimalCamHeightDic_Main.Add("butterfly_fish", 1.03f);
        AnimalCamHeightDic_Main.Add("lion_fish", 0.75f);
        AnimalCamHeightDic_Main.Add("cachalot", 1.2f);
        AnimalCamHeightDic_Main.Add("cuttle", 1.2f);
        AnimalCamHeightDic_Main.Add("starfish", 1.14f);
        AnimalCamHeightDic_Main.Add("clownfish", 1.23f);
        AnimalCamHeightDic_Main.Add("seahorse", 1.52f);
        AnimalCamHeightDic_Main.Add("shark", 1.18f);
        AnimalCamHeightDic_Main.Add("sea_turtle", 1.17f);
        AnimalCamHeightDic_Main.Add("butterfly", 1.11f);
        AnimalCamHeightDic_Main.Add("spider", 0.76f);
        AnimalCamHeightDic_Main.Add("fly", 0.81f);
        AnimalCamHeightDic_Main.Add("ant", 0.93f);
        AnimalCamHeightDic_Main.Add("mosquito", 1.21f);
        AnimalCamHeightDic_Main.Add("bee", 0.98f);
        AnimalCamHeightDic_Main.Add("hummingbird", 1.15f);
        AnimalCamHeightDic_Main.Add("ladybug", 1.27f);
        AnimalCamHeightDic_Main.Add("snail", 0.98f);
        AnimalCamHeightDic_Main.Add("ostrich", 1.35f);
        AnimalCamHeightDic_Main.Add("dragonfly", 0.72f);
        AnimalCamHeightDic_Main.Add("grasshopper", 1.02f);
        AnimalCamHeightDic_Main.Add("owl", 0.78f);
        AnimalCamHeightDic_Main.Add("scorpion", 1.23f);
        AnimalCamHeightDic_Main.Add("mantis", 1.14f);
        AnimalCamHeightDic_Main.Add("swallow", 1.22f);
        AnimalCamHeightDic_Main.Add("wild_goose", 1.64f);
        AnimalCamHeightDic_Main.Add("vulture", 1.7f);
        AnimalCamHeightDic_Main.Add("eagle", 1.9f);
        AnimalCamHeightDic_Main.Add("crane", 1.98f);
        AnimalCamHeightDic_Main.Add("crow", 1.72f);
        AnimalCamHeightDic_Main.Add("dove", 1.3f);
        AnimalCamHeightDic_Main.Add("peacock", 2.28f);
        AnimalCamHeightDic_Main.Add("parrot", 1.27f);
        AnimalCamHeightDic_Main.Add("magpie", 1.13f);
        return AnimalCamHeightDic_Main;
    }

    /// <summary>
    /// Also rebuilt on every call, with separate values per model next to getAnimalCamHeight_Main.
    /// For example, "tiger" is 1.87 there and 2.22 here, so the two tables must be edited together
    /// when a model is added.
    /// </summary>
    static public Dictionary<string, float> getAnimalLeftCamHeight_Main()
    {
        Dictionary<string, float> AnimalLeftCamHeightDic_Main = new Dictionary<string, float>();
        AnimalLeftCamHeightDic_Main.Add("monkey", 1.2f);
        AnimalLeftCamHeightDic_Main.Add("panda", 1.1f);
        AnimalLeftCamHeightDic_Main.Add("wolf", 1.22f);
        AnimalLeftCamHeightDic_Main.Add("fox", 1.43f);
        AnimalLeftCamHeightDic_Main.Add("gorilla", 1.35f);
        AnimalLeftCamHeightDic_Main.Add("weasel", 1.16f);
        AnimalLeftCamHeightDic_Main.Add("tiger", 2.22f);
        AnimalLeftCamHeightDic_Main.Add("polar_bear", 0.76f);
        AnimalLeftCamHeightDic_Main.Add("bear", 0.78f);

        AnimalLeftCamHeightDic_Main.Add("elephant", 1.39f);
        AnimalLeftCamHeightDic_Main.Add("giraffe", 2.94f);
        AnimalLeftCamHeightDic_Main.Add("zebra", 1.02f);
        AnimalLeftCamHeightDic_Main.Add("leopard", 0.85f);
        AnimalLeftCamHeightDic_Main.Add("raccoon", 0.89f);
        AnimalLeftCamHeightDic_Main.Add("tyrannosaurus_rex", 0.88f); ;
        AnimalLeftCamHeightDic_Main.Add("triceratops", 1.68f);
        AnimalLeftCamHeightDic_Main.Add("brachiosaurus", 1.26f);
        AnimalLeftCamHeightDic_Main.Add("pterosaur", 1.12f);
        AnimalLeftCamHeightDic_Main.Add("sika", 2.68f);
        AnimalLeftCamHeightDic_Main.Add("hippo", 0.86f);

        AnimalLeftCamHeightDic_Main.Add("rhinoceros", 1f);
        AnimalLeftCamHeightDic_Main.Add("lion", 0.85f);
        AnimalLeftCamHeightDic_Main.Add("crocodile", 1.13f);
        AnimalLeftCamHeightDic_Main.Add("kangaroo", 1.01f);
        AnimalLeftCamHeightDic_Main.Add("elk", 1.55f);
        AnimalLeftCamHeightDic_Main.Add("horse", 0.96f);
        AnimalLeftCamHeightDic_Main.Add("snake", 0.76f);
        AnimalLeftCamHeightDic_Main.Add("frog", 1.05f);
        AnimalLeftCamHeightDic_Main.Add("tortoise", 1.14f);
        AnimalLeftCamHeightDic_Main.Add("camel", 0.89f);
        AnimalLeftCamHeightDic_Main.Add("buffalo", 1.19f);
        AnimalLeftCamHeightDic_Main.Add("sheep", 0.99f);
        AnimalLeftCamHeightDic_Main.Add("bat", 1.17f);
        AnimalLeftCamHeightDic_Main.Add("mouse", 0.85f);
        AnimalLeftCamHeightDic_Main.Add("phoenix", 2f);
        AnimalLeftCamHeightDic_Main.Add("squirrel", 1.32f);
        AnimalLeftCamHeightDic_Main.Add("alpaca", 1.82f);
        AnimalLeftCamHeightDic_Main.Add("dragon", 1.08f);
        AnimalLeftCamHeightDic_Main.Add("donkey", 1.41f);
        AnimalLeftCamHeightDic_Main.Add("goat", 0.86f);
        AnimalLeftCamHeightDic_Main.Add("dog", 1.46f);
        AnimalLeftCamHeightDic_Main.Add("cat", 1.18f);
        AnimalLeftCamHeightDic_Main.Add("cow", 0.9f);
        AnimalLeftCamHeightDic_Main.Add("pig", 0.81f);
        AnimalLeftCamHeightDic_Main.Add("rabbit", 0.84f);
        AnimalLeftCamHeightDic_Main.Add("duck", 1.16f);
        AnimalLeftCamHeightDic_Main.Add("cock", 0.86f);
        AnimalLeftCamHeightDic_Main.Add("hen", 0.89f);
        AnimalLeftCamHeightDic_Main.Add("goose", 0.86f);
        AnimalLeftCamHeightDic_Main.Add("lizard", 1.04f);
        AnimalLeftCamHeightDic_Main.Add("angelfish", 1.07f);
        AnimalLeftCamHeightDic_Main.Add("walrus", 0.81f);
        AnimalLeftCamHeightDic_Main.Add("sunfish", 1.11f);
        AnimalLeftCamHeightDic_Main.Add("tuna", 0.97f);
        AnimalLeftCamHeightDic_Main.Add("seal", 0.92f);
        AnimalLeftCamHeightDic_Main.Add("jellyfish", 1.05f);
        AnimalLeftCamHeightDic_Main.Add("sea_urchin", 1.12f);
        AnimalLeftCamHeightDic_Main.Add("lobster", 0.99f);
        AnimalLeftCamHeightDic_Main.Add("penguin", 1.1f);

        AnimalLeftCamHeightDic_Main.Add("orca", 1.18f);
        AnimalLeftCamHeightDic_Main.Add("crab", 1.89f);
        AnimalLeftCamHeightDic_Main.Add("octopus", 2.01f);
        AnimalLeftCamHeightDic_Main.Add("dolphin", 1.39f);
        AnimalLeftCamHeightDic_Main.Add("sea_cucumber", 1.14f);
        AnimalLeftCamHeightDic_Main.Add("ray", 1.54f);
        AnimalLeftCamHeightDic_Main.Add("blue_marlin", 1.25f);
        AnimalLeftCamHeightDic_Main.Add("butterfly_fish", 1.08f);
        AnimalLeftCamHeightDic_Main.Add("lion_fish", 0.77f);
        AnimalLeftCamHeightDic_Main.Add("cachalot", 1.35f);
        AnimalLeftCamHeightDic_Main.Add("cuttle", 1.31f);
        AnimalLeftCamHeightDic_Main.Add("starfish", 1.36f);
        AnimalLeftCamHeightDic_Main.Add("clownfish", 1.3f);
        AnimalLeftCamHeightDic_Main.Add("seahorse", 1.76f);
        AnimalLeftCamHeightDic_Main.Add("shark", 1.33f);
        AnimalLeftCamHeightDic_Main.Add("sea_turtle", 1.24f);
        AnimalLeftCamHeightDic_Main.Add("butterfly", 1.14f);
        AnimalLeftCamHeightDic_Main.Add("spider", 0.85f);
        AnimalLeftCamHeightDic_Main.Add("fly", 0.91f);
        AnimalLeftCamHeightDic_Main.Add("ant", 1.13f);
        AnimalLeftCamHeightDic_Main.Add("mosquito", 1.26f);
        AnimalLeftCamHeightDic_Main.Add("bee", 1.07f);

        AnimalLeftCamHeightDic_Main.Add("hummingbird", 1.07f);
        AnimalLeftCamHeightDic_Main.Add("ladybug", 1.55f);
        AnimalLeftCamHeightDic_Main.Add("snail", 1.01f);
        AnimalLeftCamHeightDic_Main.Add("ostrich", 1.56f);
        AnimalLeftCamHeightDic_Main.Add("dragonfly", 0.79f);
        AnimalLeftCamHeightDic_Main.Add("grasshopper", 1.16f);
        AnimalLeftCamHeightDic_Main.Add("owl", 0.85f);
        AnimalLeftCamHeightDic_Main.Add("scorpion", 1.44f);
        AnimalLeftCamHeightDic_Main.Add("mantis", 1.3f);
        AnimalLeftCamHeightDic_Main.Add("swallow", 1.41f);
        AnimalLeftCamHeightDic_Main.Add("wild_goose", 1.83f);
        AnimalLeftCamHeightDic_Main.Add("vulture", 2.04f);
        AnimalLeftCamHeightDic_Main.Add("eagle", 2.13f);
        AnimalLeftCamHeightDic_Main.Add("crane", 2.27f);
        AnimalLeftCamHeightDic_Main.Add("crow", 1.98f);
        AnimalLeftCamHeightDic_Main.Add("dove", 1.48f);
        AnimalLeftCamHeightDic_Main.Add("peacock", 2.67f);
        AnimalLeftCamHeightDic_Main.Add("parrot", 1.29f);
        AnimalLeftCamHeightDic_Main.Add("magpie", 1.29f);
        return AnimalLeftCamHeightDic_Main;
    }

    /// <summary>
    /// A fresh dictionary per call, holding one float per model name. Many models share the value
    /// 7, and the largest value listed is 35.54 for "giraffe". What the value controls is decided
    /// by the caller that applies it.
    /// </summary>
    static public Dictionary<string, float> getAnimalCamEulerXDic()
    {
        Dictionary<string, float> AnimalCamEulerXDic = new Dictionary<string, float>();
        AnimalCamEulerXDic.Add("monkey", 12.97f);
        AnimalCamEulerXDic.Add("panda", 11.84f);
        AnimalCamEulerXDic.Add("wolf", 12.56f);
        AnimalCamEulerXDic.Add("fox", 16.86f);
        AnimalCamEulerXDic.Add("gorilla", 17.10f);
        AnimalCamEulerXDic.Add("weasel", 12.24f);
        AnimalCamEulerXDic.Add("tiger", 27.57f);
        AnimalCamEulerXDic.Add("polar_bear", 7f);
        AnimalCamEulerXDic.Add("bear", 7f);


        AnimalCamEulerXDic.Add("elephant", 16.66f);
        AnimalCamEulerXDic.Add("giraffe", 35.54f);
        AnimalCamEulerXDic.Add("zebra", 9.5f);
        AnimalCamEulerXDic.Add("leopard", 7f);
        AnimalCamEulerXDic.Add("raccoon", 7f);
        AnimalCamEulerXDic.Add("tyrannosaurus_rex", 7f); ;
        AnimalCamEulerXDic.Add("triceratops", 21.63f);
        AnimalCamEulerXDic.Add("brachiosaurus", 14.2f);
        AnimalCamEulerXDic.Add("pterosaur", 7f);
        AnimalCamEulerXDic.Add("sika", 33.05f);
        AnimalCamEulerXDic.Add("hippo", 7f);

        AnimalCamEulerXDic.Add("rhinoceros", 9.83f);
        AnimalCamEulerXDic.Add("lion", 7f);
        AnimalCamEulerXDic.Add("crocodile", 14f);
        AnimalCamEulerXDic.Add("kangaroo", 9.33f);
        AnimalCamEulerXDic.Add("elk", 18.3f);
        AnimalCamEulerXDic.Add("horse", 7f);
        AnimalCamEulerXDic.Add("snake", 7.92f);
        AnimalCamEulerXDic.Add("frog", 12.74f);
        AnimalCamEulerXDic.Add("tortoise", 12.65f);
        AnimalCamEulerXDic.Add("camel", 7f);
        AnimalCamEulerXDic.Add("buffalo", 13.06f);
        AnimalCamEulerXDic.Add("sheep", 9.12f);
        AnimalCamEulerXDic.Add("bat", 7f);
        AnimalCamEulerXDic.Add("mouse", 7f);
        AnimalCamEulerXDic.Add("phoenix", 20f);
        AnimalCamEulerXDic.Add("squirrel", 15.45f);
        AnimalCamEulerXDic.Add("alpaca", 21.55f);
        AnimalCamEulerXDic.Add("dragon", 7f);
        AnimalCamEulerXDic.Add("donkey", 16.31f);
        AnimalCamEulerXDic.Add("goat", 7f);
        AnimalCamEulerXDic.Add("dog", 16.73f);
        AnimalCamEulerXDic.Add("cat", 12.54f);
        AnimalCamEulerXDic.Add("cow", 7f);
        AnimalCamEulerXDic.Add("pig", 7f);
        AnimalCamEulerXDic.Add("rabbit", 7f);
        AnimalCamEulerXDic.Add("duck", 12.78f);
        AnimalCamEulerXDic.Add("cock", 7f);
        AnimalCamEulerXDic.Add("hen", 7f);
        AnimalCamEulerXDic.Add("goose", 7f);
        AnimalCamEulerXDic.Add("lizard", 11.42f);
        AnimalCamEulerXDic.Add("angelfish", 7f);
        AnimalCamEulerXDic.Add("walrus", 7f);
        AnimalCamEulerXDic.Add("sunfish", 7f);
        AnimalCamEulerXDic.Add("tuna", 7f);
        AnimalCamEulerXDic.Add("seal", 7f);
        AnimalCamEulerXDic.Add("jellyfish", 8.02f);
        AnimalCamEulerXDic.Add("sea_urchin", 9.45f);
        AnimalCamEulerXDic.Add("lobster", 10.82f);
        AnimalCamEulerXDic.Add("penguin", 10.74f);

        AnimalCamEulerXDic.Add("orca", 11.27f);
        AnimalCamEulerXDic.Add("crab", 24.34f);
        AnimalCamEulerXDic.Add("octopus", 24.60f);
        AnimalCamEulerXDic.Add("dolphin", 12.96f);
        AnimalCamEulerXDic.Add("sea_cucumber", 12.67f);
        AnimalCamEulerXDic.Add("ray", 17.19f);
        AnimalCamEulerXDic.Add("blue_marlin", 10.93f);
        AnimalCamEulerXDic.Add("butterfly_fish", 7f);
        AnimalCamEulerXDic.Add("lion_fish", 7f);
        AnimalCamEulerXDic.Add("cachalot", 13.18f);
        AnimalCamEulerXDic.Add("cuttle", 11.94f);
        AnimalCamEulerXDic.Add("starfish", 18.39f);
        AnimalCamEulerXDic.Add("clownfish", 12.22f);
        AnimalCamEulerXDic.Add("seahorse", 19.38f);
        AnimalCamEulerXDic.Add("shark", 14.03f);
        AnimalCamEulerXDic.Add("sea_turtle", 10.94f);
        AnimalCamEulerXDic.Add("butterfly", 8.9f);
        AnimalCamEulerXDic.Add("spider", 9.08f);
        AnimalCamEulerXDic.Add("fly", 9.64f);
        AnimalCamEulerXDic.Add("ant", 15.11f);
        AnimalCamEulerXDic.Add("mosquito", 7f);
        AnimalCamEulerXDic.Add("bee", 10.59f);

        AnimalCamEulerXDic.Add("hummingbird", 12.94f);
        AnimalCamEulerXDic.Add("ladybug", 21.36f);
        AnimalCamEulerXDic.Add("snail", 9.76f);
        AnimalCamEulerXDic.Add("ostrich", 18.78f);
        AnimalCamEulerXDic.Add("dragonfly", 7f);
        AnimalCamEulerXDic.Add("grasshopper", 13.56f);
        AnimalCamEulerXDic.Add("owl", 7f);
        AnimalCamEulerXDic.Add("scorpion", 18.58f);
        AnimalCamEulerXDic.Add("mantis", 15.35f);
        AnimalCamEulerXDic.Add("swallow", 12.42f);
        AnimalCamEulerXDic.Add("wild_goose", 17.21f);
        AnimalCamEulerXDic.Add("vulture", 21.32f);
        AnimalCamEulerXDic.Add("eagle", 20.04f);
        AnimalCamEulerXDic.Add("crane", 24.18f);
        AnimalCamEulerXDic.Add("crow", 20.69f);
        AnimalCamEulerXDic.Add("dove", 17.73f);
        AnimalCamEulerXDic.Add("peacock", 32.82f);
        AnimalCamEulerXDic.Add("parrot", 7f);
        AnimalCamEulerXDic.Add("magpie", 15.21f);

        return AnimalCamEulerXDic;
    }

    /**
     * 生成捕获关系strNameDic
     * */
    static public Dictionary<string, HunterRelationData> getHunterSystemRelationshipDic()
    {
        // Builds, on every call, a table from a hunter's model name to a HunterRelationData whose
        // relationDic maps other model names to an integer code (0, 1, 2 or 3 in the entries
        // shown). Lookups go one way: result["lion"].relationDic["zebra"] is 2, but "zebra" has no
        // list of its own, so result["zebra"] throws KeyNotFoundException.
        Dictionary<string, HunterRelationData> p_heroRoleRelation_Dic = new Dictionary<string, HunterRelationData>();
        // Each hunter gets its own HunterRelationData. sDic is replaced with a new instance before
        // the next hunter is filled, so no two hunters share a relationDic; reusing the previous
        // instance would merge their lists.
        HunterRelationData sDic = new HunterRelationData();
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("wild_goose", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("magpie", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("crow", 3);
        sDic.relationDic.Add("vulture", 3);
        sDic.relationDic.Add("goose", 3);
        sDic.relationDic.Add("swallow", 3);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("crane", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("tiger", 1);
        // Registers the eagle's list before sDic is reassigned. The outer Dictionary.Add throws
        // ArgumentException for a hunter name that is already present, so each hunter key may
        // appear only once.
        p_heroRoleRelation_Dic.Add("eagle", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        // A code belongs to the pair in this direction, not to the listed animal alone. Lion maps
        // "duck" to 0 here, while cat maps "duck" to 2.
        p_heroRoleRelation_Dic.Add("lion", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        // This list also contains "leopard" itself with code 1, and it adds "dog" with code 1,
        // which the lion's list lacks. A caller that pairs an animal with its own kind therefore
        // finds an entry here.
        p_heroRoleRelation_Dic.Add("leopard", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        p_heroRoleRelation_Dic.Add("tiger", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        // The tyrannosaurus list mirrors the big-cat lists except that it has no "dog" entry.
        // Order of the Add calls does not matter, since a dictionary keeps no meaningful order.
        p_heroRoleRelation_Dic.Add("tyrannosaurus_rex", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        p_heroRoleRelation_Dic.Add("polar_bear", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("weasel", 3);
        sDic.relationDic.Add("fox", 3);
        sDic.relationDic.Add("cat", 3);
        sDic.relationDic.Add("cock", 3);
        sDic.relationDic.Add("wolf", 1);
        // A short list that mixes codes 0, 1 and 3 and has no code 2. Any target not listed has no
        // code for this hunter, so callers need a fallback when the target is absent.
        p_heroRoleRelation_Dic.Add("dog", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        p_heroRoleRelation_Dic.Add("crocodile", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("goose", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("fox", 3);
        sDic.relationDic.Add("lizard", 3);
        // Weasel lists "fox" with 3 and fox lists "weasel" with 3, so this pair carries the same
        // code in both directions. That is not the case for every pair.
        p_heroRoleRelation_Dic.Add("weasel", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("lizard", 3);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("weasel", 3);
        sDic.relationDic.Add("wolf", 1);
        p_heroRoleRelation_Dic.Add("fox", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("scorpion", 0);
        sDic.relationDic.Add("duck", 2);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("goose", 3);
        sDic.relationDic.Add("spider", 3);
        sDic.relationDic.Add("cock", 3);
        sDic.relationDic.Add("mantis", 3);
        sDic.relationDic.Add("lizard", 3);
        // "duck" is the only code-2 entry in the cat's list. The same target has different codes
        // under different hunters.
        p_heroRoleRelation_Dic.Add("cat", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("scorpion", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("goose", 3);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("weasel", 3);
        sDic.relationDic.Add("fox", 3);
        sDic.relationDic.Add("cock", 3);
        // Crow lists insects with 0 and several birds and mammals with 3 or 1. Lizard lists "crow"
        // with 3, but this list has no "lizard", so a lookup from crow to lizard finds nothing.
        p_heroRoleRelation_Dic.Add("crow", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("scorpion", 0);
        sDic.relationDic.Add("vulture", 1);
        // The shortest list here, with one code-0 and one code-1 entry. Vulture in turn lists
        // "ostrich" with 3, so a pair can carry different codes in the two directions.
        p_heroRoleRelation_Dic.Add("ostrich", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("ant", 0);
        sDic.relationDic.Add("bee", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("lizard", 3);
        sDic.relationDic.Add("cat", 3);
        sDic.relationDic.Add("mantis", 3);
        // Spider, mantis and lizard each list one another with code 3, so all three pairs are
        // mirrored within that group.
        p_heroRoleRelation_Dic.Add("spider", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("ladybug", 0);
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("ant", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("mosquito", 0);
        sDic.relationDic.Add("cat", 3);
        sDic.relationDic.Add("crow", 3);
        sDic.relationDic.Add("spider", 3);
        sDic.relationDic.Add("goose", 3);
        p_heroRoleRelation_Dic.Add("lizard", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("magpie", 0);
        sDic.relationDic.Add("parrot", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("ostrich", 3);
        // Vulture lists "eagle" with 1 and eagle lists "vulture" with 3. Read each code only from
        // the hunter whose list holds it.
        p_heroRoleRelation_Dic.Add("vulture", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("bee", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("ladybug", 0);
        sDic.relationDic.Add("crow", 3);
        sDic.relationDic.Add("cock", 3);
        p_heroRoleRelation_Dic.Add("goose", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("goat", 0);
        sDic.relationDic.Add("sheep", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("weasel", 3);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        // Besides the shared large-mammal entries, wolf lists "dog" with 1 and "weasel" with 3,
        // entries that the big-cat lists do not have.
        p_heroRoleRelation_Dic.Add("wolf", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("ant", 0);
        sDic.relationDic.Add("bee", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("ladybug", 0);
        sDic.relationDic.Add("crow", 3);
        p_heroRoleRelation_Dic.Add("swallow", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("scorpion", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("eagle", 1);
        // "crab" appears here as a code-0 target of a land bird, so targets are not limited to one
        // habitat group.
        p_heroRoleRelation_Dic.Add("crane", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("ant", 0);
        sDic.relationDic.Add("bee", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("scorpion", 0);
        sDic.relationDic.Add("ladybug", 0);
        sDic.relationDic.Add("crow", 3);
        sDic.relationDic.Add("mantis", 3);
        sDic.relationDic.Add("dog", 1);
        sDic.relationDic.Add("goose", 3);
        p_heroRoleRelation_Dic.Add("cock", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("fly", 0);
        sDic.relationDic.Add("grasshopper", 0);
        sDic.relationDic.Add("butterfly", 0);
        sDic.relationDic.Add("ant", 0);
        sDic.relationDic.Add("dragonfly", 0);
        sDic.relationDic.Add("ladybug", 0);
        sDic.relationDic.Add("cat", 3);
        sDic.relationDic.Add("spider", 3);
        sDic.relationDic.Add("lizard", 3);
        p_heroRoleRelation_Dic.Add("mantis", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lobster", 0);
        sDic.relationDic.Add("lion_fish", 0);
        sDic.relationDic.Add("clownfish", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("starfish", 0);
        sDic.relationDic.Add("seahorse", 0);
        // Ray, octopus and dolphin hold the same six code-0 entries, but each is a separate
        // instance, so changing one at run time leaves the others as they are.
        p_heroRoleRelation_Dic.Add("ray", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lobster", 0);
        sDic.relationDic.Add("lion_fish", 0);
        sDic.relationDic.Add("clownfish", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("starfish", 0);
        sDic.relationDic.Add("seahorse", 0);
        p_heroRoleRelation_Dic.Add("octopus", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lobster", 0);
        sDic.relationDic.Add("lion_fish", 0);
        sDic.relationDic.Add("clownfish", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("starfish", 0);
        sDic.relationDic.Add("seahorse", 0);
        p_heroRoleRelation_Dic.Add("dolphin", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lobster", 0);
        sDic.relationDic.Add("lion_fish", 0);
        sDic.relationDic.Add("clownfish", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("starfish", 0);
        sDic.relationDic.Add("seahorse", 0);
        sDic.relationDic.Add("seal", 0);
        sDic.relationDic.Add("blue_marlin", 0);
        sDic.relationDic.Add("penguin", 0);
        sDic.relationDic.Add("cuttle", 0);
        sDic.relationDic.Add("walrus", 0);
        // Shark, orca and cachalot share the same eleven code-0 entries, again as three separate
        // instances.
        p_heroRoleRelation_Dic.Add("shark", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lobster", 0);
        sDic.relationDic.Add("lion_fish", 0);
        sDic.relationDic.Add("clownfish", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("starfish", 0);
        sDic.relationDic.Add("seahorse", 0);
        sDic.relationDic.Add("seal", 0);
        sDic.relationDic.Add("blue_marlin", 0);
        sDic.relationDic.Add("penguin", 0);
        sDic.relationDic.Add("cuttle", 0);
        sDic.relationDic.Add("walrus", 0);
        p_heroRoleRelation_Dic.Add("orca", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lobster", 0);
        sDic.relationDic.Add("lion_fish", 0);
        sDic.relationDic.Add("clownfish", 0);
        sDic.relationDic.Add("crab", 0);
        sDic.relationDic.Add("starfish", 0);
        sDic.relationDic.Add("seahorse", 0);
        sDic.relationDic.Add("seal", 0);
        sDic.relationDic.Add("blue_marlin", 0);
        sDic.relationDic.Add("penguin", 0);
        sDic.relationDic.Add("cuttle", 0);
        sDic.relationDic.Add("walrus", 0);
        p_heroRoleRelation_Dic.Add("cachalot", sDic);

        sDic = new HunterRelationData();
        sDic.relationDic.Add("zebra", 2);
        sDic.relationDic.Add("sika", 2);
        sDic.relationDic.Add("elk", 2);
        sDic.relationDic.Add("horse", 2);
        sDic.relationDic.Add("camel", 2);
        sDic.relationDic.Add("buffalo", 2);
        sDic.relationDic.Add("sheep", 2);
        sDic.relationDic.Add("alpaca", 2);
        sDic.relationDic.Add("donkey", 2);
        sDic.relationDic.Add("goat", 2);
        sDic.relationDic.Add("dog", 0);
        sDic.relationDic.Add("cat", 0);
        sDic.relationDic.Add("cow", 2);
        sDic.relationDic.Add("pig", 2);
        sDic.relationDic.Add("rabbit", 0);
        sDic.relationDic.Add("duck", 0);
        sDic.relationDic.Add("cock", 0);
        sDic.relationDic.Add("hen", 0);
        sDic.relationDic.Add("goose", 0);
        sDic.relationDic.Add("ostrich", 0);
        sDic.relationDic.Add("giraffe", 2);
        sDic.relationDic.Add("kangaroo", 2);
        sDic.relationDic.Add("hippo", 2);
        sDic.relationDic.Add("squirrel", 0);
        sDic.relationDic.Add("tortoise", 0);
        sDic.relationDic.Add("monkey", 0);
        sDic.relationDic.Add("snake", 0);
        sDic.relationDic.Add("mouse", 0);
        sDic.relationDic.Add("raccoon", 0);
        sDic.relationDic.Add("peacock", 0);
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        // The bear's list differs from the lion's: "sheep" and "goat" are 2 here but 0 there, and
        // "dog", "cat", "hen", "goose" and "ostrich" appear with 0.
        p_heroRoleRelation_Dic.Add("bear", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("eagle", 1);
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("gorilla", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        // Elephant, gorilla and rhinoceros hold only code-1 entries. Gorilla and rhinoceros list
        // each other, so that pair is mirrored.
        p_heroRoleRelation_Dic.Add("elephant", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("rhinoceros", 1);
        p_heroRoleRelation_Dic.Add("gorilla", sDic);
        sDic = new HunterRelationData();
        sDic.relationDic.Add("lion", 1);
        sDic.relationDic.Add("leopard", 1);
        sDic.relationDic.Add("tyrannosaurus_rex", 1);
        sDic.relationDic.Add("polar_bear", 1);
        sDic.relationDic.Add("crocodile", 1);
        sDic.relationDic.Add("tiger", 1);
        sDic.relationDic.Add("bear", 1);
        sDic.relationDic.Add("wolf", 1);
        sDic.relationDic.Add("elephant", 1);
        sDic.relationDic.Add("gorilla", 1);
        p_heroRoleRelation_Dic.Add("rhinoceros", sDic);

        // Every HunterRelationData is allocated anew on each call. Keep the returned table if it
        // is read often rather than rebuilding it.
        return p_heroRoleRelation_Dic;
    }

    /**
     * 生成捕获关系string
     * */
    static public Dictionary<string, string> getHunterSystemDic()
    {
        // Labels a few model names with one of two strings, "HUNTER" or "PRAY", and callers must
        // compare against these exact literals. A new dictionary is made on every call and is not
        // stored in the HunterSystemDic field.
        Dictionary<string, string> hunterSystemDic = new Dictionary<string, string>();
        hunterSystemDic.Add("eagle", "HUNTER");
        hunterSystemDic.Add("leopard", "HUNTER");
        hunterSystemDic.Add("lion", "HUNTER");
        hunterSystemDic.Add("polar_bear", "HUNTER");
        hunterSystemDic.Add("tiger", "HUNTER");
        hunterSystemDic.Add("tyrannosaurus_rex", "HUNTER");
        // Only a handful of models carry a label. Names that do have relation lists, such as "dog"
        // or "wolf", are absent here, so a missing key has to be read as having neither label.
        hunterSystemDic.Add("ant", "PRAY");
        hunterSystemDic.Add("camel", "PRAY");
        hunterSystemDic.Add("rabbit", "PRAY");
        hunterSystemDic.Add("seahorse", "PRAY");
        hunterSystemDic.Add("zebra", "PRAY");
        return hunterSystemDic;
    }

    static public Dictionary<string, float> getHunterSystemScaleDic()
    {
        // Per-model float factors in a new dictionary on every call. They range from 0.025 for
        // "raccoon" to 3 for "tortoise" and "crab". Models that are not listed have no entry, so
        // callers need a default.
        Dictionary<string, float> hunterSystemDic = new Dictionary<string, float>();
        hunterSystemDic.Add("eagle", 1.8f);
        hunterSystemDic.Add("tortoise", 3f);
        hunterSystemDic.Add("crane", 1f);
        hunterSystemDic.Add("mosquito", 0.2f);
        hunterSystemDic.Add("lizard", 0.18f);
        hunterSystemDic.Add("rabbit", 1.4f);
        hunterSystemDic.Add("tyrannosaurus_rex", 1.2f);
        hunterSystemDic.Add("squirrel", 1f);
        hunterSystemDic.Add("cat", 1.3f);
        hunterSystemDic.Add("mouse", 0.25f);


        hunterSystemDic.Add("blue_marlin", 1.2f);
        hunterSystemDic.Add("scorpion", 0.3f);
        hunterSystemDic.Add("bee", 0.4f);
        hunterSystemDic.Add("ladybug", 0.3f);
        hunterSystemDic.Add("fly", 0.5f);
        hunterSystemDic.Add("ant", 0.2f);
        hunterSystemDic.Add("frog", 0.08f);
        hunterSystemDic.Add("crab", 3f);
        hunterSystemDic.Add("dragonfly", 0.09f);
        hunterSystemDic.Add("butterfly", 2.5f);
        hunterSystemDic.Add("grasshopper", 0.1f);
        hunterSystemDic.Add("ray", 0.2f);
        hunterSystemDic.Add("seal", 0.5f);
        hunterSystemDic.Add("orca", 0.2f);
        hunterSystemDic.Add("cachalot", 0.09f);
        hunterSystemDic.Add("lobster", 2.5f);
        hunterSystemDic.Add("cuttle", 0.06f);
        hunterSystemDic.Add("clownfish", 0.07f);
        hunterSystemDic.Add("lion_fish", 0.75f);
        hunterSystemDic.Add("starfish", 2.5f);
        hunterSystemDic.Add("walrus", 0.38f);
        hunterSystemDic.Add("raccoon", 0.025f);
        hunterSystemDic.Add("penguin", 2.6f);
        hunterSystemDic.Add("seahorse", 2.5f);

        return hunterSystemDic;
    }

    /// <summary>
    /// Per-model Vector3 offsets in a fresh dictionary on every call. Most components are small
    /// fractions, but "spider" has y -24.6 and "swallow" has z -3.325, so the magnitudes vary
    /// widely between entries.
    /// </summary>
    static public Dictionary<string, Vector3> getHunterSystemPrayCatchedPosDic()
    {
        Dictionary<string, Vector3> hunterSystemCatchedPosDic = new Dictionary<string, Vector3>();
        // Keys are hunter names from the relation table, such as "eagle" and "shark", but not
        // every hunter has an offset: "lion" and "tiger" are absent, so look them up with
        // TryGetValue.
        hunterSystemCatchedPosDic.Add("eagle", new Vector3(0f, -0.123f, -0.05f));
        hunterSystemCatchedPosDic.Add("leopard", new Vector3(0f, 0f, -0.16f));
        hunterSystemCatchedPosDic.Add("tyrannosaurus_rex", new Vector3(-0.07f, 0.039f, -0.102f));
        hunterSystemCatchedPosDic.Add("dog", new Vector3(0f, -0.075f, -0.068f));
        hunterSystemCatchedPosDic.Add("weasel", new Vector3(-0.12f, -0.17f, 0f));
        hunterSystemCatchedPosDic.Add("fox", new Vector3(-0.046f, -0.118f, 0f));
        hunterSystemCatchedPosDic.Add("cat", new Vector3(-0.03f, -0.068f, -0.004f));
        hunterSystemCatchedPosDic.Add("spider", new Vector3(0.8f, -24.6f, 0f));
        hunterSystemCatchedPosDic.Add("vulture", new Vector3(0.012f, -0.164f, -0.067f));
        hunterSystemCatchedPosDic.Add("goose", new Vector3(-0.083f, -0.151f, 0.014f));
        hunterSystemCatchedPosDic.Add("swallow", new Vector3(0.025f, 0.106f, -3.325f));
        hunterSystemCatchedPosDic.Add("cock", new Vector3(-0.025f, -0.083f, 0f));
        hunterSystemCatchedPosDic.Add("octopus", new Vector3(0.02f, -0.371f, 0f));
        hunterSystemCatchedPosDic.Add("shark", new Vector3(-0.63f, -0.37f, 0f));
        hunterSystemCatchedPosDic.Add("crane", new Vector3(-0.068f, 0.13f, -0.049f));
        hunterSystemCatchedPosDic.Add("dolphin", new Vector3(-0.229f, -0.214f, 0.008f));
        hunterSystemCatchedPosDic.Add("orca", new Vector3(-0.11f, -0.9f, -0.05f));

        hunterSystemCatchedPosDic.Add("cachalot", new Vector3(-0.91f, -0.64f, -0.04f));
        hunterSystemCatchedPosDic.Add("ray", new Vector3(0f, -0.044f, 0f));
        return hunterSystemCatchedPosDic;
    }

    /// <summary>
    /// When usingDebug is true, appends the text to the static DebugTools.log string, and nothing
    /// here ever trims it. The first logged message also creates the "~DebugTools" object under the
    /// "~ME~" root.
    /// </summary>
    static public void Log(object msg)
    {
        if (usingDebug)
        {
            // msg.ToString() throws NullReferenceException for a null msg, but only on this path;
            // while usingDebug is false a null msg is ignored. The separator is a line feed
            // followed by a carriage return, in that order.
            DebugTools.log += msg.ToString() + "\n\r";
            // DebugTools.obj marks that the helper exists; while it is non-null, later calls skip
            // creation. A destroyed Unity object compares equal to null, so if it is destroyed,
            // the next log call makes a new one.
            if (DebugTools.obj == null)
            {
                DebugTools.obj = new GameObject("~DebugTools");
                DebugTools.obj.AddComponent<DebugTools>();
                // GameObject.Find returns only active objects. If "~ME~" is inactive it is not
                // found, and a second root with the same name is created.
                GameObject parent = GameObject.Find("~ME~");
                if (parent == null)
                {
                    parent = new GameObject("~ME~");
                }
                // This creation path does not add DontDestroy to the parent. Whether the root has
                // one depends on whether another helper creator added it first.
                DebugTools.obj.transform.SetParent(parent.transform);
            }
        }
    }
    /// <summary>
    /// There is no separate error channel: the message goes through Log with the same usingDebug
    /// gate and carries no severity marker in the text.
    /// </summary>
    static public void LogError(object msg)
    {
        Log(msg);
    }
    static public void LogWarning(object msg)
    {
        Log(msg);
    }

    /// <summary>
    /// Creates the "~MeCheckIn" helper on first use, then forwards the callback to
    /// MeCalDemo.self.GoIndoor. The handler passes through unchanged, and what it receives is
    /// decided by MeCalDemo.
    /// </summary>
    static public void GoIndoor(Callback<string, bool> handler)
    {
        Log("GoIndoor>>>>>>>>>>");
        if (MeCalDemo.obj == null)
        {
            MeCalDemo.obj = new GameObject("~MeCheckIn");
            // AddComponent runs the new component's Awake before it returns, so anything Awake
            // assigns is already set when the forwarding call at the end runs.
            MeCalDemo.obj.AddComponent<MeCalDemo>();
            GameObject parent = GameObject.Find("~ME~");
            if (parent == null)
            {
                parent = new GameObject("~ME~");
            }
            // DontDestroy is added only if it is missing, so repeated creators share one on the
            // "~ME~" root. It goes on the parent rather than on the helper, so whatever it does
            // applies to the root that holds every helper.
            if (parent.GetComponent<DontDestroy>() == null)
            {
                parent.AddComponent<DontDestroy>();
            }
            MeCalDemo.obj.transform.SetParent(parent.transform);
        }
        // Runs on every call, whether or not the helper already existed. If the helper was
        // destroyed, MeCalDemo.obj compares equal to null and the block above builds a new one
        // first.
        MeCalDemo.self.GoIndoor(handler);
    }
    /// <summary>
    /// Same lazy creation as GoIndoor, but this path adds no DontDestroy to the parent. On a fresh
    /// root, the DontDestroy comes from whichever of GoIndoor, OnBed, ShowMessage or LoadBundle
    /// runs first.
    /// </summary>
    static public void GetCookie(Callback<string, bool> handler)
    {
        if (MeCalDemo.obj == null)
        {
            MeCalDemo.obj = new GameObject("~MeCheckIn");
            MeCalDemo.obj.AddComponent<MeCalDemo>();
            GameObject parent = GameObject.Find("~ME~");
            if (parent == null)
            {
                parent = new GameObject("~ME~");
            }
            MeCalDemo.obj.transform.SetParent(parent.transform);
        }
        MeCalDemo.self.GetCookie(handler);
    }
    /// <summary>
    /// Shares the "~MeCheckIn" helper with GoIndoor and GetCookie: whichever runs first creates it,
    /// and the others reuse it through MeCalDemo.obj.
    /// </summary>
    static public void OnBed(Callback<string, bool> handler)
    {
        if (MeCalDemo.obj == null)
        {
            MeCalDemo.obj = new GameObject("~MeCheckIn");
            MeCalDemo.obj.AddComponent<MeCalDemo>();
            GameObject parent = GameObject.Find("~ME~");
            if (parent == null)
            {
                parent = new GameObject("~ME~");
            }
            if (parent.GetComponent<DontDestroy>() == null)
            {
                parent.AddComponent<DontDestroy>();
            }
            MeCalDemo.obj.transform.SetParent(parent.transform);
        }
        MeCalDemo.self.OnBed(handler);
    }

    /// <summary>
    /// Creates the "~MeMessageBox" helper under "~ME~" on first use and passes the text straight to
    /// MeMessageBox.self.MessageBox.
    /// </summary>
    static public void ShowMessage(string msg)
    {
        if (MeMessageBox.obj == null)
        {
            MeMessageBox.obj = new GameObject("~MeMessageBox");
            MeMessageBox.obj.AddComponent<MeMessageBox>();
            GameObject parent = GameObject.Find("~ME~");
            if (parent == null)
            {
                parent = new GameObject("~ME~");
            }
            if (parent.GetComponent<DontDestroy>() == null)
            {
                parent.AddComponent<DontDestroy>();
            }
            MeMessageBox.obj.transform.SetParent(parent.transform);
        }
        // Called on every invocation; the text is not checked or changed here, so an empty or null
        // string reaches MessageBox as it is.
        MeMessageBox.self.MessageBox(msg);
    }

    /// <summary>
    /// Creates "~MeLoadBundle" on first use and hands the loading over to it. The file name and
    /// callback pass through unchanged, and the callback receives a string together with the
    /// AssetBundle.
    /// </summary>
    static public void LoadBundle(string fname, Callback<string, AssetBundle> handler)
    {
        if (MeLoadBundle.obj == null)
        {
            MeLoadBundle.obj = new GameObject("~MeLoadBundle");
            MeLoadBundle.obj.AddComponent<MeLoadBundle>();
            GameObject parent = GameObject.Find("~ME~");
            if (parent == null)
            {
                parent = new GameObject("~ME~");
            }
            if (parent.GetComponent<DontDestroy>() == null)
            {
                parent.AddComponent<DontDestroy>();
            }
            MeLoadBundle.obj.transform.SetParent(parent.transform);
        }
        MeLoadBundle.self.LoadBundle(fname, handler);
    }

    /// <summary>
    /// Checks MeLoadBundle.self rather than creating the helper, so calling it before any
    /// LoadBundle does nothing.
    /// </summary>
    static public void UnLoadAllBundle()
    {
        if (MeLoadBundle.self != null)
        {
            MeLoadBundle.self.UnLoadAllBundle();
        }
    }

    /// <summary>
    /// Same guard; the flag is passed unchanged to the helper's overload of the same name.
    /// </summary>
    static public void UnLoadAllBundle(bool v)
    {
        if (MeLoadBundle.self != null)
        {
            MeLoadBundle.self.UnLoadAllBundle(v);
        }
    }

    /// <summary>
    /// Unloads one bundle by object through the helper, and does nothing when the helper has not
    /// been created.
    /// </summary>
    static public void UnLoadBundle(AssetBundle bundle)
    {
        if (MeLoadBundle.self != null)
        {
           MeLoadBundle.self.UnLoadBundle(bundle);
        }
    }

    /// <summary>
    /// Same as the overload above, but identifies the bundle by a string key whose format is
    /// decided by MeLoadBundle.
    /// </summary>
    static public void UnLoadBundle(string key)
    {
        if (MeLoadBundle.self != null)
        {
            MeLoadBundle.self.UnLoadBundle(key);
        }
    }

    /// <summary>
    /// Works on the string's UTF-16 code units, two bytes each, so any XOR output is kept as it is
    /// and the same call with the same pass on the returned string restores the original text.
    /// </summary>
    static public string RC4(string str, string pass)
    {
        // Two bytes per char. BlockCopy copies the raw UTF-16 code units in the machine's byte
        // order; on little-endian hardware, "A" (U+0041) becomes 0x41, 0x00.
        byte[] bin = new byte[str.Length * 2];
        // A null str throws at str.Length above. An empty str yields an empty array, and the
        // result is an empty string.
        System.Buffer.BlockCopy(str.ToCharArray(), 0, bin, 0, bin.Length);
        // If pass is null, the byte overload returns null and bret.Length below throws
        // NullReferenceException.
        byte[] bret = RC4(bin, pass);
        // bret has the same even length as bin, so halving it loses nothing. The XORed code units
        // may form unpaired surrogates or control characters, so do not re-encode this string, for
        // example to UTF-8, before decrypting it.
        char[] cret = new char[bret.Length / 2];
        System.Buffer.BlockCopy(bret, 0, cret, 0, bret.Length);
        return new string(cret);
    }
    /// <summary>
    /// Standard RC4: GetKey builds a 256-entry permutation from the UTF-8 bytes of pass, then each
    /// output byte is the input byte XOR one keystream byte. The permutation is rebuilt on every
    /// call, so each call starts at the same keystream position, and running the method twice with
    /// the same pass returns the original bytes.
    /// </summary>
    static public byte[] RC4(byte[] data, string pass)
    {
        // Null data or a null pass returns null instead of throwing. An empty pass is not caught
        // here; it fails inside GetKey.
        if ((data == null) || (pass == null))
        {
            return null;
        }
        // Writes into a new array and leaves data untouched. The output length always equals
        // data.Length, and empty data gives an empty output.
        byte[] output = new byte[data.Length];
        long i = 0;
        long j = 0;
        // The key bytes come from UTF-8, so each non-ASCII character in pass contributes two to
        // four bytes to the key schedule.
        byte[] mBox = GetKey(System.Text.Encoding.UTF8.GetBytes(pass), 256);
        for (long offset = 0; offset < data.Length; offset++)
        {
            // Keystream step: i advances by one and j by the box entry at i, both modulo 256, and
            // then the two entries swap. Example: on the first byte i becomes 1; if mBox[1] is 7,
            // j becomes 7 and entries 1 and 7 trade places.
            i = (i + 1) % mBox.Length;
            j = (j + mBox[i]) % mBox.Length;
            byte swapByte = mBox[i];
            mBox[i] = mBox[j];
            mBox[j] = swapByte;
            byte a = (byte)data[offset];
             // The keystream byte is the box entry at the sum of the two swapped entries, modulo
             // 256. Continuing the example, if the old mBox[7] was 20, after the swap mBox[1] is
             // 20 and mBox[7] is 7, so the byte is read from mBox[27].
             byte b = (byte)mBox[(mBox[i] + mBox[j]) % mBox.Length];
            // XOR is its own inverse, so encryption and decryption are the same operation with the
            // same pass.
            output[offset] = (byte)(a ^ b);
        }
        data = output;
        return output;
    }

    /// <summary>
    /// RC4 key scheduling. It starts from the identity permutation 0 to kLen-1, then walks i across
    /// the box, steps j by the box entry plus the key byte at i modulo the key length, and swaps
    /// the two entries. Example with key bytes {1}: at i=0, j=(0+0+1)%256=1, so entries 0 and 1
    /// swap and the box begins 1, 0, 2.
    /// </summary>
    static private byte[] GetKey(byte[] pass, int kLen)
    {
        // The box length follows kLen. RC4 calls this with 256, so every byte value 0 to 255 is a
        // valid index and the (byte)i cast below never wraps.
        byte[] mBox = new byte[kLen];
        for (long i = 0; i < kLen; i++)
        {
            mBox[i] = (byte)i;
        }
        long j = 0;
        for (long i = 0; i < kLen; i++)
        {
            // If pass is empty, pass.Length is zero and i % pass.Length throws
            // DivideByZeroException, so an empty password string fails here.
            j = (j + mBox[i] + pass[i % pass.Length]) % kLen;
            byte temp = mBox[i];
            mBox[i] = mBox[j];
            mBox[j] = temp;
        }
        return mBox;
    }

    /// <summary>
    /// Changes in place only the first Encrypt_Len bytes, and only when input is strictly longer
    /// than Encrypt_Len; an input of 1024 bytes or fewer comes back unchanged. Example: a 5000-byte
    /// array has bytes 0 to 1023 XORed with the keystream and bytes 1024 to 4999 left as they were.
    /// Because the keystream restarts on each call, running Encrypt again on the result restores
    /// the original prefix.
    /// </summary>
    static public void Encrypt(ref byte[] input)
    {
        // A null input throws NullReferenceException here. The ref parameter is never reassigned,
        // so the caller keeps the same array, now changed in place.
        if (input.Length > Encrypt_Len)
        {
            byte[] cache = new byte[Encrypt_Len];
            // Copies the prefix out because RC4 processes a whole array; the tail is never read.
            System.Array.Copy(input, 0, cache, 0, Encrypt_Len);

            // The keystream for Encrypt_Key starts afresh here, so every buffer gets the same
            // keystream. Two buffers whose first 1024 bytes are equal come out with equal first
            // 1024 bytes.
            byte[] output = RC4(cache, Encrypt_Key);

            for (int i = 0; i < Encrypt_Len; i++)
            {
                // Writes back into input itself, so the caller sees the change through the same
                // array reference.
                input[i] = output[i];
            }
        }
    }

    static public string MD5(string source)
    {
        //实例化一个md5对像
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] fromData = System.Text.Encoding.UTF8.GetBytes(source);
        // Hashes the UTF-8 bytes of source. A null source makes GetBytes throw
        // ArgumentNullException before any hashing, and an empty string hashes zero bytes.
        byte[] result = md5.ComputeHash(fromData, 0, fromData.Length);
        md5.Clear();
        // Builds the text one byte at a time. Convert.ToString with base 16 emits lowercase
        // digits, and PadLeft(2) turns 0x0A into "0a", so the 16-byte digest becomes 32 lowercase
        // characters, the same as MD5File applied to Encoding.UTF8.GetBytes(source).
        string destination = string.Empty;
        for (int i = 0; i < result.Length; i++)
        {
            //将得到的字符串使用十六进制拼接成字符串
            destination += Convert.ToString(result[i], 16).PadLeft(2, '0');
        }
        destination = destination.PadLeft(32, '0');
        return destination;
    }
    //文件MD5码
    static public string MD5File(string file)
    {
        // FileMode.Open needs an existing file. A missing path, like any other failure here, is
        // rethrown as a plain Exception whose message starts with "md5file() fail, error:", so
        // callers catching FileNotFoundException will not see that type.
        try
        {
            FileStream fs = new FileStream(file, FileMode.Open);
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            // ComputeHash reads the stream from its current position to the end; since the stream
            // was just opened, that is the whole file.
            byte[] retVal = md5.ComputeHash(fs);
            fs.Close();

            // "x2" gives two lowercase digits per byte, so the 16-byte digest becomes 32
            // characters, for example 0x0A becomes "0a".
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception("md5file() fail, error:" + ex.Message);
        }
    }
    //byte[]的MD5值
    static public string MD5File(byte[] bytedata)
    {
        try
        {
            // Same lowercase 32-character format as the file overload. A null array makes
            // ComputeHash throw ArgumentNullException, which is rewrapped with the "GetMD5Hash()
            // fail" prefix, so the original exception type is lost.
            System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(bytedata);

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception("GetMD5Hash() fail,error:" + ex.Message);
        }
    }
    public static string SHA512Encode(string source)
    {
        // Hashes the UTF-8 bytes of source with SHA-512 and appends each of the 64 digest bytes as
        // uppercase hex with no padding, so 0x0F becomes "F" and 0xAB becomes "AB". The result is
        // therefore 64 to 128 characters long, cannot be split back into bytes, and differs from a
        // zero-padded hex rendering of the same digest.
        string strResult = String.Empty;
        System.Security.Cryptography.SHA512 SHA512 = new System.Security.Cryptography.SHA512Managed();
        byte[] Result = SHA512.ComputeHash(System.Text.Encoding.UTF8.GetBytes(source));
        for (int i = 0; i < Result.Length; i++)
        {
            strResult += Result[i].ToString("X");
        }
        SHA512.Clear();
        return strResult;
    }

    static public string UUIDRoot
    {
        get
        {
            // Application.persistentDataPath, a per-app writable folder that survives restarts.
            // CounterPath and UUIDPath build on it.
            return Application.persistentDataPath;
        }
    }

    static public string UUIDPath
    {
        get
        {
            // A fixed file name in the logo folder. SaveUUID overwrites it, and CounterPath sits
            // in the same folder.
            return UUIDRoot + "/logo/logo_yy.jpg";
        }
    }

    static public void SaveUUID(byte[] data)
    {
        // The folder must exist first, because File.WriteAllBytes does not create directories and
        // throws DirectoryNotFoundException without one.
        string root = Application.persistentDataPath + "/logo"; // 目录
        String savePath = UUIDPath;
        // Directory.CreateDirectory does not fail when the folder already exists, so this check
        // only decides whether the creation line is logged.
        if (!Directory.Exists(root))
        {
            Directory.CreateDirectory(root);
            Log("create: " + savePath); ;
        }
        Log("SAVEPATH: " + savePath);
        // WriteAllBytes replaces any existing file in one call. A null data throws
        // ArgumentNullException.
        File.WriteAllBytes(savePath, data);
    }

    static public Vector3 GetObjectSize(GameObject obj)
    {
        // Estimates the extents of obj from its first mesh. A SkinnedMeshRenderer anywhere in obj
        // or its children wins over a MeshFilter. With neither, or with a null mesh, the result
        // stays Vector3.zero.
        Vector3 result = Vector3.zero;
        // GetComponentInChildren checks obj itself first and skips inactive children by default,
        // so a mesh on a hidden child is not measured.
        if (obj.GetComponentInChildren<SkinnedMeshRenderer>() == null)
        {
            if (obj.GetComponentInChildren<MeshFilter>() == null)
            {
                return result;
            }
            // Stores the mesh in the static mesh field shared by every call, not in a local
            // variable.
            mesh = obj.GetComponentInChildren<MeshFilter>().sharedMesh;
        }
        else
        {
            mesh = obj.GetComponentInChildren<SkinnedMeshRenderer>().sharedMesh;
        }
        if (mesh == null)
        {
            return result;
        }
        // bounds.size is the axis-aligned box in the mesh's own space. For a skinned mesh, that is
        // the sharedMesh's bind pose, so animation does not change the result.
        Vector3 meshSize = mesh.bounds.size;
        // Each axis is multiplied by obj's own lossyScale, not by the scale of the child that
        // holds the mesh, and rotation is ignored. Example: bounds size (2, 1, 0.5) at lossyScale
        // (0.5, 0.5, 0.5) gives (1, 0.5, 0.25).
        Vector3 scale = obj.transform.lossyScale;
        result = new Vector3(meshSize.x * scale.x, meshSize.y * scale.y, meshSize.z * scale.z);
        return result;
    }
    /// <summary>
    /// 判断是否点到UI,判断UI层整体
    /// </summary>
    /// <returns></returns>
    static public bool IsPointerOverUIObject()
    {
        // Needs an active EventSystem. With none in the scene, EventSystem.current is null and
        // RaycastAll below throws NullReferenceException.
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        // Reads the mouse position and drops its z component. The test always uses the current
        // pointer rather than a caller-chosen point.
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        // RaycastAll asks every active raycaster, including any PhysicsRaycaster on a camera, so a
        // hit on a 3D collider also counts, not only UI graphics.
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        // Any hit at all gives true; neither the order of the hits nor their targets are examined.
        return results.Count > 0;
    }

    /// <param name="canvas">需要指定具体的画布</param>
    /// <param name="screenPosition">目标点屏幕坐标</param>
    /// <returns></returns>
    static public bool IsPointerOverUIObject(UnityEngine.Canvas canvas, Vector2 screenPosition)
    {
        UnityEngine.EventSystems.PointerEventData eventDataCurrentPosition
            = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        // Tests one canvas only, at a screen position the caller chooses rather than the mouse
        // position.
        eventDataCurrentPosition.position = screenPosition;
        // GetComponent returns null when the canvas has no GraphicRaycaster, and the Raycast call
        // below then throws NullReferenceException.
        UnityEngine.UI.GraphicRaycaster uiRaycaster = canvas.gameObject.GetComponent<UnityEngine.UI.GraphicRaycaster>();
        List<UnityEngine.EventSystems.RaycastResult> results = new List<UnityEngine.EventSystems.RaycastResult>();
        uiRaycaster.Raycast(eventDataCurrentPosition, results);
        // Counts only graphics on this canvas that the GraphicRaycaster reports. UI on other
        // canvases at the same point does not make the result true.
        return results.Count > 0;
    }

    #region Code about animal of can get

    static public int[] TrialList()
    {
        // Returns a new array on each call, so a caller may sort or change its copy without
        // affecting other callers. What the values mean is decided by the code that uses them.
        int[] id = new int[] { 9, 51, 29, 67, 93 };
        return id;
    }

    static public int[] GetSpecialAnimal_animationTime()
    {
        // 25 25 25，28 28 28; 24 24 24; 列表中需要修改动画长度为3
        int[] id = new int[] { 0, 3, 8, 10, 12, 18, 19, 20, 23, 24, 25, 28, 30, 32, 38, 42, 43, 44, 45, 46, 57, 75, 76, 77, 78, 84, 85 };
        // A new array on each call, sorted ascending, so Array.BinarySearch works on it as well as
        // Array.IndexOf.
        return id;
    }

    static public int[] GetSpecialAnimal_animationTime2()
    {
        // 30 30 30，28 28 28; 24 24 24;  列表中需要修改动画长度为5；
        int[] id = new int[] { 83, 26, 79, 80 };
        // Not in ascending order, so use Array.IndexOf or Contains rather than a binary search.
        // None of its values appear in the previous list.
        return id;
    }
    #endregion

    static public string GetDeviceMAC()
    {
        // Returns whatever DeviceMAC holds, "Default" until a caller sets it. This method does not
        // query any hardware.
        return DeviceMAC;
    }

    static public bool CheckIsActivated()
    {
        // Reads the flag only; it is false by default and never set in this class.
        return IsProductActivated;
    }


    #region Logo 相关
    //读取logo
    static public byte[] GetCNM()
    {
        // Resources.Load looks the name up in any Resources folder and returns null when the asset
        // is missing, in which case EncodeToJPG below throws NullReferenceException.
        Texture targetTexture = Resources.Load<Texture>("logo_cnm");
        // The explicit cast throws InvalidCastException if the asset is a Texture of some other
        // type, such as a RenderTexture.
        Texture2D t2d = (Texture2D)targetTexture;
        // EncodeToJPG needs a readable texture (Read/Write enabled in its import settings) in a
        // format it can read. It encodes at the default quality and allocates new bytes on every
        // call.
        byte[] bytes = t2d.EncodeToJPG();
        return bytes;
    }

    //读取logo
    static public byte[] GetJX()
    {
        // Same steps as GetCNM for a different resource name. The JPG bytes are encoded fresh on
        // each call and not cached.
        Texture targetTexture = Resources.Load<Texture>("logo_evvanex");
        Texture2D t2d = (Texture2D)targetTexture;
        byte[] bytes = t2d.EncodeToJPG();
        return bytes;
    }

    //读取Unity logo
    static public byte[] GetUNITY()
    {
        // Same loading and encoding path as the other two logo getters, with the same null and
        // readability requirements.
        Texture targetTexture = Resources.Load<Texture>("logo_unity");
        Texture2D t2d = (Texture2D)targetTexture;
        byte[] bytes = t2d.EncodeToJPG();
        return bytes;
    }
    #endregion

    public static int bytesToInt(byte[] src, int offset)
    {
        int lint = 0;
        // Reads four bytes starting at offset as a little-endian int, the inverse of intToBytes.
        // Each byte is promoted to int before shifting, and the masks keep one byte lane each.
        // Example: {0x01, 0x02, 0x00, 0x00} gives 0x0201, which is 513. A top byte of 0x80 or more
        // gives a negative result; for example, {0, 0, 0, 0x80} gives int.MinValue. offset + 3
        // must be inside src, or an IndexOutOfRangeException is thrown.
        lint = (src[offset + 0] & 0xff)
                | ((src[offset + 1] << 8) & 0xff00)
                | ((src[offset + 2] << 16) & 0xff0000)
                | ((src[offset + 3] & 0xff) << 24);
        return lint;
    }

    static public void SaveCount(int count)
    {
        // Same logo folder as SaveUUID, created here as well so that either save can run first.
        string root = Application.persistentDataPath + "/logo";
        string file = CounterPath;

        // Logs the DeviceMAC value through Log, so it appears in DebugTools.log only while
        // usingDebug is on.
        Log("mac1<<<<<<<<" + DeviceMAC);
        if (!Directory.Exists(root))
        {
            Directory.CreateDirectory(root);
        }

        byte[] savedata = intToBytes(count);
        // Encrypts the four little-endian bytes with a key made of DeviceMAC plus a fixed suffix.
        // The key depends on DeviceMAC at save time, so reading back with a different DeviceMAC
        // gives different bytes. To recover the value, apply RC4 with the same key to the file
        // bytes, then call bytesToInt at offset 0. The file always stays four bytes long, because
        // RC4 output matches input length.
        savedata = API.RC4(savedata, DeviceMAC + "COUNTER_SALT_PLACEHOLDER");
        // WriteAllBytes replaces the previous counter file in a single call.
        File.WriteAllBytes(file, savedata);
    }

    static public byte[] intToBytes(int value)
    {
        // Splits value into little-endian bytes, lowest first. Example: 513 (0x00000201) gives
        // {0x01, 0x02, 0x00, 0x00}. -1 gives four 0xFF bytes, because >> on an int keeps the sign
        // and each mask keeps only one byte.
        byte[] bytes = new byte[4];
        bytes[3] = (byte)((value >> 24) & 0xFF);
        bytes[2] = (byte)((value >> 16) & 0xFF);
        bytes[1] = (byte)((value >> 8) & 0xFF);
        bytes[0] = (byte)((value >> 0) & 0xFF);
        return bytes;
    }
}
