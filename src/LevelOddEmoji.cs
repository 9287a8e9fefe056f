/*
 * Runs a round where a grid shows the same sprite on every item but one, which shows a different
 * sprite, and the player must find it. InitLevel picks the grid size for the difficulty and
 * activates that many items. UpdateLevel chooses the common sprite and one odd position, then
 * passes each item its sprite and whether it is the odd one. IsRight starts a new round only on an
 * odd tap.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelOddEmoji : LevelBase
{
    public Sprite[] allSprite;
    public GridLayoutGroup grid;

    private LevelOddEmojiItem[] allItems;
    Sprite curSprite;
    public int columnCount = 4;
    public int totalCount = 12;

    List<LevelOddEmojiItem> itemList = new List<LevelOddEmojiItem>();

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if (gameMode == GameMode.Easy)
        {
            columnCount = 5;
            totalCount = 20;
        }
        else if (gameMode == GameMode.Normal)
        {
            columnCount = 5;
            totalCount = 25;
        }
        else if (gameMode == GameMode.Hard)
        {
            columnCount = 6;
            totalCount = 30;
        }
        InitItem();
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
    /// 取出图片替换
    /// </summary>
    void UpdateLevel()
    {
        int rand = Random.Range(0, allSprite.Length);
        curSprite = allSprite[rand];

        int _randomIndex = Random.Range(0, totalCount);

        // This indexes itemList up to totalCount, so the scene needs at least totalCount item
        // children.
        for (int i = 0; i < totalCount; i++)
        {
            if (_randomIndex == i)
            {
                itemList[i].Init(GetOddSprite(), true, this);
            }
            else
            {
                itemList[i].Init(curSprite, false, this);
            }
        }
    }

    public void IsRight(bool isOdd)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }
        if (isOdd)
        {
            UpdateLevel();
        }
    }

    /// <summary>
    /// 随机奇特的图片
    /// </summary>
    /// <returns></returns>
    Sprite GetOddSprite()
    {
        Sprite _oddSprite = null;

        int rand = Random.Range(0, allSprite.Length);
        // Rerolls by recursion until the pick differs from curSprite, so allSprite must contain at
        // least one sprite other than curSprite.
        if (curSprite == allSprite[rand])
        {
            _oddSprite = GetOddSprite();
        }
        else
        {
            _oddSprite = allSprite[rand];
        }
        return _oddSprite;
    }

    /// <summary>
    /// 初始化接口显示
    /// </summary>
    void InitItem()
    {
        if (null == allItems)
        {
            allItems = GetComponentsInChildren<LevelOddEmojiItem>(true);
        }
        itemList.Clear();

        // Easy's 20 items in 5 columns give 4 rows; Hard's 30 in 6 columns give 5.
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
