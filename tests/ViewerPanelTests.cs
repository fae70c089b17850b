/*
 * Drives the viewer's panels through the scripted Game harness: each test builds a command script
 * (run, click, tap, drag, key, show, prefs), runs it and checks substrings of the text transcript
 * the harness prints. Shared fragments open the viewer from home, tap through the first-visit
 * walkthrough and load enough trial animals to raise the activation panel, and tests join them in
 * that order. Several tests put Then callbacks between Do segments to reach live components,
 * statics or prefs by reflection before the next commands run. The assertions match the indented
 * show dump line by line, so the order and indentation of that output matter.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Game;

/// <summary>The viewer's panels (languages, eye-rest timer, screenshot, walkthrough, activation), reached from home's viewer
/// button as a new user does.</summary>
public class ViewerPanelTests
{
    /// <summary>
    /// Half a second lets home settle before the viewer button is clicked, and one more second lets
    /// the viewer scene load; most tests here start from this string.
    /// </summary>
    const string ToViewer = "run 0.5\nclick Canvas/Menu_en/viewer\nrun 1";
    /// <summary>A new user taps through the walkthrough of the first visit: eight callouts, seven on a TV box.</summary>
    static string Taps(int callouts) { return string.Concat(Enumerable.Repeat("\ntap Canvas/Summary/background", callouts)); }
    /// <summary>Five more trial animals: the sixth load opens the activation panel.</summary>
    static readonly string SixthLoad = string.Concat(Enumerable.Repeat("\nclick Canvas/MainUI/Next\nrun 0.6", 5));

    /// <summary>
    /// Traced: slot 0 starts with English, dropping the German tile fills a slot whose label turns
    /// to "Deutsch", and the Vietnamese drop goes into slot 2, whose close button then empties it
    /// again; only English and German are saved, so the next animal, the walrus, plays both name
    /// sounds.
    /// </summary>
    [Fact]
    public void LanguageButtonShowsTheSlotsAndTheDroppedLanguagesAreSavedOnClose()
    {
        // TextSwitch is clicked before Close so the saved OpentextBL flag reads 0 in the prefs
        // dump that follows.
        string output = new Game().Do(ToViewer + Taps(8) + "\nclick Canvas/MainUI/Language\nrun 0.1\nshow Canvas/LanguageObj/Language_0\nshow Canvas/LanguageObj/Text_1"
            + "\ndrag Canvas/LanguageObj/Choice_de_4 -300 250\nrun 0.1\nshow Canvas/LanguageObj/Text_1\ndrag Canvas/LanguageObj/Choice_vn_2 200 250\nrun 0.1"
            + "\nclick Canvas/LanguageObj/Language_2/Close\nshow Canvas/LanguageObj/Language_2\nshow Canvas/LanguageObj/Text_2"
            + "\nclick Canvas/LanguageObj/TextSwitch\nclick Canvas/LanguageObj/Close\nrun 0.1\nprefs\nshow Canvas/GameUI/YuYan\nclick Canvas/MainUI/Next\nrun 2").Run();
        Assert.Contains("Language_0 active\n  Close active\n  _en active sprite=_en\nText_1 active text=\"Choose a language\"", output);
        Assert.Contains("Text_1 active text=\"Deutsch\"", output);
        Assert.Contains("Language_2 active\n  Close inactive\nText_2 active text=\"Choose a language\"", output);
        // The saved list puts a comma after each code, so two languages give "_en,_de," with a
        // count of 2.
        Assert.Contains("pref OpentextBL = 0\npref LanguageDG = _en,_de,\npref LanguageCount = 2\nYuYan inactive", output);
        Assert.Contains("audio s_walrus_en @ walrus\n", output);
        Assert.Contains("audio s_walrus_de @ walrus\n", output);
        Assert.DoesNotContain("exception", output);
    }

    /// <summary>The remote fills the first slot through LanguageControl (a tile dropped on the first slot sets no language until
    /// DragDropScene's slot test is mended in the main scene's work).</summary>
    [Fact]
    public void RemoteChoosesTheFirstLanguageAndTheInfoPanelReloadsInIt()
    {
        // Arrow keys move the remote's highlight and JoystickButton0 presses it; Escape leaves the
        // language panel before the prefs and show checks.
        string output = new Game().Do(ToViewer + Taps(8) + "\nkey RightArrow\nkey RightArrow\nkey JoystickButton0\nrun 0.2\nshow RemoteControl"
            + "\nkey DownArrow\nkey JoystickButton0\nkey RightArrow\nkey RightArrow\nkey RightArrow\nkey RightArrow\nkey JoystickButton0\nkey Escape\nrun 1"
            + "\nprefs\nshow RemoteControl\nshow Canvas/GameUI/animalNameInfo\nshow Canvas/MainUI/Language").Run();
        // The remote's object is hidden while the language panel is open and comes back after
        // Escape, as the next assertion shows.
        Assert.Contains("RemoteControl inactive", output);
        Assert.Contains("pref LanguageDG = _de,\npref LanguageCount = 1\nRemoteControl active", output);
        // The info panel is still closed, yet its clip and intro text have already been reloaded
        // in German.
        Assert.Contains("animalNameInfo inactive clip=s_elephant_info_de\n  Introduction active\n    Introduction_t active text=\"Der Elefant", output);
        Assert.Contains("Language active sprite=_de", output);
    }

    [Fact]
    public void RestScreenComesAfterHalfAnHourOfPlayAndARightAnswerByRemoteEndsIt()
    {
        var game = new Game();
        // 1795 is five seconds short of 1800, half an hour in seconds, so the ten-second run after
        // opening the viewer is enough to bring up the rest screen.
        string output = game.Do("run 0.5").Then(() => game.SetStatic("RestTimeValue", "TimeStartS", 1795L))
            .Do("click Canvas/Menu_en/viewer\nrun 10\nshow Canvas/Rest/Mathematics_en\nshow MainCamera")
            .Then(() =>
            {
                var text = game.Type("UnityEngine.UI.Text");
                // The two operands are read from the question on screen, and their product is
                // typed as the answer before the remote presses submit.
                int a = int.Parse(Find(game, "Canvas/Rest/Mathematics_en/a").GetComponent(text).text);
                int b = int.Parse(Find(game, "Canvas/Rest/Mathematics_en/b").GetComponent(text).text);
                game.Do("type Canvas/Rest/Mathematics_en/End " + a * b + "\nkey RightArrow\nkey RightArrow\nkey JoystickButton0\nrun 0.5\nshow Canvas/Rest/Mathematics_en\n" + Message);
            }).Run();
        Assert.Contains("Mathematics_en active\n  a active", output);
        Assert.Contains("MainCamera active", output);
        Assert.Contains("Mathematics_en inactive", output);
        Assert.Contains("text=\"right answer!\"", output);
    }

    [Fact]
    public void ScreenshotHidesTheNamesSavesAPngAndSaysSo()
    {
        var game = new Game();
        string output = game.Do(ToViewer + "\nclick Canvas/MainUI/ScreenShot\nshow LogoCanvas\nshow Canvas/GameUI/YuYan\nrun 0.5\nshow LogoCanvas\nshow Canvas/GameUI/YuYan\n" + Message).Run();
        // The harness prints the saved photo's path on a "java SavePhoto" line; the multiline
        // anchors pick that path out of the transcript.
        string shot = Regex.Match(output, "^java SavePhoto (.+)$", RegexOptions.Multiline).Groups[1].Value;
        // The file must sit directly in the data folder and be named DraveLinAnimal followed by
        // fourteen digits and .png.
        Assert.Matches("^" + Regex.Escape(game.DataFolder) + "/DraveLinAnimal\\d{14}\\.png$", shot);
        Assert.True(File.Exists(shot));
        // Right after the click the logo shows and the animal names are hidden for the capture;
        // after half a second both are back the other way.
        Assert.Contains("LogoCanvas active\nYuYan inactive", output);
        Assert.Contains("audio camera_click @ ScreenShot", output);
        Assert.Contains("LogoCanvas inactive\nYuYan active", output);
        Assert.Contains("text=\"picture saved\"", output);
    }

    [Fact]
    public void WalkthroughLiftsTheControlsOneByOneThenSavesItIsLearned()
    {
        // The first press swaps layer3's lifted control from Next to Holography; seven more
        // presses, eight in all, end the walkthrough, destroy Summary, bring the remote back and
        // save isLearned_Viewer.
        string output = new Game().Do(ToViewer + "\nshow Canvas/Summary/layer3\nkey JoystickButton0\nshow Canvas/Summary/layer3\nshow Canvas/Summary/Summary_en/Callout1\nshow RemoteControl"
            + string.Concat(Enumerable.Repeat("\nkey JoystickButton0", 7)) + "\nshow Canvas/Summary\nshow RemoteControl\nprefs").Run();
        Assert.Contains("layer3 active\n  Next active\nlayer3 active\n  Holography active\n", output);
        Assert.Contains("Callout1 active\n  Cloud active\nRemoteControl inactive", output);
        Assert.Contains("no object Canvas/Summary\nRemoteControl active\npref isLearned_Viewer = 1", output);
    }

    /// <summary>A scene's walkthrough may end on a control (here Last) or have a step that shows only a callout (a null slot).</summary>
    [Fact]
    public void WalkthroughPutsBackTheLastControlAndGoesOnPastACalloutOnlyStep()
    {
        // Walk overwrites one entry of SummaryControl.positions, with a control's transform or
        // null, before pressing through the eight steps.
        static string Walk(Game game, int slot, string control) => game.Do(ToViewer).Then(() =>
            Find(game, "Canvas/Summary").GetComponent(game.Type("SummaryControl")).positions[slot] = control == null ? null : Find(game, control).transform)
            .Do(string.Concat(Enumerable.Repeat("key JoystickButton0\n", 8)) + "show Canvas/Summary\nshow Canvas/MainUI/Last\nshow Canvas/MainUI/Language").Run();
        // Slot 7 is the walkthrough's final step, so Last must be put back once Summary is gone.
        Assert.Contains("no object Canvas/Summary\nLast active", Walk(new Game(), 7, "Canvas/MainUI/Last"));
        var game = new Game();
        // A null slot at step 2 must not stop the walk: Summary still ends and the controls stay
        // active.
        string output = Walk(game, 2, null);
        Assert.Contains("no object Canvas/Summary\nLast active", output);
        Assert.Contains("Language active", output);
        Assert.DoesNotContain("exception", output);
    }

    [Fact]
    public void ClosingHolographyInEnglishShowsTheEnglishNamesAndNoneOnceTheScreenIsDetached()
    {
        // With detach set, GameUI.OnRemove runs before Return is clicked, so the closing
        // holography view has no attached screen to update.
        static string Holography(Game game, bool detach) => game.Do(ToViewer + Taps(8) + "\nclick Canvas/MainUI/Holography\nrun 1")
            .Then(() => { if (detach) Find(game, "Canvas/GameUI").GetComponent(game.Type("GameUI")).OnRemove(); })
            .Do("click holography_Cam/UI/Return\nrun 1\nshow Canvas/GameUI/YuYan").Run().Replace("\r", "");
        string output = Holography(new Game(), false);
        Assert.Contains("  CNEN inactive", output);
        Assert.Contains("  DEYU active", output);
        // No child of YuYan may be shown active under a capitalised name once the screen is
        // detached.
        Assert.DoesNotMatch("\n  [A-Z]+ active", Holography(new Game(), true));
    }

    [Fact]
    public void ClosingTheLanguagePanelOnEnglishShowsTheCurrentAnimalsEnglishNames()
    {
        // Chinese is chosen first and the viewer moves on to the walrus; switching the slot back
        // to English must then show the walrus's names, not the elephant's.
        string output = new Game().Do(ToViewer + Taps(8) + "\nclick Canvas/MainUI/Language\nrun 0.1\ndrag Canvas/LanguageObj/Choice_cn_0 0 300\nrun 0.1"
            + "\nclick Canvas/LanguageObj/Close\nrun 0.5\nclick Canvas/MainUI/Next\nrun 2\nclick Canvas/MainUI/Language\nrun 0.1\ndrag Canvas/LanguageObj/Choice_en_1 -200 300"
            + "\nrun 0.1\nclick Canvas/LanguageObj/Close\nrun 0.5\nshow Canvas/GameUI/YuYan/DEYU").Run().Replace("\r", "");
        Assert.Contains("DEYU active\n  DEYU_EN_name active text=\"walrus\"\n  DEYU_DE_name active text=\"Walross\"", output);
    }

    [Fact]
    public void WalkthroughIsSkippedOnceLearned()
    {
        var game = new Game();
        // The pref is set before any command runs, so the very first visit already counts as
        // learned.
        string output = game.Then(() => game.Call("UnityEngine.PlayerPrefs", "SetInt", "isLearned_Viewer", 1))
            .Do(ToViewer + "\nshow Canvas/Summary\nshow RemoteControl").Run();
        Assert.Contains("no object Canvas/Summary\nRemoteControl active", output);
    }

    [Fact]
    public void ActivationAsksTheLicenceServerWhichRefusesOrSaysOfflineAndTheAppStaysTrial()
    {
        // Replacing _en with _de clicks the German home menu, and SixthLoad brings up the
        // activation panel before Activation is pressed.
        static string Activate(Game game) => game.Do(ToViewer.Replace("_en", "_de") + Taps(8) + SixthLoad + "\nclick Canvas/ActivationPanel/Activation\nrun 0.5\nshow _Activation\n" + Message).Run();
        var online = new Game("German");
        string refused = Activate(online);
        Assert.Contains("_Activation active", refused);
        Assert.Contains("text=\"Stellen Sie sicher das Ihr Gerät mit dem Internet verbunden ist.\"", refused);
        Assert.False((bool)online.Static("API", "IsProductActivated"));
        Assert.True((bool)online.Static("Viewer", "isTrial"));
        // With ZOO_NETWORK set to none, the offline text shown is the English one even in a German
        // game.
        Assert.Contains("text=\"Please make sure the Internet is connected\"", Activate(new Game("German").Setting("ZOO_NETWORK", "none")));
    }

    [Fact]
    public void BuyOpensTheShopAndCloseHidesThePanel()
    {
        // Buy logs a url line; Close then hides the panel.
        string output = new Game().Do(ToViewer + Taps(8) + SixthLoad + "\nclick Canvas/ActivationPanel/Buy\nclick Canvas/ActivationPanel/Close\nshow Canvas/ActivationPanel").Run();
        Assert.Contains("url http://www.zooapp.example\nActivationPanel inactive", output);
    }

    [Fact]
    public void TvRemoteChoosesBuyOrActivateInTheActivationPanel()
    {
        // A RightArrow at home before the viewer opens makes this the TV-box case, whose
        // walkthrough takes seven taps instead of eight.
        string output = new Game().Do("run 0.5\nkey RightArrow\nclick Canvas/Menu_en/viewer\nrun 1" + Taps(7) + SixthLoad
            + "\nshow Canvas/ActivationPanel/Activation\nshow RemoteControl\nkey LeftArrow\nkey JoystickButton0\nrun 0.2\nkey RightArrow\nkey JoystickButton0\nrun 0.5\nshow _Activation").Run();
        // Every highlight under Activation shows and the remote is hidden while the panel is up;
        // LeftArrow then picks the shop link and RightArrow picks Activation.
        Assert.Contains("Activation active\n  Highlight_cn active\n  Highlight_en active\n  Highlight_vn active\n  Highlight_th active\nRemoteControl inactive", output);
        Assert.Contains("url http://www.service3d.example/zoo/get200tv.html", output);
        Assert.Contains("_Activation active", output);
    }

    [Fact]
    public void SuccessPanelShowsInTheCurrentLanguageAndTheRemoteReloadsTheViewer()
    {
        var game = new Game();
        // OnSuccess is broadcast directly, so the panel appears without any licence exchange.
        string output = game.Do(ToViewer + Taps(8)).Then(() => game.Call("Messenger", "Broadcast", "OnSuccess"))
            .Do("show Canvas/ActiveSuccessPanel\nkey JoystickButton0\nrun 1").Run();
        Assert.Contains("ActiveSuccessPanel active\n  text_cn inactive text=\"\"\n  text_en active", output);
        // Log and audio lines are stripped first, so the transcript must end with the reload of
        // the viewer scene.
        Assert.EndsWith("scene loading\nscene viewer\n", Regex.Replace(output, "^(log|audio) .*\n", "", RegexOptions.Multiline));
    }
}
