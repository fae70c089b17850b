/*
 * A static bridge from Unity to methods on the current Android activity. Each call fetches
 * UnityPlayer.currentActivity through JNI, invokes the activity method of the same name with the
 * given arguments, and releases both Java handles when its using blocks end. RegisterCallBack
 * hands the activity a GameObject name and a method name. TestSystemUtil registers this way on
 * Start, before it calls OpenSDK, GetVerificationCode and SubmitVerificationCode, and shows
 * whatever reaches its callback. No method in this class reads the event and result constants.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class SystemUtil : MonoBehaviour {

    [DllImport("__Internal")]
    private static extern string _GetUDID();

    /* Event Types */  
	
    public const int  
	  EVENT_GET_SUPPORTED_COUNTRIES = 1,  
	  EVENT_GET_VERIFICATION_CODE = 2,  
	  EVENT_SUBMIT_VERIFICATION_CODE = 3,  
	  EVENT_SUBMIT_USER_INFO = 5,  
	  EVENT_GET_FRIENDS_IN_APP = 6,  
	  EVENT_GET_NEW_FRIENDS_COUNT = 7;  
	  
  /* Result Values */  
	
	public const int
	  RESULT_ERROR = 0,  
	  RESULT_COMPLETE = -1;

    /// <summary>
    /// Activity methods are looked up by name at call time, so a missing or misnamed method shows
    /// up as a Java exception here rather than at build time; TestSystemUtil catches such
    /// exceptions around some calls.
    /// </summary>
    public static void MakeToast(string msg)
    {
        // Disposing the AndroidJavaClass and AndroidJavaObject at the end of the using blocks
        // frees their JNI references once the call has returned.
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("MakeToast", msg);
            }
        }
    }

    /// <summary>
    /// TestSystemUtil passes its own GameObject name and "oncallbacklisten", which appends each
    /// string it receives to the on-screen log.
    /// </summary>
    public static void RegisterCallBack(string GameObjectName, string CallBackFunctionName)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("RegisterCallBack", GameObjectName, CallBackFunctionName);
            }
        }
    }

    /// <summary>
    /// TestSystemUtil calls this only once, on its first GetVerificationCode, guarded by its
    /// isInitSDK flag.
    /// </summary>
    public static void OpenSDK(string _APPKEY,string _APPSECRET)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("OpenSDK", _APPKEY,_APPSECRET);
            }
        }
    }

    public static void CloseSDK()
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("CloseSDK");
            }
        }
    }

    public static void GetVerificationCode(string country, string phone)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("GetVerificationCode", country, phone);
            }
        }
    }

    /// <summary>
    /// TestSystemUtil passes the same country code and the phone number it stored when the code was
    /// requested, together with the trimmed code the user typed.
    /// </summary>
    public static void SubmitVerificationCode(string country, string phone, string code)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("SubmitVerificationCode", country, phone, code);
            }
        }
    }

    /// <summary>
    /// Reads a long from the activity's getAvailMem and scales it down by 1024 twice. If the Java
    /// call throws, the exception propagates instead of the initial 0 being returned.
    /// </summary>
    public static float GetAvailMem()
    {
        float num = 0;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // Dividing by 1024f keeps the fractional megabytes; for example 1,572,864 becomes
                // 1.5.
                num = obj_Activity.Call<long>("getAvailMem") / 1024f / 1024f;
            }
        }
        return num;
    }

    /// <summary>
    /// Needs no Java call. Unity reports systemMemorySize in megabytes, which matches GetAvailMem's
    /// unit, and the int is widened to float.
    /// </summary>
    public static float GetTotalMem()
    {
        return SystemInfo.systemMemorySize;
    }

    public static string GetPhoneIMEI()
    {
        string name = string.Empty;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                name = obj_Activity.Call<string>("GetPhoneIMEI");
            }
        }
        return name;
    }

    /// <summary>
    /// Prefers the activity's GetPhoneIMEI result and falls back to GetWifiMacA only when that
    /// string is exactly empty. A null result is not equal to string.Empty, so it is returned as
    /// is.
    /// </summary>
    public static string GetMac()
    {
        string name = "My Device MAC";
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                string str = string.Empty;
                str = obj_Activity.Call<string>("GetPhoneIMEI");
                if (str != string.Empty)
                {
                    name = str;
                }

                else
                {
                    name = obj_Activity.Call<string>("GetWifiMacA");
                }
            }
        }
        return name;

    }

    public static string GetPhoneNum()
    {
        string num = string.Empty;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                num = obj_Activity.Call<string>("GetPhoneNum");
            }
        }
        return num;
    }

    /// <summary>
    /// The Java result replaces the initial false unless the call throws, in which case the
    /// exception propagates.
    /// </summary>
    public static bool CheckWifi()
    {
        bool check = false;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                check = obj_Activity.Call<bool>("CheckWifi");
            }
        }
        return check;
    }

    public static string GetBluetoothName()
    {
        string name = string.Empty;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                name = obj_Activity.Call<string>("GetBluetoothName");
            }
        }
        return name;
    }

    /// <summary>
    /// GetWifiMacA and GetWifiMac call two separate activity methods; GetMac falls back only to the
    /// A variant.
    /// </summary>
    public static string GetWifiMacA()
    {
        string name = string.Empty;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                name = obj_Activity.Call<string>("GetWifiMacA");
            }
        }
        return name;
    }
    
    public static string GetWifiMac()
    {
        string name = string.Empty;
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                name = obj_Activity.Call<string>("GetWifiMac");
            }
        }
        return name;
    }

    /// <summary>
    /// Forwards number and msg to the activity without any checks.
    /// </summary>
    public static void SendSMS(string number, string msg)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("SendSMS", number, msg);
            }
        }
    }

    public static void TakePhoto(string act, string sender, string func)
    {
        using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject obj_Activity = playerClass.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                obj_Activity.Call("TakePhoto", act, sender, func);
            }
        }
    }

    
}
