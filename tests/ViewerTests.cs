/*
 * Drives the viewer scene itself through the same scripted Game harness: browsing, the info
 * narration, catalogue, touch and drag, holography, remote control, Escape, trial gating,
 * activated browsing and teardown. Each test runs a command script that opens the viewer from home
 * and taps through the first-visit walkthrough, sometimes with Then callbacks that read or change
 * live components by reflection between Do segments. Most tests compare NameSounds, the ordered
 * list of animals whose English name sound played, against the expected path through the animal
 * list.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static Game;

/// <summary>The viewer scene, reached from home by the viewer button as a new user does.</summary>
public class ViewerTests
{
    /// <summary>The viewer button at home, once home's licence check has called back; then the viewer is open on its first animal,
    /// and a new user taps through the walkthrough (its eight callouts) that the first visit shows.</summary>
    static readonly string ViewerButton = "click Canvas/Menu_en/viewer\nrun 1" + string.Concat(Enumerable.Repeat("\ntap Canvas/Summary/background", 8));
    /// <summary>
    /// ViewerButton is kept apart from the initial run so a test can change statics after home
    /// settles and before the viewer opens.
    /// </summary>
    static readonly string ToViewer = "run 0.5\n" + ViewerButton;

    /// <summary>
    /// Looks up a component by type name through the harness and returns it as dynamic for member
    /// access.
    /// </summary>
    static dynamic Get(Game game, dynamic go, string type) { return go.GetComponent(game.Type(type)); }

    [Fact]
    public void BrowseOpensOnTheElephantAndStepsThroughTheTrialAnimals()
    {
        // Traced: Next goes from the elephant to the walrus, Last goes back, and a second Last
        // wraps round to the eagle, the final trial animal.
        string output = new Game().Do(ToViewer + "\nshow model\nshow Canvas/GameUI/YuYan/DEYU\nshow Backgrounds\nclick Canvas/MainUI/Next\nrun 1\nshow Backgrounds\nclick Canvas/MainUI/Last\nrun 1\nclick Canvas/MainUI/Last\nrun 1").Run();
        Assert.Contains("scene viewer\n", output);
        Assert.Contains("  elephant active clip=s_elephant_en\n    elephant_body active\n    shadow(Clone) active", output);
        Assert.Contains("DEYU_EN_name active text=\"elephant\"\n  DEYU_DE_name active text=\"Elefant\"", output);
        // The elephant shows the land background and the walrus, after Next, shows the polar one.
        Assert.Contains("  land active\n  sea inactive\n  polar inactive\n  desert inactive", output);
        Assert.Contains("  land inactive\n  sea inactive\n  polar active\n  desert inactive", output);
        Assert.Equal(new[] { "elephant", "walrus", "elephant", "eagle" }, NameSounds(output));
        Assert.DoesNotContain("exception", output);
    }

    [Fact]
    public void InfoShowsTheIntroAndPlaysTheNarrationUntilPressedAgain()
    {
        var game = new Game("German");
        bool playing = false;
        // playing is read right after the second Info click, before any run, so it checks that the
        // click itself stops the narration.
        string output = game.Do(ToViewer.Replace("_en", "_de") + "\nclick Canvas/MainUI/Info\nrun 1\nshow Canvas/GameUI/animalNameInfo/Introduction\nclick Canvas/MainUI/Info")
            .Then(() => playing = Get(game, Find(game, "Canvas/GameUI"), "GameUI").animalNameInfo.GetComponent(game.Type("UnityEngine.AudioSource")).isPlaying)
            .Do("run 1\nshow Canvas/GameUI/animalNameInfo").Run();
        Assert.Contains("Introduction_t active text=\"Der Elefant ist das größte Tier an Land.", output);
        Assert.Contains("audio s_elephant_info_de @ animalNameInfo", output);
        Assert.False(playing);
        Assert.Contains("animalNameInfo inactive", output);
    }

    [Fact]
    public void CatalogueOpensTheChosenAnimalByClickOrRemoteAndMenuGoesHome()
    {
        var game = new Game();
        float height = 0;
        // The grid's height is taken after the panel has had a tenth of a second to lay out.
        string output = game.Do(ToViewer + "\nclick Canvas/MainUI/Catalogue\nrun 0.1\nshow Canvas/CataloguePanel/Grid")
            .Then(() => height = Get(game, Find(game, "Canvas/CataloguePanel/Grid"), "UnityEngine.RectTransform").sizeDelta.y)
            .Do("click Canvas/CataloguePanel/Grid/camel\nrun 1\nclick Canvas/MainUI/Catalogue\nkey RightArrow\nkey RightArrow\nkey JoystickButton0\nrun 1\nclick Canvas/MainUI/Catalogue\nkey Menu\nrun 1\nclick Canvas/Menu_en/viewer\nrun 1\nclick Canvas/MainUI/Catalogue\nshow Canvas/CataloguePanel\nkey DownArrow\nkey DownArrow\nkey UpArrow\nkey RightArrow\nkey JoystickButton0\nrun 1").Run();
        Assert.Contains("Grid active\n  elephant active sprite=\n    ImageBg(Clone) inactive\n  walrus active", output);
        Assert.Contains("  eagle active sprite=\n    ImageBg(Clone) inactive\n", output);
        Assert.Equal(398f, height);
        Assert.Equal(new[] { "elephant", "camel", "walrus", "elephant", "walrus" }, NameSounds(output));
        Assert.Contains("scene loading\nscene home\n", output);
        Assert.Contains("\nCataloguePanel active\n", output);
        Assert.DoesNotContain("exception", output);
    }

    [Fact]
    public void TapPlaysTheTouchAndDragTurnsTheAnimalUnlessTheCatalogueIsOpen()
    {
        var game = new Game();
        bool touching = false;
        var turns = new System.Collections.Generic.List<float>();
        // A tap starts the "touch" animation and its sound; a 200-pixel drag turns the elephant to
        // 270 degrees, while the same drag with the catalogue open leaves it there.
        string output = game.Do(ToViewer + "\ntap model/elephant/elephant_body\nrun 0.1")
            .Then(() => touching = Get(game, Find(game, "model/elephant/elephant_body"), "UnityEngine.Animation").IsPlaying("touch"))
            .Do("drag model/elephant/elephant_body 200 0").Then(() => turns.Add(Find(game, "model/elephant").transform.localEulerAngles.y))
            .Do("click Canvas/MainUI/Catalogue\ndrag model/elephant/elephant_body 200 0").Then(() => turns.Add(Find(game, "model/elephant").transform.localEulerAngles.y))
            .Run();
        Assert.True(touching);
        Assert.Contains("audio s_elephant @ elephanttouch", output);
        // Angles are rounded so small floating-point error in the Euler angles does not fail the
        // comparison.
        Assert.Equal(new[] { 270f, 270f }, turns.Select(a => (float)System.Math.Round(a)));
    }

    [Fact]
    public void HolographyScalesTheAnimalMovesOnEvery5sAndReturns()
    {
        var game = new Game();
        var seen = new System.Collections.Generic.List<float>();
        // seen records the elephant's scale in holography, the up camera's height, and the
        // walrus's scale after ViewMode and 5.5 seconds, long enough for one automatic move on.
        string output = game.Do(ToViewer + "\nclick Canvas/MainUI/Holography\nrun 0.1\nshow holography_Cam/up").Then(() => seen.Add(Find(game, "model/elephant").transform.localScale.x))
            .Then(() => seen.Add(Find(game, "holography_Cam/up").transform.position.y))
            .Do("click holography_Cam/UI/ViewMode\nrun 5.5").Then(() => seen.Add(Find(game, "model/walrus").transform.localScale.x))
            .Do("click holography_Cam/UI/Return\nrun 0.1\nshow Canvas/MainUI/Holography").Run();
        Assert.Contains("up active", output);
        Assert.Equal(new[] { 1.1f, 0.99f, 1.2f }, seen);
        Assert.Equal(new[] { "elephant", "walrus" }, NameSounds(output));
        Assert.Contains("Holography active", output);
    }

    [Fact]
    public void RemoteTurnsAndScalesInRotateModeOpensInfoStepsAndGoesHome()
    {
        var game = new Game();
        float turn = 0, scale = 0;
        // After the first selection by the remote, LeftArrow turns the model and UpArrow enlarges
        // the elephant; the captured values must be 20 degrees and 1.2.
        string output = game.Do(ToViewer + "\nkey RightArrow\nkey JoystickButton0\nrun 0.2\nkey LeftArrow\nkey UpArrow")
            .Then(() => { turn = Find(game, "model").transform.localEulerAngles.y; scale = Find(game, "model/elephant").transform.localScale.x; })
            .Do("key Escape\nkey RightArrow\nkey RightArrow\nkey JoystickButton0\nrun 0.5\nkey DownArrow\nrun 1\nkey RightArrow\nkey RightArrow\nkey RightArrow\nkey RightArrow\nkey JoystickButton0\nrun 1").Run();
        // The turn is read from the model root and the scale from the elephant itself.
        Assert.Equal(20f, turn, 3);
        Assert.Equal(1.2f, scale, 3);
        Assert.Contains("audio s_elephant_info_en @ animalNameInfo", output);
        Assert.Equal(new[] { "elephant", "walrus" }, NameSounds(output));
        Assert.Contains("scene loading\nscene home\n", output);
    }

    [Fact]
    public void EscapeClosesTheTopLayerThenTwiceGoesHome()
    {
        // Each Escape closes only the top layer: the catalogue, then holography, then a toast with
        // the main UI still up, and the last one loads home.
        string output = new Game().Do(ToViewer + "\nrun 1\nclick Canvas/MainUI/Catalogue\nkey Escape\nshow Canvas/CataloguePanel\nclick Canvas/MainUI/Holography\nkey Escape\nshow holography_Cam\nkey Escape\nshow Canvas/MainUI\nkey Escape\nrun 1").Run();
        Assert.Contains("CataloguePanel inactive", output);
        Assert.Contains("holography_Cam inactive", output);
        Assert.Contains("toast Back to main menu\nMainUI active", output);
        Assert.Contains("scene loading\nscene home\n", output);
    }

    [Fact]
    public void TrialPromptsActivationOnEverySixthLoad()
    {
        // Four Nexts leave the panel closed; the fifth, the sixth load, raises it, and Escape
        // closes it, while the trial list wraps from eagle back to elephant.
        string output = new Game().Do(ToViewer + string.Concat(Enumerable.Repeat("\nclick Canvas/MainUI/Next\nrun 0.6", 4))
            + "\nshow Canvas/ActivationPanel\nclick Canvas/MainUI/Next\nrun 0.6\nshow Canvas/ActivationPanel\nkey Escape\nshow Canvas/ActivationPanel").Run();
        Assert.Equal(new[] { "elephant", "walrus", "camel", "lion_fish", "eagle", "elephant" }, NameSounds(output));
        Assert.Equal(new[] { "inactive", "active", "inactive" }, Regex.Matches(output, "^ActivationPanel (\\w+)", RegexOptions.Multiline).Select(m => m.Groups[1].Value));
        Assert.Contains("ActivationPanel active\n  text_cn inactive text=\"\"\n  text_en active", output);
    }

    [Fact]
    public void ActivatedListsAllHundredAndStepsInTableOrderWithoutPrompts()
    {
        var game = new Game();
        int icons = 0;
        // IsProductActivated is set after home's half second and before the viewer button is
        // clicked, so the viewer opens as activated.
        string output = game.Do("run 0.5").Then(() => game.SetStatic("API", "IsProductActivated", true))
            .Do(ViewerButton + string.Concat(Enumerable.Repeat("\nclick Canvas/MainUI/Next\nrun 0.6", 6)) + "\nshow Canvas/ActivationPanel\nclick Canvas/MainUI/Catalogue\nrun 0.1")
            .Then(() => icons = Find(game, "Canvas/CataloguePanel/Grid").transform.childCount).Run();
        var models = API.getAnimalModel().Values.ToList();
        int first = models.IndexOf(NameSounds(output)[0]);
        // Seven loads must follow the model table from the first animal shown, with i % 100
        // wrapping the index past the end of the hundred-entry table.
        Assert.Equal(Enumerable.Range(first, 7).Select(i => models[i % 100]), NameSounds(output));
        Assert.Contains("ActivationPanel inactive", output);
        Assert.Equal(100, icons);
    }

    [Fact]
    public void CatalogueChoiceByNameKeepsTheTrialPlaceAndIgnoresUnknownNames()
    {
        var game = new Game();
        // The generic one-argument Broadcast is picked out by reflection to send an unknown name
        // on CatalogueObj; Next from the camel then reaches lion_fish, so the trial place is kept.
        string output = game.Do(ToViewer + "\nclick Canvas/MainUI/Catalogue\nclick Canvas/CataloguePanel/Grid/camel\nrun 1")
            .Then(() => game.Type("Messenger").GetMethods().First(m => m.Name == "Broadcast" && m.GetGenericArguments().Length == 1)
                .MakeGenericMethod(typeof(string)).Invoke(null, new object[] { "CatalogueObj", "unicorn" }))
            .Do("run 1\nclick Canvas/MainUI/Next\nrun 1").Run();
        Assert.Equal(new[] { "elephant", "camel", "lion_fish" }, NameSounds(output));
    }

    [Fact]
    public void GoneViewerNoLongerHearsTheRemote()
    {
        var game = new Game();
        object viewer = null;
        bool hears = true;
        // Unity defers Destroy to the end of the frame, so the check waits one short run before
        // asking whether the old Viewer still hears the remote.
        game.Do(ToViewer).Then(() => { viewer = Get(game, Find(game, "Viewer"), "Viewer"); game.Call("UnityEngine.Object", "Destroy", (object)Find(game, "Viewer")); })
            .Do("run 0.1").Then(() => hears = Hears(game, viewer)).Run();
        Assert.False(hears);
    }

    [Fact]
    public void TouchSoundOnAnAnimalWithoutTouchAnimationMutesTheBackgroundOnlyWhileItPlays()
    {
        var game = new Game();
        var muted = new System.Collections.Generic.List<bool>();
        dynamic background = null;
        // A new AudioSource becomes the viewer's background sound, and the elephant's Animation is
        // removed so a tap plays only the touch sound.
        game.Do(ToViewer).Then(() =>
        {
            dynamic viewer = Get(game, Find(game, "Viewer"), "Viewer");
            background = viewer.gameObject.AddComponent(game.Type("UnityEngine.AudioSource"));
            viewer.bgSounds = viewer.gameObject;
            // The elephant as a model with no "touch" animation.
            game.Call("UnityEngine.Object", "DestroyImmediate", (object)Get(game, Find(game, "model/elephant/elephant_body"), "UnityEngine.Animation"));
        }).Do("tap model/elephant/elephant_body\nrun 0.1").Then(() => muted.Add(background.mute))
            .Do("run 2").Then(() => muted.Add(background.mute)).Run();
        // The background is muted a tenth of a second after the tap and unmuted two seconds later.
        Assert.Equal(new[] { true, false }, muted);
    }

    /// <summary>The animals whose English name sound played on them, in order.</summary>
    static string[] NameSounds(string output)
    {
        // The \1 backreference requires the object's name to equal the sound's animal, so touch
        // sounds and info narration lines are left out.
        return Regex.Matches(output, "^audio s_(\\w+)_en @ \\1$", RegexOptions.Multiline).Select(m => m.Groups[1].Value).ToArray();
    }
}
