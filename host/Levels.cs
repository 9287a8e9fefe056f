// The level objects of the scene, one a LevelType, each built from what its fields and look-ups
// expect, and handed to LevelManager. They are active from the start, as in the game's scene, where
// LevelManager only hides the level it leaves.
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
    static readonly Color[] Palette =
    {
        Color.red, Color.yellow, Color.blue, Color.green, new Color(1, 0.5f, 0), new Color(0.6f, 0.2f, 0.8f), new Color(0, 0.8f, 0.8f)
    };

    void BuildLevels(RectTransform levels, LevelManager lm)
    {
        lm.levelBiggerNumber = Level<LevelBiggerNumber>(levels, LevelType.LevelBiggerNumber);
        lm.levelBiggerNumber.items = new LevelBiggerNumberItem[7];
        for (int i = 0; i < 7; i++)
        {
            LevelBiggerNumberItem item = lm.levelBiggerNumber.items[i] = Item<LevelBiggerNumberItem>("Number" + (i + 1), lm.levelBiggerNumber, (i % 2) * 400 - 200, 450 - (i / 2) * 300, 300, 200);
            item.btn = item.GetComponent<Button>();
            item.numberText = TextOf(item);
            item.errorObj = ErrorMark(item);
        }

        lm.levelBiggerNumber2 = Level<LevelBiggerNumber2>(levels, LevelType.LevelBiggerNumber2);
        lm.levelBiggerNumber2.items = new LevelBiggerNumber2Item[4];
        for (int i = 0; i < 4; i++)
        {
            LevelBiggerNumber2Item item = lm.levelBiggerNumber2.items[i] = Item<LevelBiggerNumber2Item>("Number" + (i + 1), lm.levelBiggerNumber2, (i % 2) * 400 - 200, 300 - (i / 2) * 400, 350, 250);
            item.btn = item.GetComponent<Button>();
            item.numberText = TextOf(item);
            item.errorObj = ErrorMark(item);
        }

        BuildSunShine(levels, lm);
        BuildHanoi(levels, lm);

        lm.levelSmallToLarge = Level<LevelSmallToLarge>(levels, LevelType.LevelSmallToLarge);
        lm.levelSmallToLarge.grid = Grid(lm.levelSmallToLarge, 20, 200);
        for (int i = 0; i < 20; i++)
        {
            Transform tile = lm.levelSmallToLarge.grid.transform.GetChild(i);
            LevelSmallToLargeItem item = tile.gameObject.AddComponent<LevelSmallToLargeItem>();
            item.itemButton = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", tile, 0, -110, string.Empty);
        }

        lm.levelOddColor = Level<LevelOddColor>(levels, LevelType.LevelOddColor);
        lm.levelOddColor.colorPalette = Palette;
        lm.levelOddColor.difficultyModifier = 40;
        lm.levelOddColor.grid = Grid(lm.levelOddColor, 20, 200);
        for (int i = 0; i < 20; i++)
        {
            Transform tile = lm.levelOddColor.grid.transform.GetChild(i);
            LevelOddColorItem item = tile.gameObject.AddComponent<LevelOddColorItem>();
            item.itemButton = item.GetComponent<Button>();
            item.colorImage = item.GetComponent<Image>();
        }

        BuildBiggerSquare(levels, lm);

        lm.levelColock = Level<LevelColock>(levels, LevelType.LevelColock);
        RectTransform dial = Img("Dial", lm.levelColock.transform, 0, 300, 500, 500, Color.white).rectTransform;
        lm.levelColock.hourTsf = Img("Hour", dial, 0, 0, 20, 150, Color.black).rectTransform;
        lm.levelColock.minuteTsf = Img("Minute", dial, 0, 0, 12, 220, Color.black).rectTransform;
        lm.levelColock.items = new LevelColockItem[4];
        for (int i = 0; i < 4; i++)
        {
            LevelColockItem item = lm.levelColock.items[i] = Item<LevelColockItem>("Time" + (i + 1), lm.levelColock, (i % 2) * 400 - 200, -150 - (i / 2) * 250, 350, 200);
            item.btn = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", item.transform, 0, -100, string.Empty);
        }

        BuildMissColor(levels, lm);

        lm.levelTextColor = Level<LevelTextColor>(levels, LevelType.LevelTextColor);
        lm.levelTextColor.colorText = Label("Word", lm.levelTextColor.transform, 0, 300, string.Empty);
        lm.levelTextColor.colorItems = new LevelTextColorItem[4];
        for (int i = 0; i < 4; i++)
        {
            LevelTextColorItem item = lm.levelTextColor.colorItems[i] = Item<LevelTextColorItem>("Item" + (i + 1), lm.levelTextColor, (i % 2) * 400 - 200, -150 - (i / 2) * 250, 350, 200);
            item.btn = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", item.transform, 0, -100, string.Empty);
        }
    }

    /// <summary>
    /// A bar 536 wide laid out in three parts; the edge lines are anchored to the middle part's
    /// edges, and the red line sweeps over the bar.
    /// </summary>
    void BuildSunShine(RectTransform levels, LevelManager lm)
    {
        LevelSunShine sun = lm.levelSunshine = Level<LevelSunShine>(levels, LevelType.LevelSunShine);
        RectTransform holder = Rect("Sun", sun.transform, 0, 200, 536, 188);
        RectTransform bar = Rect("Bar", holder, 0, 0, 536, 188, typeof(HorizontalLayoutGroup));
        sun.rectTsf1 = Img("Part1", bar, 0, 0, 200, 188, Color.black).rectTransform;
        sun.rectTsf2 = Img("Part2", bar, 0, 0, 136, 188, Color.yellow).rectTransform;
        sun.rectTsf3 = Img("Part3", bar, 0, 0, 200, 188, Color.black).rectTransform;
        sun.leftLine = Rect("LeftLine", sun.rectTsf2, 0, 0, 4, 188);
        sun.leftLine.anchorMin = sun.leftLine.anchorMax = new Vector2(0, 0.5f);
        sun.rightLine = Rect("RightLine", sun.rectTsf2, 0, 0, 4, 188);
        sun.rightLine.anchorMin = sun.rightLine.anchorMax = new Vector2(1, 0.5f);
        sun.redLineTsf = Img("RedLine", holder, 253, 0, 6, 220, Color.red).rectTransform;
        Text text;
        sun.sunshineBtn = Btn("SunshineBtn", sun.transform, 0, -300, 400, 200, out text);
        sun.sunshineText = text;
    }

    /// <summary>
    /// A side view and three top views, each with ring images named "1" to "5"; a top view's own
    /// image is named "Item".
    /// </summary>
    void BuildHanoi(RectTransform levels, LevelManager lm)
    {
        LevelHanoi hanoi = lm.levelHanoi = Level<LevelHanoi>(levels, LevelType.LevenHanoi);
        hanoi.hanoiColor = Palette;
        hanoi.topViewSprites = new Sprite[5];
        for (int n = 1; n <= 5; n++)
        {
            hanoi.topViewSprites[n - 1] = new Sprite { name = "TopView" + n, size = new Vector2(40 + 40 * n, 40 + 40 * n) };
        }
        hanoi.sideItem = HanoiRings(Rect("Side", hanoi.transform, 0, 350, 320, 300).gameObject.AddComponent<LevelHanoiItem>(), 50);
        hanoi.sideItem.viewType = ViewType.Side;
        hanoi.topItems = new LevelHanoiItem[3];
        for (int i = 0; i < 3; i++)
        {
            Button btn = Btn("Item", Rect("Top" + (i + 1), hanoi.transform, (i - 1) * 340, -250, 320, 320), 0, 0, 320, 320);
            hanoi.topItems[i] = HanoiRings(btn.gameObject.AddComponent<LevelHanoiItem>(), 0);
            hanoi.topItems[i].viewType = ViewType.Top;
            hanoi.topItems[i].itemBtn = btn;
        }
    }

    static LevelHanoiItem HanoiRings(LevelHanoiItem item, float step)
    {
        for (int n = 1; n <= 5; n++)
        {
            Img(n.ToString(), item.transform, 0, 150 - n * step, 0, 0, Color.white);
        }
        return item;
    }

    /// <summary>
    /// Colour buttons, the spawn corners, the root the squares grow in and the square prefab.
    /// </summary>
    void BuildBiggerSquare(RectTransform levels, LevelManager lm)
    {
        LevelBiggerSquare squares = lm.levelBiggerSquare = Level<LevelBiggerSquare>(levels, LevelType.LevelBiggerSquare);
        squares.colorPalette = Palette;
        squares.squarRoot = Rect("Squares", squares.transform, 0, 200, 1000, 800);
        squares.minRectTsf = Rect("Min", squares.squarRoot, -300, -250, 0, 0);
        squares.maxRectTsf = Rect("Max", squares.squarRoot, 300, 250, 0, 0);
        RectTransform square = Rect("Square", prefabs, 0, 0, 0, 0, typeof(Image), typeof(LevelBiggerSquareItem));
        square.GetComponent<LevelBiggerSquareItem>().rectTsf = square;
        square.GetComponent<LevelBiggerSquareItem>().squareImage = square.GetComponent<Image>();
        squares.itemObject = square.gameObject;
        squares.colorButtons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            squares.colorButtons[i] = Btn("Color" + (i + 1), squares.transform, i * 240 - 360, -450, 200, 200);
        }
    }

    /// <summary>
    /// Patterns of 2, 3 and 4 swatches, and five colour buttons that slide in on their roots.
    /// </summary>
    void BuildMissColor(RectTransform levels, LevelManager lm)
    {
        LevelMissColor missColor = lm.levelMissColor = Level<LevelMissColor>(levels, LevelType.LevelMissColor);
        missColor.colorPalette = Palette;
        for (int count = 2; count <= 4; count++)
        {
            RectTransform pattern = Rect("Pattern" + count, missColor.transform, 0, 300, 600, 200);
            pattern.gameObject.AddComponent<LevelMissColorItem>().count = count;
            for (int s = 0; s < count; s++)
            {
                Img("Swatch" + (s + 1), pattern, s * 150 - 225, 0, 140, 140, Color.white);
            }
            pattern.gameObject.SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            LevelMissColorButton button = Rect("Color" + (i + 1), missColor.transform, i * 200 - 400, -300, 180, 180).gameObject.AddComponent<LevelMissColorButton>();
            button.rootTsf = Rect("Root", button.transform, 0, 0, 180, 180);
            button.btn = Btn("Button", button.rootTsf, 0, 0, 180, 180);
            button.image = button.btn.image;
            button.rootTsf.gameObject.SetActive(false);
        }
    }

    static T Level<T>(Transform levels, LevelType type) where T : LevelBase
    {
        T level = Rect(type.ToString(), levels, 0, 0, 1080, 1400).gameObject.AddComponent<T>();
        level.levelType = type;
        return level;
    }

    /// <summary>
    /// A button of the level, with its text, and the item component on it.
    /// </summary>
    static T Item<T>(string name, Component level, float x, float y, float width, float height) where T : Component
    {
        return Btn(name, level.transform, x, y, width, height).gameObject.AddComponent<T>();
    }

    static Text TextOf(Component item)
    {
        return item.transform.GetChild(0).GetComponent<Text>();
    }

    static GameObject ErrorMark(Component item)
    {
        GameObject mark = Img("Error", item.transform, 100, 50, 60, 60, Color.red).gameObject;
        mark.SetActive(false);
        return mark;
    }

    /// <summary>
    /// A grid of count tile buttons of the cell size, five to a row.
    /// </summary>
    static GridLayoutGroup Grid(Component level, int count, float cell)
    {
        GridLayoutGroup grid = Rect("Grid", level.transform, 0, 0, cell * 5, cell * 5).gameObject.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(cell, cell);
        grid.constraintCount = 5;
        for (int i = 0; i < count; i++)
        {
            Btn("Tile" + (i + 1), grid.transform, 0, 0, cell - 20, cell - 20);
        }
        return grid;
    }
}
