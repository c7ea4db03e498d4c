// Runs the menu through the example's host as a user does, one test a job.
using UnityEngine;
using Xunit;

public class MainMenuTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so the shared static PlayerPrefs store is emptied
    /// before every test.
    /// </summary>
    public MainMenuTests() => PlayerPrefs.DeleteAll();

    /// <summary>
    /// Console is redirected, and the lines are fed as stdin to a full Main run; the run lasts
    /// until input ends or the scene is left, and all printed output comes back.
    /// </summary>
    static string Run(params string[] lines)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader(string.Join("\n", lines)));
        Program.Main();
        return output.ToString();
    }

    /// <summary>
    /// Trailing whitespace is trimmed so that whole lines are compared, even with a carriage
    /// return.
    /// </summary>
    static int Count(string output, string line) => output.Split('\n').Count(l => l.TrimEnd() == line);

    [Fact]
    public void StartShowsTheMainMenuAndKeepsSavedValues()
    {
        var output = Run();
        Assert.Contains("ad: ShowBannerAtTop", output);
        Assert.Contains("shown: MainMenuPanel RemoveAdsButton | sound: SoundOn | locked: 2 3 4 5", output);
        // Values saved between runs must change the next Start: sound off, and level 3 no longer
        // locked.
        PlayerPrefs.SetInt("Sound", 0);
        PlayerPrefs.SetInt("Level_3", 2);
        Assert.Contains("sound: SoundOff | locked: 2 4 5", Run());
        // Two input lines make two Update frames, after which the rotation is expected at 18.
        Assert.EndsWith("| turn: 18\n", Run("No", "No"));
    }

    [Fact]
    public void PanelsFollowTheButtonsAndEscape()
    {
        var output = Run("Play", "Back", "Exit", "No", "Play", "Escape", "Escape", "Escape");
        // Each state line is cut from after "shown: " up to " RemoveAdsButton", which leaves only
        // the panel names.
        var shown = output.Split('\n').Where(l => l.StartsWith("shown:")).Select(l => l[7..l.IndexOf(" RemoveAdsButton")]);
        // Nine states: the one after Start, then one per input line.
        Assert.Equal(new[] { "MainMenuPanel", "LevelsPanel LevelsPanel_1", "MainMenuPanel", "ExitPanel", "MainMenuPanel",
            "LevelsPanel LevelsPanel_1", "MainMenuPanel", "ExitPanel", "MainMenuPanel" }, shown);
        Assert.Equal(2, Count(output, "ad: ShowInterstitial"));
        Assert.Equal(2, Count(output, "ad: newbackpress"));
        Assert.Equal(4, Count(output, "ad: Nativealargedestroy"));
        Assert.Equal(5, Count(output, "sound: impact"));
    }

    [Fact]
    public void YesQuitsAndEndsTheProgram()
    {
        // Quit sets sceneLeft, so "Sound" is never read and the sprite stays SoundOn.
        var output = Run("Exit", "Yes", "Sound");
        Assert.Contains("Quit", output);
        Assert.DoesNotContain("SoundOff", output);
    }

    [Fact]
    public void RemoveAdsButtonHidesOnceRemoveadsIsSet()
    {
        PlayerPrefs.SetInt("Removeads", 1);
        var output = Run("No");
        // The button still shows right after Start and is hidden after one frame.
        Assert.Contains("shown: MainMenuPanel RemoveAdsButton |", output);
        Assert.Contains("shown: MainMenuPanel |", output);
    }

    [Fact]
    public void SoundTurnsOffAndOnAndIsKept()
    {
        // Three presses must end with sound off and play the impact sound only once.
        var output = Run("Sound", "Sound", "Sound");
        Assert.Equal(1, Count(output, "sound: impact"));
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.Contains("sound: SoundOff", Run());
    }

    [Fact]
    public void LevelsLoadsTheChosenMissionAndEnds()
    {
        // LoadLevel ends the loop after "Levels 3", so "Back" is never read and the last state
        // shows two frames.
        var output = Run("Play", "Levels 3", "Back");
        Assert.Contains("ad: HideBanner", output);
        Assert.EndsWith("LoadLevel GamePlay3\nshown: LoadingPanel RemoveAdsButton | sound: SoundOn | locked: 2 3 4 5 | turn: 18\n", output);
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentMission"));
    }

    [Fact]
    public void ShareStartsTheSendIntent()
    {
        // The Android stub appends each chained call to its text and prints the whole chain when
        // startActivity runs.
        Assert.Contains("com.unity3d.player.UnityPlayer.currentActivity startActivity android.content.Intent"
            + " setAction(android.content.Intent.ACTION_SEND) setType(text/plain)"
            + " putExtra(android.content.Intent.EXTRA_SUBJECT, Real Tractor Farming Drive 3D : )"
            + " putExtra(android.content.Intent.EXTRA_TEXT, https://play.google.com/store/apps/details?id=com.example.app)", Run("Share"));
    }

    [Fact]
    public void StoreButtonsOpenTheirPages()
    {
        var output = Run("More", "RateUs", "icon1", "icon2");
        // The store prefix is removed, so only each page's path is compared, in input order.
        Assert.Equal(new[] { "developer?id=Example+Studio", "details?id=com.example.app",
            "details?id=com.example.otherapp1", "details?id=com.example.otherapp2" },
            output.Split('\n').Where(l => l.StartsWith("OpenURL")).Select(l => l.Replace("OpenURL https://play.google.com/store/apps/", "")));
    }
}
