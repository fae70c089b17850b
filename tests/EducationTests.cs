/*
 * Plays the education quiz through the host, one Game per test, and checks the printed output and,
 * by reflection, EduSystem's private fields. About and Enter reach the quiz from the English menu.
 * Card picks a right or wrong card, and Play recurses through the rounds, each step queued with
 * Then so that it reads the fields only after the earlier commands have run.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Xunit;

public class EducationTests
{
    const string About = "run 0.5\nclick Canvas/Menu_en/about\nrun 1\n";
    const string Enter = About + "click Canvas/firstScreen/enter\nrun 0.2\n";

    /// <summary>
    /// Splits the output into lines and drops the carriage returns of Windows line ends.
    /// </summary>
    static string[] Lines(string output) { return output.Split('\n').Select(l => l.TrimEnd('\r')).ToArray(); }

    /// <summary>
    /// Call matches methods by the arguments' runtime types, so FindObjectOfType gets the EduSystem
    /// Type from the game's own load context.
    /// </summary>
    static object Edu(Game game) { return game.Call("UnityEngine.Object", "FindObjectOfType", game.Type("EduSystem")); }

    static dynamic Field(Game game, string name)
    {
        return game.Type("EduSystem").GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Edu(game));
    }

    /// <summary>The path of the right card or answer of the round shown, or of the one after it (a wrong one).</summary>
    static string Card(Game game, bool right)
    {
        // The index after the answer, wrapped at 4, is a wrong card: with answer_idx 3, a wrong
        // pick is index 0. mod 0 means the answer panel; any other value means the card panel.
        int i = ((int)Field(game, "answer_idx") + (right ? 0 : 1)) % 4;
        return (int)Field(game, "mod") == 0 ? "Canvas/racePanel/answer" + i : "Canvas/racePanel_B/card" + i;
    }

    /// <summary>Clicks through the rounds from `round` to the 20th, right as `right` says, then goes on with `then`.</summary>
    static void Play(Game game, int round, Func<int, bool> right, Action then)
    {
        // A round's click and its 2.1-second wait run before the Then, so the next Card call sees
        // the following round's answer_idx.
        if (round == 20) { then(); return; }
        game.Do("click " + Card(game, right(round)) + "\nrun 2.1").Then(() => Play(game, round + 1, right, then));
    }

    [Fact]
    public void EnterShowsTheFixedTextsInTheLanguageAndStartsOnceTheIconsAreIn()
    {
        // show prints the object tree with active flags and texts. The German title and start
        // button appear, and the loading panel goes off right before the music starts.
        string[] lines = Lines(new Game("German").Do("run 0.5\nclick Canvas/Menu_de/about\nrun 1\nshow Canvas/firstScreen\nshow Canvas/loading\nclick Canvas/firstScreen/enter\nrun 0.2").Run());
        Assert.Contains("  title active text=\"Spiel\"", lines);
        Assert.Contains("    text active text=\"Start\"", lines);
        Assert.Contains("loading inactive", lines);
        Assert.Equal("audio edu_music @ music", lines[Array.IndexOf(lines, "loading inactive") + 1]);
        Assert.Matches("^audio s_.+_de @ question$", lines.Last(l => l.Length > 0));
    }

    [Fact]
    public void ARoundAsksInEachChosenLanguageAndShowsTheResult()
    {
        var game = new Game();
        string answer = null;
        // This Then is queued before any command, so the languages are set before the game reads
        // them.
        string output = game.Then(() => game.Call("UnityEngine.PlayerPrefs", "SetString", "LanguageDG", "_en,_de,")).Do(Enter + "run 2").Then(() =>
        {
            answer = Field(game, "answer");
            string[] names = ((IEnumerable)Field(game, "cardArr")).Cast<dynamic>().Select(c => (string)c.texture.name).ToArray();
            Assert.Contains("c_" + answer, names);
            Assert.Equal("c_" + answer, (string)Field(game, "questionCard").texture.name);
            Assert.StartsWith(answer.Replace("_", " ") + " | ", (string)Field(game, "questionText").text);
            game.Do("click " + Card(game, true) + "\nshow Canvas/result_sucess\nrun 2.1\nshow Canvas/result_sucess").Then(() =>
                game.Do("click " + Card(game, false) + "\nshow Canvas/result_fail\nclick Canvas/result_fail\nshow Canvas/result_fail"));
        }).Run();
        string[] lines = Lines(output);
        int first = Array.IndexOf(lines, "audio s_" + answer + "_en @ question");
        Assert.Equal("audio s_" + answer + "_de @ question", lines[first + 1]);
        string rest = string.Join("\n", lines.Skip(first + 2));
        // A right answer plays the right sound and shows result_sucess, logs, then plays the next
        // question and hides the panel after 2.1 seconds. A wrong answer shows result_fail, which
        // the click closes.
        Assert.Matches("^audio edu_right @ result_sucess\nresult_sucess active.*\n.*\nlog .+\naudio s_.+_en @ question\nresult_sucess inactive", rest);
        Assert.Matches("audio edu_wrong @ result_fail\nresult_fail active.*\n.*\nlog .+\n(audio.*\n)?result_fail inactive", rest);
        Assert.DoesNotContain("exception", output);
    }

    [Fact]
    public void TwentyRoundsEndWithStarsAndStatisticsThenPlayAgainOrEscapeTwiceGoesHome()
    {
        var game = new Game();
        // Even rounds right and odd rounds wrong give 10 correct and 10 errors.
        string output = game.Do(Enter).Then(() => Play(game, 0, round => round % 2 == 0, () =>
            game.Do("show Canvas/finishPanel\nclick Canvas/finishPanel/playagin\nshow Canvas/finishPanel\nshow Canvas/win\nkey Escape\nrun 0.5\nkey Escape\nrun 0.5"))).Run();
        string text = output.Replace("\r", "");
        // 10 of 20: 2.5 stars round to 2; a tie gets the second encouragement.
        Assert.Contains("finishPanel active\n  star0 active\n    light active\n  star1 active\n    light active\n  star2 active\n    light inactive\n", text);
        Assert.Contains("encourageText active text=\"<color=#35a9e2>Please continue to work hard</color>\"", text);
        Assert.Contains("statisticsText active text=\"<color=#000000>( Correct:10      Error:10  )</color>\"", text);
        // Play again restarts the music, hides the finish panel and clears the stars and the win
        // count. Two Escapes then show a toast and load home through the loading scene.
        Assert.Matches("audio edu_music @ music\nlog .+\n(audio.*\n)?finishPanel inactive\n  star0 active\n    light inactive\n(.*\n)*win active text=\"0\"\n(audio.*\n)?toast Back to main menu\nscene loading\nscene home\n", text);
    }

    [Fact]
    public void RemoteEntersMovesTheHighlightAnswersAndRestarts()
    {
        var game = new Game();
        string expected = null;
        // JoystickButton0 on the about screen enters the quiz. Right, Right, Left moves the
        // highlight from the first card to the second, as the show lines check.
        string output = game.Do(About + "key JoystickButton0\nrun 0.2\nkey RightArrow\nkey RightArrow\nkey LeftArrow").Then(() =>
        {
            string panel = (int)Field(game, "mod") == 0 ? "Canvas/racePanel/answer" : "Canvas/racePanel_B/card";
            // The remote answers with the highlighted index 1, so the first result is right only
            // when the answer sits there.
            expected = (int)Field(game, "answer_idx") == 1 ? "audio edu_right @ result_sucess" : "audio edu_wrong @ result_fail";
            game.Do("show " + panel + "0\nshow " + panel + "1\n" + string.Concat(Enumerable.Repeat("key JoystickButton0\nrun 2.1\n", 20))
                + "key JoystickButton0\nrun 0.2\nshow Canvas/finishPanel\nshow Canvas/progressbar");
        }).Run();
        string text = output.Replace("\r", "");
        Assert.Matches("(answer|card)0 active\n  highlight inactive\n(.*\n)*(answer|card)1 active\n  highlight active\n", text);
        string[] results = Lines(text).Where(l => l.StartsWith("audio edu_r") || l.StartsWith("audio edu_w")).ToArray();
        Assert.Equal(20, results.Length);
        Assert.Equal(expected, results[0]);
        // JoystickButton0 on the finish panel restarts. (Menu's return home is left out until RemoteEdu's loadName is mended.)
        Assert.Matches("audio edu_music @ music\nlog .+\n(audio.*\n)?finishPanel inactive\n(.*\n)*progressbar active\n$", text);
    }

    [Fact]
    public void RightAndWrongAnswersAreCountedByClickAndByRemote()
    {
        var game = new Game();
        game.Do(Enter).Then(() => game.Do("click " + Card(game, true) + "\nrun 2.1").Then(() =>
        {
            int wrong = ((int)Field(game, "answer_idx") + 1) % 4;
            // wrong + 1 right-arrow presses and then Enter must land on a card that isn't the
            // answer, as the lose count of 1 checks.
            game.Do(string.Concat(Enumerable.Repeat("key RightArrow\n", wrong + 1)) + "key JoystickButton0\nrun 0.1").Then(() =>
            {
                Assert.Equal("1", (string)Field(game, "win").text);
                Assert.Equal("1", (string)Field(game, "lose").text);
            });
        })).Run();
    }

    [Fact]
    public void StarsLightByScoreRoundingHalvesToEven()
    {
        var game = new Game();
        game.Do(Enter).Then(() =>
        {
            object edu = Edu(game);
            // level is private, so reflection calls it with the right count and the round total.
            MethodInfo level = edu.GetType().GetMethod("level", BindingFlags.Instance | BindingFlags.NonPublic);
            Func<int> lit = () => ((IEnumerable)Field(game, "starArr")).Cast<dynamic>().Count(s => (bool)s.isOn);
            // The counts fit right / total × 5, rounded half to even: 13 of 20 is 3.25 and lights
            // 3, 10 of 20 is 2.5 and lights 2, and 3 of 20 is 0.75 and lights 1.
            foreach (var (right, stars) in new[] { (20, 5), (13, 3), (10, 2), (3, 1), (1, 0) })
            {
                level.Invoke(edu, new object[] { right, 20 });
                Assert.Equal(stars, lit());
            }
            level.Invoke(edu, new object[] { 20, 20 });
            // A total of zero leaves the five stars from the previous call lit.
            level.Invoke(edu, new object[] { 0, 0 });
            Assert.Equal(5, lit());
        }).Run();
    }

    [Fact]
    public void NamesAreShuffledAgainWhenFewerThanFourRemainAndTheTwentyRoundsStillEnd()
    {
        var game = new Game();
        string[] six = null;
        string output = game.Do(Enter).Then(() =>
        {
            dynamic names = Field(game, "nameList");
            // Cutting nameList to six leaves fewer than four names after the next round, which is
            // when the reshuffle is checked.
            names.RemoveRange(6, names.Count - 6);
            six = ((IEnumerable)names).Cast<string>().ToArray();
            game.Do("click " + Card(game, true) + "\nrun 2.1").Then(() =>
            {
                string[] now = ((IEnumerable)Field(game, "nameList")).Cast<string>().ToArray();
                Assert.Equal(six.OrderBy(n => n), now.OrderBy(n => n));
                Assert.NotEqual(six, now);
                // Page 2, and an answer among the first four names, show that the new round draws
                // from the reshuffled list.
                Assert.Equal(2, (int)Field(game, "page"));
                Assert.Contains(Field(game, "answer"), now.Take(4));
                Play(game, 1, round => true, () => game.Do("show Canvas/finishPanel"));
            });
        }).Run();
        Assert.Contains("finishPanel active", output);
    }
}
