/*
 * LevelManager's stars, open levels and scores are exercised directly, with PlayerPrefs keys read
 * or written where the stored format matters. The strings lookup, LevelDataTime's score list and
 * TestBrain's start-up log are checked on their own.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The progress rules that LevelManager keeps in PlayerPrefs, the strings file, and the two small
/// scripts LevelDataTime and TestBrain.
/// </summary>
public class ProgressTests : HostTest
{
    [Fact]
    public void StarsOnlyRiseAndALevelOpensOnceTheOneBeforeHasARecord()
    {
        LevelManager lm = LevelManager.Instance;
        Assert.True(lm.IsLevelOpen(0));
        Assert.False(lm.IsLevelOpen(1));

        lm.UpdateLevelData(0, 2);
        // A lower star count does not replace a higher one.
        lm.UpdateLevelData(0, 1);
        Assert.Equal(2, lm.GetLevelStar(0));
        Assert.Equal(2, PlayerPrefs.GetInt("star_level0"));
        Assert.True(lm.IsLevelOpen(1));
        Assert.False(lm.IsLevelOpen(2));

        // Even a zero-star record for level 1 opens level 2.
        lm.UpdateLevelData(1, 0);
        Assert.True(lm.IsLevelOpen(2));
        Assert.Equal(1, lm.maxOpenLevel);
        Assert.Equal(2, lm.GetTotalStar());
    }

    [Fact]
    public void BestScoreOnlyRisesAndTheSevenMostRecentScoresAreKeptInOrder()
    {
        LevelManager lm = LevelManager.Instance;
        int[] scores = { 4, 9, 1, 2, 3, 5, 6, 7, 8 };
        foreach (int score in scores)
        {
            lm.UpdateLevelScoreData(LevelType.LevelSum, GameMode.Normal, score);
        }

        // Reloading reads the scores back from PlayerPrefs rather than from memory.
        lm.InitLevelScoreData();
        Assert.Equal(9, lm.GetHightScore(LevelType.LevelSum, GameMode.Normal));
        // Of the nine scores only the last seven remain, in the order they came: 1, 2, 3, 5, 6, 7,
        // 8.
        Assert.Equal(scores.Skip(2), lm.GetLevelScore(LevelType.LevelSum, GameMode.Normal).levelScoreDataSocre.Select(s => s.score));
        Assert.Equal(DateTime.Now.Year, lm.GetLevelScore(LevelType.LevelSum, GameMode.Normal).levelScoreDataSocre[0].year);
        Assert.Equal(0, lm.GetHightScore(LevelType.LevelSum, GameMode.Easy));
    }

    [Fact]
    public void AStoredScoreThatIsNotFourFieldsIsSkipped()
    {
        PlayerPrefs.SetString("0type3mode0", "5,2026,1");
        // The first entry has three comma fields and is skipped; the second has four and is kept.
        PlayerPrefs.SetString("1type3mode0", "6,2026,1,2");

        LevelManager.Instance.InitLevelScoreData();

        // This assertion ties type 3 and mode 0 in the key to LevenHanoi in Easy.
        levelScoreData only = Assert.Single(LevelManager.Instance.GetLevelScore(LevelType.LevenHanoi, GameMode.Easy).levelScoreDataSocre);
        Assert.Equal(new[] { 6, 2026, 1, 2 }, new[] { only.score, only.year, only.month, only.day });
    }

    [Fact]
    public void LocalizationAnswersEveryKeyFromTheStringsFile()
    {
        Assert.Equal("Play", Localization.Instance.GetString("btn_play"));
        Assert.Equal("Right answers: 15", Localization.Instance.GetFormatString("result_right_answers", 15));
        foreach (LevelType type in Enum.GetValues(typeof(LevelType)))
        {
            // Passes only if, for every LevelType, the lookup gives text other than the key
            // itself.
            Assert.NotEqual("level_target_" + type, Localization.Instance.GetString("level_target_" + type));
        }
    }

    [Fact]
    public void LevelDataTimeKeepsPositiveScoresUnderTheirId()
    {
        var ldt = new LevelDataTime();
        ldt.AddScore(3, 5);
        ldt.AddScore(7, 0);
        ldt.AddScore(3, 8);

        // Ids stay in the order they were first added; a zero score still creates an entry for id
        // 7.
        Assert.Equal(new[] { 3, 7 }, ldt.dataTime.Select(d => d.id));
        Assert.Equal(new[] { 5, 8 }, ldt.dataTime[0].scoreList);
        // The zero score itself is not stored.
        Assert.Empty(ldt.dataTime[1].scoreList);
    }

    [Fact]
    public void TestBrainLogsItsModeAndTypeWhenStarted()
    {
        TestBrain brain = new GameObject("TestBrain").AddComponent<TestBrain>();
        brain.gameMode = GameMode.Normal;
        brain.levelType = LevelType.LevelSum;

        // One short wait runs the new component's start, which logs "111" as an error and then the
        // mode and type names.
        string log = Do("wait 0.01");

        Assert.Contains("[error] 111\n[log] Normal\n[log] LevelSum\n", log);
    }
}
