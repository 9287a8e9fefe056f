/*
 * Runs a round where a display item shows several colors and a row of buttons offers those colors
 * plus one more; the player must tap the color the display lacks. InitLevel caches the buttons,
 * groups the display items by their count field and sets how many colors a round uses. UpdateLevel
 * draws distinct colors from a fresh copy of the palette. It gives one to the answer button and
 * the rest to the other buttons and to the chosen display item. LevelMissColorButton calls IsRight
 * with its color, and a match starts a new round before returning.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelMissColor : LevelBase
{
    public Color[] colorPalette;

    LevelMissColorButton[] colorButtons;
    List<Color> allColorList = new List<Color>();
    Dictionary<int, List<LevelMissColorItem>> itemDic = new Dictionary<int, List<LevelMissColorItem>>();
    LevelMissColorItem curColorItem;
    Color missColor;


    int minColorCount = 2;
    int maxColorCount = 3;

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        InitColorButtons();
        InitColorItemDic();
        if (gameMode == GameMode.Easy)
        {
            minColorCount = 2;
            maxColorCount = 3;
        }
        else if (gameMode == GameMode.Normal)
        {
            minColorCount = 3;
            maxColorCount = 4;
        }
        else if (gameMode == GameMode.Hard)
        {
            minColorCount = 3;
            maxColorCount = 5;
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
    /// 更新关卡
    /// </summary>
    void UpdateLevel()
    {
        // Both bounds are inclusive; Hard, for example, gives 3, 4 or 5 displayed colors.
        int randomCount = Random.Range(minColorCount, maxColorCount + 1);
        Debug.LogError("randomCount : " + randomCount);
        ResetAllColorList();
        List<LevelMissColorItem> _missColorItems;
        missColor = GetRandomColor();
        List<Color> _randomColors = new List<Color>();

        // If no display item has this count, curColorItem stays the previous item and is reused
        // with the new colors.
        if (itemDic.TryGetValue(randomCount, out _missColorItems))
        {
            int _randomIndex = Random.Range(0, _missColorItems.Count);
            if (null != curColorItem)
            {
                curColorItem.Hide();
            }
            curColorItem = _missColorItems[_randomIndex];
        }

        // Example with randomCount 3: buttons 0 to 3 are shown, and if _trueCount is 2, button 2
        // holds missColor. Buttons 0, 1 and 3 get three other colors, which the display item then
        // shows. This needs at least randomCount + 1 buttons and palette colors.
        int _trueCount = Random.Range(0, randomCount + 1);

        for (int i = 0; i < colorButtons.Length; i++)
        {
            if (i <= randomCount)
            {
                if (_trueCount == i)
                {
                    colorButtons[i].Show(missColor, this);
                }
                else
                {
                    Color _color = GetRandomColor();
                    colorButtons[i].Show(_color, this);
                    _randomColors.Add(_color);
                }
            }
            else
            {
                colorButtons[i].Hide();
            }
        }

        curColorItem.Show(_randomColors);
    }

    /// <summary>
    /// 判断点击是否正确
    /// </summary>
    /// <returns></returns>
    public bool IsRight(Color color)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }
        bool flag = false;
        if (color == missColor)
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
    /// 获取颜色按钮
    /// </summary>
    void InitColorButtons()
    {
        // Without includeInactive, GetComponentsInChildren returns only buttons active at this
        // moment. The lookup repeats on later calls until it finds some.
        if (null == colorButtons || colorButtons.Length < 1)
        {
            colorButtons = GetComponentsInChildren<LevelMissColorButton>();
        }
    }

    /// <summary>
    /// 初始化Item字典
    /// </summary>
    void InitColorItemDic()
    {
        if (itemDic.Count < 1)
        {
            // Inactive items are included here. The dictionary is built only once, since later
            // calls find it non-empty.
            LevelMissColorItem[] _items = GetComponentsInChildren<LevelMissColorItem>(true);
            if (null != _items)
            {
                int _length = _items.Length;
                for (int i = 0; i < _length; i++)
                {
                    if (!itemDic.ContainsKey(_items[i].count))
                    {
                        itemDic.Add(_items[i].count, new List<LevelMissColorItem>());
                    }
                    itemDic[_items[i].count].Add(_items[i]);
                }
            }
        }
    }

    /// <summary>
    /// 重置所有的颜色
    /// </summary>
    void ResetAllColorList()
    {
        allColorList.Clear();
        for (int i = 0; i < colorPalette.Length; i++)
        {
            allColorList.Add(colorPalette[i]);
        }
    }

    /// <summary>
    /// 随机取颜色
    /// </summary>
    /// <returns></returns>
    Color GetRandomColor()
    {
        // Removing the drawn entry means no color repeats until ResetAllColorList refills the
        // pool.
        int rand = Random.Range(0, allColorList.Count);
        Color _color = allColorList[rand];
        allColorList.RemoveAt(rand);
        return _color;
    }
}
