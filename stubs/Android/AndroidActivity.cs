// Stand-in for the game's Android activity (UnityPlayer.currentActivity): it prints the calls that
// act on the phone, and it answers the calls that return a value from the host's settings.
using System;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Calls that act print one line each. MakeToast prints `toast TEXT`. SavePhoto,
    /// RegisterCallBack, OpenSDK, CloseSDK, GetVerificationCode, SubmitVerificationCode, SendSMS
    /// and TakePhoto print `java METHOD ARGS`, with the args joined by spaces. There is no SMS
    /// service behind the SDK calls: on the next frame the activity answers each to the method that
    /// RegisterCallBack named with `METHOD: no SMS service`. The calls that return a value
    /// answer from the settings below and print nothing. Any other method is a NoSuchMethodError,
    /// as on the phone.
    /// </summary>
    public static class AndroidActivity
    {
        internal const string ClassName = "com.unity3d.player.UnityPlayerActivity";
        static readonly string[] actions =
            { "SavePhoto", "RegisterCallBack", "OpenSDK", "CloseSDK", "GetVerificationCode", "SubmitVerificationCode", "SendSMS", "TakePhoto" };

        /// <summary>The phone's device id, answered by GetPhoneIMEI, GetWifiMacA and GetWifiMac. The host sets it from ZOO_DEVICE. Empty means the phone gives none.</summary>
        public static string deviceId = "";
        /// <summary>Answered by GetPhoneNum; empty when the phone gives none.</summary>
        public static string phoneNumber = "";
        /// <summary>Answered by GetBluetoothName; empty when the phone gives none.</summary>
        public static string bluetoothName = "";
        static string callbackObject, callbackMethod;

        /// <summary>Free memory in bytes, answered by getAvailMem.</summary>
        public static long availableMemory = 1024L * 1024 * 1024;

        internal static object Call(string method, object[] args, bool answers)
        {
            if (answers)
                switch (method)
                {
                    case "GetPhoneIMEI":
                    case "GetWifiMacA":
                    case "GetWifiMac": return deviceId;
                    case "GetPhoneNum": return phoneNumber;
                    case "GetBluetoothName": return bluetoothName;
                    case "getAvailMem": return availableMemory;
                    // Wi-Fi is on when the network is reached through the local area network.
                    case "CheckWifi": return Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork;
                }
            else if (method == "MakeToast")
            {
                Engine.Print("toast " + Join(args));
                return null;
            }
            else if (actions.Contains(method))
            {
                Engine.Print("java " + method + (args.Length > 0 ? " " + Join(args) : ""));
                if (method == "RegisterCallBack") { callbackObject = (string)args[0]; callbackMethod = (string)args[1]; }
                else if (method.Contains("SDK") || method.Contains("VerificationCode")) Answer(method + ": no SMS service");
                return null;
            }
            throw new Exception("java.lang.NoSuchMethodError: no method with name='" + method + "' in class " + ClassName);
        }

        static void Answer(string message)
        {
            if (callbackObject == null) return;
            Action send = null;
            send = () =>
            {
                Engine.frameActions.Remove(send);
                GameObject.Find(callbackObject)?.SendMessage(callbackMethod, message, SendMessageOptions.DontRequireReceiver);
            };
            Engine.frameActions.Add(send);
        }

        static string Join(object[] args)
        {
            return string.Join(" ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)));
        }
    }
}
