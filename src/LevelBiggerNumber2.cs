/*
 * Scores a press only when the pressed item's value is not below any other item's value, then has
 * every item draw a new one. Each item keeps its own totalNumber, so IsBigger compares across the
 * items array rather than a separate list.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBiggerNumber2 : LevelBase
{
    public LevelBiggerNumber2Item[] items;

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        for (int i = 0; i < items.Length; i++)
        {
            items[i].InitItem(this);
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
    /// 更新数字
    /// </summary>
    void UpdateLevel()
    {
        for (int i = 0; i < items.Length; i++)
        {
            items[i].UpdateItem();
        }
    }

    public bool IsBigger(LevelBiggerNumber2Item item)
    {
        if (!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
        }
        bool isBigger = true;
        for (int i = 0; i < items.Length; i++)
        {
            // The comparison is strict, so every item tied for the largest total counts as a
            // correct press.
            if (items[i].totalNumber > item.totalNumber)
            {
                isBigger = false;
            }
        }
        if (isBigger)
        {
            UpdateLevel();
        }
        return isBigger;
    }
}
