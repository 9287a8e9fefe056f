// The host example: does the Unity player's part for the game. It builds the scene that the game's
// fields and look-ups expect, starts it as Unity would, runs frames of a fixed step and carries out
// the typed commands show, tap, wait and key.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public partial class GameHost
{
    /// <summary>
    /// Builds a new scene for the channel, with PlayerPrefs kept in prefsPath, and runs its first
    /// frame.
    /// </summary>
    public GameHost(EChannelType channel, string prefsPath)
    {
        EngineLoop.Reset();
        Resources.prefabs.Clear();
        PlayerPrefs.path = prefsPath;
        BuildScene(channel);
        EngineLoop.Frame();
    }

    /// <summary>
    /// Carries out one command line; false for quit.
    /// </summary>
    public bool Run(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 2);
        string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
        switch (words[0])
        {
            case "":
                break;
            case "show":
                Console.Write(Show(argument));
                break;
            case "tap":
                Tap(argument);
                break;
            case "wait":
                Wait(float.Parse(argument, CultureInfo.InvariantCulture));
                break;
            case "key":
                Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
                EngineLoop.Frame();
                break;
            case "quit":
                return false;
            default:
                Console.WriteLine("[host] unknown command: " + words[0]);
                break;
        }
        return true;
    }

    public void Wait(float seconds)
    {
        for (int i = (int)Math.Round(seconds / EngineLoop.Step); i > 0; i--)
        {
            EngineLoop.Frame();
        }
    }

    /// <summary>
    /// Taps the button at the path, as a finger would, then runs a frame.
    /// </summary>
    public void Tap(string path)
    {
        GameObject go = Find(path);
        Button button = go == null ? null : go.GetComponent<Button>();
        if (button == null)
        {
            Console.WriteLine("[host] no button at " + path);
        }
        else if (go.activeInHierarchy && button.enabled && button.interactable)
        {
            button.onClick.Invoke();
        }
        EngineLoop.Frame();
    }

    /// <summary>
    /// The object at a slash-joined path of names from the root, active or not.
    /// </summary>
    public static GameObject Find(string path)
    {
        IEnumerable<Transform> level = EngineLoop.Roots.Select(r => r.transform);
        Transform found = null;
        foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
        {
            found = level.FirstOrDefault(t => t.name == name);
            if (found == null)
            {
                return null;
            }
            level = Enumerable.Range(0, found.childCount).Select(found.GetChild);
        }
        return found.gameObject;
    }

    /// <summary>
    /// What a player would see under the path: each active object with its text, image, button,
    /// position, size and turn.
    /// </summary>
    public string Show(string path)
    {
        var screen = new System.Text.StringBuilder();
        IEnumerable<GameObject> tops = path == string.Empty ? EngineLoop.Roots : new[] { Find(path) }.Where(g => g != null);
        foreach (GameObject top in tops)
        {
            string parentPath = path.Contains('/') ? path.Substring(0, path.LastIndexOf('/') + 1) : string.Empty;
            Describe(top, parentPath, screen);
        }
        return screen.ToString();
    }

    static void Describe(GameObject go, string parentPath, System.Text.StringBuilder screen)
    {
        if (!go.activeInHierarchy)
        {
            return;
        }
        string path = parentPath + go.name;
        screen.Append(path);
        Text text = go.GetComponent<Text>();
        if (text != null && text.enabled)
        {
            screen.AppendFormat(" text \"{0}\" {1}", text.text.Replace("\n", "\\n"), text.color);
        }
        Image image = go.GetComponent<Image>();
        if (image != null && image.enabled)
        {
            screen.AppendFormat(" image {0}{1}{2}", image.color, image.sprite == null ? string.Empty : " sprite " + image.sprite.name,
                image.fillAmount < 1 ? string.Format(CultureInfo.InvariantCulture, " fill {0:0.##}", image.fillAmount) : string.Empty);
        }
        Button button = go.GetComponent<Button>();
        if (button != null)
        {
            screen.Append(button.enabled && button.interactable ? " button" : " button(off)");
        }
        var rect = go.transform as RectTransform;
        if (rect != null)
        {
            screen.AppendFormat(" at {0} size {1}", Round(rect.position), Round(rect.sizeDelta));
        }
        if (go.transform.localEulerAngles.z != 0)
        {
            screen.AppendFormat(CultureInfo.InvariantCulture, " turn {0:0.#}", go.transform.localEulerAngles.z);
        }
        screen.Append('\n');
        for (int i = 0; i < go.transform.childCount; i++)
        {
            Describe(go.transform.GetChild(i).gameObject, path + "/", screen);
        }
    }

    static string Round(Vector3 v)
    {
        return string.Format(CultureInfo.InvariantCulture, "({0:0}, {1:0})", v.x, v.y);
    }
}
