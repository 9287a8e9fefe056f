using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the scene that the host builds, with PlayerPrefs in a file of the test's own and what the
/// game prints captured.
/// </summary>
public abstract class HostTest : IDisposable
{
    protected const string Main = "Canvas/MainUI/Root/";
    protected const string Levels = "Canvas/LevelUI/Root/";
    protected const string Result = "Canvas/ResultUI/Root/";
    readonly string prefs = Path.GetTempFileName();
    readonly StringWriter output = new StringWriter();
    protected GameHost host;

    protected HostTest()
    {
        File.Delete(prefs);
        Console.SetOut(output);
        Start(EChannelType.None);
    }

    /// <summary>
    /// Starts the game anew, as a restart of the host does.
    /// </summary>
    protected void Start(EChannelType channel)
    {
        host = new GameHost(channel, prefs);
    }

    /// <summary>
    /// Runs the commands and gives what they printed.
    /// </summary>
    protected string Do(params string[] commands)
    {
        output.GetStringBuilder().Clear();
        foreach (string command in commands)
        {
            host.Run(command);
        }
        return output.ToString();
    }

    protected string Show(string path)
    {
        return host.Show(path);
    }

    protected static bool Active(string path)
    {
        GameObject go = GameHost.Find(path);
        return go != null && go.activeInHierarchy;
    }

    protected static string TextAt(string path)
    {
        return GameHost.Find(path).GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// Opens level select and starts the level of that id from its page.
    /// </summary>
    protected void StartLevel(int id)
    {
        Do("tap " + Main + "PlayBtn", "wait 0.5");
        int page = (int)Math.Round(-GameHost.Find(Levels + "Levels").transform.localPosition.x / 1080);
        for (; page < id / 4; page++)
        {
            Do("tap " + Levels + "RightBtn", "wait 0.4");
        }
        for (; page > id / 4; page--)
        {
            Do("tap " + Levels + "LeftBtn", "wait 0.4");
        }
        Do(string.Format("tap {0}Levels/Page{1}/Level{2}", Levels, id / 4 + 1, id + 1), "wait 0.5");
    }

    /// <summary>
    /// Records every level as played, so that each one is open.
    /// </summary>
    protected static void OpenAllLevels()
    {
        for (int i = 0; i < 40; i++)
        {
            LevelManager.Instance.UpdateLevelData(i, 0);
        }
    }

    /// <summary>
    /// Plays the level of the type in Easy and then in Normal: the wrong answer starts the clock,
    /// costs 2 s, shows "-2Sec" and scores nothing; the right one scores 1.
    /// </summary>
    protected void PlaysEasyAndNormal(LevelType type, Action right, Action wrong)
    {
        OpenAllLevels();
        LevelBase level = GameHost.Find("Canvas/Levels/" + type).GetComponent<LevelBase>();
        foreach (int id in new[] { (int)type, (int)type + 20 })
        {
            StartLevel(id);
            Assert.Equal(id < 20 ? GameMode.Easy : GameMode.Normal, level.gameMode);
            Assert.False(LevelManager.Instance.isPlaying);

            wrong();
            Assert.True(LevelManager.Instance.isPlaying);
            Assert.InRange(LevelManager.Instance.curLevelTime, 57.9f, 58f);
            Assert.Equal("-2Sec", TextAt("Canvas/HUDText/ReduceSec/Text"));
            Assert.Equal(0, level.score);

            Do("wait 0.5");
            right();
            Assert.Equal(1, level.score);
            Do("wait 0.5", "tap Canvas/PlayUI/Root/MenuBtn");
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, at most ten seconds.
    /// </summary>
    protected void WaitUntil(Func<bool> condition)
    {
        for (int i = 0; i < 1000 && !condition(); i++)
        {
            Do("wait 0.01");
        }
        Assert.True(condition());
    }

    /// <summary>
    /// The path of an object from the root.
    /// </summary>
    protected static string PathOf(Component c)
    {
        string path = c.name;
        for (Transform t = c.transform.parent; t != null; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }

    /// <summary>
    /// Of an item's two scrolling texts, the one in view.
    /// </summary>
    protected static string Shown(UnityEngine.UI.Text text1, UnityEngine.UI.Text text2)
    {
        return (Math.Abs(text1.rectTransform.localPosition.y) < 1 ? text1 : text2).text;
    }

    /// <summary>
    /// The path of the biggest number of LevelBiggerNumber, or of a smaller one.
    /// </summary>
    protected static string BiggerNumber(bool right)
    {
        var items = LevelManager.Instance.levelBiggerNumber.items.Where(i => i.gameObject.activeSelf).OrderBy(i => i.number);
        return "Canvas/Levels/LevelBiggerNumber/" + (right ? items.Last() : items.First()).name;
    }

    /// <summary>
    /// Plays level 1 to time-up with that many right answers and one wrong one, which starts the
    /// clock.
    /// </summary>
    protected void PlayLevel1(int rightAnswers)
    {
        StartLevel(0);
        Do("tap " + BiggerNumber(false));
        for (int i = 0; i < rightAnswers; i++)
        {
            Do("tap " + BiggerNumber(true));
        }
        Do("wait 61");
    }

    public void Dispose()
    {
        Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
        File.Delete(prefs);
    }
}
