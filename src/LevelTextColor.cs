/*
 * Runs a colour-word round: a prompt word is drawn in a random ink, and each item button carries a
 * colour name that the player must match to that ink. UpdateLevel builds a round, and GetColorStr
 * maps the four palette colours to localized names. IsRight, called by the items, checks a pick
 * and builds the next round when it is correct.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelTextColor : LevelBase
{
    public Color colorRed = Color.red;
    public Color colorYellow = Color.yellow;
    public Color colorBlue = Color.blue;
    public Color colorGreen = Color.green;

    public Text colorText;
    private Color curColor;

    public LevelTextColorItem[] colorItems;
    private List<Color> colorList = new List<Color>();

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if (GameMode.Easy == gameMode)
        {

        }
        else if (GameMode.Normal == gameMode)
        {

        }
        else if (GameMode.Hard == gameMode)
        {

        }
    }

    public override void ResetLevel()
    {
        base.ResetLevel();

    }

    public override void StartLevel()
    {
        base.StartLevel();


        UpdateLevel();
    }

    /// <summary>
    /// curColor, the prompt's ink, is the answer. The prompt's word names that ink only in Easy
    /// mode; other modes draw the word separately, so it can name a different colour.
    /// </summary>
    void UpdateLevel()
    {
        ResetColorList();

        curColor = GetRandomColor();
        colorText.color = curColor;

        if (GameMode.Easy == gameMode)
        {
            colorText.text = GetColorStr(curColor);
        }
        else
        {
            colorText.text = GetColorStr(GetRandomColor());
        }

        // Each item's answer colour comes from colorList without replacement, so the items in one
        // round name different colours; the colour each label is drawn in is picked freely and can
        // differ from its name.
        int length = colorItems.Length;
        for (int i = 0; i < length; i++)
        {
            Color itemColor = GetRandomColorInList();
            Color itemShowColor = GetRandomColor();
            colorItems[i].Init(itemColor, GetColorStr(itemColor), itemShowColor, this);
        }
    }

    string GetColorStr(Color _color)
    {
        // A colour that equals none of the four palette fields gives an empty string.
        string str = string.Empty;
        if (_color == colorRed)
        {
            str = Localization.Instance.GetString("color_red");
        }
        else if (_color == colorYellow)
        {
            str = Localization.Instance.GetString("color_yellow");
        }
        else if (_color == colorBlue)
        {
            str = Localization.Instance.GetString("color_blue");
        }
        else if (_color == colorGreen)
        {
            str = Localization.Instance.GetString("color_green");
        }

        return str;
    }

    Color GetRandomColor()
    {
        Color color = colorRed;
        // Random.Range with int bounds excludes the upper bound, so ran is 0 to 3 and the default
        // branch is not reached.
        int ran = Random.Range(0, 4);
        switch(ran)
        {
            case 0:
                color = colorRed;
                break;
            case 1:
                color = colorYellow;
                break;
            case 2:
                color = colorGreen;
                break;
            case 3:
                color = colorBlue;
                break;
            default:

                break;
        }

        return color;
    }

    void ResetColorList()
    {
        colorList.Clear();
        colorList.Add(colorRed);
        colorList.Add(colorYellow);
        colorList.Add(colorBlue);
        colorList.Add(colorGreen);
    }

    Color GetRandomColorInList()
    {
        int ran = Random.Range(0, colorList.Count);
        Color color = colorList[ran];
        colorList.RemoveAt(ran);
        return color;
    }

    public bool IsRight(Color _color)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }

        bool right = false;
        // A pick is correct when the tapped item's named colour equals the prompt's ink.
        if (curColor == _color)
        {
            right = true;
        }

        if (right)
        {
            UpdateLevel();
        }
        return right;
    }
}
