using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Security.Cryptography;


using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Persistent singleton, kept across scenes. Each public entry point starts a coroutine that
/// reports the hashed MAC and the activation flag through the handler. Any failed file load ends
/// the coroutine early, and the handler is then never called.
/// </summary>
public class MeCalDemo : MonoBehaviour
{

    public static GameObject obj;
    public static MeCalDemo self;
    public String deviceMAC = null;
    private bool isActivated = false;
    private bool isReady = true;
    private static String DEVICE_CODE_ERROR_MSG_EN = "fail to acquire the hardware number, please connect with the administrator.";
    private static String DEVICE_CODE_ERROR_MSG_DE = "Geräteverbindung konnte nicht hergestellt werden. Bitte wenden Sie sich an unser Support-Team.";
    private static String LOGO1 = "logo_unity.jpg";
    private static String LOGO2 = "logo_evvanex.jpg";
    private static String LOGO3 = "/logo/logo_cnm.jpg";
    private static String LOGO4 = "/logo/logo_yy.jpg";
    /*图片资源文件路径+文件名*/
    String GetLogoPath(String logoName)
    {
        String logoPath = "jar:file://" + Application.dataPath + "!/assets/logo/" + logoName;
        return logoPath;
    }
    void Awake()
    {
        obj = this.gameObject;
        self = this;
        DontDestroyOnLoad(this.gameObject);
    }

    public void GoIndoor(Callback<string, bool> handler)
    {
        StartCoroutine(DelayGoIndoor(handler));
    }

    public void GetCookie(Callback<string, bool> handler)
    {

        StartCoroutine(DelayGetCookie(handler));
    }
    public void OnBed(Callback<string, bool> handler)
    {

        StartCoroutine(DelayOnBed(handler));
    }

    private IEnumerator DelayGoIndoor(Callback<string, bool> handler)
    {

        yield return 0;

        Application.RequestUserAuthorization(UserAuthorization.WebCam);

        try
        {
            // When GetMac throws, deviceMAC keeps its earlier value (null on a first run). Only
            // "_en" gets the English message; every other language gets the German one.
            API.Log("Device: " + (deviceMAC = API.MD5(SystemUtil.GetMac())));
        }
        catch
        {
            if (Language.language == "_en")
                API.ShowMessage(DEVICE_CODE_ERROR_MSG_EN);
            else
                API.ShowMessage(DEVICE_CODE_ERROR_MSG_DE);
        }

        /*结合2个文件的数据源，并自定义一个规则，然后进行"MD5"*/

        String filename1 = GetLogoPath(LOGO1);
        String filename2 = GetLogoPath(LOGO2);

        WWW www = new WWW(filename1);
        yield return www;
        if (www.error != null)
            yield break;
        Byte[] bytes1 = www.bytes;
        www = new WWW(filename2);
        yield return www;
        if (www.error != null)
            yield break;
        Byte[] bytes2 = www.bytes;

        Byte[] combdata = new Byte[120];

        // Takes 60 bytes starting a third of the way into the first logo and 60 bytes starting
        // halfway into the second. For a 300-byte file the first range is bytes 100..159. The
        // first file needs at least 90 bytes and the second at least 120, or the indexing goes out
        // of range.
        int offset = bytes1.Length / 3;
        for (int i = 0; i < 60; i++)
            combdata[i] = bytes1[offset + i];

        offset = bytes2.Length / 2;
        for (int i = 0; i < 60; i++)
            combdata[60 + i] = bytes2[offset + i];

        combdata = API.RC4(combdata, "RC4_KEY_PLACEHOLDER");

        MD5 md5Hash = MD5.Create();
        Byte[] t = md5Hash.ComputeHash(combdata);
        StringBuilder sb = new StringBuilder(32);
        for (int i = 0; i < t.Length; i++)
        {
            // ToString("x") plus PadLeft gives two hex characters per byte, so the 16-byte MD5
            // becomes a 32-character string, matching the builder capacity.
            sb.Append(t[i].ToString("x").PadLeft(2, '0'));
        }

        /*结合2个文件的数据源，并自定义一个规则，然后进行"MD5"*/

        API.Encrypt_Key = sb.ToString();


        /* check actived */

        String uid = API.SHA512Encode(deviceMAC);

        filename1 = "jar:file://" + Application.dataPath + "!/assets/logo/logo_cnm.jpg";
        // 文件存放在： /data/data/包名/files/logo/logo_yy.jpg
        filename2 = "file:///" + Application.persistentDataPath + "/logo/logo_yy.jpg";
        www = new WWW(filename1);
        yield return www;
        if (www.error != null)
            yield break;
        bytes1 = www.bytes;

        // Activation holds only when the stored file, RC4-decrypted with the MD5 of the bundled
        // logo, equals the SHA-512 of deviceMAC. If the file exists but is empty, isActivated
        // keeps its previous value.
        if (File.Exists(API.UUIDPath))
        {
            www = new WWW(filename2);
            yield return www;
            if (www.error != null)
                yield break;

            bytes2 = www.bytes;
            String md5 = API.MD5File(bytes1);
            if (bytes2 != null && bytes2.Length > 0)
            {
                bytes2 = API.RC4(bytes2, md5);
                String result = System.Text.Encoding.UTF8.GetString(bytes2);

                if (result == uid)
                    isActivated = true;
                else
                    isActivated = false;
            }
        }
        else
        {
            isActivated = false;
        }

        if (handler != null)
            handler(deviceMAC, isActivated);
    }

    private IEnumerator DelayGetCookie(Callback<string, bool> handler)
    {

        // Unlike DelayGoIndoor this has no catch, so an exception from GetMac stops the coroutine
        // before the handler runs.
        deviceMAC = API.MD5(SystemUtil.GetMac());
        String filename1 = GetLogoPath(LOGO1);
        String filename2 = GetLogoPath(LOGO2);

        WWW www = new WWW(filename1);
        yield return www;
        if (www.error != null)
            yield break;
        Byte[] bytes1 = www.bytes;
        www = new WWW(filename2);
        yield return www;
        if (www.error != null)
            yield break;
        Byte[] bytes2 = www.bytes;

        // Hashes the full concatenation of both logos instead of the 120-byte sample, so this
        // Encrypt_Key is derived differently from the one in DelayGoIndoor.
        Byte[] combdata = new Byte[bytes1.Length + bytes2.Length];
        bytes1.CopyTo(combdata, 0);
        bytes2.CopyTo(combdata, bytes1.Length);
        combdata = API.RC4(combdata, "RC4_KEY_PLACEHOLDER");

        MD5 md5Hash = MD5.Create();
        Byte[] t = md5Hash.ComputeHash(combdata);
        StringBuilder sb = new StringBuilder(32);
        for (int i = 0; i < t.Length; i++)
        {
            sb.Append(t[i].ToString("x").PadLeft(2, '0'));
        }

        /*结合2个文件的数据源，并自定义一个规则，然后进行"MD5"*/

        API.Encrypt_Key = sb.ToString();

        // Activation is not rechecked here; the handler receives whatever isActivated was last set
        // to.
        if (handler != null)
            handler(deviceMAC, isActivated);

    }

    /// <summary>
    /// Relies on deviceMAC having been set by GoIndoor or GetCookie first.
    /// </summary>
    private IEnumerator DelayOnBed(Callback<string, bool> handler)
    {

        /* check actived */

        String uid = API.SHA512Encode(deviceMAC);
        String filename1 = "jar:file://" + Application.dataPath + "!/assets/logo/logo_cnm.jpg";
        // 文件存放在： /data/data/包名/files/logo/logo_yy.jpg
        String filename2 = "file:///" + Application.persistentDataPath + "/logo/logo_yy.jpg";
        WWW www = new WWW(filename1);

        yield return www;
        if (www.error != null)
            yield break;
        Byte[] bytes1 = www.bytes;

        if (File.Exists(API.UUIDPath))
        {
            www = new WWW(filename2);
            yield return www;
            if (www.error != null)
                yield break;

            Byte[] bytes2 = www.bytes;
            String md5 = API.MD5File(bytes1);
            if (bytes2 != null && bytes2.Length > 0)
            {
                bytes2 = API.RC4(bytes2, md5);
                String result = System.Text.Encoding.UTF8.GetString(bytes2);

                if (result == uid)
                    isActivated = true;
                else
                    isActivated = false;
            }

        }
        else
        {
            isActivated = false;
        }

        if (handler != null)
            handler(deviceMAC, isActivated);
    }

}
