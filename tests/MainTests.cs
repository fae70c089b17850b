/*
 * Drives the main camera scene through the Game host. Cards are found and lost with the host's
 * card command or, for changes within one step, with See. Animals, sounds, hunts, scenery, the
 * camera and the remote are then checked in the output and in live objects read by reflection and
 * dynamic. Most tests start from Enter; Do and Then queue steps and checks, and Run plays them and
 * returns the output. Helpers read the language list, Animation components, the camera device,
 * whole-line counts and component counts.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Xunit;
using static Game;

/// <summary>The AR camera scene (main), run through the host as a new user reaches it.</summary>
public class MainTests
{
    /// <summary>
    /// Casts the live static language list, which a test can add to before any frame runs.
    /// </summary>
    static List<string> Languages(Game game) { return (List<string>)game.Static("Language", "listLanguage"); }

    /// <summary>
    /// Returns the Animation component of the object at path as dynamic, so IsPlaying can be called
    /// on it by clip name.
    /// </summary>
    static dynamic Animation(Game game, string path) { return Find(game, path).GetComponent(game.Type("UnityEngine.Animation")); }

    /// <summary>
    /// Reads the camera device's static Instance by reflection; its CurrentFocusMode and Direction
    /// are then read through dynamic.
    /// </summary>
    static dynamic Camera(Game game) { return game.Type("Vuforia.CameraDevice").GetProperty("Instance").GetValue(null); }

    /// <summary>
    /// Counts lines equal to line in full. The pattern is escaped, anchored to each line by
    /// Multiline, and lets a trailing '\r' through, since '$' in Multiline matches only before
    /// '\n'.
    /// </summary>
    static int Count(string output, string line) { return Regex.Matches(output, "^" + Regex.Escape(line) + "\r?$", RegexOptions.Multiline).Count; }

    /// <summary>The camera sees a card or loses it, without the frame that the host's card command runs after it.</summary>
    static void See(Game game, string card, bool found) { game.Call("Vuforia.TrackerManager", "SeeCard", card, found); }

    static int Components(Game game, string path, string type)
    {
        object go = Find(game, path);
        // GetComponents is closed over the runtime type by MakeGenericMethod and invoked without
        // arguments; the result is cast to Array to read its Length.
        return ((System.Array)go.GetType().GetMethod("GetComponents").MakeGenericMethod(game.Type(type)).Invoke(go, null)).Length;
    }

    [Fact]
    public void FoundCardShowsItsAnimalWithNamesNameSoundsAndNarration()
    {
        Game game = Enter();
        // _de is added to the live list before the first frame, so the second name is German. One
        // click on Audio gives audio_on, as the toolbar test shows, so the narration plays.
        string output = game.Then(() => Languages(game).Add("_de"))
            .Do("click Canvas/MainUI/Audio\ncard laoying found\nrun 6\nshow ParentOfModels/laoying/eagle\nshow Canvas/AnimalName/TowName").Run();
        Assert.Contains("eagle active", output);
        Assert.Contains("  shadow active", output);
        Assert.Contains("Text0 active text=\"eagle\"", output);
        Assert.Contains("Text1 active text=\"Adler\"", output);
        int en = output.IndexOf("audio s_eagle_en @ eagle"), de = output.IndexOf("audio s_eagle_de @ eagle");
        // en > 0 checks presence as well as order, since IndexOf returns -1 when absent. The
        // English name, then the German name, then the English narration must appear in that
        // order.
        Assert.True(en > 0 && de > en);
        Assert.True(output.IndexOf("audio s_eagle_info_en @ animalNameInfo") > de);
        // No exception line may appear anywhere in the run.
        Assert.DoesNotContain("exception", output);
    }

    [Fact]
    public void LostCardKeepsTheOnlyAnimalOnScreenAndRemovesOneOfTwo()
    {
        string output = Enter().Do(@"card laoying found
            run 3
            card laoying lost
            run 1
            show ARCamera/Camera/ParentOfLostGO
            card laoying found
            run 3
            card luotuo found
            run 3
            card luotuo lost
            run 1
            show ARCamera/Camera/ParentOfLostGO
            show ParentOfModels").Run().Replace("\r", "");
        // Piece 1 runs from the first ParentOfLostGO dump to the second, and piece 2 from the
        // second onward. Piece 2's part before the ParentOfModels dump belongs to ParentOfLostGO
        // alone.
        string[] shows = output.Split("ParentOfLostGO active");
        // With only one card seen, the eagle is listed under ParentOfLostGO after its card is
        // lost.
        Assert.Contains("laoying active\n    eagle active", shows[1]);
        Assert.Contains("audio s_camel_en @ camel", shows[1]);
        // With two cards seen, losing the camel leaves no eagle under ParentOfLostGO, the eagle
        // still under ParentOfModels and no camel shown.
        Assert.DoesNotContain("eagle", shows[2].Split("ParentOfModels active")[0]);
        Assert.Contains("  laoying active\n    eagle active", shows[2]);
        Assert.DoesNotContain("camel active", shows[2]);
    }

    [Fact]
    public void CardLostAndFoundAgainAtOnceShowsItsAnimalAgain()
    {
        // The card command's lost then found, with no run between them, must still end with the
        // eagle shown.
        string one = Enter().Do("card laoying found\nrun 3\ncard laoying lost\ncard laoying found\nrun 3\nshow ParentOfModels/laoying").Run();
        Game game = Enter();
        string two = game.Do("card laoying found\ncard luotuo found\nrun 3")
            // Lost and seen again before its lost sequence has gone on (the card command runs a frame).
            .Then(() => { See(game, "luotuo", false); See(game, "luotuo", true); })
            .Do("run 3\nshow ParentOfModels/luotuo").Run();
        Assert.Contains("  eagle active", one);
        Assert.Contains("  camel active", two);
    }

    [Fact]
    public void InHolographyTheFirstCardIsClearedWhenTheSecondIsLostAndFoundAgain()
    {
        Game game = Enter();
        bool first = true;
        // run 0.04 gives the camel's arrival only a short time before See loses and finds its card
        // within the same step.
        game.Do("card laoying found\nrun 3\nclick Canvas/MainUI/Holography\nrun 1\ncard laoying lost\nrun 1\ncard laoying found\nrun 3\ncard luotuo found\nrun 0.04")
            // The camel has just come, and the eagle's clearing is under way.
            .Then(() => { See(game, "luotuo", false); See(game, "luotuo", true); })
            .Do("run 3")
            .Then(() => first = Find(game, "/laoying").GetComponent(game.Type("TrackableEventHandler")).IsActived).Run();
        // IsActived on the eagle card's handler must be false, so the first card's state has been
        // cleared.
        Assert.False(first);
    }

    [Fact]
    public void LockedCardInTrialShowsTheActivationPanelInTheLanguage()
    {
        // ParentOfModels is dumped with no children right before the panel, so the tiger is not
        // placed while the panel is up.
        string output = Enter("German").Do("card laohu found\nrun 2\nshow ParentOfModels\nshow Canvas/ActivationPanel").Run().Replace("\r", "");
        Assert.Contains("ParentOfModels active\nActivationPanel active", output);
        Assert.Contains("text_de active", output);
        Assert.Contains("text_en inactive", output);
    }

    [Fact]
    public void TrialLoadsTheTrialListCardsAndPromptsOnTheSixthSighting()
    {
        // Five rounds of found and lost, 0.2 s each way, plus the first sighting in the batch
        // below make six sightings of haixiang.
        string sightings = string.Concat(System.Linq.Enumerable.Repeat("card haixiang found\nrun 0.2\ncard haixiang lost\nrun 0.2\n", 5));
        Game game = Enter();
        // Five trial cards are found at once and each model must be listed; the first panel dump,
        // after 3 s, must be inactive.
        string output = game.Do("card daxiang found\ncard haixiang found\ncard luotuo found\ncard shiziyu found\ncard laoying found\nrun 3\nshow ParentOfModels")
            .Do("show Canvas/ActivationPanel\ncard daxiang lost\ncard luotuo lost\ncard shiziyu lost\ncard laoying lost\ncard haixiang lost\nrun 1")
            .Do(sightings + "show Canvas/ActivationPanel")
            .Then(() => game.SetStatic("API", "IsProductActivated", true))
            .Do("card laohu found\nrun 3\nshow ParentOfModels/laohu").Run();
        foreach (string model in new[] { "elephant", "walrus", "camel", "lion_fish", "eagle" })
            Assert.Contains("    " + model + " active", output);
        string[] panels = output.Split("ActivationPanel ");
        Assert.StartsWith("inactive", panels[1]);
        Assert.StartsWith("active", panels[2]);
        Assert.Contains("tiger active", panels[2]);
    }

    [Fact]
    public void TapPlaysTheTouchAnimationAndSoundAndDragTurnsTheAnimal()
    {
        Game game = Enter();
        bool touching = false;
        float turned = 0;
        // The drag of 100, 0 leaves the eagle's local y at 315, a 45 degree turn the other way,
        // checked to one decimal place.
        string output = game.Do("card laoying found\nrun 3\ntap ParentOfModels/laoying/eagle/eagle_body\nrun 0.5")
            .Then(() => touching = Animation(game, "ParentOfModels/laoying/eagle/eagle_body").IsPlaying("touch"))
            .Do("drag ParentOfModels/laoying/eagle/eagle_body 100 0")
            .Then(() => turned = Find(game, "ParentOfModels/laoying/eagle").transform.localEulerAngles.y).Run();
        Assert.True(touching);
        Assert.Contains("audio s_eagle @ eagletouch", output);
        Assert.Equal(315f, turned, 1);
    }

    [Fact]
    public void EagleAndElephantFightAgainWhileLoopingUntilACardIsLost()
    {
        Game game = Enter();
        bool attacking = false;
        // With both cards found together, both bodies play attack 1.5 s in.
        string output = game.Do("card laoying found\ncard daxiang found\nrun 1.5")
            .Then(() => attacking = Animation(game, "eagle_body").IsPlaying("attack") && Animation(game, "elephant_body").IsPlaying("attack"))
            .Do("run 5\ncard daxiang lost\nrun 3").Run();
        // The output is split at the log marker line. Before it each touch sound must appear at
        // least three times; after it no eagle sound may appear, and hunting is false.
        string[] parts = output.Split("log >>>>>>>>>>>>N");
        Assert.True(attacking);
        Assert.True(Count(parts[0], "audio s_eagle @ eagletouch") >= 3);
        Assert.True(Count(parts[0], "audio s_elephant @ elephanttouch") >= 3);
        Assert.DoesNotContain("audio s_eagle @", parts[1]);
        Assert.False((bool)game.Static("API", "hunting"));
    }

    [Fact]
    public void AHuntStartedWhenAHunterLeavesRunsItsWholeTime()
    {
        Game game = Enter();
        bool attacking = false;
        // Activation is set first so the lion card is not locked. Losing the elephant 1 s in must
        // not cut short the eagle and lion attack 1.5 s later.
        game.Then(() => game.SetStatic("API", "IsProductActivated", true))
            .Do("card laoying found\ncard daxiang found\ncard shizi found\nrun 1\ncard daxiang lost\nrun 1.5")
            .Then(() => attacking = Animation(game, "eagle_body").IsPlaying("attack") && Animation(game, "lion_body").IsPlaying("attack")).Run();
        Assert.True(attacking);
    }

    [Fact]
    public void AHuntWithoutLoopingMatchedAgainKeepsOneHunterAndOnePrey()
    {
        Game game = Enter();
        int hunters = 0, prey = 0;
        // With animationLoop off, a card found again must not add a second Hunter to the lion or a
        // second Pray to the zebra; Components counts them by type name.
        game.Then(() => { game.SetStatic("API", "IsProductActivated", true); game.SetStatic("API", "animationLoop", false); })
            .Do("card shizi found\nrun 3\ncard banma found\nrun 6\ncard banma lost\nrun 1\ncard banma found\nrun 3")
            .Then(() => hunters = Components(game, "lion_body", "Hunter"))
            .Do("run 4\ncard shizi lost\nrun 1\ncard shizi found\nrun 3")
            .Then(() => prey = Components(game, "zebra_body", "Pray")).Run();
        Assert.Equal(1, hunters);
        Assert.Equal(1, prey);
    }

    [Fact]
    public void ActivatedLionChasesTheZebraWhichRunsAndIsCaught()
    {
        Game game = Enter();
        bool running = false, caught = false, holding = false;
        float apart = -1;
        game.Then(() => game.SetStatic("API", "IsProductActivated", true))
            .Do("card shizi found\nrun 3\ncard banma found\nrun 1.5")
            .Then(() => running = Animation(game, "zebra_body").IsPlaying("run"))
            .Do("run 1")
            .Then(() =>
            {
                caught = Animation(game, "zebra_body").IsPlaying("catched");
                holding = Animation(game, "banma/lion_body").IsPlaying("finish");
                apart = (Find(game, "lion_body").transform.position - Find(game, "zebra_body").transform.position).magnitude;
            }).Run();
        Assert.True(running);
        Assert.True(caught);
        Assert.True(holding);
        Assert.Equal(0f, apart, 2);
    }

    [Fact]
    public void SceneryPutsTheGroundUnderTheAnimalStepsThroughGroundsAndGoes()
    {
        string output = Enter().Do(@"card laoying found
            run 3
            click Canvas/MainUI/Scene
            run 1
            show ParentOfModels/laoying
            click Canvas/MainUI/leftandright/left
            run 1
            click Canvas/MainUI/leftandright/left
            run 1
            show ParentOfModels/laoying
            key RightArrow
            key RightArrow
            key RightArrow
            key RightArrow
            key JoystickButton0
            run 1
            show ParentOfModels/laoying
            show Canvas/MainUI/leftandright/right").Run();
        // The pieces follow each laoying dump: ground1 after Scene, ground5 after two lefts, then
        // no ground and the right arrow hidden after four RightArrow presses and the button.
        string[] shows = output.Split("laoying active");
        Assert.Contains("ground1 active", shows[1]);
        Assert.Contains("ground5 active", shows[2]);
        Assert.DoesNotContain("ground", shows[3]);
        Assert.Contains("right inactive", shows[3]);
    }

    [Fact]
    public void CameraSwitchesBetweenBackAndFrontAndFocusesContinuously()
    {
        Game game = Enter();
        object focus = null, front = null, back = null;
        dynamic pose = null;
        // Focus mode is read after 1 s. One rotate_camera click turns to the front with
        // ParentOfLostGO at x 45; a second click, with the eagle shown, turns back.
        string output = game.Do("run 1")
            .Then(() => focus = Camera(game).CurrentFocusMode)
            .Do("click Canvas/MainUI/rotate_camera\nrun 1")
            .Then(() => { front = Camera(game).Direction; pose = Find(game, "ParentOfLostGO").transform.localEulerAngles; })
            .Do("card laoying found\nrun 3\nshow ParentOfModels\nclick Canvas/MainUI/rotate_camera\nrun 1")
            .Then(() => back = Camera(game).Direction).Run();
        Assert.Equal("FOCUS_MODE_CONTINUOUSAUTO", focus.ToString());
        Assert.Equal("CAMERA_FRONT", front.ToString());
        Assert.Equal("CAMERA_BACK", back.ToString());
        Assert.Equal(45f, (float)pose.x, 1);
        Assert.Contains("eagle active", output);
    }

    [Fact]
    public void RemoteTurnsTheCameraAfterItsSwitchIsReenabledAndHolographyTurnsTheRunningCamera()
    {
        Game game = Enter();
        var seen = new List<string>();
        // The BFCamera component is disabled and enabled again before JoystickButton5 is
        // broadcast, so the broadcast must still be heard after re-enabling.
        game.Then(() => { dynamic b = Find(game, "BFCamera").GetComponent(game.Type("BFCamera")); b.enabled = false; b.enabled = true; })
            .Then(() => game.Call("Messenger", "Broadcast", "JoystickButton5"))
            .Do("run 2").Then(() => seen.Add(Camera(game).Direction.ToString()))
            .Then(() => game.Call("Messenger", "Broadcast", "JoystickButton5"))
            .Do("run 2\nclick Canvas/MainUI/Holography\nrun 1").Then(() => seen.Add(Camera(game).Direction.ToString()))
            .Do("click holography_Cam/UI/Return\nrun 1.5").Then(() => seen.Add(Camera(game).Direction.ToString())).Run();
        // The first broadcast turns the camera to the front, the second broadcast followed by
        // Holography also ends on the front, and Return goes back.
        Assert.Equal(new[] { "CAMERA_FRONT", "CAMERA_FRONT", "CAMERA_BACK" }, seen);
    }

    [Fact]
    public void ToolbarHidesAndShowsSwitchesNarrationReloadsAndGoesHome()
    {
        Game game = Enter();
        string output = game.Do(@"click Canvas/MainUI/ToggleUI
            show Canvas/MainUI/Home
            click Canvas/MainUI/ToggleUI
            show Canvas/MainUI/Home
            click Canvas/MainUI/Audio
            show Canvas/MainUI/Audio
            click Canvas/MainUI/Audio
            show Canvas/MainUI/Audio")
            .Then(() => game.Call("Messenger", "Broadcast", "JoystickButton9"))
            .Do("run 1\nkey Escape\nrun 0.5\nkey Escape\nrun 1").Run().Replace("\r", "");
        // ToggleUI hides Home and a second click shows it again; Audio goes from audio_on to
        // audio_off between its two clicks.
        Assert.Contains("Home inactive\n  Highlight inactive\nHome active", output);
        Assert.Contains("Audio active sprite=audio_on\n  Highlight inactive\nAudio active sprite=audio_off", output);
        // JoystickButton9 is expected to reload main, giving two scene main lines in all; the two
        // Escapes 0.5 s apart toast and then go home.
        Assert.Equal(2, Count(output, "scene main"));
        Assert.Contains("toast Back to main menu\nscene loading\nscene home\n", output);
    }

    [Fact]
    public void RemoteMovesTheHighlightRunsToolsTurnsAndScalesTheAnimal()
    {
        Game game = Enter();
        dynamic turned = null, scaled = null, most = null;
        // The remote highlights Holography and runs it. RightArrow then turns the eagle to 340, a
        // 20 degree turn, and UpArrow scales it to 1.2; four more UpArrow presses give 1.6.
        string output = game.Do(@"card laoying found
            run 3
            key RightArrow
            show Canvas/MainUI/Holography
            key JoystickButton0
            run 0.2
            key RightArrow
            key UpArrow")
            .Then(() => { dynamic t = Find(game, "ParentOfModels/laoying/eagle").transform; turned = t.localEulerAngles; scaled = t.localScale; })
            .Do("key UpArrow\nkey UpArrow\nkey UpArrow\nkey UpArrow")
            .Then(() => most = Find(game, "ParentOfModels/laoying/eagle").transform.localScale)
            .Do("key Menu\nrun 0.5\nkey JoystickButton0\nrun 0.2\nkey LeftArrow\nkey JoystickButton0\nrun 0.5").Run().Replace("\r", "");
        Assert.Contains("Holography active\n  Highlight active", output);
        Assert.Equal(340f, (float)turned.y, 1);
        Assert.Equal(1.2f, (float)scaled.x, 2);
        Assert.Equal(1.6f, (float)most.x, 2);
        // Exactly one eagle touch sound may play in the whole run, and the run must end back home
        // with the music.
        Assert.Equal(1, Count(output, "audio s_eagle @ eagletouch"));
        Assert.EndsWith("scene loading\nscene home\naudio s_bgmusic @ MainAudio\n", output);
    }

    [Fact]
    public void RemoteTurnsTheAnimalOnFromWhereTheFingerLeftIt()
    {
        Game game = Enter();
        float turned = 0;
        // The drag leaves y at 315, and the remote's RightArrow turns 20 more from there to 295,
        // not from the angle before the drag.
        game.Do("card laoying found\nrun 3\ndrag ParentOfModels/laoying/eagle/eagle_body 100 0\nkey RightArrow\nkey JoystickButton0\nrun 0.2\nkey RightArrow")
            .Then(() => turned = Find(game, "ParentOfModels/laoying/eagle").transform.localEulerAngles.y).Run();
        Assert.Equal(315f - 20f, turned, 1);
    }

    [Fact]
    public void HolographyDragWhileTheAnimalSwimsStillEndsTheDragFlag()
    {
        Game game = Enter();
        bool dragging = true;
        // onFishStartMove is called directly on the eagle's SoundControl before the drag, and
        // checkOnDraging must be false 1 s after it.
        game.Do("card laoying found\nrun 3\nclick Canvas/MainUI/Holography\nrun 1\ncard laoying lost\ncard laoying found\nrun 3")
            .Then(() => Find(game, "ParentOfModels/laoying/eagle").GetComponent(game.Type("SoundControl")).onFishStartMove())
            .Do("drag ParentOfModels/laoying/eagle/eagle_body 0 100\nrun 1")
            .Then(() => dragging = (bool)game.Static("GesturesAction", "checkOnDraging")).Run();
        Assert.False(dragging);
    }

    [Fact]
    public void NarrationAndRemoteRotationLeaveNoListenersWhenTheyGo()
    {
        Game game = Enter();
        object info = null, rote = null;
        bool hears = true;
        game.Then(() =>
        {
            // Both components are kept in locals before Destroy, so Hears, from Game, can still be
            // asked about them after 0.1 s.
            info = Find(game, "ARCamera").GetComponent(game.Type("ARanimalInfo"));
            rote = Find(game, "ParentModelsRote").GetComponent(game.Type("ParentModelsRote"));
            game.Call("UnityEngine.Object", "Destroy", info);
            game.Call("UnityEngine.Object", "Destroy", rote);
        }).Do("run 0.1").Then(() => hears = Hears(game, info) || Hears(game, rote)).Run();
        Assert.False(hears);
    }
}
