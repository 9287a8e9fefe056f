/*
 * Runs a round where a grid of tiles shares one palette color except one slightly darker tile,
 * which the player must tap. Each round divides difficultyModifier by 1.02, so the shade gap
 * narrows the longer a run goes. ResetLevel restores the starting value saved by the first
 * InitLevel. LevelOddColorItem sends its color to IsRight, and a match starts the next round.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;
public class LevelOddColor : LevelBase
{
    public Color[] colorPalette;
    public GridLayoutGroup grid;

    Color curColor;
    Color curOddColor;

    public float difficultyModifier;
    private float maxDifficultyModifier;

    private LevelOddColorItem[] allItems;
    public int columnCount = 4;
    public int totalCount = 12;

    List<LevelOddColorItem> itemList = new List<LevelOddColorItem>();

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        if (gameMode == GameMode.Easy)
        {
            columnCount = 4;
            totalCount = 12;
        }
        else if (gameMode == GameMode.Normal)
        {
            columnCount = 5;
            totalCount = 20;
        }
        else if (gameMode == GameMode.Hard)
        {
            columnCount = 6;
            totalCount = 30;
        }

        // Captured only while still 0, so the inspector's starting value is saved once and later
        // shrinking does not overwrite it.
        if (maxDifficultyModifier == 0)
        {
            maxDifficultyModifier = difficultyModifier;
        }
        InitItem();
    }

    public override void ResetLevel()
    {
        base.ResetLevel();
        difficultyModifier = maxDifficultyModifier;
    }

    public override void StartLevel()
    {
        base.StartLevel();
        UpdateLevel();
    }

    /// <summary>
    /// 关卡颜色改变
    /// </summary>
    void UpdateLevel()
    {
        difficultyModifier /= 1.02f;
        curColor = colorPalette[Random.Range(0, colorPalette.Length)];

        // Example: a modifier of 20 becomes about 19.61 on the first round and gives an offset of
        // about 0.077 per channel; the next round's offset is about 0.075.
        float oddColorVector = 0.003921569f * difficultyModifier;
        curOddColor = new Color(curColor.r - oddColorVector, curColor.g - oddColorVector, curColor.b - oddColorVector);

        int rand = Random.Range(0, itemList.Count);
        for (int i = 0; i < itemList.Count; i++)
        {
            if (i == rand)
            {
                itemList[i].Init(curOddColor, this);
            }
            else
            {
                itemList[i].Init(curColor, this);
            }
        }
    }

    public bool IsRight(Color _color)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }
        bool flag = false;
        // The odd tile was given exactly curOddColor, so equality picks it out.
        if (_color == curOddColor)
        {
            flag = true;
        }
        if (flag)
        {
            UpdateLevel();
        }
        return flag;
    }

    /// <summary>
    /// 初始化接口显示
    /// </summary>
    void InitItem()
    {
        if (null == allItems)
        {
            allItems = GetComponentsInChildren<LevelOddColorItem>(true);
        }
        itemList.Clear();

        // With Normal's 5 columns and 20 tiles, the grid shows 4 rows.
        grid.constraintCount = columnCount;
        int _length = allItems.Length;
        for (int i = 0; i < _length; i++)
        {
            if (i < totalCount)
            {
                itemList.Add(allItems[i]);
            }

            allItems[i].gameObject.SetActive(i < totalCount);
        }
    }

}
