/*
 * Xunit tests that play the game from its first screen, one job per test, by passing text commands
 * such as click, tap, wait, swipe, slide and mic to a Scene. Each test then checks scene objects,
 * PlayerPrefs, static fields of the game's scripts and the lines the stubs log into Engine.Lines.
 * Play supplies shared steps: starting, passing boxes, crashing and steering the hero. The
 * assertions treat a wait as a count of frames, so with the stubs' default Time.deltaTime of 1/60
 * s, wait 60 is one second.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of the game, each driven from the example's start as a player would.</summary>
public class JobTests
{
    /// <summary>
    /// Only the first Scene clicks the mode button, yet the second Scene, built on the same folder,
    /// is expected to start in mode 1. The four expected lines are the ones printed by the stubs of
    /// PlayGameServices.authenticate, HeyzapAds.Start, FlurryAnalytics.startSession and
    /// GoogleIAB.init.
    /// </summary>
    [Fact]
    public void StartShowsTheMainMenuSignsInStartsAdsAnalyticsAndBillingAndRestoresTheSavedMode()
    {
        string folder = Play.Folder();
        new Scene(folder).Run("click btn_selectmode.selectMode");
        Scene scene = new Scene(folder);
        Assert.True(scene.refs.MainMenu.activeSelf);
        Assert.Equal(1, ModeSelect.mode);
        foreach (string line in new[] { "PlayGameServices signed in: local player", "Heyzap start", "Flurry startSession", "GoogleIAB init" })
            Assert.Contains(line, Engine.Lines);
    }

    /// <summary>
    /// From mode 0, four clicks are expected to save 1, 2, 3 and then 0, so the mode wraps after 3.
    /// A toggle with argument 0 steps back from 0 to 3 (mode_survival). Two toggles with argument 1
    /// then go from 3 to 0 and on to 1, the mode whose picture is mode_voice.
    /// </summary>
    [Fact]
    public void ModeButtonsCycleAndWrapTheModeShowItsSpriteAndRefreshTheHeroStats()
    {
        Scene scene = Play.Start();
        foreach (int expected in new[] { 1, 2, 3, 0 })
        {
            scene.Run("click btn_selectmode.selectMode");
            Assert.Equal(expected, PlayerPrefs.GetInt("mode"));
        }
        scene.Run("click ButtonModeSelect.toggleModeSprite 0");
        Assert.Equal(3, ModeSelect.mode);
        Assert.Equal("mode_survival", scene.refs.MainMenu.transform.GetChild(2).GetComponent<Image>().sprite.name);
        scene.Run("click ButtonModeSelect.toggleModeSprite 1");
        scene.Run("click ButtonModeSelect.toggleModeSprite 1");
        Assert.Equal(1, ModeSelect.mode);
        Assert.Equal("unlock7", scene.refs.CharSelectMenu.GetComponent<HeroTrigger>().stats.sprite.name);
        scene.Run("wait 30");
        Assert.StartsWith("mode_voice", scene.refs.MainMenu.GetComponentInChildren<FlyAnimationUIMode>().GetComponent<Image>().sprite.name);
    }

    /// <summary>
    /// Two boxes passed are expected to give a score of 2, one flyby sound per box, and a score
    /// display made of a single digit2 image.
    /// </summary>
    [Fact]
    public void HoldRunSpawnsTheHeroScoresEachBoxPassedAndScrollsTheBackgrounds()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_select.select");
        Assert.Equal(new Vector2(-1.3f, 0), (Vector2)Play.Hero.transform.position);
        Assert.True(scene.refs.Tutorial.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(scene.refs.Boxes.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("plays"));
        Play.PassBoxes(scene, 2);
        Assert.Equal(2, ScoreManager.score);
        Assert.Equal(2, Play.Count("sound flyby"));
        Assert.True(scene.refs.InGame.activeSelf);
        Assert.Equal("digit2", scene.refs.InGame.GetComponentInChildren<SetupScore>().GetComponentsInChildren<Image>().Single().sprite.name);
        Transform layer = scene.refs.Fonas.transform.GetChild(0).GetChild(0);
        Assert.Equal("background1_" + Btn_select.prevFonas, layer.GetComponentInChildren<SpriteRenderer>().sprite.name);
        // x and y are read before the frame. The layer's y should be the hero's y times -0.1,
        // clamped to -0.5..0.5: a hero at 2 gives -0.2, and one at 6 gives -0.5. The layer's x
        // should move left by 1/60 or have wrapped to 0.
        float x = layer.localPosition.x, y = Play.Hero.transform.position.y;
        scene.Run("wait 1");
        Assert.Equal(Mathf.Clamp(y * -0.1f, -0.5f, 0.5f), layer.localPosition.y, 4);
        Assert.True(System.Math.Abs(x - 1 / 60f - layer.localPosition.x) < 1e-4 || layer.localPosition.x == 0);
    }

    /// <summary>
    /// Stepping back twice from mode 0 reaches mode 2 (0 to 3 to 2). A tap is expected to put the
    /// hero at 0.1 at once, at 0.1833 with an 8.333 degree tilt one frame later, and at its 0.544
    /// peak after 11 more frames.
    /// </summary>
    [Fact]
    public void TapRunJumpsOnEachTapByTheImpulseOverItsDivisorThenFallsUpToItsCap()
    {
        Scene scene = Play.Start();
        scene.Run("click ButtonModeSelect.toggleModeSprite 0");
        scene.Run("click ButtonModeSelect.toggleModeSprite 0");
        scene.Run("click Btn_select.select");
        scene.Run("tap");
        Assert.Equal(0.1f, Play.Hero.transform.position.y, 4);
        scene.Run("wait 1");
        Assert.Equal(0.1833f, Play.Hero.transform.position.y, 4);
        Assert.Equal(8.333f, Play.Hero.transform.eulerAngles.z, 2);
        scene.Run("wait 11");
        float peak = Play.Hero.transform.position.y;
        // After 39 more frames the hero should fall at a cap of 0.06 per frame, tilted to 340,
        // which is -20 wrapped into the stub's 0..360 range. A tap then adds 0.1 to the falling y:
        // low - 0.06 + 0.1.
        scene.Run("wait 39");
        float low = Play.Hero.transform.position.y;
        scene.Run("wait 1");
        Assert.Equal(-0.06f, Play.Hero.transform.position.y - low, 4);
        Assert.Equal(340, Play.Hero.transform.eulerAngles.z, 2);
        Assert.Equal(0.544f, peak, 3);
        scene.Run("tap");
        Assert.Equal(low - 0.06f + 0.1f, Play.Hero.transform.position.y, 3);
    }

    [Fact]
    public async Task VoiceRunWaitsForSoundShowsNothingHappensAfterTenSecondsAndJumpsWhenLoud()
    {
        Scene scene = Play.Start();
        scene.Run("click btn_selectmode.selectMode");
        scene.Run("click Btn_select.select");
        // 605 frames is just over ten seconds at 1/60 s, long enough for nothingHappens to be
        // expected.
        scene.Run("wait 605");
        Assert.True(scene.refs.nothingHappens.activeSelf);
        scene.Run("click QuitVoice.quit_Voice");
        Assert.True(scene.refs.PrePlay.activeSelf);
        Assert.Null(Play.Hero);
        Microphone.devices = new string[0];
        // With no microphone listed, the start runs on another task under a ten-second limit, so a
        // start that blocks fails the test with a timeout instead of hanging it.
        await Task.Run(() => scene.Run("click Btn_select.select")).WaitAsync(TimeSpan.FromSeconds(10));
        scene.Run("wait 605");
        scene.Run("click QuitVoice.quit_Voice");
        Assert.True(scene.refs.PrePlay.activeSelf);
        Microphone.devices = new[] { "microphone" };
        scene.Run("click Btn_select.select");
        // With one device listed, the recording that Wav.Write(0.3f) returns is fed in. One frame
        // later the game should be running, with the tutorial gone and the hero lifted to 0.1, the
        // same lift a tap gives.
        scene.Run("mic " + Wav.Write(0.3f));
        scene.Run("wait 1");
        Assert.True(scene.refs.InGame.activeSelf);
        Assert.False(scene.refs.Tutorial.activeSelf);
        Assert.Equal(0.1f, Play.Hero.transform.position.y, 3);
    }

    /// <summary>
    /// Survival is one backward toggle from mode 0, and it has no boxes. One frame after the start,
    /// three aliens are expected 6 apart, at x 4.06, 10.06 and 16.06.
    /// </summary>
    [Fact]
    public void SurvivalRunSendsThreeAliensThatComeBackAndScoresAPointEveryFourSeconds()
    {
        Scene scene = Play.Start();
        scene.Run("click ButtonModeSelect.toggleModeSprite 0");
        scene.Run("click Btn_select.select");
        Assert.False(scene.refs.Boxes.activeSelf);
        scene.Run("wait 1");
        GameObject[] aliens = GameObject.FindGameObjectsWithTag("Alien");
        Assert.Equal(new[] { 4.06f, 10.06f, 16.06f }, aliens.Select(a => (float)System.Math.Round(a.transform.position.x, 2)));
        scene.Run("tap");
        // frames starts at 1, and each call of the stop test adds one while the hero is held at y
        // -3.72. By 130 the first alien should be back beyond x 3. The first point should come one
        // frame after 240, about four seconds at 1/60 s.
        int frames = 1;
        Play.Steer(scene, () => -3.72f, () => ++frames > 130);
        Assert.True(aliens[0].transform.position.x > 3);
        Play.Steer(scene, () => -3.72f, () => ++frames > 240);
        Assert.Equal(0, ScoreManager.score);
        scene.Run("wait 1");
        Assert.Equal(1, ScoreManager.score);
        Assert.Equal(1, Play.Count("sound flyby"));
    }

    /// <summary>
    /// Forty frames after the crash, the hero should rest at y -3.8 with HeroControl off. The
    /// saves, the stub's submitScore line and the Flurry line, with its parameters joined as
    /// Key=Value, all carry the score of 1. The best text still reads 0 while the new-best marker
    /// shows.
    /// </summary>
    [Fact]
    public void CrashPlaysTheHitOnceLandsTheHeroSavesTotalAndBestAndShowsGameOver()
    {
        Scene scene = Play.Start();
        Play.PassBoxes(scene, 1);
        Play.Crash(scene);
        Assert.Equal(1, Play.Count("sound hit"));
        scene.Run("wait 40");
        Assert.Equal(-3.8f, Play.Hero.transform.position.y, 3);
        Assert.False(Play.Hero.GetComponent<HeroControl>().enabled);
        Assert.Equal(1, PlayerPrefs.GetInt("totalScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("holdBest"));
        Assert.Contains("PlayGameServices submitScore HOLD_LEADERBOARD_ID 1", Engine.Lines);
        Assert.Contains("Flurry logEvent Game Over: Mode=Hold, Score=1", Engine.Lines);
        Assert.Equal("0", scene.refs.GameOver.GetComponent<HighscoreCheck>().best.text);
        Assert.True(scene.refs.GameOver.GetComponent<HighscoreCheck>().highscore.activeSelf);
        Assert.True(scene.refs.GameOver.transform.GetChild(7).GetComponent<Button>().interactable);
    }

    /// <summary>
    /// Retry should add a second play, reset the score and put a new hero at (-1.3, 0) with the
    /// tutorial showing. The second crash brings the hit count to 2, one per crash.
    /// </summary>
    [Fact]
    public void RetryCountsAPlayAndStartsANewRunOfTheSameMode()
    {
        Scene scene = Play.Start();
        Play.PassBoxes(scene, 1);
        Play.Crash(scene);
        scene.Run("click Btn_retry.retry");
        Assert.Equal(2, PlayerPrefs.GetInt("plays"));
        Assert.Equal(0, ScoreManager.score);
        Assert.Equal(new Vector2(-1.3f, 0), (Vector2)Play.Hero.transform.position);
        Assert.True(scene.refs.Tutorial.activeSelf);
        Assert.False(scene.refs.GameOver.activeSelf);
        Play.Crash(scene);
        Assert.Equal(2, Play.Count("sound hit"));
        Assert.Contains("Flurry logEvent Game Over: Mode=Hold, Score=0", Engine.Lines);
    }

    /// <summary>
    /// Each loop pass starts a run, crashes, waits 40 frames and then uses the given back button.
    /// The slide to 150 and the swipe of -300 are expected to be saved on going back, as
    /// micSensitivity 150 and selectedChar 1.
    /// </summary>
    [Fact]
    public void BackButtonsReturnToTheMenuAndSaveSensitivityAndHero()
    {
        Scene scene = Play.Start();
        foreach (string back in new[] { "Btn_backtomenugameover", "Btn_backtomenu" })
        {
            scene.Run("click Btn_select.select");
            Play.Crash(scene);
            scene.Run("wait 40");
            scene.Run("click " + back + ".backtomenu");
            Assert.True(scene.refs.MainMenu.activeSelf);
            Assert.False(scene.refs.GameOver.activeSelf);
            Assert.Null(Play.Hero);
        }
        scene.Run("click Btn_statistics.stats");
        scene.Run("click Btn_backtomenustats.backtomenu");
        Assert.False(scene.refs.Statistics.activeSelf);
        scene.Run("click Btn_more.play");
        scene.Run("slide 150");
        scene.Run("click Btn_backtomenumore.backtomenu");
        Assert.Equal(150, PlayerPrefs.GetFloat("micSensitivity"));
        scene.Run("click Btn_characters.characters");
        scene.Run("swipe -300");
        scene.Run("click Btn_backtomenucharselect.backtomenu");
        Assert.Equal(1, PlayerPrefs.GetInt("selectedChar"));
        Assert.True(scene.refs.MainMenu.activeSelf);
    }

    /// <summary>
    /// The texts are expected in the order classic, voice, tapping, survival, total, plays. One
    /// hold run that passed one box gives 1, 0, 0, 0, 1, 1.
    /// </summary>
    [Fact]
    public void StatisticsShowTheBestsTotalScoreAndPlays()
    {
        Scene scene = Play.Start();
        Play.PassBoxes(scene, 1);
        Play.Crash(scene);
        scene.Run("wait 40");
        scene.Run("click Btn_backtomenugameover.backtomenu");
        scene.Run("click Btn_statistics.stats");
        SetupStats stats = scene.refs.Statistics.GetComponent<SetupStats>();
        Assert.Equal(new[] { "1", "0", "0", "0", "1", "1" },
            new[] { stats.classic, stats.voice, stats.tapping, stats.survival, stats.totalScore, stats.totalPlays }.Select(t => t.text));
    }

    /// <summary>
    /// A swipe of -300 selects carousel hero 1, so only the second of the two renderers is enabled.
    /// A second toggle with argument 1 wraps HeroTrigger.hero back to 0, yet the logo and the
    /// spawned hero are expected as hero1, following the carousel.
    /// </summary>
    [Fact]
    public void HeroSelectSwipesTheCarouselStepsThePictureAndSpawnsTheChosenHero()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_characters.characters");
        scene.Run("swipe -300");
        Assert.Equal(1, Scrolling.selected);
        Assert.Equal(new[] { false, true }, Scrolling.Instance.GetComponentsInChildren<SpriteRenderer>().Select(r => r.enabled));
        HeroTrigger trigger = scene.refs.CharSelectMenu.GetComponent<HeroTrigger>();
        scene.Run("click ButtonHeroSelect.toggleHeroSprite 1");
        Assert.Equal("hero_picture1", trigger.heroImg.sprite.name);
        Assert.True(trigger.locked.enabled);
        scene.Run("click ButtonHeroSelect.toggleHeroSprite 1");
        Assert.Equal(0, HeroTrigger.hero);
        scene.Run("click Btn_backtomenucharselect.backtomenu");
        Assert.Equal("hero1_fly0", scene.refs.MainMenu.GetComponentInChildren<FlyAnimationUILogo>().GetComponent<Image>().sprite.name);
        scene.Run("click Btn_select.select");
        Assert.Equal("hero1", Play.Hero.name);
    }

    /// <summary>
    /// micSensitivity starts at 100 here. The slider is zeroed by hand after 60 is saved, so
    /// reopening must restore 60; the position in Look follows the stub's Vector3 format.
    /// </summary>
    [Fact]
    public void PrePlaySliderShowsTheSavedSensitivity()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_more.play");
        Assert.Equal(100, PlayerPrefs.GetFloat("micSensitivity"));
        scene.Run("slide 60");
        scene.Run("click Btn_backtomenumore.backtomenu");
        Slider slider = scene.refs.Microphone.GetComponent<MicrophoneInput>().slider;
        slider.value = 0;
        scene.Run("click Btn_more.play");
        Assert.Contains("mic_sensitivity: slider 60 at (0.00, 200.00, 0.00)", scene.Look());
    }

    /// <summary>
    /// The stats screen is opened and closed while muted. Across the four clicks, a single click
    /// sound is expected.
    /// </summary>
    [Fact]
    public void MuteFlipsAndSavesItsSpriteAndSilencesSounds()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_mute.toggleMute");
        Assert.Equal(1, PlayerPrefs.GetInt("mute"));
        Assert.Equal("mute_on", scene.refs.MainMenu.GetComponentInChildren<Btn_mute>().GetComponent<Image>().sprite.name);
        scene.Run("click Btn_statistics.stats");
        scene.Run("click Btn_backtomenustats.backtomenu");
        scene.Run("click Btn_mute.toggleMute");
        Assert.Equal(1, Play.Count("sound click"));
        Assert.Equal(0, PlayerPrefs.GetInt("mute"));
        Assert.Equal("mute_off", scene.refs.MainMenu.GetComponentInChildren<Btn_mute>().GetComponent<Image>().sprite.name);
    }

    /// <summary>
    /// Single demands exactly one PNG in persistentDataPath. StbImageSharp decodes it to check the
    /// 600 by 600 size, and the one ACTION_SEND line must carry the Classic score of 0 and that
    /// file as its stream.
    /// </summary>
    [Fact]
    public void SharePhotoWritesThePngAndStartsTheShareIntent()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_select.select");
        Play.Crash(scene);
        scene.Run("click Btn_sharePhoto.share");
        string photo = Directory.GetFiles(Application.persistentDataPath, "*.png").Single();
        StbImageSharp.ImageResult png = StbImageSharp.ImageResult.FromMemory(File.ReadAllBytes(photo));
        Assert.Equal((600, 600), (png.Width, png.Height));
        string intent = Engine.Lines.Single(l => l.StartsWith("startActivity android.content.Intent action=ACTION_SEND "));
        Assert.Contains(" score in Classic Mode is: 0 ", intent);
        Assert.EndsWith(" EXTRA_STREAM=file://" + photo + " type=*/*", intent);
    }

    [Fact]
    public void LinksOpenTheirUrlsAndTheAppLinksFallBackToTheWebAfterASecond()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_more.play");
        foreach (string button in new[] { "Btn_rate.rate", "Btn_moregames.more", "Btn_youtube.youtube", "Btn_Facebook.fb", "Btn_twitter.tw" })
            scene.Run("click " + button);
        string[] starts = { "market://details?id=", "market://search?q=pub:", "https://www.youtube.com/user/", "fb://profile/",
            "twitter://user?screen_name=", "https://www.facebook.com/", "https://twitter.com/" };
        Assert.Equal(5, Engine.Lines.Count(l => l.StartsWith("OpenURL ")));
        scene.Run("wait 60");
        string[] urls = Engine.Lines.Where(l => l.StartsWith("OpenURL ")).Select(l => l.Substring(8)).ToArray();
        Assert.Equal(starts.Length, urls.Length);
        Assert.All(starts.Zip(urls), pair => Assert.StartsWith(pair.First, pair.Second));
        Assert.Equal(5, Engine.Lines.Count(l => l.StartsWith("Flurry logEvent Button pressed: Button=") && !l.EndsWith("More")));
    }

    /// <summary>
    /// Only one score was submitted, so the last logged line, the stub's leaderboard list, should
    /// hold only HOLD_LEADERBOARD_ID=1.
    /// </summary>
    [Fact]
    public void LeaderboardShowsTheBestScoresOfTheSignedInPlayer()
    {
        Scene scene = Play.Start();
        Play.PassBoxes(scene, 1);
        Play.Crash(scene);
        scene.Run("click Btn_leaderboard.leaderboard");
        Assert.Equal("PlayGameServices leaderboards: HOLD_LEADERBOARD_ID=1", Engine.Lines.Last());
    }

    /// <summary>
    /// The stub answers unpaid, so hero 1 stays locked after toggling away and back. Restore should
    /// log a second sign-in after the one at start.
    /// </summary>
    [Fact]
    public void PurchaseIsAnsweredUnpaidSoTheHeroStaysLockedAndRestoreSignsIn()
    {
        Scene scene = Play.Start();
        scene.Run("click Btn_characters.characters");
        scene.Run("click ButtonHeroSelect.toggleHeroSprite 1");
        scene.Run("click BuyInApp.buyInApp hero1");
        Assert.Contains("GoogleIAB purchaseProduct hero1: unpaid", Engine.Lines);
        scene.Run("click ButtonHeroSelect.toggleHeroSprite 0");
        scene.Run("click ButtonHeroSelect.toggleHeroSprite 1");
        Assert.True(scene.refs.CharSelectMenu.GetComponent<HeroTrigger>().locked.enabled);
        scene.Run("click Btn_backtomenucharselect.backtomenu");
        scene.Run("click Btn_more.play");
        scene.Run("click restoreInApps.restore");
        Assert.Equal(2, Play.Count("PlayGameServices signed in: local player"));
    }

    /// <summary>
    /// Expected scales: the play button is 0.6 while pressed and 0.55 after release, the share
    /// button 0.7 then 0.6, and the back button 0.55 while pressed. The handlers are called
    /// directly.
    /// </summary>
    [Fact]
    public void PressingAnInteractableButtonScalesItDownAndReleasingScalesItBack()
    {
        Scene scene = Play.Start();
        var data = new UnityEngine.EventSystems.PointerEventData(null);
        Btn_select play = scene.refs.MainMenu.GetComponentInChildren<Btn_select>();
        play.OnPointerDown(data);
        Assert.Equal(0.6f, play.transform.localScale.x);
        play.OnPointerUp(data);
        Assert.Equal(0.55f, play.transform.localScale.x);
        Btn_sharePhoto share = scene.refs.GameOver.transform.GetChild(5).GetComponent<Btn_sharePhoto>();
        share.OnPointerDown(data);
        Assert.Equal(0.7f, share.transform.localScale.x);
        share.OnPointerUp(data);
        Assert.Equal(0.6f, share.transform.localScale.x);
        Btn_backtomenugameover back = scene.refs.GameOver.transform.GetChild(7).GetComponent<Btn_backtomenugameover>();
        back.OnPointerDown(data);
        Assert.Equal(0.55f, back.transform.localScale.x);
    }

    /// <summary>
    /// The logo should be on hero0_fly1 after 6 frames and the title on title1 after 30. After the
    /// crash the marker should be off at 31 frames and on at 61, the hero should keep its sprite,
    /// and the close button should rest at x -150, disabled.
    /// </summary>
    [Fact]
    public void AnimationsStepFramesFreezeTheHeroOnGameOverBlinkTheMarkerSlideTheBackButtonAndWrapTheOffset()
    {
        Scene scene = Play.Start();
        Image logo = scene.refs.MainMenu.GetComponentInChildren<FlyAnimationUILogo>().GetComponent<Image>();
        Image title = scene.refs.MainMenu.GetComponentInChildren<FlyAnimationUI>().GetComponent<Image>();
        scene.Run("wait 6");
        Assert.Equal("hero0_fly1", logo.sprite.name);
        scene.Run("wait 24");
        Assert.Equal("title1", title.sprite.name);
        Play.PassBoxes(scene, 1);
        Play.Crash(scene);
        SpriteRenderer hero = Play.Hero.GetComponent<SpriteRenderer>();
        Sprite frozen = hero.sprite;
        Image marker = scene.refs.GameOver.GetComponent<HighscoreCheck>().highscore.GetComponent<Image>();
        scene.Run("wait 31");
        Assert.False(marker.enabled);
        scene.Run("wait 30");
        Assert.True(marker.enabled);
        Assert.Same(frozen, hero.sprite);
        CloseButtonSlide slide = scene.refs.GameOver.GetComponentInChildren<CloseButtonSlide>();
        Assert.Equal(-150, ((RectTransform)slide.transform).anchoredPosition.x);
        Assert.False(slide.enabled);
        Material sky = Engine.Active().Single(g => g.name == "sky").GetComponent<Renderer>().material;
        // before starts at -1 so the loop runs at least once. It steps one frame at a time while
        // the sky's offset rises, for at most 700 frames, and then expects the last value in
        // 0.99..1 with the offset wrapped to 0.
        float before = -1;
        for (int i = 0; i < 700 && sky.mainTextureOffset.x > before; i++)
        {
            before = sky.mainTextureOffset.x;
            scene.Run("wait 1");
        }
        Assert.InRange(before, 0.99f, 1);
        Assert.Equal(0, sky.mainTextureOffset.x);
    }
}
