/*
 * Lays out items so that exactly two share one sprite, and the player has to select that pair.
 * Each round refills the colour, sprite and item pools and draws from them without replacement.
 * Items are therefore filled in random order and each gets its own colour; provided sprites has no
 * repeats, only the pair given repeatSprite matches. AddItem records up to two selections, and
 * IsRight compares them and starts a new round on a match.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelFindRepeat : LevelBase
{
    public Color[] colorPalete;
    public Sprite[] sprites;
    public LevelFindRepeatItem[] items;

    Sprite repeatSprite;
    public LevelFindRepeatItem firstItem;
    public LevelFindRepeatItem secondItem;

    List<Color> colorList = new List<Color>();
    List<Sprite> spriteList = new List<Sprite>();
    List<LevelFindRepeatItem> itemList = new List<LevelFindRepeatItem>();


    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);

        if (gameMode == GameMode.Easy)
        {

        }
        else if (gameMode == GameMode.Normal)
        {

        }
        else if (gameMode == GameMode.Hard)
        {
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void ResetLevel()
    {
        base.ResetLevel();
    }

    /// <summary>
    /// 开始关卡
    /// </summary>
    public override void StartLevel()
    {
        base.StartLevel();
        UpdateLevel();
    }

    /// <summary>
    /// 更新此关卡
    /// </summary>
    void UpdateLevel()
    {
        ResetColorList();
        ResetItemList();
        ResetSpriteList();
        firstItem = null;
        secondItem = null;
        // Needs colorPalete to have at least as many entries as items. It also needs at least
        // items.Length - 1 sprites, since repeatSprite takes one.
        int length = items.Length;
        repeatSprite = GetRandomSprite();
        for (int i = 0; i < length; i++)
        {
            // The first two draws from the item pool get repeatSprite, so the matching pair lands
            // at random positions.
            if (i <= 1)
            {
                //图片一样的两个
                GetRandomItem().Init(repeatSprite, GetRandomColor(), this);
            }
            else
            {
                GetRandomItem().Init(GetRandomSprite(), GetRandomColor(), this);
            }
        }
    }

    /// <summary>
    /// 添加选中的物品
    /// </summary>
    /// <param name="_item"></param>
    public bool AddItem(LevelFindRepeatItem _item)
    {
        bool result = true;

        // Pressing the same item twice keeps it as first and never takes it as second. The method
        // returns true while the pair is incomplete, and false once two different items are held,
        // which tells the caller to run IsRight.
        if (firstItem == null)
        {
            firstItem = _item;
        }
        else if (secondItem == null && firstItem != _item)
        {
            secondItem = _item;
        }

        if (firstItem != null && secondItem != null)
        {
            //两个都被选中的情况下检测是不是一样的
            result = false;
        }
        return result;
    }

    public bool IsRight()
    {
        if (!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
        }
        bool isRight = true;
        // With fewer than two selections this reports true. On a match, UpdateLevel clears both
        // selections and re-inits every item.
        if (firstItem != null && secondItem != null)
            if (firstItem.curSprite != secondItem.curSprite)
            {
                isRight = false;
            }

        if (isRight)
        {
            UpdateLevel();
        }
        return isRight;
    }
    #region 工具方法
    /// <summary>
    /// 获得随机的图片
    /// </summary>
    public Sprite GetRandomSprite()
    {
        // Each picker removes what it returns, so nothing repeats within a round. An empty pool
        // gives index 0, and the list access throws.
        int index = Random.Range(0, spriteList.Count);
        Sprite randomColor = spriteList[index];
        spriteList.RemoveAt(index);
        return randomColor;
    }

    /// <summary>
    /// 获得随机的Item
    /// </summary>
    public LevelFindRepeatItem GetRandomItem()
    {
        int index = Random.Range(0, itemList.Count);
        LevelFindRepeatItem randomItem = itemList[index];
        itemList.RemoveAt(index);
        return randomItem;
    }

    /// <summary>
    /// 获得随机颜色
    /// </summary>
    public Color GetRandomColor()
    {
        int index = Random.Range(0, colorList.Count);
        Color randomItem = colorList[index];
        colorList.RemoveAt(index);
        return randomItem;
    }
    #endregion

    #region 列表清理
    void ResetColorList()
    {
        colorList.Clear();
        for (int i = 0, length = colorPalete.Length; i < length; i++)
        {
            colorList.Add(colorPalete[i]);
        }
    }

    void ResetSpriteList()
    {
        spriteList.Clear();
        for (int i = 0, length = sprites.Length; i < length; i++)
        {
            spriteList.Add(sprites[i]);
        }
    }

    void ResetItemList()
    {
        itemList.Clear();
        for (int i = 0, length = items.Length; i < length; i++)
        {
            itemList.Add(items[i]);
        }
    }
    #endregion

}
