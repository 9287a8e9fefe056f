/*
 * Each test plays one mini-game through host commands, working out the right and the wrong answer
 * from the live scene and handing both actions to PlaysEasyAndNormal. Tap and TurnShown turn
 * components into host paths and read a rotation back from Show's output. Incoming and
 * RightTwiceWithinASlide cover answer buttons whose two texts scroll, and DealUntil re-deals a
 * round until a wrong answer exists. The answer lambdas read LevelManager.Instance each time they
 * run, so they judge whatever round is on screen at that moment. Some tests go on to check Hard
 * mode ranges or how varied repeated deals are.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The mini-games, each played from the host in Easy and Normal with a right and a wrong answer
/// worked out from what the scene shows.
/// </summary>
public class LevelTests : HostTest
{
    /// <summary>
    /// The getter reads LevelManager.Instance on every use, so a lambda built early still sees the
    /// instance the host holds when it runs.
    /// </summary>
    static LevelManager Lm
    {
        get { return LevelManager.Instance; }
    }

    void Tap(Component c)
    {
        // The tap is sent as a host command addressed by the component's path, not by calling the
        // component directly.
        Do("tap " + PathOf(c));
    }

    /// <summary>
    /// The turn that show prints on the object's own line; 0 where it prints none.
    /// </summary>
    float TurnShown(Component c)
    {
        // Only the first line of Show's output is searched, so a turn printed on a later line is
        // not picked up; the sign and decimals are kept, e.g. " turn -90" yields -90.
        Match turn = Regex.Match(Show(PathOf(c)).Split('\n')[0], " turn (-?[0-9.]+)");
        // InvariantCulture makes '.' the decimal separator whatever the machine's locale.
        return turn.Success ? float.Parse(turn.Groups[1].Value, CultureInfo.InvariantCulture) : 0;
    }

    /// <summary>
    /// Of an item's two scrolling texts, the one sliding in from below.
    /// </summary>
    static string Incoming(Text text1, Text text2)
    {
        // The lower localPosition.y is the incoming text, e.g. -100 against 0; on a tie text2 is
        // returned.
        return (text1.rectTransform.localPosition.y < text2.rectTransform.localPosition.y ? text1 : text2).text;
    }

    /// <summary>
    /// Gives the right answer, and the next one while the texts still slide: once they stop, each
    /// text is in view or waits 100 below, and the right answer can be picked from what is in view.
    /// </summary>
    void RightTwiceWithinASlide(LevelBase level, Action right, Action rightWhileSliding, Text[] texts)
    {
        StartLevel((int)level.levelType);
        right();
        // After 0.2 s the texts are still moving, so the second answer has to be found from the
        // incoming text rather than from the one in view.
        Do("wait 0.2");
        rightWhileSliding();
        Do("wait 0.5");
        // Rounding absorbs float drift; every text must have settled at exactly 0 or -100.
        Assert.All(texts, t => Assert.Contains(Math.Round(t.rectTransform.localPosition.y), new double[] { 0, -100 }));
        right();
        // Three right answers and no wrong one give 3, which shows that the tap made mid-slide
        // counted.
        Assert.Equal(3, level.score);
    }

    [Fact]
    public void BiggerNumber2PicksTheLargestValue()
    {
        // Ordered by totalNumber, the last item (largest value) is the right tap and the first
        // (smallest) the wrong one.
        Func<bool, LevelBiggerNumber2Item> pick = right => right ? Lm.levelBiggerNumber2.items.OrderBy(i => i.totalNumber).Last() : Lm.levelBiggerNumber2.items.OrderBy(i => i.totalNumber).First();
        PlaysEasyAndNormal(LevelType.LevelBiggerNumber2, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void SunShineScoresWhileTheLineIsInTheMiddlePart()
    {
        LevelSunShine sun = Lm.levelSunshine;
        Func<bool> inside = () => sun.redLineTsf.position.x > sun.leftLine.position.x && sun.redLineTsf.position.x < sun.rightLine.position.x;
        // The right action waits until the red line's world x lies strictly between the two marker
        // lines, and the wrong action until it lies outside them.
        PlaysEasyAndNormal(LevelType.LevelSunShine,
            () => { WaitUntil(inside); Tap(sun.sunshineBtn); },
            () => { WaitUntil(() => !inside()); Tap(sun.sunshineBtn); });
    }

    [Fact]
    public void SunShineSweepsAtTheMoveTimeOfTheModePlayed()
    {
        // Opening every level lets StartLevel reach level 22.
        OpenAllLevels();
        StartLevel(2);
        // Read right after each start, the line sits in one of two ranges that do not overlap, so
        // each mode's sweep is told apart.
        Assert.InRange(Lm.levelSunshine.redLineTsf.localPosition.x, 70, 98);
        Do("tap Canvas/PlayUI/Root/MenuBtn");

        StartLevel(22);
        Assert.InRange(Lm.levelSunshine.redLineTsf.localPosition.x, -14, 14);
    }

    [Fact]
    public void HanoiPicksTheTopViewOfTheSideView()
    {
        // isRight is a private instance field, so it is read through reflection.
        FieldInfo isRight = typeof(LevelHanoiItem).GetField("isRight", BindingFlags.Instance | BindingFlags.NonPublic);
        PlaysEasyAndNormal(LevelType.LevenHanoi,
            () => Tap(Lm.levelHanoi.topItems.First(i => (bool)isRight.GetValue(i))),
            () => Tap(Lm.levelHanoi.topItems.First(i => !(bool)isRight.GetValue(i))));
    }

    [Fact]
    public void SmallToLargeTakesTheNumbersInRisingOrder()
    {
        // The tiles are queried again and sorted by curNumber on every call, because a tap changes
        // the numbers.
        Func<LevelSmallToLargeItem[]> tiles = () => Lm.levelSmallToLarge.GetComponentsInChildren<LevelSmallToLargeItem>().OrderBy(t => t.curNumber).ToArray();
        PlaysEasyAndNormal(LevelType.LevelSmallToLarge, () =>
        {
            LevelSmallToLargeItem first = tiles()[0];
            Tap(first);
            // The tapped smallest tile takes the number one past the tile count, e.g. with 12
            // tiles, tapping the one showing 1 makes it show 13.
            Assert.Equal(tiles().Length + 1, first.curNumber);
        }, () => Tap(tiles().Last()));
    }

    [Fact]
    public void SmallToLargeCanDealTheHighestNumberToAnyTile()
    {
        Lm.levelSmallToLarge.InitLevel(GameMode.Easy);
        // Thirty deals in Easy, each reading the tile at index 11.
        var last = Enumerable.Range(0, 30).Select(_ =>
        {
            Lm.levelSmallToLarge.ResetLevel();
            return Lm.levelSmallToLarge.GetComponentsInChildren<LevelSmallToLargeItem>()[11].curNumber;
        }).ToList();

        // One deal where that tile holds something other than 12 is enough to pass.
        Assert.Contains(last, n => n != 12);
    }

    [Fact]
    public void OddColorPicksTheDarkerTile()
    {
        Func<bool, LevelOddColorItem> pick = odd =>
        {
            var tiles = Lm.levelOddColor.GetComponentsInChildren<LevelOddColorItem>();
            // A colour held by exactly one tile marks the odd tile; with odd false, the first tile
            // whose colour is shared is picked.
            return tiles.First(t => (tiles.Count(o => o.colorImage.color == t.colorImage.color) == 1) == odd);
        };
        PlaysEasyAndNormal(LevelType.LevelOddColor, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void BiggerSquarePicksTheColourOfTheBiggestSquareWhichThenGoes()
    {
        LevelBiggerSquare squares = Lm.levelBiggerSquare;
        // Ordering by negative width puts the widest square first.
        Func<LevelBiggerSquareItem> biggest = () => squares.itemList.OrderBy(s => -s.rectTsf.sizeDelta.x).First();
        PlaysEasyAndNormal(LevelType.LevelBiggerSquare, () =>
        {
            LevelBiggerSquareItem big = biggest();
            Tap(squares.colorButtons.First(b => b.image.color == big.curColor));
            // After a right answer the biggest square is removed from itemList.
            Assert.DoesNotContain(big, squares.itemList);
        }, () => Tap(squares.colorButtons.First(b => b.image.color != biggest().curColor)));
    }

    [Fact]
    public void ColockPicksTheTimeTheHandsShow()
    {
        Func<string> shown = () =>
        {
            // The minute hand turns 6 degrees a minute, read as a negative turn, e.g. -90 gives
            // 15.
            int minute = (int)Math.Round(-TurnShown(Lm.levelColock.minuteTsf) / 6);
            // The hour hand's 30 degrees an hour plus 0.5 a minute is undone: hour turn -97.5 with
            // minute 15 gives (97.5 - 7.5) / 30 = 3, so "03:15".
            int hour = (int)Math.Round((-TurnShown(Lm.levelColock.hourTsf) - minute * 0.5f) / 30);
            return string.Format("{0:00}:{1:00}", hour, minute);
        };
        Action right = () => Tap(Lm.levelColock.items.First(i => Shown(i.text1, i.text2) == shown()));
        PlaysEasyAndNormal(LevelType.LevelColock, right,
            () => Tap(Lm.levelColock.items.First(i => Shown(i.text1, i.text2) != shown())));
        RightTwiceWithinASlide(Lm.levelColock, right,
            () => Tap(Lm.levelColock.items.First(i => Incoming(i.text1, i.text2) == shown())),
            Lm.levelColock.items.SelectMany(i => new[] { i.text1, i.text2 }).ToArray());
    }

    [Fact]
    public void MissColorPicksTheColourMissingFromThePattern()
    {
        Func<bool, Button> pick = missing =>
        {
            Image[] swatches = Lm.levelMissColor.GetComponentsInChildren<LevelMissColorItem>().Single().GetComponentsInChildren<Image>();
            // The swatches are the Images of the single pattern item; a button counts as missing
            // when no swatch has its colour, and the wrong pick is a button whose colour does
            // appear.
            return Lm.levelMissColor.GetComponentsInChildren<Button>().First(b => swatches.All(s => s.color != b.image.color) == missing);
        };
        PlaysEasyAndNormal(LevelType.LevelMissColor, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void TextColorPicksTheWordNamingTheColourOfTheText()
    {
        // The two arrays run in parallel, so the text colour's index picks its name, e.g.
        // Color.blue gives "Blue"; a colour outside the four gives index -1 and throws.
        Func<string> colourName = () => new[] { "Red", "Yellow", "Blue", "Green" }[Array.IndexOf(new[] { Color.red, Color.yellow, Color.blue, Color.green }, Lm.levelTextColor.colorText.color)];
        Action right = () => Tap(Lm.levelTextColor.colorItems.First(i => Shown(i.text1, i.text2) == colourName()));
        PlaysEasyAndNormal(LevelType.LevelTextColor, right,
            () => Tap(Lm.levelTextColor.colorItems.First(i => Shown(i.text1, i.text2) != colourName())));
        RightTwiceWithinASlide(Lm.levelTextColor, right,
            () => Tap(Lm.levelTextColor.colorItems.First(i => Incoming(i.text1, i.text2) == colourName())),
            Lm.levelTextColor.colorItems.SelectMany(i => new[] { i.text1, i.text2 }).ToArray());
    }

    /// <summary>
    /// Deals new rounds until the round has a wrong answer to give.
    /// </summary>
    static void DealUntil(LevelBase level, Func<bool> hasWrong)
    {
        // Each StartLevel deals a fresh round; the loop has no cap.
        while (!hasWrong())
        {
            level.StartLevel();
        }
    }

    [Fact]
    public void HandPicksTheGestureThatWinsLosesOrDrawsAsAsked()
    {
        LevelHand hand = Lm.levelHand;
        Button[] buttons = { hand.btn1, hand.btn2, hand.btn3 };
        Func<Button> answer = () =>
        {
            // A 1-based index of the target sprite among the three sprites.
            int shown = Array.IndexOf(new[] { hand.sprite1, hand.sprite2, hand.sprite3 }, hand.targetImage.sprite) + 1;
            // For "Win" and "Lose" a table maps the shown gesture to the button to press, and
            // otherwise the same gesture is pressed: shown 1 gives button 3 for "Win" and button 2
            // for "Lose".
            int pick = hand.targetText.text == "Win" ? new[] { 0, 3, 1, 2 }[shown] : hand.targetText.text == "Lose" ? new[] { 0, 2, 3, 1 }[shown] : shown;
            return buttons[pick - 1];
        };
        PlaysEasyAndNormal(LevelType.LevelHand, () => Tap(answer()), () => Tap(buttons.First(b => b != answer())));

        Lm.StartLevel(10, GameMode.Hard, LevelType.LevelHand);
        // Thirty Hard deals must produce exactly three distinct target texts.
        Assert.Equal(3, Enumerable.Range(0, 30).Select(_ =>
        {
            hand.StartLevel();
            return hand.targetText.text;
        }).Distinct().Count());
    }

    [Fact]
    public void SumPicksTheSplitOfTheTarget()
    {
        // The item's text is split at '+' and its parts summed, e.g. "3+4" matches a target of 7.
        Func<LevelSumItem, bool> equal = i => Shown(i.text1, i.text2).Split('+').Sum(int.Parse) == int.Parse(Lm.levelSum.targetText.text);
        PlaysEasyAndNormal(LevelType.LevelSum, () => Tap(Lm.levelSum.sumItems.First(equal)), () =>
        {
            // A deal can make every item correct, so rounds are re-dealt until one is not.
            DealUntil(Lm.levelSum, () => !Lm.levelSum.sumItems.All(equal));
            Tap(Lm.levelSum.sumItems.First(i => !equal(i)));
        });
    }

    [Fact]
    public void MaxDicePicksTheGroupWithTheHighestTotal()
    {
        LevelMaxDiceItem[] dice = Lm.levelMaxDice.diceItems;
        PlaysEasyAndNormal(LevelType.LevelMaxDice, () => Tap(dice.OrderBy(d => d.sum).Last()), () =>
        {
            // Re-dealt until the sums differ, so the lowest group is not also a highest one.
            DealUntil(Lm.levelMaxDice, () => dice.Min(d => d.sum) < dice.Max(d => d.sum));
            Tap(dice.OrderBy(d => d.sum).First());
        });
    }

    [Fact]
    public void MoveArrowPicksTheWayTheArrowsPoint()
    {
        LevelMoveArrow arrows = Lm.levelMoveArrow;
        Button[] byAngle = { arrows.buttonUp, arrows.buttonLeft, arrows.buttonDown, arrows.buttonRight };
        // The turn of the arrow's first child is rounded to quarter turns, and adding 4 before % 4
        // brings negative turns into range: -90 gives 3 (right), 90 gives 1 (left), 0 gives up.
        Func<Button> answer = () => byAngle[((int)Math.Round(TurnShown(arrows.arrowTsf1.GetChild(0)) / 90) + 4) % 4];
        PlaysEasyAndNormal(LevelType.LevelMoveArrow, () => Tap(answer()), () => Tap(byAngle.First(b => b != answer())));
    }

    [Fact]
    public void FindRepeatTakesTwoTapsOnTheTwoSamePictures()
    {
        LevelFindRepeatItem[] items = Lm.levelFindRepeat.items;
        PlaysEasyAndNormal(LevelType.LevelFindRepeat, () =>
        {
            // The first item whose sprite occurs exactly twice, and then the last item with that
            // sprite, form the pair.
            LevelFindRepeatItem first = items.First(i => items.Count(o => o.curSprite == i.curSprite) == 2);
            Tap(first);
            Tap(items.Last(i => i.curSprite == first.curSprite));
        }, () =>
        {
            Tap(items[0]);
            Tap(items.First(i => i.curSprite != items[0].curSprite));
            // After two different pictures no item is left showing its selection image.
            Assert.DoesNotContain(items, i => i.selectImage.enabled);
        });
    }

    [Fact]
    public void ToiletSendsTheFrontFigureToItsButtonAndTheButtonsWait()
    {
        LevelToilet toilet = Lm.levelToilet;
        Func<bool, Button> pick = right =>
        {
            // The front figure is the one image sitting exactly on the first node; Single throws
            // unless exactly one does.
            Image front = toilet.imageItems.Single(i => i.rectTransform.position == toilet.tsfNode[0].position);
            return (front.sprite == toilet.manSprite) == right ? toilet.manBtn : toilet.womenBtn;
        };
        PlaysEasyAndNormal(LevelType.LevelToilet, () =>
        {
            Tap(pick(true));
            // Straight after a right answer both buttons are disabled.
            Assert.False(toilet.manBtn.enabled || toilet.womenBtn.enabled);
        }, () => Tap(pick(false)));
    }

    [Fact]
    public void ShapeCountPicksTheLeftCountPlusOrMinusTheRight()
    {
        LevelShapeCount shapes = Lm.levelShapeCount;
        Func<LevelShapeCountItem, int> count = group => group.GetComponentsInChildren<LevelShapeCountSubItem>().Count(s => s.IsShow());
        // Left count plus or minus right count, as addSubText shows: 5 and 3 give "8" under "+"
        // and "2" otherwise.
        Func<string> result = () => (count(shapes.leftItem) + (shapes.addSubText.text == "+" ? 1 : -1) * count(shapes.rightItem)).ToString();
        Action right = () => Tap(shapes.buttons.First(b => Shown(b.text1, b.text2) == result()));
        PlaysEasyAndNormal(LevelType.LevelShapeCount, right,
            () => Tap(shapes.buttons.First(b => Shown(b.text1, b.text2) != result())));
        RightTwiceWithinASlide(shapes, right,
            () => Tap(shapes.buttons.First(b => Incoming(b.text1, b.text2) == result())),
            shapes.buttons.SelectMany(b => new[] { b.text1, b.text2 }).ToArray());

        Lm.StartLevel(16, GameMode.Hard, LevelType.LevelShapeCount);
        // In Hard mode the left group shows between 7 and 9 shapes.
        Assert.InRange(count(shapes.leftItem), 7, 9);
    }

    [Fact]
    public void OddCodePicksTheCodeWithALookAlikeLetter()
    {
        // The odd code has more than one distinct character, e.g. "0O00", while the others repeat
        // a single one.
        Func<bool, LevelOddCodeItem> pick = odd => Lm.levelOddCode.GetComponentsInChildren<LevelOddCodeItem>().First(i => (i.codeText.text.Distinct().Count() > 1) == odd);
        PlaysEasyAndNormal(LevelType.LevelOddCode, () => Tap(pick(true)), () => Tap(pick(false)));
    }

    [Fact]
    public void Sum2PicksTheSumOfTheHighlightedCells()
    {
        // Only cells coloured exactly hightLightColor are summed, and the total is compared as
        // text.
        Func<string> sum = () => Lm.levelSum2.GetComponentsInChildren<LevelSum2Item>().Where(c => c.colorImage.color == Lm.levelSum2.hightLightColor).Sum(c => c.curNumber).ToString();
        PlaysEasyAndNormal(LevelType.LevelSum2,
            () => Tap(Lm.levelSum2.buttons.First(b => Shown(b.text1, b.text2) == sum())),
            () => Tap(Lm.levelSum2.buttons.First(b => Shown(b.text1, b.text2) != sum())));
    }

    [Fact]
    public void OddEmojiPicksTheOneDifferentPicture()
    {
        Func<bool, LevelOddEmojiItem> pick = odd =>
        {
            var tiles = Lm.levelOddEmoji.GetComponentsInChildren<LevelOddEmojiItem>();
            // As in the odd-colour test, but by sprite: the tile whose picture occurs once is the
            // odd one.
            return tiles.First(t => (tiles.Count(o => o.emojiImage.sprite == t.emojiImage.sprite) == 1) == odd);
        };
        PlaysEasyAndNormal(LevelType.LevelOddEmoji, () => Tap(pick(true)), () => Tap(pick(false)));
    }
}
