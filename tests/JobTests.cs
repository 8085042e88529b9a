/*
 * Plays the example end to end through its console. Play launches Example.dll under dotnet with
 * its save folder and culture set by environment, types every command at once, and cuts the
 * printed output into screens at each prompt. Tests index screens by command position, so
 * inserting a command shifts every later index. Music and Restart read values out of screens.
 * Restart and the pause test rely on successive Play calls in one test sharing m_SaveDir, so saved
 * state carries from one run to the next.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Assets.ResData;
using Assets.Utils;
using Xunit;

// Each job played as a player plays it: a fresh example process, fed typed commands, with its own save folder.
public class JobTests
{
    /// <summary>
    /// A fresh folder under the temp path for each test instance, so saves do not pass between
    /// tests, while every Play within one test shares it.
    /// </summary>
    private readonly string m_SaveDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    // The culture the example runs under (LC_ALL); "" leaves the machine's own.
    private string m_Culture = "";

    // The screens printed: [0] at the start, [i] after command i (the command on its first line).
    private string[] Play(params string[] commands)
    {
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        start.Environment["PERSISTENT_DATA_PATH"] = m_SaveDir;
        start.Environment["LC_ALL"] = m_Culture;
        using Process process = Process.Start(start);
        // All commands go in before any output is read, and stdin is then closed so the example
        // reaches end of input after the last one.
        process.StandardInput.Write(string.Join("\n", commands) + "\n");
        process.StandardInput.Close();
        // Reading to the end before WaitForExit keeps a full output pipe from stalling the child
        // process.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        // Splitting on newline-prompt gives one screen per command. Screen 0 keeps the prepended
        // newline, which the cold-start test checks, and each later screen begins with its command
        // as printed, e.g. "OnReturn\nMainLayer(Clone)...".
        return ("\n" + output).Split("\n> ");
    }

    private static string Music(string screen)
    {
        // Empty when no track name is printed, so NotEmpty checks that music is playing.
        return Regex.Match(screen, "music: (游戏背景音乐0[1-4])").Groups[1].Value;
    }

    /// <summary>
    /// Five commands that reach a drawn result: screen 4 is the shake, screen 5 the result three
    /// seconds later, so the next command's screen is 6.
    /// </summary>
    private static readonly string[] s_ToResult = { "wait 3", "OnStartGame", "OnShiye", "OnYaoQian", "wait 3" };

    [Fact]
    public void ColdStartShowsTheLogoThenTheMainLayerWithMusicAndDrawingAllowed()
    {
        // Screen 3 follows OnShiye, and OnYaoQian listed there means a fresh save allows a draw.
        string[] screens = Play("wait 3", "OnStartGame", "OnShiye");
        Assert.StartsWith("\nLogoLayer(Clone) <LogoShow>", screens[0]);
        Assert.NotEmpty(Music(screens[0]));
        Assert.Contains("MainLayer(Clone)", screens[1]);
        Assert.Contains("OnYaoQian", screens[3]);
    }

    [Fact]
    public void AboutOpensAndClosesWithTheClickSound()
    {
        string[] screens = Play("wait 3", "OnAbout", "OnClose");
        Assert.Contains("AboutLayer(Clone)", screens[2]);
        Assert.Contains("MainLayer(Clone)", screens[3]);
        Assert.Contains("sound: 游戏内按键音", screens[2]);
    }

    [Fact]
    public void StartGameLoadsTheTopicChooser()
    {
        string[] screens = Play("wait 3", "OnStartGame");
        Assert.Contains("ChoosePage(Clone)\n  OnShiye\n  OnHunyin\n  OnMingriyun\n  OnCaiyun", screens[2]);
    }

    [Fact]
    public void EachTopicOpensTheShakePageAndReturnGoesBack()
    {
        string[] topics = { "OnShiye", "OnHunyin", "OnMingriyun", "OnCaiyun" };
        // After wait 3 and OnStartGame come topic and OnReturn pairs, so topic i opens at screen 3
        // + 2i and returns at 4 + 2i.
        string[] screens = Play(new[] { "wait 3", "OnStartGame" }.Concat(topics.SelectMany(topic => new[] { topic, "OnReturn" })).ToArray());
        for (int i = 0; i < topics.Length; i++)
        {
            Assert.Contains("YaoQianPage(Clone)", screens[3 + 2 * i]);
            Assert.Contains("ChoosePage(Clone)", screens[4 + 2 * i]);
        }
    }

    [Fact]
    public void ShakingDrawsALotFromTheTopicsPool()
    {
        // The pool data the example loads, so that each printed draw can be checked against it.
        PoolResDataSet pool = ResConvCtrl.LoadGoFromFile<PoolResDataSet>(AppContext.BaseDirectory + "StreamingAssets/PoolData.dat");
        var topics = new[] { ("OnShiye", "事业", pool.m_QianShiyeDic), ("OnHunyin", "婚姻", pool.m_QianHunyinDic),
            ("OnMingriyun", "明日运", pool.m_QianMingriyunDic), ("OnCaiyun", "财运", pool.m_QianCaiyunDic) };
        // Six commands per topic follow the opening wait: topic i shakes at screen 5 + 6i and
        // shows its result at 6 + 6i. The wait 180 lets the cooldown from the previous draw run
        // out, and the trailing pause comes before the save file is read.
        string[] screens = Play(new[] { "wait 3" }.Concat(topics.SelectMany(topic => new[] { "OnStartGame", topic.Item1, "wait 180", "OnYaoQian", "wait 3", "OnReturn" })).Append("pause").ToArray());
        for (int i = 0; i < topics.Length; i++)
        {
            Assert.Contains("<YaoQian>", screens[5 + 6 * i]);
            Assert.Contains("sound: 签筒摇晃音效", screens[5 + 6 * i]);
            string result = screens[6 + 6 * i];
            Assert.Contains("  " + topics[i].Item2 + "\n", result);
            // The printed level names a dictionary entry, and the lot number's index in
            // m_QianNumList picks its verse from m_DesList. The verse's space-split words must
            // appear as Line1, Line2 and so on in order: in TextType1 for two words, TextType2
            // otherwise.
            QianData level = topics[i].Item3[Regex.Match(result, "LevelText \"(.+)\"").Groups[1].Value];
            string[] lines = level.m_DesList[level.m_QianNumList.IndexOf(Regex.Match(result, "QianCountText \"(.+)\"").Groups[1].Value)].Split(' ');
            Assert.Contains(lines.Length == 2 ? "TextType1" : "TextType2", result);
            Assert.Equal(lines.Select((line, j) => "Line" + (j + 1) + " \"" + line + "\""), Regex.Matches(result, "Line\\d \".*\"").Select(m => m.Value));
        }
        // The four draws must be counted in the saved data.
        Assert.Contains("\"m_QianCount\":4", File.ReadAllText(Path.Combine(m_SaveDir, "GameData.dat")));
    }

    [Fact]
    public void CooldownShowsTheTimeLeftThenAllowsDrawingAgain()
    {
        // Screen 9, after wait 26, is still in cooldown with 150 seconds left and no draw button.
        // The further wait 151 at screen 10 outlasts it.
        string[] screens = Play(s_ToResult.Concat(new[] { "OnReturn", "OnStartGame", "OnShiye", "wait 26", "wait 151" }).ToArray());
        Assert.Contains("  NotOk\n    TimeText \"0:02:30\"", screens[9]);
        Assert.DoesNotContain("OnYaoQian", screens[9]);
        Assert.Contains("OnYaoQian", screens[10]);
    }

    [Fact]
    public void ReturnFromTheResultGoesToTheMainLayerWithTheMusicGoingOn()
    {
        string[] screens = Play(s_ToResult.Append("OnReturn").ToArray());
        Assert.StartsWith("OnReturn\nMainLayer(Clone)", screens[6]);
        // The same track before and after, so returning does not restart the music.
        Assert.Equal(Music(screens[0]), Music(screens[6]));
    }

    [Fact]
    public void ShareGoesThroughShareSDKAndItsResultIsPrinted()
    {
        string[] screens = Play(s_ToResult.Append("OnShare").ToArray());
        Assert.Matches("^OnShare\nshare successfully - share result :\n\\{.*\"title\":", screens[6]);
    }

    // A later run: the offline time GameLayerCtrl.Awake adds (the first line printed), and the shake
    // page's time left in seconds, 0 when drawing is allowed.
    private (float, int) Restart()
    {
        string[] screens = Play("wait 3", "OnStartGame", "OnShiye");
        // Minutes and seconds of the remaining cooldown, e.g. 0:02:30 gives 150. No TimeText means
        // drawing is allowed and counts as 0.
        Match left = Regex.Match(screens[3], "TimeText \"0:(\\d\\d):(\\d\\d)\"");
        int seconds = left.Success ? int.Parse(left.Groups[1].Value) * 60 + int.Parse(left.Groups[2].Value) : 0;
        // screens[0] starts with a newline, so element 1 is the first line printed.
        // GetCultureInfo("") is the invariant culture.
        return (float.Parse(screens[0].Split('\n')[1], CultureInfo.GetCultureInfo(m_Culture)), seconds);
    }

    [Fact]
    public void PauseSavesAndALaterRunCountsTheTimeAway()
    {
        Play(s_ToResult.Append("pause").ToArray());
        // At least 1.5 seconds pass between the saving run and the next start, the lower bound
        // checked below.
        Thread.Sleep(1500);
        (float away, int left) = Restart();
        Assert.InRange(away, 1.5f, 60f);
        // 177 is the 180-second cooldown less the 3 seconds waited after the draw, and the time
        // away must also come off it.
        Assert.InRange(left, 1f, 177 - away);
        // The same under a culture whose decimal separator is a comma.
        m_Culture = "de-DE";
        (away, left) = Restart();
        Assert.InRange(away, 1.5f, 60f);
        Assert.InRange(left, 1f, 177 - away);
    }

    [Fact]
    public void OfflineTimeOfHoursFinishesTheCooldown()
    {
        Directory.CreateDirectory(m_SaveDir);
        // One day, one hour, two minutes and three seconds ago: 86400 + 3600 + 120 + 3 = 90123
        // seconds, the lower bound below. "o" writes a round-trip timestamp.
        string quit = (DateTime.Now - new TimeSpan(1, 1, 2, 3)).ToString("o");
        // A save still in cooldown (m_CanChouQian false, 10 seconds in), so only the offline time
        // can end it.
        File.WriteAllText(Path.Combine(m_SaveDir, "GameData.dat"), "{\"m_ChouQianTime\":10,\"m_CanChouQian\":false,\"m_HasData\":true,\"m_QuitTime\":\"" + quit + "\"}");
        (float away, int left) = Restart();
        // The upper bound leaves 60 seconds for the process to start and read the save.
        Assert.InRange(away, 90123f, 90183f);
        Assert.Equal(0, left);
    }

    [Fact]
    public void MusicMovesToAnotherTrackWhenOneRunsOut()
    {
        // Sixty seconds outlast the first track, so screen 1 must name a different one.
        string[] screens = Play("wait 60");
        Assert.NotEmpty(Music(screens[1]));
        Assert.NotEqual(Music(screens[0]), Music(screens[1]));
    }

    [Fact]
    public void BackOnTheResultPageQuits()
    {
        string[] screens = Play(s_ToResult.Concat(new[] { "back", "OnReturn" }).ToArray());
        // back on the result page ends the example after printing quit. OnReturn therefore never
        // gets a screen, and the last screen is back's.
        Assert.Equal("back\nquit\n", screens.Last());
    }
}
