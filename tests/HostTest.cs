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
        for (int page = 0; page < id / 4; page++)
        {
            Do("tap " + Levels + "RightBtn", "wait 0.4");
        }
        Do(string.Format("tap {0}Levels/Page{1}/Level{2}", Levels, id / 4 + 1, id + 1), "wait 0.5");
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
