/*
 * Drives the panels of the main scene through the Game host, mostly starting from Enter, and
 * checks both the printed output and live state read by reflection. The helpers read a number from
 * a UI Text, the camera device's direction and the saved prefs file, and one jumps the rest timer
 * near its end. Scripts given to Do run in order when Run is called. Callbacks given to Then read
 * state between steps and can queue more steps, which run after them within the same Run.
 */
using System.Collections;
using System.IO;
using System.Linq;
using Xunit;
using static Game;

/// <summary>The panels of the AR camera scene (main): languages, eye-rest timer, screenshot,
/// walkthrough, holography and activation, run through the host as a user reaches them.</summary>
public class MainPanelTests
{
    /// <summary>
    /// Parses the whole text of the Text component at path as an int; the rest tests multiply two
    /// such numbers to form the right answer.
    /// </summary>
    static int Number(Game game, string path) { return int.Parse(Find(game, path).GetComponent(game.Type("UnityEngine.UI.Text")).text); }

    /// <summary>
    /// Reads the static Instance of the camera device type by reflection and returns its Direction
    /// as the enum name, such as CAMERA_FRONT.
    /// </summary>
    static string Direction(Game game) { return ((object)((dynamic)game.Type("Vuforia.CameraDevice").GetProperty("Instance").GetValue(null)).Direction).ToString(); }

    /// <summary>
    /// Prefs lines are matched as key, tab, a type letter and value, such as "OrInt\ti:0".
    /// </summary>
    static string Prefs(Game game) { return File.ReadAllText(Path.Combine(game.DataFolder, "playerprefs.txt")); }

    /// <summary>Plays the 30 minutes but for a few seconds (a test's shortcut for `run 1800`).</summary>
    static void AlmostHalfAnHour(Game game) { game.SetStatic("RestTimeValue", "TimeStartS", 1795L); }

    [Fact]
    public void LanguagesDraggedIntoSlotsAreSavedOnCloseAndNameTheAnimal()
    {
        Game game = Enter();
        object first = null;
        // The German choice is dragged by -600, 300 onto the first slot. Reading language straight
        // after shows that the drop alone, before any Close, already switches it.
        string output = game.Do("click Canvas/MainUI/Language\nrun 0.1\nshow Canvas/LanguageObj/Language_0")
            .Do("drag Canvas/LanguageObj/Choices/Choice_de_4 -600 300\nrun 0.1")
            .Then(() => first = game.Static("Language", "language"))
            .Do(@"drag Canvas/LanguageObj/Choices/Choice_en_1 100 300
                run 0.1
                drag Canvas/LanguageObj/Choices/Choice_vn_2 200 300
                run 0.1
                click Canvas/LanguageObj/Close_2
                show Canvas/LanguageObj/Language_2
                click Canvas/LanguageObj/Close
                card laoying found
                run 6
                show Canvas/AnimalName/TowName
                click Canvas/MainUI/Language
                click Canvas/LanguageObj/OpenText
                show Canvas/AnimalName").Run().Replace("\r", "");
        // Before any drag, the first slot holds English.
        Assert.Contains("Language_0 active\n  Text active text=\"English\"\n", output);
        Assert.Equal("_de", first);
        // After Close_2, the third slot reads "Sprache auswählen", the empty-slot label, in
        // German, the new first language.
        Assert.Contains("Language_2 active\n  Text active text=\"Sprache auswählen\"\n", output);
        // _vn was placed before Close_2 was clicked, yet the saved list holds only _de and _en,
        // with a trailing comma as in every saved value in these tests.
        Assert.Contains("LanguageDG\ts:_de,_en,", Prefs(game));
        // With _de first, the eagle's first name line is German and the second is English.
        Assert.Contains("Text0 active text=\"Adler\"\n    Text1 active text=\"eagle\"", output);
        Assert.Contains("AnimalName inactive", output);
        // Clicking OpenText hides the animal name and saves 0 under OpentextBL.
        Assert.Contains("OpentextBL\ti:0", Prefs(game));
    }

    [Fact]
    public void WithNoSavedLanguagesThePanelPutsTheSystemLanguageInTheFirstSlot()
    {
        // Clears the in-memory language list before opening the panel, so the panel starts from no
        // languages; it then dumps the first two slots and closes again.
        static string Open(Game game) => game.Then(() => ((IList)game.Static("Language", "listLanguage")).Clear())
            .Do("click Canvas/MainUI/Language\nrun 0.1\nshow Canvas/LanguageObj/Language_0\nshow Canvas/LanguageObj/Language_1\nclick Canvas/LanguageObj/Close").Run().Replace("\r", "");
        string english = Open(Enter());
        Assert.Contains("Language_0 active\n  Text active text=\"English\"\n    Highlight inactive\n  _en active sprite=_en\nLanguage_1 active\n  Text active text=\"Choose a language\"", english);
        // The empty list must not raise an exception while the panel fills the first slot.
        Assert.DoesNotContain("exception", english);
        Game german = Enter("German");
        Assert.Contains("Language_0 active\n  Text active text=\"Deutsch\"\n    Highlight inactive\n  _de active sprite=_de\nLanguage_1 active\n  Text active text=\"Sprache auswählen\"", Open(german));
        // Closing saves the system language as the only entry.
        Assert.Contains("LanguageDG\ts:_de,", Prefs(german));
    }

    [Fact]
    public void SavedChineseLanguageShowsOnTheLanguageButtonAndMarkers()
    {
        var game = new Game();
        // The prefs value is set before the first frame so home reads _cn. isLearned_Main is set
        // true to skip the walkthrough, which the walkthrough test saves as 1, and then main is
        // clicked on the _cn menu.
        string output = game.Then(() => game.Call("UnityEngine.PlayerPrefs", "SetString", "LanguageDG", "_cn,")).Do("run 0.5")
            .Then(() => game.SetStatic("API", "isLearned_Main", true)).Do("click Canvas/Menu_cn/main\nrun 1\nshow Canvas/MainUI/Language").Run().Replace("\r", "");
        // The Language button takes the _cn sprite, and of the four name children only CnName is
        // active.
        Assert.Contains("Language active sprite=_cn\n  Highlight inactive\n  CnName active\n  VnName inactive\n  ThName inactive\n  DeName inactive", output);
    }

    [Fact]
    public void SavedLanguageListIsReadBackByHome()
    {
        // The remote: the toolbar's language tool, delete English from the first slot, German there, English next.
        Game game = Enter();
        // The three Escapes at the end must land on the home scene, where the German menu is shown
        // and the statics hold the list set in main.
        string output = game.Do(@"key RightArrow
            key RightArrow
            key JoystickButton0
            run 0.2
            key DownArrow
            key JoystickButton0
            key LeftArrow
            key LeftArrow
            key JoystickButton0
            key LeftArrow
            key LeftArrow
            key JoystickButton0
            key Escape
            key Escape
            key Escape
            run 1
            show Canvas/Menu_de").Run();
        Assert.Contains("scene home", output);
        Assert.Contains("Menu_de active", output);
        Assert.Equal("_de", game.Static("Language", "language"));
        Assert.Equal(new[] { "_de", "_en" }, ((IEnumerable)game.Static("Language", "listLanguage")).Cast<string>());
    }

    [Fact]
    public void RestScreenComesAfterHalfAnHourWithTheCameraOffAndARightAnswerEndsIt()
    {
        Game game = Enter();
        bool cameraOff = false, cameraBack = false;
        // TimeStartS 1795 plus the 6 s run passes 1800, so the rest panel comes up. The Then
        // callback also queues the answer, the OK click and a second dump, which run after it.
        string output = game.Then(() => AlmostHalfAnHour(game)).Do("run 6\nshow Canvas/Mathematics_en").Then(() =>
        {
            // The camera object is looked up while the panel is up; null means it is not found.
            cameraOff = Find(game, "ARCamera/Camera") == null;
            game.Do("type Canvas/Mathematics_en/End " + Number(game, "Canvas/Mathematics_en/a") * Number(game, "Canvas/Mathematics_en/b"))
                .Do("click Canvas/Mathematics_en/OK\nrun 0.1\nshow Canvas/Mathematics_en\n" + Message)
                .Then(() => cameraBack = Find(game, "ARCamera/Camera") != null);
        }).Run();
        Assert.Contains("Mathematics_en active", output);
        Assert.True(cameraOff);
        Assert.Contains("Mathematics_en inactive", output);
        Assert.True(cameraBack);
        Assert.Contains("text=\"right answer!\"", output);
        // The TV variant (the remote used at home) has no timer.
        Game tv = Enter("English", "key LeftArrow");
        Assert.Contains("Mathematics_en inactive", tv.Then(() => AlmostHalfAnHour(tv)).Do("run 6\nshow Canvas/Mathematics_en").Run());
    }

    [Fact]
    public void WrongRestAnswerAsksAgainAndOnlyARightOneEndsTheRest()
    {
        Game game = Enter("German");
        int question = 0;
        // 1799 plus the 2 s run gives 1801, past 1800, so the German panel is up before the answer
        // 1 is typed.
        string output = game.Then(() => game.SetStatic("RestTimeValue", "TimeStartS", 1799L))
            .Do("run 2\ntype Canvas/Mathematics_de/End 1\nclick Canvas/Mathematics_de/OK\nrun 0.1\nshow Canvas/Mathematics_de\n" + Message).Then(() =>
            {
                question = Number(game, "Canvas/Mathematics_de/a") * Number(game, "Canvas/Mathematics_de/b");
                // The right answer is formed from the numbers shown after the wrong answer, since
                // a wrong answer asks again.
                game.Do("type Canvas/Mathematics_de/End " + question + "\nclick Canvas/Mathematics_de/OK\nrun 0.1\nshow Canvas/Mathematics_de\n" + Message);
            }).Run().Replace("\r", "");
        // Splitting at "Mathematics_de " leaves piece 1 after the first dump and piece 2 after the
        // second. Each piece starts with the panel state and holds the message text that follows.
        string[] shown = output.Split("Mathematics_de ");
        Assert.StartsWith("active", shown[1]);
        Assert.Contains("text=\"Falsch\"", shown[1]);
        Assert.StartsWith("inactive", shown[2]);
        Assert.Contains("text=\"Richtig\"", shown[2]);
        // orGame reads 0 after the right answer.
        Assert.Equal(0, game.Static("RestTimeValue", "orGame"));
    }

    [Fact]
    public void TimeAwayComesOffThePlayCountOnlyOnReturnFromAPauseAndNeverBelowZero()
    {
        // Ten minutes played; focus lost and back (the notification shade), then a pause of five minutes.
        Game game = Enter();
        long shade = 0, paused = 0;
        // Sends the focus and pause messages, each with its bool argument, through the host's
        // SendToAll.
        System.Action<string, bool> send = (message, value) => game.Call("UnityEngine.Engine", "SendToAll", message, value);
        // Writes TimeS as the TimerHelper clock minus the given seconds, as a string, so the timer
        // looks last saved that long ago.
        System.Action<Game, long> savedAgo = (run, seconds) => run.Call("UnityEngine.PlayerPrefs", "SetString", "TimeS", ((long)run.Call("TimerHelper", "Now") - seconds).ToString());
        game.Then(() =>
        {
            game.SetStatic("RestTimeValue", "TimeStartS", 600L);
            send("OnApplicationFocus", false);
            send("OnApplicationFocus", true);
            // Focus lost and regained with no pause leaves TimeStartS at 600.
            shade = (long)game.Static("RestTimeValue", "TimeStartS");
            send("OnApplicationFocus", false);
            send("OnApplicationPause", true);
            savedAgo(game, 300);
            send("OnApplicationPause", false);
            send("OnApplicationFocus", true);
            // After the pause, with TimeS 300 s old, the count is 600 - 300 = 300. The range down
            // to 298 allows for clock time passing during the calls.
            paused = (long)game.Static("RestTimeValue", "TimeStartS");
        }).Run();
        Assert.Equal(600, shade);
        Assert.InRange(paused, 298, 300);
        // The timer last saved a day ago when main starts: the count starts from zero, not far below it.
        var later = new Game();
        later.Do("run 0.5").Then(() => { later.SetStatic("API", "isLearned_Main", true); later.SetStatic("RestTimeValue", "TimeStartS", 600L); })
            .Do("click Canvas/Menu_en/main").Then(() => savedAgo(later, 86400)).Do("run 2").Run();
        Assert.InRange((long)later.Static("RestTimeValue", "TimeStartS"), 0, 5);
    }

    [Fact]
    public void ScreenShotHidesTheUIShowsTheLogoSavesAPngAndSaysSo()
    {
        Game game = Enter();
        // Right after the click the logo canvas is up and Home is hidden; after 2 s Home is back,
        // followed by the message.
        string output = game.Do("click Canvas/MainUI/ScreenShot\nshow LogoCanvas\nshow Canvas/MainUI/Home\nrun 2\nshow Canvas/MainUI/Home\n" + Message).Run().Replace("\r", "");
        // Single requires exactly one png with that prefix in DataFolder, and its full path must
        // appear in the SavePhoto line.
        string png = Directory.GetFiles(game.DataFolder, "DraveLinAnimal*.png").Single();
        Assert.Contains("LogoCanvas active\n  logo active\nHome inactive", output);
        Assert.Contains("audio camera_click @ ScreenShot\njava SavePhoto " + png + "\n", output);
        Assert.Contains("Home active", output);
        Assert.Contains("text=\"picture saved\"", output);
    }

    [Fact]
    public void WalkthroughOfTheFirstVisitStepsOnByKeysAndIsSaved()
    {
        var game = new Game();
        // Nine presses here plus the one after Callout_0 make ten. Afterwards Summary no longer
        // exists, RemoteControl is active and isLearned_Main is saved as 1.
        string keys = string.Concat(Enumerable.Repeat("key JoystickButton0\n", 9));
        string output = game.Do("run 0.5\nclick Canvas/Menu_en/main\nrun 1\nshow Canvas/Summary/Summary_en/Callout_0\nkey JoystickButton0")
            .Do("show Canvas/Summary/Summary_en/Callout_1\n" + keys + "show Canvas/Summary\nshow RemoteControl").Run();
        Assert.Contains("Callout_0 active", output);
        Assert.Contains("Callout_1 active", output);
        Assert.Contains("no object Canvas/Summary", output);
        Assert.Contains("RemoteControl active", output);
        Assert.Contains("isLearned_Main\ti:1", Prefs(game));
    }

    [Fact]
    public void TvWalkthroughSkippingAStepPutsEveryControlBack()
    {
        // On the TV variant, eight presses end the walkthrough, after which ToggleUI is active
        // again.
        string keys = string.Concat(Enumerable.Repeat("key JoystickButton0\n", 8));
        string output = new Game().Do("run 0.5\nkey LeftArrow\nclick Canvas/Menu_en/main\nrun 1\n" + keys + "show Canvas/Summary\nshow Canvas/MainUI/ToggleUI").Run();
        Assert.Contains("no object Canvas/Summary\nToggleUI active", output);
    }

    [Fact]
    public void HolographyHidesTheUIAndAnimalsOnTheFrontCameraAndReturnBringsThemBack()
    {
        Game game = Enter();
        string front = null, back = null;
        // Holography must hide MainUI and turn the camera to the front. Return brings MainUI back
        // with the back camera, and the card lost and found again shows the eagle.
        string output = game.Do("card laoying found\nrun 3\nclick Canvas/MainUI/Holography\nrun 1\nshow Canvas/MainUI\nshow ParentOfModels/laoying")
            .Then(() => front = Direction(game))
            .Do("click holography_Cam/UI/Return\nrun 1.5\nshow Canvas/MainUI\ncard laoying lost\ncard laoying found\nrun 3\nshow ParentOfModels/laoying")
            .Then(() => back = Direction(game)).Run().Replace("\r", "");
        Assert.Contains("MainUI inactive", output);
        Assert.Contains("laoying active\nMainUI active", output);
        Assert.Equal("CAMERA_FRONT", front);
        Assert.Equal("CAMERA_BACK", back);
        Assert.Contains("laoying active\n  eagle active", output);
    }

    [Fact]
    public void ActivationAsksTheLicenceServerWhichRefusesAndTheAppStaysTrial()
    {
        // This has to be a const because it is reused; Message, a constant from Game, is appended
        // after the dump as further host commands.
        const string locked = "card laohu found\nrun 2\nclick Canvas/ActivationPanel/Activation\nrun 0.5\nshow _Activation\n" + Message;
        Game game = Enter("German");
        string output = game.Do(locked).Run();
        Assert.Contains("_Activation active", output);
        Assert.Contains("text=\"Stellen Sie sicher das Ihr Gerät mit dem Internet verbunden ist.\"", output);
        Assert.False((bool)game.Static("API", "IsProductActivated"));
        // With the host setting ZOO_NETWORK set to none, the message is expected in English
        // instead of the German one above.
        Assert.Contains("text=\"Please make sure the Internet is connected\"", Enter("German").Setting("ZOO_NETWORK", "none").Do(locked).Run());
    }

    [Fact]
    public void BuyOpensTheShopAndCloseHidesThePanelWithTheCameraBack()
    {
        // Buy prints the shop url, and Activation then Close leave the panel hidden with ARCamera
        // active.
        string output = Enter().Do("card laohu found\nrun 2\nclick Canvas/ActivationPanel/Buy\nclick Canvas/ActivationPanel/Activation\nclick Canvas/ActivationPanel/Close\nrun 0.1")
            .Do("show Canvas/ActivationPanel\nshow ARCamera").Run().Replace("\r", "");
        Assert.Contains("url http://www.zooapp.example\n", output);
        Assert.Contains("ActivationPanel inactive", output);
        Assert.Contains("ARCamera active", output);
    }

    [Fact]
    public void TvRemoteChoosesBuyOrActivateAndReloadsFromTheSuccessPanel()
    {
        Game game = Enter("English", "key LeftArrow");
        // The two key pairs pick the panel's options by remote; the output must hold the url and
        // the _Activation dump.
        string output = game.Do("card laohu found\nrun 2\nkey RightArrow\nkey JoystickButton0\nrun 0.2\nkey LeftArrow\nkey JoystickButton0\nrun 0.5\nshow _Activation")
            .Then(() => game.Call("Messenger", "Broadcast", "OnSuccess"))
            .Do("key JoystickButton0\nrun 1").Run().Replace("\r", "");
        Assert.Contains("url http://www.service3d.example/zoo/get200tv.html\n", output);
        Assert.Contains("_Activation active", output);
        // Searching from the first _Activation dump makes sure the reload comes after the panel,
        // not from entering main.
        Assert.Contains("scene loading\nscene main\n", output.Substring(output.IndexOf("_Activation active")));
    }

    [Fact]
    public void SuccessShowsItsPanelInTheLanguageWithTheShop()
    {
        Game game = Enter("German");
        string output = game.Do("card laohu found\nrun 2").Then(() => game.Call("Messenger", "Broadcast", "OnSuccess"))
            .Do("show Canvas/ActivationPanel\nshow Canvas/ActiveSuccessPanel\nclick Canvas/ActiveSuccessPanel/Shop").Run();
        Assert.Contains("ActivationPanel inactive", output);
        // Splitting at the success panel's dump limits the language checks to its own children,
        // since the activation panel holds text_de and text_en too.
        Assert.Contains("text_de active", output.Split("ActiveSuccessPanel active")[1]);
        Assert.Contains("text_en inactive", output.Split("ActiveSuccessPanel active")[1]);
        Assert.Contains("url http://www.zooapp.example", output);
    }
}
