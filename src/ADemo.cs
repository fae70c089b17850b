/*
 * Runs a QR-code device activation before the app continues. Start reads the stored activation
 * flag and device MAC; if the device is already activated it loads the "loading" scene. Otherwise,
 * when online, it fetches a per-user key with GetDog and opens the EasyCodeScanner. Each scanned
 * string goes to the server through GetMyDoor. On success the device is marked activated and
 * DontAskY saves a derived identifier, then broadcasts "OnSuccess"; on failure the scanner reopens
 * with a localized message. getUserKey must be set before a scan is sent, because its ID_Key
 * supplies the inner RC4 layer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Text;

public class ADemo : MonoBehaviour
{

    /// <summary>
    /// The setter copies id and id_key into ID and ID_Key whenever a non-null value is assigned.
    /// Assigning null keeps the previous ID and ID_Key. GetMyDoor reads ID_Key as its inner RC4
    /// key, so a scan sent before this is set uses whatever ID_Key already holds.
    /// </summary>
    public GetUserKey_Data getUserKey { get { return _getUserKey; } set { _getUserKey = value; if (value != null) { ID = value.id; ID_Key = value.id_key; } } }

    private string deviceName;
    private bool isPlay = false;
    private string deviceMAC;

    private string uuid_rc4;

    private string qrcode_rc4;

    private string cameraName = string.Empty;

    private string ID;
    private string ID_Key;

    private Rect qrCodeRect = new Rect();

    private GetUserKey_Data _getUserKey;

    private Material ScreenShotMat;
    private string logocnm = "logo_cnm.jpg";
    /// <summary>
    /// Outer RC4 key. GetDog and GetMyDoor pass it to API.RC4 on the outgoing request bytes and
    /// again on the bytes the server returns.
    /// </summary>
    private string origin_rc4_key = "YOUR_RC4_KEY";
    private float orthographicSize;
    private float scannerHeight;
    /// <summary>
    /// When true, Start returns right after the scanner handlers are registered. It then skips the
    /// network check, the activation check and the user-key request.
    /// </summary>
    private bool debugMode = false;
    private bool isActivated = false;

    private Vuforia.VuforiaBehaviour qCARBehaviour;

    private static string NOT_CONNECTED_MSG = "网络连接不正常,请检查网络";
    private static string NOT_CONNECTED_MSG_EN = "Please check your Internet";
    private static string NOT_CONNECTED_MSG_TH = "ถ้าไม่สามารถเชื่อมต่อได้ กรุณาตรวจสอบอินเตอร์เนตอีกครั้งหนึ่ง";
    private static string NOT_CONNECTED_MSG_DE = "Bitte überprüfen Sie Ihre Internetverbindung.";

    private static string COMFIRM_CONNECTED_MSG = "请确保网络正常连接";
    private static string COMFIRM_CONNECTED_MSG_EN = "Please make sure the Internet is connected";
    private static string COMFIRM_CONNECTED_MSG_TH = "ตรวจสอบให้แน่ใจว่าได้เชื่อมต่ออินเตอร์เนตถูกต้อง";
    private static string COMFIRM_CONNECTED_MSG_DE = "Stellen Sie sicher das Ihr Gerät mit dem Internet verbunden ist.";

    private static string SCAN_QR_CODE_MSG = "请扫描激活二维码...";
    private static string SCAN_QR_CODE_MSG_EN = "Please scan to activate the code";
    private static string SCAN_QR_CODE_MSG_TH = "กรุณาสแกนบาร์โค้ดใหม่อีกครั้งหนึ่ง";
    private static string SCAN_QR_CODE_MSG_DE = "Bitte Scannen um den Code zu aktivieren.";

    private static string RESCAN_QR_CODE_MSG = "服务器连接失败,请重新扫描...";
    private static string RESCAN_QR_CODE_MSG_EN = "Fail to connecting the server, please scan again...";
    private static string RESCAN_QR_CODE_MSG_TH = "เชื่อมต่อเชฟเวอร์ไม่ได้ กรุณาสแกนใหม่อีกครั้ง";
    private static string RESCAN_QR_CODE_MSG_DE = "Verbindung zum Server fehlgeschlagen. Bitte erneut scannen.";

    /// <summary>
    /// Static, so every instance shares it. Start resets it, and both onScannerMessage and
    /// onDecoderMessage overwrite it with the latest decoded text.
    /// </summary>
    private static string decodeStr = string.Empty;

    /// <summary>
    /// GetMyDoor sets this to true only after the server has answered. onScannerMessage uses it to
    /// tell a server rejection, which shows the server's message, from a network failure, which
    /// shows the rescan prompt.
    /// </summary>
    private bool isConnectedToServer;

    /// <summary>
    /// Holds the server reply parsed for the most recent scan. onScannerMessage clears it before
    /// each new scan so an old reply is never shown again.
    /// </summary>
    private QRCode_Data result_data;


    void Start()
    {
        // If no "ARCamera" object exists, qCARBehaviour stays null and onScannerEvent then does
        // nothing.
        GameObject goARCamera = GameObject.Find("ARCamera");
        if (goARCamera != null)
        {
            qCARBehaviour = goARCamera.GetComponent<Vuforia.VuforiaBehaviour>();
        }

        // 获取pc mac地址
        deviceMAC = API.DeviceMAC;
        isActivated = API.IsProductActivated;
        decodeStr = string.Empty;
        // Initialization and handler registration come before any early return, so they run on
        // every path, including debug mode. OnDestroy removes the same three handlers.
        EasyCodeScanner.Initialize();
        EasyCodeScanner.OnScannerMessage += onScannerMessage;
        EasyCodeScanner.OnScannerEvent += onScannerEvent;
        EasyCodeScanner.OnDecoderMessage += onDecoderMessage;

        if (debugMode)
        {
            return;
        }

        // 检测网络链接
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            // 是否已激活
            if (isActivated)
            {
                SwitchScene();
                return;
            }

            // This offline prompt only tells "_cn" apart from every other language, which gets the
            // English text.
            if (Language.language == "_cn")
            {
                API.ShowMessage(COMFIRM_CONNECTED_MSG);
            }
            else
            {
                API.ShowMessage(COMFIRM_CONNECTED_MSG_EN);
            }

            return;
        }

        // 是否已激活
        if (isActivated)
        {
            SwitchScene();
        }
        else
        {
            // 获取用户key
            getUserKey = GetDog(deviceMAC);
            if (getUserKey != null && getUserKey.resultCode == 1)
            {
                // 开启二维码扫描
                StartQRScanner();
            }
            else
            {
                if (Language.language == "_cn")
                {
                    API.ShowMessage(COMFIRM_CONNECTED_MSG);
                }
                else if (Language.language == "_th")
                {
                    API.ShowMessage(COMFIRM_CONNECTED_MSG_TH);
                }
                else if (Language.language == "_de")
                {
                    API.ShowMessage(COMFIRM_CONNECTED_MSG_DE);
                }
                else
                {
                    API.ShowMessage(COMFIRM_CONNECTED_MSG_EN);
                }
                return;
            }

        }
    }

    public void SwitchScene()
    {
        // After the scene load is requested, Destroy removes this object, and OnDestroy then
        // unhooks the scanner events.
        Application.LoadLevel("loading");
        Destroy(gameObject);
    }



    /// <summary>
    /// Sends {"UUID":"&lt;mac&gt;"} as JSON, RC4-encoded with origin_rc4_key, as a POST to
    /// API.JXHOME + "/getuserkey". It applies RC4 with the same key to the response, decodes it as
    /// UTF-8 and parses it into GetUserKey_Data. If the device is offline or any step throws, it
    /// shows the localized not-connected message and returns null.
    /// </summary>
    private GetUserKey_Data GetDog(string deviceMAC)
    {
        GetUserKey_Data worldKey = null;
        // 检查网络连接
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (Language.language == "_cn")
            {
                API.ShowMessage(NOT_CONNECTED_MSG);
            }
            else if (Language.language == "_th")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_TH);
            }
            else if (Language.language == "_de")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_DE);
            }
            else
            {
                API.ShowMessage(NOT_CONNECTED_MSG_EN);
            }
            return null;
        }
        try
        {
            string getUUID_key = "{\"UUID\":\"" + deviceMAC + "\"}";

            byte[] sendMAC = Encoding.Default.GetBytes(getUUID_key);
            sendMAC = API.RC4(sendMAC, origin_rc4_key);
            System.Net.WebClient wc1 = new System.Net.WebClient();
            sendMAC = wc1.UploadData(API.JXHOME + "/getuserkey", "POST", sendMAC);
            sendMAC = API.RC4(sendMAC, origin_rc4_key);
            // Each "//" in the JSON text becomes "/" before parsing; for example "a//b" becomes
            // "a/b".
            string ss = System.Text.Encoding.UTF8.GetString(sendMAC).Replace("//", "/");
            worldKey = LitJson.JsonMapper.ToObject<GetUserKey_Data>(ss);
        }
        catch
        {
            if (Language.language == "_cn")
            {
                API.ShowMessage(NOT_CONNECTED_MSG);
            }
            else if (Language.language == "_th")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_TH);
            }
            else if (Language.language == "_de")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_DE);
            }
            else
            {
                API.ShowMessage(NOT_CONNECTED_MSG_EN);
            }

            return null;
        }
        return worldKey;
    }

    /// <summary>
    /// Returns true only when the server's resultCode is 1. If the device is offline or any step
    /// throws, it destroys this object and shows the not-connected message. Unity's Destroy is
    /// deferred to the end of the frame, so the message and the return still run.
    /// </summary>
    private bool GetMyDoor(string decodeStr)
    {
        bool isSucc = false;
        // This is reset first so that a call that fails before the reply arrives reports "not
        // connected".
        isConnectedToServer = false;
        // 检查网络
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Destroy(this.gameObject);
            if (Language.language == "_cn")
            {
                API.ShowMessage(NOT_CONNECTED_MSG);
            }
            else if (Language.language == "_th")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_TH);
            }
            else if (Language.language == "_de")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_DE);
            }
            else
            {
                API.ShowMessage(NOT_CONNECTED_MSG_EN);
            }

            return isSucc;
        }



        try
        {
            string UUIDkey = deviceMAC;
            byte[] bUUIDkey = Encoding.Default.GetBytes(UUIDkey);


            // Inner layer: the QR text is wrapped as {"qrcode":"..."} and RC4-encoded with ID_Key
            // from getUserKey.
            byte[] sendQRCode = Encoding.Default.GetBytes("{\"qrcode\":\"" + decodeStr + "\"}");
            sendQRCode = API.RC4(sendQRCode, ID_Key);
            byte[] b;
            // The body is the raw MAC bytes followed by the inner payload. For example, a 17-byte
            // MAC string and a 40-byte payload give a 57-byte buffer. No length marker separates
            // the two parts.
            b = new byte[bUUIDkey.Length + sendQRCode.Length];

            // Both parts are written to the memory stream and read back from position 0, which
            // joins them into b.
            System.IO.Stream stream = new System.IO.MemoryStream();
            stream.Write(bUUIDkey, 0, bUUIDkey.Length);
            stream.Write(sendQRCode, 0, sendQRCode.Length);
            stream.Position = 0;
            stream.Read(b, 0, b.Length);

            // The whole joined buffer then gets the outer RC4 layer with origin_rc4_key.
            b = API.RC4(b, origin_rc4_key);

            System.Net.WebClient wc = new System.Net.WebClient();
            byte[] senddata = wc.UploadData(API.JXHOME + "/Upqrcode", "POST", b);

            // The reply is unwrapped in reverse order: first the outer origin_rc4_key layer, then
            // the inner ID_Key layer.
            byte[] result_byte1 = API.RC4(senddata, origin_rc4_key);
            byte[] result_byte2 = API.RC4(result_byte1, ID_Key);
            string ss = System.Text.Encoding.UTF8.GetString(result_byte2).Replace("//", "/");
            // This is set before parsing. If parsing throws, the catch block sets it back to
            // false, and the result is treated as a network failure.
            isConnectedToServer = true;
            result_data = LitJson.JsonMapper.ToObject<QRCode_Data>(ss);

            if (result_data.resultCode == 1)
            {

                // 扫码成功，已激活
                isSucc = true;
            }
            else
            {
                // 扫码不成功,未激活
                isSucc = false;
            }
        }
        catch
        {
            Destroy(this.gameObject);
            if (Language.language == "_cn")
            {
                API.ShowMessage(NOT_CONNECTED_MSG);
            }
            else if (Language.language == "_th")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_TH);
            }
            else if (Language.language == "_de")
            {
                API.ShowMessage(NOT_CONNECTED_MSG_DE);
            }
            else
            {
                API.ShowMessage(NOT_CONNECTED_MSG_EN);
            }

            isConnectedToServer = false;
            isSucc = false;
        }

        return isSucc;

    }

    /// <summary>
    /// Opens the scanner with a prompt in the current language. Any language code not listed falls
    /// back to English.
    /// </summary>
    private void StartQRScanner()
    {
        if (Language.language == "_cn")
        {
            EasyCodeScanner.launchScanner(true, SCAN_QR_CODE_MSG);
        }
        else if (Language.language == "_en")
        {
            EasyCodeScanner.launchScanner(true, SCAN_QR_CODE_MSG_EN);
        }
        else if (Language.language == "_th")
        {
            EasyCodeScanner.launchScanner(true, SCAN_QR_CODE_MSG_TH);
        }
        else if (Language.language == "_de")
        {
            EasyCodeScanner.launchScanner(true, SCAN_QR_CODE_MSG_DE);
        }
        else
        {
            EasyCodeScanner.launchScanner(true, SCAN_QR_CODE_MSG_EN);
        }
    }

    // EasyCodeScanner
    private void onScannerMessage(string data)
    {
        // Data that decodes to an empty string is ignored, and neither the server nor the scanner
        // is called again.
        result_data = null;
        decodeStr = data;
        if (decodeStr != string.Empty)
        {
            if (GetMyDoor(decodeStr))
            {
                // On success, the activation flag is saved through API. Both isLearned values are
                // set to -1 in PlayerPrefs and to false in API. Then DontAskY starts the
                // identifier save, and the scanner is closed.
                API.IsProductActivated = true;
                PlayerPrefs.SetInt("isLearned_Viewer", -1);
                PlayerPrefs.SetInt("isLearned_Main", -1);

                API.isLearned_Viewer = false;
                API.isLearned_Main = false;
                DontAskY();
                EasyCodeScanner.closeScanener();
            }
            else
            {
                API.IsProductActivated = false;

                // The server answered but did not return resultCode 1. Known Chinese server
                // messages are replaced for "_de" and "_en" by matching substrings, while other
                // languages show the text as received. The replacements contain no Chinese text,
                // so once the first match in this order is replaced, no later check can match.
                if (isConnectedToServer)
                {

                    if (result_data != null)
                    {
                        ///de/
                        if (Language.language == "_de")
                        {
                            if (result_data.resultMsg.Contains("二维码不存在"))
                            {
                                result_data.resultMsg = "Dieser QR-Code existiert nicht";
                            }
                            if (result_data.resultMsg.Contains("已经激活过"))
                            {
                                result_data.resultMsg = "Gerät wurde aktiviert";
                            }
                            if (result_data.resultMsg.Contains("激活服务器维护中，请稍后激活"))
                            {
                                result_data.resultMsg = "Es werden Wartungsarbeiten durchgeführt, bitte versuchen Sie es später noch einmal.";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过6台"))
                            {
                                result_data.resultMsg = "QR-Code wurde bei mehr als 6 Geräten aktiviert.";
                            }
                            if (result_data.resultMsg.Contains("激活成功"))
                            {
                                result_data.resultMsg = "Aktivierung war erfolgreich!";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过3台"))
                            {
                                result_data.resultMsg = "QR-Code wurde bei 3 Geräten aktiviert.";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过2台"))
                            {
                                result_data.resultMsg = "QR-Code wurde bei 2 Geräten aktiviert.";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过限制台数量"))
                            {
                                result_data.resultMsg = "Die Aktivierung ist auf 6 Geräte begrenzt, dies wurde schon erreicht.";
                            }
                            if (result_data.resultMsg.Contains("未知mode请和管理员联系"))
                            {
                                result_data.resultMsg = "Unbekannter Modus, bitte wenden Sie sich an den Kundensupport.";
                            }
                            if (result_data.resultMsg.Contains("二维码状态出错"))
                            {
                                result_data.resultMsg = "QR-Code Fehler";
                            }
                        }

                        ////EN///
                        else if (Language.language == "_en")
                        {
                            if (result_data.resultMsg.Contains("二维码不存在"))
                            {
                                result_data.resultMsg = "This QR code doesn´t exist.";
                            }
                            if (result_data.resultMsg.Contains("已经激活过"))
                            {
                                result_data.resultMsg = "Device has been activated.";
                            }
                            if (result_data.resultMsg.Contains("激活服务器维护中，请稍后激活"))
                            {
                                result_data.resultMsg = "Due a maintaince work our service is currently not available. Please try again later.";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过6台"))
                            {
                                result_data.resultMsg = "QR code has been activated for more than 6 devices.";
                            }
                            if (result_data.resultMsg.Contains("激活成功"))
                            {
                                result_data.resultMsg = "Activation was successful!";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过3台"))
                            {
                                result_data.resultMsg = "QR code has been activated for 3 devices.";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过2台"))
                            {
                                result_data.resultMsg = "QR code has been activated for 2 devices.";
                            }
                            if (result_data.resultMsg.Contains("二维码激活超过限制台数量"))
                            {
                                result_data.resultMsg = "The activation is limited to 6 devices, this has already been reached.";
                            }
                            if (result_data.resultMsg.Contains("未知mode请和管理员联系"))
                            {
                                result_data.resultMsg = "unkown mode, please contact the customer service.";
                            }
                            if (result_data.resultMsg.Contains("二维码状态出错"))
                            {
                                result_data.resultMsg = "QR code error";
                            }
                        }

                        // The scanner is relaunched with the server's message as its prompt, so
                        // the user can scan again right away.
                        EasyCodeScanner.launchScanner(true, result_data.resultMsg);
                    }
                }
                else
                {
                    // No server reply was received, so the scanner reopens with the localized
                    // prompt to retry.
                    if (Language.language == "_cn")
                    {
                        EasyCodeScanner.launchScanner(true, RESCAN_QR_CODE_MSG);
                    }

                    else if (Language.language == "_th")
                    {
                        EasyCodeScanner.launchScanner(true, RESCAN_QR_CODE_MSG_TH);
                    }
                    else if (Language.language == "_de")
                    {
                        EasyCodeScanner.launchScanner(true, RESCAN_QR_CODE_MSG_DE);
                    }
                    else
                    {
                        EasyCodeScanner.launchScanner(true, RESCAN_QR_CODE_MSG_EN);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Only "EVENT_CLOSED" is handled. When the scanner closes, the Vuforia behaviour on ARCamera
    /// is turned back on if it was disabled.
    /// </summary>
    private void onScannerEvent(string eventStr)
    {
        if (eventStr == "EVENT_CLOSED")
        {
            if (qCARBehaviour != null)
            {
                if (!qCARBehaviour.enabled)
                {
                    qCARBehaviour.enabled = true;

                }
            }
        }
    }

    /// <summary>
    /// This only records the decoded text; it sends nothing to the server. The server request is
    /// made only from onScannerMessage.
    /// </summary>
    private void onDecoderMessage(string data)
    {
        decodeStr = data;
    }

    /// <summary>
    /// Loads the bundled logo bytes asynchronously. OnCreateActivateCode runs only if that load
    /// succeeds.
    /// </summary>
    public void DontAskY()
    {
        LoadLogo(logocnm, OnCreateActivateCode);
    }
    /// <summary>
    /// The MD5 of the logo bytes is used as the RC4 key for the SHA-512 of the MD5 of
    /// SystemUtil.GetMac(), which is not the deviceMAC field. The result is stored through
    /// API.SaveUUID, and then "OnSuccess" is broadcast.
    /// </summary>
    private void OnCreateActivateCode(byte[] data)
    {
        string md5_file = API.MD5File(data);

        string sha512Str = API.SHA512Encode(API.MD5(SystemUtil.GetMac()));
        byte[] sendMAC = System.Text.Encoding.Default.GetBytes(sha512Str);
        sendMAC = API.RC4(sendMAC, md5_file);

        API.SaveUUID(sendMAC);
        Messenger.Broadcast("OnSuccess");
    }
    private void LoadLogo(string fname, Callback<byte[]> handler)
    {
        StartCoroutine(loadStreamingAssets(fname, handler));
    }
    private IEnumerator loadStreamingAssets(string fname, Callback<byte[]> handler)
    {
        string log = string.Empty;
        byte[] bytes = null;
        string sourcepath = "jar:file://" + Application.dataPath + "!/assets/logo/" + fname;
        log += "asset path is: " + sourcepath;
        WWW www = new WWW(sourcepath);
        // The coroutine waits here until the WWW download finishes or fails.
        yield return www;
        // If the load fails, a warning is logged and the handler is never called, so no identifier
        // is saved and "OnSuccess" is not broadcast.
        if (www.error != null)
        {
            API.Log("Warning errow: loadStreamingAssets");
            yield break;
        }
        bytes = www.bytes;
        if (bytes != null && handler != null)
        {
            handler(www.bytes);
        }
    }

    /// <summary>
    /// The EasyCodeScanner events are accessed through the type name. Removing the handlers here
    /// stops callbacks from reaching this destroyed object.
    /// </summary>
    void OnDestroy()
    {
        EasyCodeScanner.OnScannerMessage -= onScannerMessage;
        EasyCodeScanner.OnScannerEvent -= onScannerEvent;
        EasyCodeScanner.OnDecoderMessage -= onDecoderMessage;
    }

}
