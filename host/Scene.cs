// The scene that Unity would load: a 1080x1920 Canvas with the panels, the level objects, the tip
// panel prefab, LevelManager, GameCtrl and Main, each field set as the game expects.
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
    /// <summary>
    /// Dark blue used behind panel roots, the statistics root and the time-up box.
    /// </summary>
    static readonly Color PanelColor = new Color(0.2f, 0.3f, 0.5f);
    /// <summary>
    /// Hidden holder for templates. BuildScene sets it before BuildLevels, which parents the square
    /// template to it.
    /// </summary>
    RectTransform prefabs;

    /// <summary>
    /// Every object and field is made here, before the constructor's first EngineLoop.Frame. Main
    /// and GameCtrl are roots of their own, outside the Canvas.
    /// </summary>
    void BuildScene(EChannelType channel)
    {
        Main main = new GameObject("Main").AddComponent<Main>();
        // channel is the EChannelType parsed from Program's argument, or None when no argument is
        // given.
        main.channelType = channel;
        // Two HKeyGameData entries with example names, icon keys and package names.
        main.hkeyGameDatas.Add(new HKeyGameData { name = "Color Rush", icon = "color_rush", packageName = "com.example.colorrush" });
        main.hkeyGameDatas.Add(new HKeyGameData { name = "Number Link", icon = "number_link", packageName = "com.example.numberlink" });
        new GameObject("GameCtrl").AddComponent<GameCtrl>();

        // A root at (540, 960) of size 1080x1920, so its position is half its size. Its children's
        // local positions count from that point.
        RectTransform canvas = Rect("Canvas", null, 540, 960, 1080, 1920);
        UICtrl ui = canvas.gameObject.AddComponent<UICtrl>();
        ui.canvasTransform = canvas;
        ui.canvasScaler = canvas.gameObject.AddComponent<CanvasScaler>();

        // Prefabs is a root of its own and is made inactive. Everything under it, the square
        // template and the tip panel, stays out of Show and cannot be tapped.
        prefabs = Rect("Prefabs", null, 0, 0, 0, 0);
        prefabs.gameObject.SetActive(false);
        LevelManager levelManager = new GameObject("LevelManager").AddComponent<LevelManager>();
        levelManager.levelTime = 60;
        // The Levels rect is 1080x1400 at y -100. It is made before the panels, so it comes before
        // them among the Canvas's children and Show lists it first.
        BuildLevels(Rect("Levels", canvas, 0, -100, 1080, 1400), levelManager);

        ui.playUI = BuildPlayUI(canvas);
        ui.timeAndProgress = BuildTimeAndProgress(canvas);
        ui.mainUI = BuildMainUI(canvas);
        ui.levelUI = BuildLevelUI(canvas);
        ui.resultUI = BuildResultUI(canvas);
        ui.statisticsUI = BuildStatisticsUI(canvas);
        ui.hudText = BuildHUDText(canvas);

        // GameHost clears Resources.prefabs before BuildScene, so after this line the tip panel,
        // keyed by UConst.MessageTipUI_PrefabName, is the only entry.
        Resources.prefabs[UConst.MessageTipUI_PrefabName] = BuildMessageTipUI(prefabs).gameObject;
    }

    MainUI BuildMainUI(RectTransform canvas)
    {
        MainUI main = Panel<MainUI>("MainUI", canvas);
        Transform root = main.uiRoot.transform;
        main.titleText = Label("Title", root, 0, 600, string.Empty);
        // out main.playBtnText stores the play button's own Text child.
        main.playBtn = Btn("PlayBtn", root, 0, 0, 400, 150, out main.playBtnText);
        // The tween on the play button goes to (0, 150) over 0.5 seconds; nothing here starts it.
        main.playBtnTweenPosition = main.playBtn.gameObject.AddComponent<uTools.uTweenPosition>();
        main.playBtnTweenPosition.to = new Vector3(0, 150);
        main.playBtnTweenPosition.duration = 0.5f;
        main.soundBtn = Btn("SoundBtn", root, -300, -600, 150, 150);
        // SoundOn and SoundOff are both active and sit at the same spot inside the sound button.
        main.soundOpen = Img("SoundOn", main.soundBtn.transform, 0, 0, 100, 100, Color.white);
        main.soundClose = Img("SoundOff", main.soundBtn.transform, 0, 0, 100, 100, Color.white);
        main.likeBtn = Btn("RateBtn", root, 0, -600, 150, 150);
        main.staticticsBtn = Btn("StatisticsBtn", root, 300, -600, 150, 150);
        main.versionText = Label("Version", root, 0, -880, string.Empty);
        return main;
    }

    LevelUI BuildLevelUI(RectTransform canvas)
    {
        LevelUI levelUI = Panel<LevelUI>("LevelUI", canvas);
        Transform root = levelUI.uiRoot.transform;
        levelUI.titleText = Label("Title", root, 0, 800, string.Empty);
        levelUI.backBtn = Btn("BackBtn", root, -440, 800, 150, 100);
        levelUI.totalStarTsf = Rect("TotalStar", root, -640, 650, 200, 80);
        levelUI.totalStarText = Label("Text", levelUI.totalStarTsf, 0, 0, string.Empty);
        levelUI.levelRootTransform = Rect("Levels", root, 0, 0, 1080, 1200);
        // A grid of 1080x1200 cells, one page per cell, constrained to 10, holding the ten Page
        // children made below.
        levelUI.gridLayout = levelUI.levelRootTransform.gameObject.AddComponent<GridLayoutGroup>();
        levelUI.gridLayout.cellSize = new Vector2(1080, 1200);
        levelUI.gridLayout.constraintCount = 10;
        levelUI.pageNodes = new Image[10];
        RectTransform pageNodes = Rect("PageNodes", root, 0, -700, 600, 40);
        // Ten pages of four items give ids 0 to 39. Items sit at x -250 and 250 and y 300 and
        // -300, and each page has a 40x40 node, 60 apart, from x -270 to 270.
        for (int page = 0; page < 10; page++)
        {
            Transform pageRoot = Rect("Page" + (page + 1), levelUI.levelRootTransform, 0, 0, 1080, 1200);
            for (int i = 0; i < 4; i++)
            {
                BuildLevelItem(pageRoot, page * 4 + i, (i % 2) * 500 - 250, 300 - (i / 2) * 600);
            }
            levelUI.pageNodes[page] = Img("Page" + (page + 1), pageNodes, page * 60 - 270, 0, 40, 40, Color.white);
        }
        levelUI.leftBtn = Btn("LeftBtn", root, -440, -700, 120, 120);
        levelUI.rightBtn = Btn("RightBtn", root, 440, -700, 120, 120);
        return levelUI;
    }

    void BuildLevelItem(Transform page, int id, float x, float y)
    {
        Button button = Btn("Level" + (id + 1), page, x, y, 400, 500);
        LevelItem item = button.gameObject.AddComponent<LevelItem>();
        item.id = id;
        // Ids 0 to 19 are Easy and 20 to 39 are Normal. With id % 20, both halves cover the same
        // twenty level types: id 25 gives Normal and (LevelType)5.
        item.gameMode = id < 20 ? GameMode.Easy : GameMode.Normal;
        item.levelType = (LevelType)(id % 20);
        item.startButton = button;
        item.idText = Label("Id", button.transform, 0, 100, string.Empty);
        // The lock image and the stars share the button, and none of them is hidden here.
        item.lockImage = Img("Lock", button.transform, 0, 0, 120, 120, Color.white);
        item.starRoot = Rect("Stars", button.transform, 0, -150, 300, 80).gameObject;
        item.stars = new Image[3];
        for (int s = 0; s < 3; s++)
        {
            item.stars[s] = Img("Star" + (s + 1), item.starRoot.transform, s * 100 - 100, 0, 80, 80, Color.yellow);
        }
    }

    PlayUI BuildPlayUI(RectTransform canvas)
    {
        PlayUI play = Panel<PlayUI>("PlayUI", canvas, false);
        Transform root = play.uiRoot.transform;
        play.mainUIBtn = Btn("MenuBtn", root, -440, 860, 150, 100);
        play.targetText = Label("Target", root, 0, 720, string.Empty);
        play.levelText = Label("Level", root, 0, 860, string.Empty);
        play.timeText = Label("Time", root, 300, 860, string.Empty);
        play.progressText = Label("Progress", root, 300, 800, string.Empty);
        play.progressImage = Img("ProgressImage", root, 300, 760, 200, 20, Color.white);
        // TimeUp covers the whole canvas, with its box at the centre. It is active, so it shows as
        // soon as the hidden root does.
        play.timeUpRoot = Rect("TimeUp", root, 0, 0, 1080, 1920).gameObject;
        play.timeUpBg = Img("Bg", play.timeUpRoot.transform, 0, 0, 800, 300, PanelColor).transform;
        play.timeUpText = Label("Text", play.timeUpBg, 0, 0, string.Empty);
        return play;
    }

    TimeAndProgress BuildTimeAndProgress(RectTransform canvas)
    {
        // Not built as a Panel: there is no hidden root, so its time and progress are active from
        // the first frame.
        TimeAndProgress tp = Rect("TimeAndProgress", canvas, 0, 0, 1080, 1920).gameObject.AddComponent<TimeAndProgress>();
        tp.timeTsf = Rect("Time", tp.transform, -630, 600, 180, 100);
        // The time background Image is on timeTsf itself, not on a child.
        tp.timeBg = tp.timeTsf.gameObject.AddComponent<Image>();
        tp.timeText = Label("Text", tp.timeTsf, 0, 0, string.Empty);
        tp.progressTsf = Rect("Progress", tp.transform, 470, 600, 420, 100);
        tp.progressText = Label("Text", tp.progressTsf, 0, 30, string.Empty);
        tp.progressBar = Img("Bar", tp.progressTsf, 0, -20, 400, 30, Color.black);
        for (int s = 0; s < 3; s++)
        {
            // Three star marks at x -10, 34 and 78 on the bar's row, not stored in any field.
            Img("StarMark" + (s + 1), tp.progressTsf, s * 44 - 10, -20, 30, 30, Color.yellow);
        }
        return tp;
    }

    ResultUI BuildResultUI(RectTransform canvas)
    {
        ResultUI result = Panel<ResultUI>("ResultUI", canvas);
        Transform root = result.uiRoot.transform;
        result.resultText = Label("Result", root, 0, 700, string.Empty);
        // The Complete and TimeUp roots share a position and size, and both are active under the
        // hidden root.
        result.levelCompleteRoot = Rect("Complete", root, 0, 400, 1080, 400).gameObject;
        result.stars = new Image[3];
        for (int s = 0; s < 3; s++)
        {
            result.stars[s] = Img("Star" + (s + 1), result.levelCompleteRoot.transform, s * 200 - 200, 100, 150, 150, Color.yellow);
        }
        result.scoreText = Label("Score", result.levelCompleteRoot.transform, 0, -100, string.Empty);
        result.timeUpRoot = Rect("TimeUp", root, 0, 400, 1080, 400).gameObject;
        result.quotesText = Label("Quote", result.timeUpRoot.transform, 0, 0, string.Empty);
        // NextBtn and SkipBtn both sit at (0, 0), one over the other.
        result.replayBtn = Btn("ReplayBtn", root, -300, 0, 200, 150);
        result.nextBtn = Btn("NextBtn", root, 0, 0, 200, 150);
        result.skipBtn = Btn("SkipBtn", root, 0, 0, 200, 150);
        result.mainBtn = Btn("MainBtn", root, 300, 0, 200, 150);
        result.statictisBtn = Btn("StatisticsBtn", root, 0, -250, 200, 150);
        Button hkey = Btn("HKeyGame", root, 0, -600, 600, 200);
        // HKeyGameItem goes on the button, with the icon at the left and the name at the right.
        result.hkeyGameItem = hkey.gameObject.AddComponent<HKeyGameItem>();
        result.hkeyGameItem.btn = hkey;
        result.hkeyGameItem.iconImage = Img("Icon", hkey.transform, -200, 0, 150, 150, Color.white);
        result.hkeyGameItem.nameText = Label("Name", hkey.transform, 100, 0, string.Empty);
        return result;
    }

    StatisticsUI BuildStatisticsUI(RectTransform canvas)
    {
        // Laid out like a Panel with a background, but built by hand, with the root hidden the
        // same way.
        StatisticsUI stats = Rect("StatisticsUI", canvas, 0, 0, 1080, 1920).gameObject.AddComponent<StatisticsUI>();
        stats.uiRoot = Img("Root", stats.transform, 0, 0, 1080, 1920, PanelColor).gameObject;
        stats.uiRoot.SetActive(false);
        Transform root = stats.uiRoot.transform;
        stats.backBtn = Btn("BackBtn", root, -440, 860, 150, 100);
        stats.hightScoreText = Label("HighScore", root, 0, 860, string.Empty);
        RectTransform items = Rect("Items", root, 0, 250, 1080, 1000);
        GridLayoutGroup grid = items.gameObject.AddComponent<GridLayoutGroup>();
        grid.cellSize = new Vector2(270, 100);
        grid.constraintCount = 4;
        stats.selectImage = Img("Select", root, 0, 0, 260, 90, Color.green);
        for (int i = 0; i < 40; i++)
        {
            // Two buttons per level type, Easy for even i and Normal for odd i: i = 5 gives
            // (LevelType)2 with Normal. The 40 buttons cover twenty types, four to a row of
            // 270x100 cells.
            string name = string.Format("{0}{1}", (LevelType)(i / 2), i % 2 == 0 ? "Easy" : "Normal");
            Text label;
            Button btn = Btn(name, items, 0, 0, 260, 90, out label);
            label.text = name;
            StatisticsItem item = btn.gameObject.AddComponent<StatisticsItem>();
            item.btn = btn;
            item.levelType = (LevelType)(i / 2);
            item.gameMode = i % 2 == 0 ? GameMode.Easy : GameMode.Normal;
            item.proImage = Img("Pro", btn.transform, 100, 30, 40, 40, Color.yellow);
        }
        stats.scoreItems = new StatisticsScoreItem[7];
        for (int i = 0; i < 7; i++)
        {
            // Seven score columns 140 apart, from x -420 to 420, each a bar with its score above
            // it and its date below.
            StatisticsScoreItem score = Rect("Score" + (i + 1), root, i * 140 - 420, -600, 120, 500).gameObject.AddComponent<StatisticsScoreItem>();
            score.barImage = Img("Bar", score.transform, 0, 0, 60, 400, Color.green);
            score.scoreText = Label("Score", score.transform, 0, 230, string.Empty);
            score.dateText = Label("Date", score.transform, 0, -260, string.Empty);
        }
        return stats;
    }

    HUDText BuildHUDText(RectTransform canvas)
    {
        HUDText hud = Rect("HUDText", canvas, 0, 0, 1080, 1920).gameObject.AddComponent<HUDText>();
        // y 3000 puts it far above the canvas's half height of 960, out of view until it is moved.
        hud.reduceSecRoot = Rect("ReduceSec", hud.transform, 0, 3000, 200, 80);
        hud.reduceSecText = Label("Text", hud.reduceSecRoot, 0, 0, string.Empty);
        // The label starts in the HUDText's reduceSecEndColor, whatever that field holds once the
        // component is made.
        hud.reduceSecText.color = hud.reduceSecEndColor;
        return hud;
    }

    MessageTipUI BuildMessageTipUI(Transform prefabs)
    {
        MessageTipUI tip = Panel<MessageTipUI>(UConst.MessageTipUI_PrefabName, prefabs);
        tip.tipText = Label("Text", tip.uiRoot.transform, 0, 0, string.Empty);
        return tip;
    }

    /// <summary>
    /// A panel whose hidden root has a background, or none where the level shows through.
    /// </summary>
    static T Panel<T>(string name, Transform parent, bool background = true) where T : BasePanelUI
    {
        T panel = Rect(name, parent, 0, 0, 1080, 1920).gameObject.AddComponent<T>();
        // The root is an Img with PanelColor, or a bare Rect when background is false, and is full
        // canvas size either way.
        panel.uiRoot = background ? Img("Root", panel.transform, 0, 0, 1080, 1920, PanelColor).gameObject : Rect("Root", panel.transform, 0, 0, 1080, 1920).gameObject;
        // The root is hidden while the panel object stays active, so the content and every button
        // in it are out of Show and Tap until the root is activated.
        panel.uiRoot.SetActive(false);
        return panel;
    }

    static RectTransform Rect(string name, Transform parent, float x, float y, float width, float height, params Type[] components)
    {
        // The GameObject is made with a RectTransform, so the cast of its transform holds.
        var rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        // With worldPositionStays false, the local position set next counts from the parent; a
        // null parent makes the object a root.
        rect.SetParent(parent, false);
        rect.localPosition = new Vector3(x, y);
        rect.sizeDelta = new Vector2(width, height);
        foreach (Type type in components)
        {
            // Components are added in the order given; Btn passes Image before Button.
            rect.gameObject.AddComponent(type);
        }
        return rect;
    }

    static Text Label(string name, Transform parent, float x, float y, string text)
    {
        // Every label is 400x80.
        Text label = Rect(name, parent, x, y, 400, 80, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Image Img(string name, Transform parent, float x, float y, float width, float height, Color color)
    {
        Image image = Rect(name, parent, x, y, width, height, typeof(Image)).GetComponent<Image>();
        image.color = color;
        return image;
    }

    static Button Btn(string name, Transform parent, float x, float y, float width, float height)
    {
        Text unused;
        return Btn(name, parent, x, y, width, height, out unused);
    }

    /// <summary>
    /// A button with its image and a child Text named "Text".
    /// </summary>
    static Button Btn(string name, Transform parent, float x, float y, float width, float height, out Text text)
    {
        RectTransform rect = Rect(name, parent, x, y, width, height, typeof(Image), typeof(Button));
        // The label is made right after the Rect, before anything else is added under it, so it is
        // child 0 and TextOf finds it.
        text = Label("Text", rect, 0, 0, string.Empty);
        return rect.GetComponent<Button>();
    }
}
