/*
 * The game is driven through host commands (tap, wait, key) and judged by screen text, which
 * objects are active, host log lines tagged such as "[sound]", "[ad]" and "[open]", and
 * PlayerPrefs. The Play and Stats prefixes join the base's Main, Levels and Result prefixes to
 * address objects. Start restarts the game, sometimes under another channel; the last test relies
 * on progress surviving that restart. Level select, a level's play and time-up, the result buttons
 * and statistics are each followed screen to screen.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menu flow from the host: main menu, level select, a level from start to time-up, the result,
/// statistics and progress kept across a restart.
/// </summary>
public class MenuFlowTests : HostTest
{
    const string Play = "Canvas/PlayUI/Root/";
    const string Stats = "Canvas/StatisticsUI/Root/";

    [Fact]
    public void StartShowsTheMainMenuWithTitlePlayVersionAndSoundIcon()
    {
        string screen = Show("Canvas/MainUI");

        // Sound starts on: the on icon is listed with its image, and the off icon's line has none.
        Assert.Contains(Main + "Title text \"Brain Trainer\"", screen);
        Assert.Contains(Main + "PlayBtn/Text text \"Play\"", screen);
        Assert.Contains(Main + "Version text \"v1.0\"", screen);
        Assert.Contains(Main + "SoundBtn/SoundOn image", screen);
        Assert.Contains(Main + "SoundBtn/SoundOff at", screen);
    }

    [Fact]
    public void SoundButtonMutesAndUnmutesWithItsIcons()
    {
        // While muted, tapping the statistics button logs no sound.
        Assert.DoesNotContain("[sound]", Do("tap " + Main + "SoundBtn", "tap " + Main + "StatisticsBtn"));
        Assert.Contains(Main + "SoundBtn/SoundOff image", Show(Main + "SoundBtn"));

        // Unmuting makes the tap itself play the button sound.
        Assert.Contains("[sound] Audio_btn", Do("tap " + Main + "SoundBtn"));
        Assert.Contains(Main + "SoundBtn/SoundOn image", Show(Main + "SoundBtn"));
    }

    [Fact]
    public void RateButtonOpensTheStorePageAndIsHiddenOnGame4399()
    {
        Assert.Contains("[open] market://details?id=com.example.braintrainer", Do("tap " + Main + "RateBtn"));

        Start(EChannelType.Game4399);
        // Under the restarted channel the rate button is inactive.
        Assert.False(Active(Main + "RateBtn"));
    }

    [Fact]
    public void KeysFAndRPlayThePlayButtonTweenForwardAndBack()
    {
        Transform play = GameHost.Find(Main + "PlayBtn").transform;

        // 0.6 s lets the forward movement finish before its end point is checked; R brings the
        // button back to zero.
        Do("key F", "wait 0.6");
        Assert.Equal(new Vector3(0, 150), play.localPosition);

        Do("key R", "wait 0.6");
        Assert.Equal(Vector3.zero, play.localPosition);
    }

    [Fact]
    public void PlayOpensLevelSelectWithOnlyLevelOneOpenAndItsPages()
    {
        string log = Do("tap " + Main + "PlayBtn", "wait 0.5");

        Assert.Contains("[ad] AdmobSDK.ShowBanner BANNER 1 0 defaultBanner", log);
        Assert.False(Active(Main));
        // 40 levels, each able to hold up to three stars, give the 120.
        Assert.Equal("0/120", TextAt(Levels + "TotalStar/Text"));
        LevelItem[] items = GameHost.Find(Levels + "Levels").GetComponentsInChildren<LevelItem>(true);
        Assert.Equal(40, items.Length);
        // At first only the level with id 0 has its lock image hidden.
        Assert.Equal(new[] { 0 }, items.Where(i => !i.lockImage.gameObject.activeSelf).Select(i => i.id));
        Assert.False(Active(Levels + "LeftBtn"));

        Do("tap " + Levels + "RightBtn", "wait 0.4");
        // One page to the right moves the level strip 1080 to the left, within a tolerance of 1.
        Assert.Equal(-1080, GameHost.Find(Levels + "Levels").transform.localPosition.x, 1);
        Assert.True(Active(Levels + "PageNodes/Page2"));
        Do("tap " + Levels + "LeftBtn", "wait 0.4");
        Assert.Equal(0, GameHost.Find(Levels + "Levels").transform.localPosition.x, 1);

        Do("tap " + Levels + "BackBtn");
        Assert.True(Active(Main) && !Active(Levels));

        for (int i = 0; i < 8; i++)
        {
            // Three stars for each of levels 0 to 7 make 24 stars.
            LevelManager.Instance.UpdateLevelData(i, 3);
        }
        Do("tap " + Main + "PlayBtn", "wait 0.5");
        // Reopening now starts two pages in, at -2160, the page holding Level9, the first level
        // without a record.
        Assert.Equal(-2160, GameHost.Find(Levels + "Levels").transform.localPosition.x, 1);
        Assert.Equal("24/120", TextAt(Levels + "TotalStar/Text"));
        Assert.True(Active(Levels + "Levels/Page2/Level8/Stars/Star3") && !Active(Levels + "Levels/Page3/Level9/Stars/Star1"));
        // Level9 is unlocked, while Level10 keeps its lock.
        Assert.False(Active(Levels + "Levels/Page3/Level9/Lock") || !Active(Levels + "Levels/Page3/Level10/Lock"));
    }

    [Fact]
    public void ProgressBarAndStarMarksFollowTheScore()
    {
        StartLevel(0);
        Image bar = GameHost.Find("Canvas/TimeAndProgress/Progress/Bar").GetComponent<Image>();
        Transform marks = GameHost.Find("Canvas/TimeAndProgress/Progress").transform;
        // At the start the star marks sit at x 330 and the bar is full.
        Assert.Equal(330, marks.localPosition.x, 1);
        Assert.Equal(1, bar.fillAmount);

        string log = string.Empty;
        for (int i = 0; i < 10; i++)
        {
            log += Do("tap " + BiggerNumber(true));
        }
        Do("wait 0.4");
        Assert.Contains("[sound] Audio_star", log);
        // After ten right answers the star sound has played, the bar is half full and the marks
        // have moved to 276.
        Assert.Equal(0.5f, bar.fillAmount, 3);
        Assert.Equal(276, marks.localPosition.x, 1);

        for (int i = 0; i < 5; i++)
        {
            Do("tap " + BiggerNumber(true));
        }
        Do("wait 0.4");
        // At fifteen answers the fill has dropped to a third, so it is not the score over a fixed
        // total.
        Assert.Equal(1 / 3f, bar.fillAmount, 3);
        Assert.Equal(232, marks.localPosition.x, 1);
    }

    [Fact]
    public void LevelOneStartsAndPlaysWithTheClockRunningFromTheFirstAnswer()
    {
        Do("tap " + Main + "PlayBtn", "wait 0.5");
        string log = Do("tap " + Levels + "Levels/Page1/Level1", "wait 1");

        Assert.Contains("[ad] GadSDK.LoadInterstitialADV2", log);
        Assert.Contains("[analytics] UmengSDK.StartLevel 0", log);
        Assert.Equal("Tap the biggest number", TextAt(Play + "Target"));
        Assert.Equal("Level 1", TextAt(Play + "Level"));
        // The clock shows 60 and does not run before the first answer.
        Assert.Equal("60", TextAt("Canvas/TimeAndProgress/Time/Text"));

        string[] before = LevelManager.Instance.levelBiggerNumber.items.Select(i => i.numberText.text).ToArray();
        Do("tap " + BiggerNumber(true), "wait 1");
        Assert.Equal(1, LevelManager.Instance.levelBiggerNumber.score);
        Assert.NotEqual(before, LevelManager.Instance.levelBiggerNumber.items.Select(i => i.numberText.text).ToArray());
        float time = float.Parse(TextAt("Canvas/TimeAndProgress/Time/Text"));
        // One second after the first answer the clock has lost about one second.
        Assert.InRange(time, 58.9f, 59.1f);

        string wrong = BiggerNumber(false);
        Do("tap " + wrong);
        // A wrong answer takes two seconds off the clock at once, shows "-2Sec" and the button's
        // Error child, and leaves the score as it was.
        Assert.InRange(LevelManager.Instance.curLevelTime, time - 2.02f, time - 1.99f);
        Assert.Equal("-2Sec", TextAt("Canvas/HUDText/ReduceSec/Text"));
        Assert.True(Active(wrong + "/Error"));
        Assert.Equal(1, LevelManager.Instance.levelBiggerNumber.score);

        // At Unity's usual 60 frames a second a second of play takes a second from the clock.
        time = LevelManager.Instance.curLevelTime;
        EngineLoop.Step = 1 / 60f;
        try
        {
            Do("wait 1");
        }
        finally
        {
            // The finally block puts the step back to 0.01 even if the wait throws.
            EngineLoop.Step = 0.01f;
        }
        Assert.InRange(LevelManager.Instance.curLevelTime, time - 1.02f, time - 0.98f);
    }

    [Fact]
    public void TimeUpWithOneStarCompletesTheLevelAndOpensTheNext()
    {
        StartLevel(0);
        for (int i = 0; i < 15; i++)
        {
            Do("tap " + BiggerNumber(true));
        }
        // The long wait runs the clock out; the time-up banner shows before the result screen,
        // which appears one second later.
        string log = Do("wait 60");
        Assert.True(Active(Play + "TimeUp/Bg"));
        log += Do("wait 1");

        Assert.Contains("[sound] timeup", log);
        Assert.Contains("[analytics] UmengSDK.FinishLevel 0", log);
        Assert.Equal("Level Complete!", TextAt(Result + "Result"));
        Assert.Equal("Right answers: 15", TextAt(Result + "Complete/Score"));
        Assert.True(Active(Result + "Complete/Star1") && !Active(Result + "Complete/Star2"));
        Assert.True(Active(Result + "NextBtn") && !Active(Result + "SkipBtn"));
        // One star is stored under "star_level0", and that record opens level 1.
        Assert.Equal(1, PlayerPrefs.GetInt("star_level0"));
        Assert.True(LevelManager.Instance.IsLevelOpen(1));

        Do("tap " + Result + "NextBtn", "wait 0.5");
        Assert.Equal("Level 2", TextAt(Play + "Level"));
        Assert.Equal("Tap the biggest value", TextAt(Play + "Target"));
    }

    [Fact]
    public void TimeUpBelowOneStarShowsAQuoteAndKeepsTheNextLevelLocked()
    {
        PlayLevel1(14);

        Assert.Equal("Time Up!", TextAt(Result + "Result"));
        Assert.StartsWith("result_timeup_tip_", Enumerable.Range(1, 3).Select(i => "result_timeup_tip_" + i)
            .First(k => Localization.Instance.GetString(k) == TextAt(Result + "TimeUp/Quote")));
        // Below one star the result offers Skip in place of Next and hides the stars.
        Assert.True(Active(Result + "SkipBtn") && !Active(Result + "NextBtn") && !Active(Result + "Complete"));
        Assert.False(LevelManager.Instance.IsLevelOpen(1));

        // The last level has no next level to skip to.
        OpenAllLevels();
        Do("tap " + Result + "MainBtn");
        StartLevel(39);
        // One tap gets the level going, and the 61 s wait runs it out.
        Do("tap Canvas/Levels/LevelOddEmoji/Grid/Tile1", "wait 61");
        Assert.Equal("Time Up!", TextAt(Result + "Result"));
        Assert.False(Active(Result + "SkipBtn"));
    }

    [Fact]
    public void ResultButtonsReplayGoToMainAndStatisticsAndSkipAsksForAVideo()
    {
        PlayLevel1(0);
        Assert.True(Active(Result + "HKeyGame"));
        Assert.Contains("[open] market://details?id=com.example.", Do("tap " + Result + "HKeyGame"));

        string log = Do("tap " + Result + "SkipBtn", "wait 0.5");
        // The reward video fails to load, and a message tip reports it.
        Assert.Contains("[ad] GadSDK.LoadRewardVideoAD: VideoError", log);
        Assert.Equal("视频播放失败或被跳过", GameHost.Find("Canvas/MessageTipUI(Clone)").GetComponent<MessageTipUI>().tipText.text);
        Do("wait 2");
        // Two seconds later the tip's root is inactive.
        Assert.False(Active("Canvas/MessageTipUI(Clone)/Root"));

        Do("tap " + Result + "StatisticsBtn", "wait 0.1");
        Assert.True(Active(Stats));
        Do("tap " + Stats + "BackBtn", "tap " + Result + "ReplayBtn", "wait 0.5");
        Assert.True(Active(Play) && !Active(Result));
        // Replay starts the level again with the full 60 seconds.
        Assert.Equal(60, LevelManager.Instance.curLevelTime);

        Do("tap " + BiggerNumber(true), "wait 61", "tap " + Result + "MainBtn");
        Assert.True(Active(Main) && !Active(Result));
    }

    [Fact]
    public void OnGooglePlayThereIsNoPromotedGameAndSkipSaysNoVideo()
    {
        Start(EChannelType.GooglePlay);
        PlayLevel1(0);

        Assert.False(Active(Result + "HKeyGame"));
        Do("tap " + Result + "SkipBtn");
        // Under this channel the promoted game is hidden and Skip shows a different message.
        Assert.Equal("暂无视频，请稍等", GameHost.Find("Canvas/MessageTipUI(Clone)").GetComponent<MessageTipUI>().tipText.text);
    }

    [Fact]
    public void StatisticsShowTheBestScoreAndDatedRecentScoresOfTheGamePicked()
    {
        PlayLevel1(3);
        Do("tap " + Result + "MainBtn", "tap " + Main + "StatisticsBtn");

        Assert.Equal("HightScore:3", TextAt(Stats + "HighScore"));
        Assert.Equal("3", TextAt(Stats + "Score1/Score"));
        // The date is the year, a line break, then month/day without zero padding.
        Assert.Equal(string.Format("{0}\n{1}/{2}", DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day), TextAt(Stats + "Score1/Date"));
        // With a single score, its bar is full.
        Assert.Equal(1, GameHost.Find(Stats + "Score1/Bar").GetComponent<Image>().fillAmount);
        Assert.Equal(string.Empty, TextAt(Stats + "Score2/Score"));

        Do("tap " + Stats + "Items/LevelBiggerNumberNormal");
        // Scores are kept per mode, so the Normal entry shows none.
        Assert.Equal("HightScore:0", TextAt(Stats + "HighScore"));
        Assert.Equal(string.Empty, TextAt(Stats + "Score1/Score"));

        Do("tap " + Stats + "BackBtn");
        Assert.False(Active(Stats));
    }

    [Fact]
    public void MenuButtonDuringPlayGoesBackToTheMainMenuAndStopsTheClock()
    {
        StartLevel(0);
        Do("tap " + BiggerNumber(true), "wait 1", "tap " + Play + "MenuBtn");
        float stopped = LevelManager.Instance.curLevelTime;

        Do("wait 2");
        Assert.True(Active(Main) && !Active(Play));
        // The clock stays where it was while the menu is open.
        Assert.Equal(stopped, LevelManager.Instance.curLevelTime);
    }

    [Fact]
    public void ARestartKeepsStarsOpenLevelsAndScores()
    {
        PlayLevel1(16);

        Start(EChannelType.None);
        Do("tap " + Main + "PlayBtn", "wait 0.5");
        // After the restart the one star, the opened second level and the best score of 16 are all
        // read back.
        Assert.Equal("1/120", TextAt(Levels + "TotalStar/Text"));
        Assert.False(Active(Levels + "Levels/Page1/Level2/Lock"));
        Assert.Equal(16, LevelManager.Instance.GetHightScore(LevelType.LevelBiggerNumber, GameMode.Easy));
    }
}
