// The level objects of the scene, one a LevelType, each built from what its fields and look-ups
// expect, and handed to LevelManager. They are active from the start, as in the game's scene, where
// LevelManager only hides the level it leaves.
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
    /// <summary>
    /// Seven colours that several levels take as their palette. Each of those fields is given this
    /// one array object, not a copy, so a write to an entry through any one level's field is seen
    /// through all the others.
    /// </summary>
    static readonly Color[] Palette =
    {
        Color.red, Color.yellow, Color.blue, Color.green, new Color(1, 0.5f, 0), new Color(0.6f, 0.2f, 0.8f), new Color(0, 0.8f, 0.8f)
    };

    /// <summary>
    /// Each level becomes a child of levels in the order built here, named after its LevelType by
    /// Level&lt;T&gt;, and is stored in its LevelManager field. The larger layouts are built by the
    /// Build helpers further down.
    /// </summary>
    void BuildLevels(RectTransform levels, LevelManager lm)
    {
        lm.levelBiggerNumber = Level<LevelBiggerNumber>(levels, LevelType.LevelBiggerNumber);
        lm.levelBiggerNumber.items = new LevelBiggerNumberItem[7];
        for (int i = 0; i < 7; i++)
        {
            // x is -200 for even i and 200 for odd i, and y drops 300 a row from 450. So i = 6
            // gives (-200, -450), the seventh number alone on a fourth row. Item makes the button
            // with its Text as child 0 before the item is added.
            LevelBiggerNumberItem item = lm.levelBiggerNumber.items[i] = Item<LevelBiggerNumberItem>("Number" + (i + 1), lm.levelBiggerNumber, (i % 2) * 400 - 200, 450 - (i / 2) * 300, 300, 200);
            item.btn = item.GetComponent<Button>();
            // TextOf reads child 0, so the error mark has to be added after the Text, as it is
            // here. Otherwise the look-up would land on the mark, which has no Text.
            item.numberText = TextOf(item);
            // The mark is a hidden red 60x60 square at (100, 50) and becomes the button's second
            // child.
            item.errorObj = ErrorMark(item);
        }

        lm.levelBiggerNumber2 = Level<LevelBiggerNumber2>(levels, LevelType.LevelBiggerNumber2);
        lm.levelBiggerNumber2.items = new LevelBiggerNumber2Item[4];
        for (int i = 0; i < 4; i++)
        {
            // Two columns at x -200 and 200 and two rows at y 300 and -100, 400 apart, for the
            // four larger 350x250 buttons.
            LevelBiggerNumber2Item item = lm.levelBiggerNumber2.items[i] = Item<LevelBiggerNumber2Item>("Number" + (i + 1), lm.levelBiggerNumber2, (i % 2) * 400 - 200, 300 - (i / 2) * 400, 350, 250);
            item.btn = item.GetComponent<Button>();
            item.numberText = TextOf(item);
            item.errorObj = ErrorMark(item);
        }

        BuildSunShine(levels, lm);
        BuildHanoi(levels, lm);

        lm.levelSmallToLarge = Level<LevelSmallToLarge>(levels, LevelType.LevelSmallToLarge);
        // Grid makes a 1000x1000 grid of five 200 cells to a row and puts 20 tile buttons of 180
        // in it.
        lm.levelSmallToLarge.grid = Grid(lm.levelSmallToLarge, 20, 200);
        for (int i = 0; i < 20; i++)
        {
            // The tiles are the grid's only children, in creation order, so index i is Tile(i +
            // 1). The item goes on the tile itself, so it shares the tile's Button and Image.
            Transform tile = lm.levelSmallToLarge.grid.transform.GetChild(i);
            LevelSmallToLargeItem item = tile.gameObject.AddComponent<LevelSmallToLargeItem>();
            item.itemButton = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            // A second, empty label 110 below the tile's centre, just past the tile's 90 half
            // height.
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
            // colorImage is the tile's own background Image made by Btn, not a separate child, so
            // its colour is the colour of the whole tile.
            item.colorImage = item.GetComponent<Image>();
        }

        BuildBiggerSquare(levels, lm);

        lm.levelColock = Level<LevelColock>(levels, LevelType.LevelColock);
        // A 500x500 white dial at y 300. The hands are its children, placed at its centre, so they
        // move with it.
        RectTransform dial = Img("Dial", lm.levelColock.transform, 0, 300, 500, 500, Color.white).rectTransform;
        // The 20x150 hour hand and the 12x220 minute hand differ only in size. Both start
        // unturned, so Show prints no turn for them until a z angle is set.
        lm.levelColock.hourTsf = Img("Hour", dial, 0, 0, 20, 150, Color.black).rectTransform;
        lm.levelColock.minuteTsf = Img("Minute", dial, 0, 0, 12, 220, Color.black).rectTransform;
        lm.levelColock.items = new LevelColockItem[4];
        for (int i = 0; i < 4; i++)
        {
            // Answer buttons in rows at y -150 and -400, below the dial, whose lower edge is at
            // 300 - 250 = 50.
            LevelColockItem item = lm.levelColock.items[i] = Item<LevelColockItem>("Time" + (i + 1), lm.levelColock, (i % 2) * 400 - 200, -150 - (i / 2) * 250, 350, 200);
            item.btn = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", item.transform, 0, -100, string.Empty);
        }

        BuildMissColor(levels, lm);

        lm.levelTextColor = Level<LevelTextColor>(levels, LevelType.LevelTextColor);
        // The word label sits at y 300 and stays empty until the level fills it. The four answers
        // below use the clock's layout.
        lm.levelTextColor.colorText = Label("Word", lm.levelTextColor.transform, 0, 300, string.Empty);
        lm.levelTextColor.colorItems = new LevelTextColorItem[4];
        for (int i = 0; i < 4; i++)
        {
            LevelTextColorItem item = lm.levelTextColor.colorItems[i] = Item<LevelTextColorItem>("Item" + (i + 1), lm.levelTextColor, (i % 2) * 400 - 200, -150 - (i / 2) * 250, 350, 200);
            item.btn = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", item.transform, 0, -100, string.Empty);
        }

        BuildHand(levels, lm);

        lm.levelSum = Level<LevelSum>(levels, LevelType.LevelSum);
        // Target label at y 400, above answer rows at y 50 and -250.
        lm.levelSum.targetText = Label("Target", lm.levelSum.transform, 0, 400, string.Empty);
        lm.levelSum.sumItems = new LevelSumItem[4];
        for (int i = 0; i < 4; i++)
        {
            LevelSumItem item = lm.levelSum.sumItems[i] = Item<LevelSumItem>("Sum" + (i + 1), lm.levelSum, (i % 2) * 400 - 200, 50 - (i / 2) * 300, 350, 200);
            item.itemButton = item.GetComponent<Button>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", item.transform, 0, -100, string.Empty);
        }

        lm.levelMaxDice = Level<LevelMaxDice>(levels, LevelType.LevelMaxDice);
        // Six sprites, Dice1 to Dice6, that carry only names; Show prints an image's sprite by
        // that name.
        lm.levelMaxDice.diceSprite = Sprites("Dice", 6);
        lm.levelMaxDice.diceItems = new LevelMaxDiceItem[3];
        for (int i = 0; i < 3; i++)
        {
            // Three 900x300 rows at y 400, 50 and -300, each a button holding four dice.
            LevelMaxDiceItem item = lm.levelMaxDice.diceItems[i] = Item<LevelMaxDiceItem>("Dice" + (i + 1), lm.levelMaxDice, 0, 400 - i * 350, 900, 300);
            item.btn = item.GetComponent<Button>();
            item.dices = new Image[4];
            for (int d = 0; d < 4; d++)
            {
                // Die x is d * 220 - 330, giving -330, -110, 110 and 330. The dice are the
                // button's children 1 to 4, after its Text.
                item.dices[d] = Img("Die" + (d + 1), item.transform, d * 220 - 330, 0, 180, 180, Color.white);
            }
        }

        BuildMoveArrow(levels, lm);
        BuildFindRepeat(levels, lm);
        BuildToilet(levels, lm);
        BuildShapeCount(levels, lm);

        lm.levelOddCode = Level<LevelOddCode>(levels, LevelType.LevelOddCode);
        // Here the grid is only a local: LevelOddCode gets no grid field, just the items on its
        // tiles.
        GridLayoutGroup codes = Grid(lm.levelOddCode, 20, 200);
        for (int i = 0; i < 20; i++)
        {
            LevelOddCodeItem item = codes.transform.GetChild(i).gameObject.AddComponent<LevelOddCodeItem>();
            item.itemButton = item.GetComponent<Button>();
            item.codeText = TextOf(item);
        }

        lm.levelSum2 = Level<LevelSum2>(levels, LevelType.LevelSum2);
        lm.levelSum2.hightLightColor = Color.yellow;
        // 25 tiles of 160 in 180 cells, inside a 900x900 grid. All five rows are full, since 25 is
        // five rows of five.
        lm.levelSum2.grid = Grid(lm.levelSum2, 25, 180);
        // The move comes after Grid, which placed the grid at the level's centre. Its lower edge
        // then sits at 150 - 450 = -300, clear of the answers at y -600.
        lm.levelSum2.grid.transform.localPosition = new Vector3(0, 150);
        for (int i = 0; i < 25; i++)
        {
            // These items take colorImage and two texts but no button field, though each tile
            // still carries the Button that Grid's Btn added.
            LevelSum2Item item = lm.levelSum2.grid.transform.GetChild(i).gameObject.AddComponent<LevelSum2Item>();
            item.colorImage = item.GetComponent<Image>();
            item.text1 = TextOf(item);
            item.text2 = Label("Text2", item.transform, 0, -100, string.Empty);
        }
        lm.levelSum2.buttons = new LevelSum2Button[4];
        for (int i = 0; i < 4; i++)
        {
            // Four 200-wide answers at x -360, -120, 120 and 360, with 40 between them, on one row
            // at y -600.
            LevelSum2Button button = lm.levelSum2.buttons[i] = Item<LevelSum2Button>("Answer" + (i + 1), lm.levelSum2, i * 240 - 360, -600, 200, 150);
            button.btn = button.GetComponent<Button>();
            button.text1 = TextOf(button);
            button.text2 = Label("Text2", button.transform, 0, -100, string.Empty);
        }

        lm.levelOddEmoji = Level<LevelOddEmoji>(levels, LevelType.LevelOddEmoji);
        // Four sprites, Emoji1 to Emoji4, shared out over the 25 tiles of the grid below.
        lm.levelOddEmoji.allSprite = Sprites("Emoji", 4);
        lm.levelOddEmoji.grid = Grid(lm.levelOddEmoji, 25, 200);
        for (int i = 0; i < 25; i++)
        {
            LevelOddEmojiItem item = lm.levelOddEmoji.grid.transform.GetChild(i).gameObject.AddComponent<LevelOddEmojiItem>();
            item.btn = item.GetComponent<Button>();
            // emojiImage is the tile's own Image, so giving it a sprite changes the tile itself.
            item.emojiImage = item.GetComponent<Image>();
        }
    }

    /// <summary>
    /// The gesture shown, the prompt, and a button a gesture: 1 rock, 2 scissors, 3 paper, as
    /// LevelHand's GetWin and GetLose pair them.
    /// </summary>
    void BuildHand(RectTransform levels, LevelManager lm)
    {
        LevelHand hand = lm.levelHand = Level<LevelHand>(levels, LevelType.LevelHand);
        // The prompt sits at y 500 and the 300x300 image of the shown gesture at y 200.
        hand.targetText = Label("Target", hand.transform, 0, 500, string.Empty);
        hand.targetImage = Img("Hand", hand.transform, 0, 200, 300, 300, Color.white);
        string[] names = { "Rock", "Scissors", "Paper" };
        Sprite[] sprites = new Sprite[3];
        Button[] buttons = new Button[3];
        for (int i = 0; i < 3; i++)
        {
            // Index 0, 1 and 2 are Rock, Scissors and Paper, so sprite1 and btn1 hold gesture 1,
            // and so on for 2 and 3.
            sprites[i] = new Sprite { name = names[i] };
            Text text;
            // Buttons at x -340, 0 and 340, named RockBtn, ScissorsBtn and PaperBtn, each labelled
            // with its gesture.
            buttons[i] = Btn(names[i] + "Btn", hand.transform, i * 340 - 340, -300, 300, 300, out text);
            text.text = names[i];
        }
        hand.sprite1 = sprites[0];
        hand.sprite2 = sprites[1];
        hand.sprite3 = sprites[2];
        hand.btn1 = buttons[0];
        hand.btn2 = buttons[1];
        hand.btn3 = buttons[2];
    }

    /// <summary>
    /// Four direction buttons and two arrows, each a row of arrow images.
    /// </summary>
    void BuildMoveArrow(RectTransform levels, LevelManager lm)
    {
        LevelMoveArrow arrows = lm.levelMoveArrow = Level<LevelMoveArrow>(levels, LevelType.LevelMoveArrow);
        // Both arrows share an 800x800 field at y 250. They start at its centre with the same
        // size, one over the other.
        RectTransform field = Rect("Field", arrows.transform, 0, 250, 800, 800);
        arrows.arrowTsf1 = Rect("Arrow1", field, 0, 0, 400, 400);
        arrows.arrowTsf2 = Rect("Arrow2", field, 0, 0, 400, 400);
        foreach (RectTransform arrow in new[] { arrows.arrowTsf1, arrows.arrowTsf2 })
        {
            for (int i = 0; i < 3; i++)
            {
                // Each arrow's three images sit at x -120, 0 and 120 and are not stored in any
                // field; the level reaches them only through the two arrow transforms.
                Img("Image" + (i + 1), arrow, i * 120 - 120, 0, 100, 100, Color.white);
            }
        }
        // The four buttons form a cross around (0, -400): up and down 150 above and below it, left
        // and right 250 to each side.
        arrows.buttonUp = Btn("UpBtn", arrows.transform, 0, -250, 200, 150);
        arrows.buttonDown = Btn("DownBtn", arrows.transform, 0, -550, 200, 150);
        arrows.buttonLeft = Btn("LeftBtn", arrows.transform, -250, -400, 200, 150);
        arrows.buttonRight = Btn("RightBtn", arrows.transform, 250, -400, 200, 150);
    }

    /// <summary>
    /// Nine pictures with their select marks, eight sprites and nine colours.
    /// </summary>
    void BuildFindRepeat(RectTransform levels, LevelManager lm)
    {
        LevelFindRepeat repeat = lm.levelFindRepeat = Level<LevelFindRepeat>(levels, LevelType.LevelFindRepeat);
        // Eight picture sprites, Picture1 to Picture8, against nine places.
        repeat.sprites = Sprites("Picture", 8);
        repeat.colorPalete = new Color[9];
        for (int i = 0; i < 9; i++)
        {
            // i / Palette.Length is integer division: 0 for i up to 6 and 1 for i 7 and 8. So the
            // first seven colours are the palette's own and the last two are half way to white. i
            // = 7 blends red to (1, 0.5, 0.5), and i = 8 takes yellow half way to white.
            repeat.colorPalete[i] = Color.Lerp(Palette[i % Palette.Length], Color.white, i / Palette.Length * 0.5f);
        }
        repeat.items = new LevelFindRepeatItem[9];
        for (int i = 0; i < 9; i++)
        {
            // A 3x3 board with centres 300 apart, at x -300, 0, 300 and y 300, 0, -300, each
            // button 250 square.
            LevelFindRepeatItem item = repeat.items[i] = Item<LevelFindRepeatItem>("Picture" + (i + 1), repeat, (i % 3) * 300 - 300, 300 - (i / 3) * 300, 250, 250);
            item.btn = item.GetComponent<Button>();
            // The green select mark is 270 square, larger than the 250 button it sits on. It is
            // made before the picture and is not hidden here.
            item.selectImage = Img("Select", item.transform, 0, 0, 270, 270, Color.green);
            item.image = Img("Image", item.transform, 0, 0, 200, 200, Color.white);
        }
    }

    /// <summary>
    /// A queue of five figures, each on its node, and the man and woman buttons.
    /// </summary>
    void BuildToilet(RectTransform levels, LevelManager lm)
    {
        LevelToilet toilet = lm.levelToilet = Level<LevelToilet>(levels, LevelType.LevelToilet);
        toilet.colorPalete = Palette;
        // The two figure sprites carry only the names Man and Woman, which is what Show prints for
        // them.
        toilet.manSprite = new Sprite { name = "Man" };
        toilet.womenSprite = new Sprite { name = "Woman" };
        toilet.tsfNode = new RectTransform[5];
        toilet.imageItems = new Image[5];
        for (int i = 0; i < 5; i++)
        {
            // Zero-size nodes up the middle at y -100, 50, 200, 350 and 500. Each holds one
            // 100x100 image named Figure, so a figure's path ends in NodeN/Figure.
            toilet.tsfNode[i] = Rect("Node" + (i + 1), toilet.transform, 0, i * 150 - 100, 0, 0);
            toilet.imageItems[i] = Img("Figure", toilet.tsfNode[i], 0, 0, 100, 100, Color.white);
        }
        // Man and woman buttons at x -300 and 300, both at y -400, below the lowest node.
        toilet.manBtn = Btn("ManBtn", toilet.transform, -300, -400, 250, 250);
        toilet.womenBtn = Btn("WomanBtn", toilet.transform, 300, -400, 250, 250);
    }

    /// <summary>
    /// Two groups of nine shape places, the + or - between them and four answer buttons.
    /// </summary>
    void BuildShapeCount(RectTransform levels, LevelManager lm)
    {
        LevelShapeCount shapes = lm.levelShapeCount = Level<LevelShapeCount>(levels, LevelType.LevelShapeCount);
        shapes.colorPalette = Palette;
        shapes.sprites = Sprites("Shape", 3);
        // Two 420x420 groups at x -300 and 300, both at y 250. The sign label made next sits
        // between them at the same height.
        shapes.leftItem = ShapeGroup("Left", shapes, -300);
        shapes.rightItem = ShapeGroup("Right", shapes, 300);
        shapes.addSubText = Label("Sign", shapes.transform, 0, 250, string.Empty);
        shapes.buttons = new LevelShapeCountButton[4];
        for (int i = 0; i < 4; i++)
        {
            // Four 200-wide answers at x -360 to 360, 240 apart, on a row at y -400.
            LevelShapeCountButton button = shapes.buttons[i] = Item<LevelShapeCountButton>("Answer" + (i + 1), shapes, i * 240 - 360, -400, 200, 150);
            button.btn = button.GetComponent<Button>();
            button.text1 = TextOf(button);
            button.text2 = Label("Text2", button.transform, 0, -100, string.Empty);
        }
    }

    /// <summary>
    /// Builds a 3x3 group of shape places under the level and adds the item component to the group
    /// last. The places are only the group's children; no array of them is stored.
    /// </summary>
    static LevelShapeCountItem ShapeGroup(string name, LevelShapeCount shapes, float x)
    {
        RectTransform group = Rect(name, shapes.transform, x, 250, 420, 420);
        for (int i = 0; i < 9; i++)
        {
            // Centres are 140 apart at x and y -140, 0 and 140, each place 120 square. Image is
            // added before LevelShapeCountSubItem, and the next line hands that Image to it.
            LevelShapeCountSubItem sub = Rect("Shape" + (i + 1), group, (i % 3) * 140 - 140, 140 - (i / 3) * 140, 120, 120, typeof(Image), typeof(LevelShapeCountSubItem)).GetComponent<LevelShapeCountSubItem>();
            sub.shapeImage = sub.GetComponent<Image>();
        }
        return group.gameObject.AddComponent<LevelShapeCountItem>();
    }

    /// <summary>
    /// Each sprite carries only a name, the given name plus its 1-based index, as Dice1. A count of
    /// 0 gives an empty array.
    /// </summary>
    static Sprite[] Sprites(string name, int count)
    {
        Sprite[] sprites = new Sprite[count];
        for (int i = 0; i < count; i++)
        {
            sprites[i] = new Sprite { name = name + (i + 1) };
        }
        return sprites;
    }

    /// <summary>
    /// A bar 536 wide laid out in three parts; the edge lines are anchored to the middle part's
    /// edges, and the red line sweeps over the bar.
    /// </summary>
    void BuildSunShine(RectTransform levels, LevelManager lm)
    {
        LevelSunShine sun = lm.levelSunshine = Level<LevelSunShine>(levels, LevelType.LevelSunShine);
        RectTransform holder = Rect("Sun", sun.transform, 0, 200, 536, 188);
        // The parts' widths, 200 + 136 + 200, add up to the bar's 536. The parts get no position
        // of their own; placing them is left to the bar's HorizontalLayoutGroup.
        RectTransform bar = Rect("Bar", holder, 0, 0, 536, 188, typeof(HorizontalLayoutGroup));
        sun.rectTsf1 = Img("Part1", bar, 0, 0, 200, 188, Color.black).rectTransform;
        sun.rectTsf2 = Img("Part2", bar, 0, 0, 136, 188, Color.yellow).rectTransform;
        sun.rectTsf3 = Img("Part3", bar, 0, 0, 200, 188, Color.black).rectTransform;
        // Each line is a 4x188 child of the yellow middle part. The anchors set after creation pin
        // the left line to that part's left edge at half height, and the right line to its right
        // edge.
        sun.leftLine = Rect("LeftLine", sun.rectTsf2, 0, 0, 4, 188);
        sun.leftLine.anchorMin = sun.leftLine.anchorMax = new Vector2(0, 0.5f);
        sun.rightLine = Rect("RightLine", sun.rectTsf2, 0, 0, 4, 188);
        sun.rightLine.anchorMin = sun.rightLine.anchorMax = new Vector2(1, 0.5f);
        // The red line is a child of the holder, not of the bar, so the layout group does not
        // place it. x 253 puts it 15 inside the holder's right edge at 268, and at 220 it is
        // taller than the 188 bar.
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
        // Five top-view sprites whose sizes grow by 40: n = 1 gives 80x80 and n = 5 gives 240x240.
        hanoi.topViewSprites = Sprites("TopView", 5);
        for (int n = 1; n <= 5; n++)
        {
            hanoi.topViewSprites[n - 1].size = new Vector2(40 + 40 * n, 40 + 40 * n);
        }
        // The side view is 320x300 at y 350, with its rings 50 apart, from y -100 for "1" to 100
        // for "5". It has no button.
        hanoi.sideItem = HanoiRings(Rect("Side", hanoi.transform, 0, 350, 320, 300).gameObject.AddComponent<LevelHanoiItem>(), 50);
        hanoi.sideItem.viewType = ViewType.Side;
        hanoi.topItems = new LevelHanoiItem[3];
        for (int i = 0; i < 3; i++)
        {
            // Three top views at x -340, 0 and 340, all at y -250. Each holds a button named Item
            // that fills it, and the item goes on that button, so its rings come after the
            // button's Text child.
            Button btn = Btn("Item", Rect("Top" + (i + 1), hanoi.transform, (i - 1) * 340, -250, 320, 320), 0, 0, 320, 320);
            // A step of 0 puts all five rings at the button's centre, one inside another, as a
            // view from above.
            hanoi.topItems[i] = HanoiRings(btn.gameObject.AddComponent<LevelHanoiItem>(), 0);
            hanoi.topItems[i].viewType = ViewType.Top;
            hanoi.topItems[i].itemBtn = btn;
        }
    }

    /// <summary>
    /// Ring images "1" to "5", each step above the one before: "1" takes the last size of a list,
    /// the bottom ring.
    /// </summary>
    static LevelHanoiItem HanoiRings(LevelHanoiItem item, float step)
    {
        // Each ring is a white image of size 0 at y (n - 3) * step. With 50, "1" sits at -100, "3"
        // at 0 and "5" at 100. Because rings are named, a look-up by name finds them whether or
        // not a Text child comes first.
        for (int n = 1; n <= 5; n++)
        {
            Img(n.ToString(), item.transform, 0, (n - 3) * step, 0, 0, Color.white);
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
        // squarRoot is 1000x800 at y 200. Min at (-300, -250) and Max at (300, 250) are zero-size
        // points inside it.
        squares.squarRoot = Rect("Squares", squares.transform, 0, 200, 1000, 800);
        squares.minRectTsf = Rect("Min", squares.squarRoot, -300, -250, 0, 0);
        squares.maxRectTsf = Rect("Max", squares.squarRoot, 300, 250, 0, 0);
        // The square template goes under prefabs, which BuildScene makes and hides before
        // BuildLevels runs, so the template never shows as active. Its Image is added before its
        // item component.
        RectTransform square = Rect("Square", prefabs, 0, 0, 0, 0, typeof(Image), typeof(LevelBiggerSquareItem));
        square.GetComponent<LevelBiggerSquareItem>().rectTsf = square;
        square.GetComponent<LevelBiggerSquareItem>().squareImage = square.GetComponent<Image>();
        // itemObject holds the template object itself; it is not put into Resources.prefabs.
        squares.itemObject = square.gameObject;
        squares.colorButtons = new Button[4];
        for (int i = 0; i < 4; i++)
        {
            // Four colour buttons 240 apart, from x -360 to 360, on y -450.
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
            // The patterns for 2, 3 and 4 swatches, named Pattern2 to Pattern4, lie at the same
            // place, 600x200 at y 300, over one another.
            RectTransform pattern = Rect("Pattern" + count, missColor.transform, 0, 300, 600, 200);
            pattern.gameObject.AddComponent<LevelMissColorItem>().count = count;
            for (int s = 0; s < count; s++)
            {
                // Swatch x is s * 150 - 225 for every count. A pattern of 2 has swatches at -225
                // and -75, and one of 4 runs from -225 to 225.
                Img("Swatch" + (s + 1), pattern, s * 150 - 225, 0, 140, 140, Color.white);
            }
            // The pattern is hidden only after its swatches are made. Being inactive, it keeps its
            // swatches out of Show as well.
            pattern.gameObject.SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            // Five slots at x -400 to 400, y -300. The item component goes on the slot, and the
            // button sits two levels down, inside Root.
            LevelMissColorButton button = Rect("Color" + (i + 1), missColor.transform, i * 200 - 400, -300, 180, 180).gameObject.AddComponent<LevelMissColorButton>();
            button.rootTsf = Rect("Root", button.transform, 0, 0, 180, 180);
            button.btn = Btn("Button", button.rootTsf, 0, 0, 180, 180);
            button.image = button.btn.image;
            // With Root hidden, Tap finds the button but does not invoke it, since Tap checks
            // activeInHierarchy; tapping works once Root is shown.
            button.rootTsf.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The level is named after its type and is 1080x1400 at the centre of levels. Its path is
    /// therefore Canvas/Levels/&lt;LevelType&gt;, as in Canvas/Levels/LevelSum.
    /// </summary>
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
        // The item sits on the button object, beside its Image and Button, with the button's Text
        // as child 0.
        return Btn(name, level.transform, x, y, width, height).gameObject.AddComponent<T>();
    }

    static Text TextOf(Component item)
    {
        // This only works where the Text is child 0, as Btn makes it.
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
        // The grid is square, cell * 5 on a side, whatever the count: 20 cells of 200 fill four of
        // the five rows of a 1000x1000 grid. Tiles are cell - 20 wide and made at 0, 0, so placing
        // them is left to the GridLayoutGroup.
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
