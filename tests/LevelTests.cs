using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The first ten mini-games, each played from the host in Easy and Normal with a right and a wrong
/// answer worked out from what the scene shows.
/// </summary>
public class LevelTests : HostTest
{
    static LevelManager Lm
    {
        get { return LevelManager.Instance; }
    }

    void Tap(Component c)
    {
        Do("tap " + PathOf(c));
    }

    [Fact]
    public void BiggerNumber2PicksTheLargestValue()
    {
        Func<bool, LevelBiggerNumber2Item> pick = right => right ? Lm.levelBiggerNumber2.items.OrderBy(i => i.totalNumber).Last() : Lm.levelBiggerNumber2.items.OrderBy(i => i.totalNumber).First();
        PlaysEasyAndNormal(LevelType.LevelBiggerNumber2, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void SunShineScoresWhileTheLineIsInTheMiddlePart()
    {
        LevelSunShine sun = Lm.levelSunshine;
        Func<bool> inside = () => sun.redLineTsf.position.x > sun.leftLine.position.x && sun.redLineTsf.position.x < sun.rightLine.position.x;
        PlaysEasyAndNormal(LevelType.LevelSunShine,
            () => { WaitUntil(inside); Tap(sun.sunshineBtn); },
            () => { WaitUntil(() => !inside()); Tap(sun.sunshineBtn); });
    }

    [Fact]
    public void SunShineSweepsAtTheMoveTimeOfTheModePlayed()
    {
        for (int i = 0; i < 40; i++)
        {
            Lm.UpdateLevelData(i, 0);
        }
        StartLevel(2);
        Assert.InRange(Lm.levelSunshine.redLineTsf.localPosition.x, 70, 98);
        Do("tap Canvas/PlayUI/Root/MenuBtn");

        StartLevel(22);
        Assert.InRange(Lm.levelSunshine.redLineTsf.localPosition.x, -14, 14);
    }

    [Fact]
    public void HanoiPicksTheTopViewOfTheSideView()
    {
        FieldInfo isRight = typeof(LevelHanoiItem).GetField("isRight", BindingFlags.Instance | BindingFlags.NonPublic);
        PlaysEasyAndNormal(LevelType.LevenHanoi,
            () => Tap(Lm.levelHanoi.topItems.First(i => (bool)isRight.GetValue(i))),
            () => Tap(Lm.levelHanoi.topItems.First(i => !(bool)isRight.GetValue(i))));
    }

    [Fact]
    public void SmallToLargeTakesTheNumbersInRisingOrder()
    {
        Func<LevelSmallToLargeItem[]> tiles = () => Lm.levelSmallToLarge.GetComponentsInChildren<LevelSmallToLargeItem>().OrderBy(t => t.curNumber).ToArray();
        PlaysEasyAndNormal(LevelType.LevelSmallToLarge, () =>
        {
            LevelSmallToLargeItem first = tiles()[0];
            Tap(first);
            Assert.Equal(tiles().Length + 1, first.curNumber);
        }, () => Tap(tiles().Last()));
    }

    [Fact]
    public void SmallToLargeCanDealTheHighestNumberToAnyTile()
    {
        Lm.levelSmallToLarge.InitLevel(GameMode.Easy);
        var last = Enumerable.Range(0, 30).Select(_ =>
        {
            Lm.levelSmallToLarge.ResetLevel();
            return Lm.levelSmallToLarge.GetComponentsInChildren<LevelSmallToLargeItem>()[11].curNumber;
        }).ToList();

        Assert.Contains(last, n => n != 12);
    }

    [Fact]
    public void OddColorPicksTheDarkerTile()
    {
        Func<bool, LevelOddColorItem> pick = odd =>
        {
            var tiles = Lm.levelOddColor.GetComponentsInChildren<LevelOddColorItem>();
            return tiles.First(t => (tiles.Count(o => o.colorImage.color == t.colorImage.color) == 1) == odd);
        };
        PlaysEasyAndNormal(LevelType.LevelOddColor, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void BiggerSquarePicksTheColourOfTheBiggestSquareWhichThenGoes()
    {
        LevelBiggerSquare squares = Lm.levelBiggerSquare;
        Func<LevelBiggerSquareItem> biggest = () => squares.itemList.OrderBy(s => -s.rectTsf.sizeDelta.x).First();
        PlaysEasyAndNormal(LevelType.LevelBiggerSquare, () =>
        {
            LevelBiggerSquareItem big = biggest();
            Tap(squares.colorButtons.First(b => b.image.color == big.curColor));
            Assert.DoesNotContain(big, squares.itemList);
        }, () => Tap(squares.colorButtons.First(b => b.image.color != biggest().curColor)));
    }

    [Fact]
    public void ColockPicksTheTimeTheHandsShow()
    {
        Func<string> shown = () =>
        {
            int minute = (int)Math.Round(-Lm.levelColock.minuteTsf.localEulerAngles.z / 6);
            int hour = (int)Math.Round((-Lm.levelColock.hourTsf.localEulerAngles.z - minute * 0.5f) / 30);
            return string.Format("{0:00}:{1:00}", hour, minute);
        };
        PlaysEasyAndNormal(LevelType.LevelColock,
            () => Tap(Lm.levelColock.items.First(i => Shown(i.text1, i.text2) == shown())),
            () => Tap(Lm.levelColock.items.First(i => Shown(i.text1, i.text2) != shown())));
    }

    [Fact]
    public void MissColorPicksTheColourMissingFromThePattern()
    {
        Func<bool, Button> pick = missing =>
        {
            Image[] swatches = Lm.levelMissColor.GetComponentsInChildren<LevelMissColorItem>().Single().GetComponentsInChildren<Image>();
            return Lm.levelMissColor.GetComponentsInChildren<Button>().First(b => swatches.All(s => s.color != b.image.color) == missing);
        };
        PlaysEasyAndNormal(LevelType.LevelMissColor, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void TextColorPicksTheWordNamingTheColourOfTheText()
    {
        Func<string> colourName = () => new[] { "Red", "Yellow", "Blue", "Green" }[Array.IndexOf(new[] { Color.red, Color.yellow, Color.blue, Color.green }, Lm.levelTextColor.colorText.color)];
        PlaysEasyAndNormal(LevelType.LevelTextColor,
            () => Tap(Lm.levelTextColor.colorItems.First(i => Shown(i.text1, i.text2) == colourName())),
            () => Tap(Lm.levelTextColor.colorItems.First(i => Shown(i.text1, i.text2) != colourName())));
    }
}
