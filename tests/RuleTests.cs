/*
 * Checks single game rules by driving the engine with scripted commands, then reading back
 * positions, UI state, saved prefs, log lines and written files. Most tests start a fresh Scene
 * through Play.Start. The ground test instead builds its objects by hand before Engine.Load. Tests
 * run one at a time because they share static state such as ScoreManager.score, ModeSelect.mode,
 * PlayerPrefs and Engine.Lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests
{
    [Fact]
    public void GroundSlideMovesLeftBySpeedOverOneAndAHalfAndReturnsToItsStartAtItsGap()
    {
        Engine.Start(Play.Folder(), typeof(References).Assembly);
        // Every entry except index 3 is zero. With 3 / 1.5 = 2 units, the first 60 frames take x
        // from 1 to -1, and 65 more bring it back to 1 with y unchanged.
        new GameObject("references").AddComponent<References>().defaultSpeeds = new List<float> { 0, 0, 0, 3 };
        GroundSlide ground = new GameObject("ground").AddComponent<GroundSlide>();
        ground.transform.localPosition = new Vector3(1, -4, 0);
        Engine.Load();
        for (int i = 0; i < 60; i++) Engine.Frame();
        Assert.Equal(-1, ground.transform.localPosition.x, 3);
        for (int i = 0; i < 65; i++) Engine.Frame();
        Assert.Equal(1, ground.transform.localPosition.x, 3);
        Assert.Equal(-4, ground.transform.localPosition.y, 3);
    }

    /// <summary>
    /// Returns the change in y on the last frame only, which is the per-frame speed at that point.
    /// For example, Step(scene, "hold", 16) runs 15 held frames and then measures the 16th.
    /// </summary>
    static float Step(Scene scene, string command, int frames)
    {
        scene.Run(command + " " + (frames - 1));
        float y = Play.Hero.transform.position.y;
        scene.Run(command + " 1");
        return Play.Hero.transform.position.y - y;
    }

    [Fact]
    public void HoldModeFlipsASpeedInsideTheBandClampsTheSpeedAndCapsTheHeight()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_select.select");
        // The first held frame rises 0.021 and tilts 1.89 degrees. The asserted tilts are 90 times
        // the frame's rise (0.021 * 90 = 1.89, -0.07 * 90 = -6.3).
        Assert.Equal(0.021f, Step(scene, "hold", 1), 4);
        Assert.Equal(1.89f, Play.Hero.transform.eulerAngles.z, 2);
        Assert.Equal(0.07f, Step(scene, "hold", 16), 4);
        Play.Hero.transform.position = new Vector3(-1.3f, 5, 0);
        // From y = 5, three frames at 0.07 would reach 5.21, so ending at 5.13 shows the height
        // cap.
        scene.Run("hold 3");
        Assert.Equal(5.13f, Play.Hero.transform.position.y, 4);
        Assert.Equal(-0.07f, Step(scene, "wait", 30), 4);
        // eulerAngles reports 0 to 360, so a -6.3 degree tilt reads as 353.7.
        Assert.Equal(360 - 6.3f, Play.Hero.transform.eulerAngles.z, 2);
    }

    [Fact]
    public void HighscoreCheckSavesOnlyAStrictlyHigherScoreUnderTheModesOwnKey()
    {
        Scene scene = Play.Start();
        HighscoreCheck check = scene.refs.GameOver.GetComponent<HighscoreCheck>();
        // Turning the panel on runs the check for this mode and score. Turning it off again lets
        // the next call trigger the check anew.
        void Over(int mode, int score)
        {
            ModeSelect.mode = mode;
            ScoreManager.score = score;
            scene.refs.GameOver.SetActive(true);
            scene.refs.GameOver.SetActive(false);
        }
        Over(2, 0);
        Assert.False(check.highscore.activeSelf);
        Over(2, 3);
        Assert.True(check.highscore.activeSelf);
        // The best label still shows the old best of 0. When 3 is repeated it is not strictly
        // higher, so the banner stays off.
        Assert.Equal("0", check.best.text);
        Over(2, 3);
        Assert.False(check.highscore.activeSelf);
        Assert.Equal("3", check.best.text);
        Over(3, 3);
        Assert.True(check.highscore.activeSelf);
        // The keys are listed in mode order, so mode 2 saved to tapBest and mode 3 to
        // survivalBest.
        Assert.Equal(new[] { 0, 0, 3, 3 }, new[] { "holdBest", "voiceBest", "tapBest", "survivalBest" }.Select(PlayerPrefs.GetInt));
    }

    [Fact]
    public void MicrophoneJumpsWhenMeanLoudnessTimesSensitivityReachesFiveAtMostOncePerQuarterSecond()
    {
        Scene scene = Play.Start();
        scene.Run("click btn_selectmode.selectMode");
        scene.Run("click Btn_more.play");
        scene.Run("slide 150");
        scene.Run("click Btn_backtomenumore.backtomenu");
        scene.Run("click Btn_select.select");
        // With the slider at 150, a level of 0.03 gives 4.5, which is under five, so there is no
        // jump and the tutorial stays up. A level of 0.035 gives 5.25.
        scene.Run("mic " + Wav.Write(0.03f));
        scene.Run("wait 30");
        Assert.True(scene.refs.Tutorial.activeSelf);
        scene.Run("mic " + Wav.Write(0.035f));
        Assert.Equal(0.1f, Step(scene, "wait", 1), 4);
        Assert.False(scene.refs.Tutorial.activeSelf);
        List<float> rises = Enumerable.Range(1, 28).Select(i => Step(scene, "wait", 1)).ToList();
        // Counting from the frame after the first jump, rises of 0.1 come only at indices 13 and
        // 27, which is every 14th frame.
        Assert.Equal(new[] { 13, 27 }, rises.Select((rise, i) => (rise, i)).Where(r => r.rise > 0.099f).Select(r => r.i));
    }

    [Fact]
    public void CarouselSnapsBackFromASmallSwipeAndStopsAtItsEnds()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_characters.characters");
        // A -60 swipe snaps back to item 0, 600 cannot pass the first end, and -3000 stops at item
        // 1 with x = -3.
        scene.Run("swipe -60");
        Assert.Equal(0, Scrolling.selected);
        Assert.Equal(0, Scrolling.Instance.transform.localPosition.x, 2);
        scene.Run("swipe 600");
        Assert.Equal(0, Scrolling.Instance.transform.localPosition.x, 2);
        scene.Run("swipe -3000");
        Assert.Equal(1, Scrolling.selected);
        Assert.Equal(-3, Scrolling.Instance.transform.localPosition.x, 2);
    }

    [Fact]
    public void SaveScreenPutsTheHeroBottomRightAndEachDigitFromItsRowOfTheNumbersTexture()
    {
        Scene scene = Play.Start();
        scene.refs.numbers = new Texture2D(280, 152);
        // Red holds x mod 256 and green holds y, so each saved pixel names its source pixel.
        for (int y = 0; y < 152; y++)
            for (int x = 0; x < 280; x++) scene.refs.numbers.SetPixel(x, y, new Color(x % 256 / 255f, y / 255f, 0));
        scene.refs.share_heroes[0] = new Texture2D(219, 219);
        for (int y = 0; y < 219; y++)
            for (int x = 0; x < 219; x++) scene.refs.share_heroes[0].SetPixel(x, y, new Color(0, 1, 0));
        ScoreManager.score = 49;
        scene.refs.saveScreen();
        byte[] png = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(Directory.GetFiles(Application.persistentDataPath, "*.png").Single())).Data;
        (int, int, int, int) Pixel(int x, int y) => (png[((599 - y) * 600 + x) * 4], png[((599 - y) * 600 + x) * 4 + 1], png[((599 - y) * 600 + x) * 4 + 2], png[((599 - y) * 600 + x) * 4 + 3]);
        // The 219-pixel hero fills x 381 to 599 (600 - 219 = 381) at the bottom.
        Assert.Equal((0, 255, 0, 255), Pixel(381, 0));
        Assert.Equal((0, 255, 0, 255), Pixel(599, 218));
        Assert.Equal((0, 0, 0, 0), Pixel(380, 0));
        // The digits of 49 are each 56 by 76, centred at (600 - 112) / 2 = 244. Red runs from 224
        // to 23 because 279 mod 256 = 23. The 4 comes from source rows 76 to 151, the 9 from rows
        // 0 to 75.
        Assert.Equal((224, 76, 0, 255), Pixel(244, 486));
        Assert.Equal((23, 151, 0, 255), Pixel(299, 561));
        Assert.Equal((224, 0, 0, 255), Pixel(300, 486));
        Assert.Equal((23, 75, 0, 255), Pixel(355, 561));
        Assert.Equal((0, 0, 0, 0), Pixel(243, 486));
    }

    [Fact]
    public void InterstitialIsFetchedAtTheFifthPlayAndShownBehindTheLoadingOverlayAtTheTenth()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_select.select");
        for (int play = 1; play <= 10; play++)
        {
            if (play > 1) scene.Run("click Btn_retry.retry");
            Play.Crash(scene);
            // The fetch line appears once, at the fifth crash.
            Assert.Equal(play < 5 ? 0 : 1, Play.Count("Heyzap interstitial fetched"));
        }
        Assert.True(scene.refs.loading.activeSelf);
        scene.Run("wait 60");
        Assert.Contains("Heyzap interstitial shown", Engine.Lines);
        Assert.False(scene.refs.loading.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void InterstitialIsNeitherFetchedNorShownWithAdsRemoved()
    {
        Scene scene = Play.Start();
        PlayerPrefs.SetInt("ads", 1);
        scene.Run("click Btn_select.select");
        for (int play = 1; play <= 5; play++)
        {
            if (play > 1) scene.Run("click Btn_retry.retry");
            Play.Crash(scene);
        }
        Assert.DoesNotContain(Engine.Lines, line => line.StartsWith("Heyzap interstitial a") || line.StartsWith("Heyzap interstitial f"));
    }
}
