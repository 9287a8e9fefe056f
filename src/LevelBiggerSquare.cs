/*
 * Spawns coloured squares that grow towards endSize and vanish, and scores a colour-button press
 * when its colour matches the largest square. colorList is a pool of free colours: GetRandomColor
 * takes one out, and RecycleColor puts it back when a square is released or finishes growing. As a
 * result, squares on screen never share a colour and the pool caps how many exist. UpdateLevel
 * reschedules itself every spawnTime through Invoke. ResetLevel cancels that loop, destroys the
 * squares and refills the pool, so it has to run before StartLevel draws colours.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelBiggerSquare : LevelBase
{

    public Color[] colorPalette;

    public RectTransform minRectTsf;
    public RectTransform maxRectTsf;
    public RectTransform squarRoot;

    public GameObject itemObject;
    public Button[] colorButtons;   //颜色选择按钮

    public List<LevelBiggerSquareItem> itemList = new List<LevelBiggerSquareItem>();
    List<Color> colorList = new List<Color>();


    int startMinSize = 50;
    int startMaxSize = 150;

    public int endSize = 250;
    public float lifeTime = 3f;
    float spawnTime = 2f;

    #region 方法
    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        if (gameMode == GameMode.Easy)
        {
            startMinSize = 50;
            startMaxSize = 150;
            lifeTime = 8f;
            spawnTime = 1f;
        }
        else if (gameMode == GameMode.Normal)
        {
            startMinSize = 90;
            startMaxSize = 180;
            lifeTime = 2.5f;
            spawnTime = 0.8f;
        }
        else if (gameMode == GameMode.Hard)
        {
            startMinSize = 90;
            startMaxSize = 200;
            lifeTime = 2f;
            spawnTime = 0.6f;
        }
    }

    /// <summary>
    /// 重置
    /// </summary>
    public override void ResetLevel()
    {
        base.ResetLevel();
        // InitColorButton clears colorList afterwards, so colours returned here by Release are
        // dropped and the pool ends up holding just the buttons' palette entries.
        for (int i = 0, length = itemList.Count; i < length; i++)
        {
            itemList[i].Release();
        }
        itemList.Clear();
        // Stops the pending UpdateLevel so that the next StartLevel does not leave two spawn loops
        // running.
        base.CancelInvoke();
        InitColorButton();
    }

    /// <summary>
    /// 开始关卡
    /// </summary>
    public override void StartLevel()
    {
        base.StartLevel();
        UpdateLevel();
        LevelBiggerSquareItem firstItem = CreateItem();
        LevelBiggerSquareItem secondItem = CreateItem();
        firstItem.Init(GetRandomColor(), this, startMinSize);
        secondItem.Init(GetRandomColor(), this, Random.Range(startMinSize, startMaxSize));
    }

    /// <summary>
    /// 更新此关卡
    /// </summary>
    void UpdateLevel()
    {
        if (Singleton<LevelManager>.Instance.isPlaying && colorList.Count > 0)
        {
            //0.7的时候开始出现第二个
            int count = 1;
            // A second square is possible only once curLevelTime is below half of levelTime, and
            // then with about a 30% chance.
            if (Singleton<LevelManager>.Instance.curLevelTime < Singleton<LevelManager>.Instance.levelTime * 0.5f && Random.value > 0.7f)
            {
                count++;
            }

            // Clamped so that GetRandomColor is never asked for more colours than the pool holds.
            if (count > colorList.Count)
            {
                count = colorList.Count;
            }

            // maxSize grows linearly from startMinSize as curLevelTime falls. For example, if the
            // range is 100 and half the time remains, maxSize is startMinSize + 50. Half the time it
            // is reset to startMaxSize.
            float maxSize = startMinSize + (float)(startMaxSize - startMinSize) * (Singleton<LevelManager>.Instance.levelTime - Singleton<LevelManager>.Instance.curLevelTime) / Singleton<LevelManager>.Instance.levelTime;
            if (Random.value > 0.5f)
            {
                maxSize = (float)startMaxSize;
            }


            for (int i = 0; i < count; i++)
            {
                CreateItem().Init(GetRandomColor(), this, Random.Range((float)startMinSize, maxSize));
            }
        }

        // Scheduled outside the check, so the loop keeps ticking even while nothing spawns.
        base.Invoke("UpdateLevel", spawnTime);
    }

    /// <summary>
    /// 初始化颜色按钮
    /// </summary>
    void InitColorButton()
    {
        colorList.Clear();
        // Assumes colorPalette has at least as many entries as colorButtons. RemoveAllListeners
        // keeps repeated resets from stacking handlers, and curImage is a per-iteration copy, so
        // each lambda reads its own button.
        for (int i = 0, Length = colorButtons.Length; i < Length; i++)
        {
            colorButtons[i].image.color = colorPalette[i];
            colorButtons[i].onClick.RemoveAllListeners();
            Image curImage = colorButtons[i].image;
            colorButtons[i].onClick.AddListener(() =>
            {
                this.IsBigger(curImage.color, curImage.rectTransform.position + new Vector3(0, 150));
            });
            colorList.Add(colorPalette[i]);
        }
    }

    /// <summary>
    /// 是否选择颜色最大方块
    /// </summary>
    /// <returns></returns>
    bool IsBigger(Color buttonColor, Vector3 imaagePos)
    {
        // Squares made before play only pop in, so the first press starts their growth as well as
        // calling UpdateLevelTime.
        if (!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
            for (int i = 0; i < itemList.Count; i++)
            {
                itemList[i].StartDoSize();
            }
        }
        // With no squares, a press neither scores nor costs time.
        if (itemList.Count < 1)
        {
            return false;
        }

        bool result = false;
        int _count = itemList.Count;
        float maxSize = 0;
        LevelBiggerSquareItem biggerItem = null;
        // The strict comparison keeps the earliest-listed square among equals. The press scores
        // only if that square's colour equals the button's colour.
        for (int i = 0; i < _count; i++)
        {
            if (itemList[i].rectTsf.sizeDelta.x > maxSize)
            {
                maxSize = itemList[i].rectTsf.sizeDelta.x;
                biggerItem = itemList[i];
            }
        }

        //成功的话
        if (biggerItem.curColor == buttonColor)
        {
            result = true;
            itemList.Remove(biggerItem);
            biggerItem.Release();
        }

        if (!result)
        {
            Singleton<LevelManager>.Instance.ReduceSec(2, imaagePos);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1f);
        }
        else
        {
            AddScore(1);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1f);
        }
        return result;
    }
    #endregion


    #region 颜色池管理
    /// <summary>
    /// 获得随机颜色
    /// </summary>
    Color GetRandomColor()
    {
        // Requires a non-empty pool. The drawn colour stays out of the pool until RecycleColor
        // returns it.
        int index = Random.Range(0, colorList.Count);
        Color randomColor = colorList[index];
        colorList.RemoveAt(index);
        return randomColor;
    }

    /// <summary>
    /// 回收颜色
    /// </summary>
    /// <param name="_color"></param>
    public void RecycleColor(Color _color)
    {
        colorList.Add(_color);
    }
    #endregion

    /// <summary>
    /// 创建item
    /// </summary>
    public LevelBiggerSquareItem CreateItem()
    {
        LevelBiggerSquareItem squareItem = null;
        // Setting transform.parent keeps world scale, so localScale is reset to one. The position
        // is random inside the box spanned by minRectTsf and maxRectTsf, and callers still have to
        // call Init.
        GameObject obj = Object.Instantiate(itemObject);
        squareItem = obj.GetComponent<LevelBiggerSquareItem>();
        obj.transform.parent = squarRoot;
        obj.transform.localScale = Vector3.one;
        squareItem.rectTsf.localPosition = new Vector3(Random.Range(minRectTsf.localPosition.x, maxRectTsf.localPosition.x), Random.Range(minRectTsf.localPosition.y, maxRectTsf.localPosition.y));
        itemList.Add(squareItem);
        return squareItem;
    }
}
