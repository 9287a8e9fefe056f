/*
 * Shows numbers on buttons and scores a press only when it hits the largest one, after which a
 * fresh set is drawn. InitLevel chooses how many items are active and binds each one to this
 * level. numberList holds the active items' numbers in the order they were handed out, and
 * IsBigger checks a pressed value against it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelBiggerNumber : LevelBase
{
    public LevelBiggerNumberItem[] items;
    public int itemCount = 5;
    List<int> numberList = new List<int>();

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        
        // Hard and any other mode keep whatever itemCount already holds.
        if (_gameMode == GameMode.Easy)
        {
            itemCount = 5;
        }
        else if (_gameMode == GameMode.Normal)
        {
            itemCount = 7;
        }

        for (int i = 0; i < items.Length; i++)
        {
            if (i < itemCount)
                items[i].gameObject.SetActive(true);
            else items[i].gameObject.SetActive(false);
            items[i].Init(this);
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
        numberList.Clear();
        //产生count个随机数
        while (numberList.Count < itemCount)
        {
            // Both int ranges exclude their maximum, so values fall from 10*score+1 to
            // 10*score+18. At score 2 that is 21 to 38, which gives the retry loop enough distinct
            // values to fill seven items.
            int num = Random.Range(10 * score, 10 * (score + 1)) + Random.Range(1, 10);
            if (!numberList.Contains(num))
                numberList.Add(num);
        }

        for (int i = 0; i < itemCount; i++)
        {
            items[i].UpdateNumber(numberList[i]);
        }
    }

    /// <summary>
    /// 是否按下最大按钮
    /// </summary>
    public bool IsBigger(int num)
    {
        // Only a press made while isPlaying is false calls UpdateLevelTime.
        if (!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
        }
        bool isBigger = true;
        for (int i = 0; i < numberList.Count; i++)
        {
            if (numberList[i] > num)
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
