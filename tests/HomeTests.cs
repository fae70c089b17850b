/*
 * Drives the home menu scene through the Game host. Each test builds a script of host commands
 * with Do, adds checks on live state with Then, and plays both with Run. Run returns the printed
 * lines, such as scene changes, audio, urls and object dumps. The checks cover start-up (device
 * hash, trial state, music, the turning model, copied card files), the three ways out of the menu,
 * the double-Escape exit, the message box, the language choice and a licence file that does not
 * match the device.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;

public class HomeTests
{
    /// <summary>
    /// Splits on '\n' and trims a trailing '\r' from each line, so whole-line checks hold whatever
    /// line ending the host writes.
    /// </summary>
    static string[] Lines(string output) { return output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); }

    [Fact]
    public void StartChecksTheLicencePlaysMusicShowsAnimalsAndCopiesTheCards()
    {
        var game = new Game("English", "device-1");
        string[] lines = Lines(game.Do("run 1\nshow model\nrun 6\nshow model\nshow Canvas/Menu_en").Then(() =>
        {
            Assert.Equal(game.Call("API", "MD5", "device-1"), game.Static("API", "DeviceMAC"));
            Assert.False((bool)game.Static("API", "IsProductActivated"));
            dynamic model = game.Call("UnityEngine.GameObject", "Find", "model");
            // eulerAngles.y is reported within 0 to 360, so 420 degrees of turning reads as 60;
            // the last argument compares to one decimal place.
            Assert.Equal(420f - 360f, (float)model.transform.eulerAngles.y, 1); // 7 s at 60°/s
        }).Run());
        Assert.Contains("audio s_bgmusic @ MainAudio", lines);
        // These are the indexes of both dumps of the model. The line after each is the model's
        // first child, which must differ between second 1 and second 7, so the shown animal has
        // changed.
        int[] shown = Enumerable.Range(0, lines.Length).Where(i => lines[i] == "model active").ToArray();
        Assert.Equal(2, shown.Length);
        Assert.NotEqual(lines[shown[0] + 1], lines[shown[1] + 1]);
        // Only output from the second dump on is searched; four spaces of indent put the shadow
        // clone two levels below a listed object.
        Assert.Contains("    shadow(Clone) active", lines.Skip(shown[1]));
        Assert.Contains("Menu_en active", lines);
        Assert.True(File.Exists(Path.Combine(game.DataFolder, "QCAR", "dada_AR_Animal.xml")));
        Assert.True(File.Exists(Path.Combine(game.DataFolder, "QCAR", "dada_AR_Animal.dat")));
    }

    [Fact]
    public void MenuGoesThroughLoadingByButtonRemoteAndTap()
    {
        // Viewer waits for the check; the loading text types itself out.
        string button = new Game().Do("run 0.02\nclick Canvas/Menu_en/viewer\nrun 0.5\nclick Canvas/Menu_en/viewer\nrun 0.02\nshow Canvas/Text\nrun 0.1").Run();
        // Keeping only the scene and Text lines fixes their order and shows that the first click
        // changes no scene.
        Assert.Equal(new[] { "scene home", "scene loading", "Text active text=\"L\"", "scene viewer" }, Lines(button).Where(l => l.StartsWith("scene") || l.StartsWith("Text")));
        // The remote: Left from nothing highlights shop (and marks the TV remote), Left again about.
        string remote = new Game().Do("run 0.5\nkey LeftArrow\nshow Canvas/Menu_en/shop\nkey JoystickButton0\nkey LeftArrow\nkey JoystickButton0\nrun 0.1").Run();
        Assert.Contains("shop active sprite=shop_on", remote);
        Assert.EndsWith("url http://www.service3d.example/zoo/get200tv.html\nscene loading\nscene Education\n", remote.Replace("\r", ""));
        string tap = new Game().Do("run 0.5\ntap List/JX_Models_AM01_butterfly\ntap List/JX_Models_AM01_giraffe\nshow Canvas/AboutPanel\ntap List/JX_Models_AM01_elephant\nrun 0.1").Run();
        Assert.Contains("url http://www.zooapp.example\nAboutPanel active\nscene loading\nscene main\n", tap.Replace("\r", ""));
    }

    [Fact]
    public void SecondEscapeWithinTwoSecondsSavesTheRestTimerAndQuits()
    {
        var game = new Game();
        string output = game.Do("run 3\nkey Escape\nkey Escape\nrun 1").Run();
        Assert.EndsWith("toast exit the program\ntoast exit the program\nquit\n", output.Replace("\r", ""));
        string prefs = File.ReadAllText(Path.Combine(game.DataFolder, "playerprefs.txt"));
        // Each entry is checked as key, tab, a type letter and value. TimeS is checked only up to
        // its prefix, since it holds a clock reading.
        foreach (string key in new[] { "OrInt\ti:0", "TimeStartSS\ts:0", "TimeS\ts:", "TimeENDS\ts:0" }) Assert.Contains(key, prefs);
    }

    [Fact]
    public void MessageBoxShowsTheTextForTwoSeconds()
    {
        var game = new Game();
        string output = game.Do("run 0.5").Then(() => game.Call("API", "ShowMessage", "hello"))
            .Do("run 0.1\nshow ~ME~/~MeMessageBox/MessageBox\nrun 2\nshow ~ME~/~MeMessageBox/MessageBox").Run();
        // The dump 0.1 s in shows the box with its text; the dump 2 s later shows it hidden.
        Assert.Contains("MessageBox active\n  Image active\n    Text active text=\"hello\"\nMessageBox inactive", output.Replace("\r", ""));
    }

    [Fact]
    public void LanguageComesFromSavedPrefsElseTheSystem()
    {
        var saved = new Game("German");
        // The saved list is set before the first frame, so it wins over the German system language
        // passed to Game.
        string output = saved.Then(() => saved.Call("UnityEngine.PlayerPrefs", "SetString", "LanguageDG", "_vn,_en,"))
            .Do("run 0.1\nshow Canvas/Menu_vn\nshow Canvas/Menu_de").Then(() =>
            {
                Assert.Equal("_vn", saved.Static("Language", "language"));
                Assert.Equal(new[] { "_vn", "_en" }, ((IEnumerable)saved.Static("Language", "listLanguage")).Cast<string>());
            }).Run();
        Assert.Contains("Menu_vn active", output);
        Assert.Contains("Menu_de inactive", output);
        var system = new Game("German");
        Assert.Contains("Menu_de active", system.Do("run 0.1\nshow Canvas/Menu_de").Then(() => Assert.Equal("_de", system.Static("Language", "language"))).Run());
    }

    [Fact]
    public void LicenceFileThatDoesNotMatchTheDeviceLeavesTrial()
    {
        var game = new Game("English", "device-1");
        Directory.CreateDirectory(Path.Combine(game.DataFolder, "logo"));
        // The logo file holds four bytes that do not match the device, so the device hash is still
        // set while activation stays off.
        File.WriteAllBytes(Path.Combine(game.DataFolder, "logo", "logo_yy.jpg"), new byte[] { 1, 2, 3, 4 });
        game.Do("run 1").Then(() =>
        {
            Assert.Equal(game.Call("API", "MD5", "device-1"), game.Static("API", "DeviceMAC"));
            Assert.False((bool)game.Static("API", "IsProductActivated"));
        }).Run();
    }

    [Fact]
    public void TapOnUIOverAModelLeavesTheModelAlone()
    {
        var game = new Game();
        // The butterfly under a UI element: the touch hits both.
        string output = game.Do("run 0.5").Then(() => Game.Find(game, "List/JX_Models_AM01_butterfly").AddComponent(game.Type("UnityEngine.UI.Image")))
            .Do("tap List/JX_Models_AM01_butterfly\nrun 0.1").Run();
        Assert.DoesNotContain("url", output);
    }
}
