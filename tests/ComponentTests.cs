/*
 * Runs single components that no scene holds through the engine's frames and checks what they
 * print or change: asset preloading, the debug log, the phone-bridge test screen, the pose
 * follower and the effect helpers. Each test gets a fresh StringWriter as Engine.Output, so its
 * assertions read only its own printing.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The components that no scene holds, each added to an object by its test and run by the engine's frames.</summary>
public class ComponentTests
{
    readonly StringWriter output = new StringWriter();

    public ComponentTests()
    {
        Engine.Output = output;
        string dir = AppContext.BaseDirectory;
        while (!Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets"))) dir = Path.GetDirectoryName(dir);
        Application.dataPath = Path.Combine(dir, "Assets");
    }

    static T Make<T>(string name, Action<T> setUp) where T : Component
    {
        T made = null;
        // The component is added and set up in one Engine.Build call, and the captured local hands
        // it back to the caller.
        Engine.Build(() => { made = new GameObject(name).AddComponent<T>(); setUp(made); });
        return made;
    }

    [Fact]
    public void PreLoadAssetLoadsItsBundlesInTurnThenGoes()
    {
        PreLoadAsset preload = Make<PreLoadAsset>("preload", p => p.Arr = new[] { "shadow", "s_bgmusic" });
        Engine.Run(0.2f);
        // Once every bundle in Arr has loaded, the component is done and destroys itself, so
        // Unity's equality reports it as null. With a missing bundle it still finishes, but it
        // stays.
        Assert.True(preload.isDone);
        Assert.True(preload == null);
        PreLoadAsset missing = Make<PreLoadAsset>("preload2", p => p.Arr = new[] { "no_such_bundle" });
        Engine.Run(0.2f);
        Assert.True(missing.isDone);
        Assert.False(missing == null);
    }

    [Fact]
    public void DebugToolsCollectsTheLogOnlyWhenDebugging()
    {
        // Without usingDebug no ~DebugTools object is made, and this line never reaches the log
        // that is collected later.
        API.Log("quiet");
        Assert.True(GameObject.Find("~DebugTools") == null);
        // usingDebug is a static shared by all the tests, so the finally block resets it.
        API.usingDebug = true;
        try
        {
            API.LogError("loud");
            Engine.Frame();
            Assert.Equal("~ME~", GameObject.Find("~DebugTools").transform.parent.name);
            Assert.Contains("loud", DebugTools.log);
            Assert.DoesNotContain("quiet", DebugTools.log);
            Assert.DoesNotContain("exception", output.ToString());
        }
        finally { API.usingDebug = false; }
    }

    [Fact]
    public void PhoneBridgeTestScreenCallsTheActivityAndQuits()
    {
        AndroidActivity.deviceId = "imei-1";
        TestSystemUtil screen = Make<TestSystemUtil>("TestSystemUtil", t =>
        {
            t.tx = new GameObject("tx").AddComponent<Text>();
            t.phone = new GameObject("phone").AddComponent<InputField>();
            t.code = new GameObject("code").AddComponent<InputField>();
        });
        Engine.Frame();
        screen.GetVerificationCode();
        Engine.Frame();
        // After one frame the screen has registered its callback with the Android bridge, which
        // prints it as a java line. Asking for a code prints the call with the country code and
        // number, and shows the stub's reply.
        Assert.Contains("java RegisterCallBack TestSystemUtil oncallbacklisten", output.ToString());
        Assert.Contains("java GetVerificationCode 86 13800000000", output.ToString());
        Assert.Contains("GetVerificationCode: no SMS service", screen.tx.text);
        screen.GetPhoneIMEI();
        Assert.Equal("imei-1", screen.tx.text);
        // GetMac returns the bridge's device id as it is, even when it is empty.
        Assert.Equal("imei-1", SystemUtil.GetMac());
        AndroidActivity.deviceId = "";
        Assert.Equal("", SystemUtil.GetMac());
        // Escape quits after a frame. Engine.quitting is shared across tests, so it is cleared
        // again.
        Input.PressKey(KeyCode.Escape);
        Engine.Run(0.04f);
        Assert.EndsWith("quit" + Environment.NewLine, output.ToString());
        Engine.quitting = false;
    }

    [Fact]
    public void LostTrackingRightAfterReenablingKeepsThePoseNotAnEarlierSample()
    {
        SetAveragePosAndAngles follow = Make<SetAveragePosAndAngles>("follow", f => f.transform.position = new Vector3(1, 2, 3));
        // 1.1 seconds of samples at (1,2,3) come first. After the move and a disable–enable cycle,
        // losing the camera must keep (4,5,6), not an earlier averaged sample.
        Engine.Run(1.1f);
        follow.transform.position = new Vector3(4, 5, 6);
        follow.gameObject.SetActive(false);
        follow.gameObject.SetActive(true);
        follow.SetIsCamLeave(true);
        Assert.Equal(new Vector3(4, 5, 6), follow.transform.position);
    }

    class Speed : NcEffectBehaviour
    {
        /// <summary>
        /// Records the rate the effect manager passes on.
        /// </summary>
        public float rate;
        public override void OnUpdateEffectSpeed(float fSpeedRate, bool bRuntime) { rate = fSpeedRate; }
    }

    [Fact]
    public void EffectHelpersKeepTheirObjectsInStep()
    {
        Speed linked = Make<Speed>("linked", s => { });
        // NcDetachObject links the other object to the effect, so speed changes and deactivation
        // of the effect reach it.
        GameObject effect = Make<EffectScriptSample>("effect", e => NcDetachObject.Create(e.gameObject, linked.gameObject)).gameObject;
        NsEffectManager.AdjustSpeedRuntime(effect, 2f);
        Assert.Equal(2f, linked.rate);
        NsEffectManager.SetActiveRecursively(effect, false);
        Assert.False(linked.gameObject.activeSelf);
        // An NcDontActive object is inactive once built and stays inactive even after
        // SetActive(true).
        GameObject hidden = Make<NcDontActive>("hidden", n => { }).gameObject;
        Assert.False(hidden.activeSelf);
        hidden.SetActive(true);
        Assert.False(hidden.activeSelf);
    }
}
