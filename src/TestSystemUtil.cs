/*
 * A test screen for the SystemUtil Android bridge. On Start it registers itself as the callback
 * receiver, then runs the verification-code flow from two UI actions and writes the results of
 * device queries into a Text. An OnGUI button logs GetMac, and Escape quits only after a full
 * press and release.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class TestSystemUtil : MonoBehaviour {

    public Text tx;
    public InputField phone;
    public InputField code;

    /// <summary>
    /// Ensures OpenSDK runs only on the first GetVerificationCode during this component's lifetime.
    /// </summary>
    private bool isInitSDK = false;
    private bool isPressBack = false;

    private string APPKEY = "YOUR_APP_KEY";
    private string APPSECRET = "YOUR_APP_SECRET";
    private string country_code = "86";
    private string phone_number=string.Empty;

	// Use this for initialization
	void Start ()
	{
        phone.text = "13800000000";
        // this.name is the GameObject's name; it is passed together with the name of the
        // oncallbacklisten method below.
        SystemUtil.RegisterCallBack(this.name, "oncallbacklisten");
	}

    public void GetVerificationCode()
    {
        tx.text+="GetVerificationCode\n\r";
        if (!isInitSDK)
        {
            isInitSDK = true;
            tx.text += "GetVerificationCode1\n\r";
            SystemUtil.OpenSDK(APPKEY, APPSECRET);
            tx.text += "GetVerificationCode2\n\r";
        }
        // Stored so that SubmitVerificationCode sends the same number even if the field is edited
        // after the code was requested.
        phone_number = phone.text.Trim();

        tx.text+="GetVerificationCode3\n\r";
        SystemUtil.GetVerificationCode(country_code, phone_number);
        tx.text += "send:" + phone_number + "\n\r";
    }

    public void SubmitVerificationCode()
    {
        SystemUtil.SubmitVerificationCode(country_code, phone_number, code.text.Trim());
    }

    public void oncallbacklisten(string str)
    {
        tx.text += str + "\n\r";
    }

    public void GetPhoneIMEI()
    {
        // Java errors are logged, as the TEST button does, and tx keeps its previous text.
        try
        {
            tx.text = SystemUtil.GetPhoneIMEI();
        }
        catch (Exception ex)
        {
            API.Log(ex.ToString());
        }
    }

    void OnGUI()
    {
        if (GUILayout.Button("TEST"))
        {
            try
            {
                API.Log(SystemUtil.GetMac());
            }
            catch (Exception ex)
            {
                API.Log(ex.ToString());
            }
        }
    }

    public void GetPhoneNum()
    {
        // Unlike GetPhoneIMEI, this has no try/catch, so a Java exception propagates to the caller
        // of this UI action.
        tx.text = SystemUtil.GetPhoneNum();
    }

    public void GetBluetoothName()
    {
        tx.text = SystemUtil.GetBluetoothName();
    }



    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Remembering the press means a release only quits when its press was also seen by
            // this component.
            isPressBack = true;
        }
        if (Input.GetKeyUp(KeyCode.Escape) && isPressBack)
        {
            isPressBack = false;
            Application.Quit();
        }
    }
}
