/*
 * Runs a round where a grid of four-letter codes is shown, each made of one repeated letter except
 * one code with a single letter swapped for a look-alike; the player must tap that odd code.
 * InitLevel sets how many grid items are active for the difficulty. UpdateLevel gives each active
 * item a distinct code drawn from AAAA to ZZZZ and marks one item as odd. LevelOddCodeItem scores
 * the tap itself and then calls IsRight, which starts a new round when the odd item was tapped.
 */
using UnityEngine;
using System.Collections.Generic;
public class LevelOddCode : LevelBase
{
    private LevelOddCodeItem[] allItems;
    /// <summary>
    /// Number of active items; InitLevel overrides the inspector value with 16, 20 or 25.
    /// </summary>
    public int totalCount = 20;

    List<LevelOddCodeItem> itemList = new List<LevelOddCodeItem>();
    List<string> allCodeList = new List<string>();

    public override void InitLevel(GameMode _gameMode)
    {
        base.InitLevel(_gameMode);
        if (gameMode == GameMode.Easy)
        {
            totalCount = 16;
        }
        else if (gameMode == GameMode.Normal)
        {
            totalCount = 20;
        }
        else if (gameMode == GameMode.Hard)
        {
            totalCount = 25;
        }
        // InitItem runs after totalCount is set, because it uses totalCount to decide which items
        // stay active.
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

    public void UpdateLevel()
    {
        // A fresh list is fetched each round, since the draws below remove entries from it.
        allCodeList = GetAllNormalCodeList();
        int _count = itemList.Count;
        // The odd slot is one of the active items, chosen uniformly.
        int _oddIndex = Random.Range(0, _count);

        // The loop runs over itemList, so a round shows as many codes as items InitItem activated.
        // That can be fewer than totalCount if there are fewer children.
        for (int i = 0; i < _count; i++)
        {
            // Drawing without replacement keeps every code in the round distinct, which caps a
            // round at 26 items; Hard's 25 fits.
            int rand = Random.Range(0, allCodeList.Count);
            string _codeStr = allCodeList[rand];
            allCodeList.RemoveAt(rand);
            if (i == _oddIndex)
            {
                // The odd item gets a modified copy of its drawn code, so its base letter is also
                // unused elsewhere in the round.
                itemList[i].Init(true, GetOddCodeString(_codeStr), this);
            }
            else
            {
                itemList[i].Init(false, _codeStr, this);
            }
        }
    }

    /// <summary>
    /// Also called after a wrong tap, so the level-time update runs whichever item is pressed. The
    /// return value mirrors the input, because the caller has already scored the tap.
    /// </summary>
    public bool IsRight(bool isOdd)
    {
        if (!LevelManager.Instance.isPlaying)
        {
            LevelManager.Instance.UpdateLevelTime();
        }
        if (isOdd)
        {
            UpdateLevel();
        }
        return isOdd;
    }

    /// <summary>
    /// 初始化接口显示
    /// </summary>
    void InitItem()
    {
        // Items are found once, inactive ones included, so a later difficulty change can
        // reactivate them.
        if (null == allItems)
        {
            allItems = GetComponentsInChildren<LevelOddCodeItem>(true);
        }

        int _count = allItems.Length;
        itemList.Clear();
        for (int i = 0; i < _count; i++)
        {
            // Children come back in hierarchy order, so the first totalCount become the round's
            // items and the rest are hidden.
            if (i < totalCount)
            {
                itemList.Add(allItems[i]);
            }
            allItems[i].gameObject.SetActive(i < totalCount);
        }
    }

    /// <summary>
    /// 获取 AAAA - ZZZZ
    /// </summary>
    /// <returns></returns>
    List<string> GetAllNormalCodeList()
    {
        // Built anew on each call so the caller can remove entries freely.
        List<string> codeList = new List<string>();
        codeList.Add("AAAA");
        codeList.Add("BBBB");
        codeList.Add("CCCC");
        codeList.Add("DDDD");
        codeList.Add("EEEE");
        codeList.Add("FFFF");
        codeList.Add("GGGG");
        codeList.Add("HHHH");
        codeList.Add("IIII");
        codeList.Add("JJJJ");
        codeList.Add("KKKK");
        codeList.Add("LLLL");
        codeList.Add("MMMM");
        codeList.Add("NNNN");
        codeList.Add("OOOO");
        codeList.Add("PPPP");
        codeList.Add("QQQQ");
        codeList.Add("RRRR");
        codeList.Add("SSSS");
        codeList.Add("TTTT");
        codeList.Add("UUUU");
        codeList.Add("VVVV");
        codeList.Add("WWWW");
        codeList.Add("XXXX");
        codeList.Add("YYYY");
        codeList.Add("ZZZZ");
        return codeList;
    }

    /// <summary>
    /// 根据正确编码添加相似编码
    /// </summary>
    /// <param name="codeStr"></param>
    string GetOddCodeString(string codeStr)
    {
        // The code's first letter stands for all four, since normal codes repeat one letter.
        string _codeStr = codeStr.Trim();
        string _oddLetter = GetSameLetter(_codeStr[0].ToString());

        // Int Random.Range excludes 4, so an index from 0 to 3 covers every position of a
        // four-letter code.
        int index = Random.Range(0, 4);

        // Remove then Insert replaces one character: EEEE with index 2 and look-alike F becomes
        // EEFE.
        _codeStr = _codeStr.Remove(index, 1);
        _codeStr = _codeStr.Insert(index, _oddLetter);
        return _codeStr;
    }

    /// <summary>
    /// 根据传入的字母返回随机的与传入字母相似的字母
    /// </summary>
    /// <param name="_letter"></param>
    /// <returns></returns>
    string GetSameLetter(string _letter)
    {
        // Stays empty only for input outside A to Z, which the callers here never pass.
        string _string = string.Empty;

        // Each letter maps to two look-alikes picked by a coin flip on Random.value, and none maps
        // to itself, so the odd code always differs from its source. Having three identical
        // letters and one different, it also cannot match any normal code. S gives Z on both
        // branches.
        switch (_letter)
        {
            case "A":
                if (Random.value > 0.5f)
                {
                    _string = "N";
                }
                else
                {
                    _string = "X";
                }
                break;
            case "B":
                if (Random.value > 0.5f)
                {
                    _string = "D";
                }
                else
                {
                    _string = "E";
                }
                break;
            case "C":
                if (Random.value > 0.5f)
                {
                    _string = "G";
                }
                else
                {
                    _string = "O";
                }
                break;
            case "D":
                if (Random.value > 0.5f)
                {
                    _string = "B";
                }
                else
                {
                    _string = "O";
                }
                break;
            case "E":
                if (Random.value > 0.5f)
                {
                    _string = "B";
                }
                else
                {
                    _string = "F";
                }
                break;
            case "F":
                if (Random.value > 0.5f)
                {
                    _string = "E";
                }
                else
                {
                    _string = "B";
                }
                break;
            case "G":
                if (Random.value > 0.5f)
                {
                    _string = "C";
                }
                else
                {
                    _string = "Q";
                }
                break;
            case "H":
                if (Random.value > 0.5f)
                {
                    _string = "N";
                }
                else
                {
                    _string = "K";
                }
                break;
            case "I":
                if (Random.value > 0.5f)
                {
                    _string = "L";
                }
                else
                {
                    _string = "J";
                }
                break;
            case "J":
                if (Random.value > 0.5f)
                {
                    _string = "I";
                }
                else
                {
                    _string = "L";
                }
                break;
            case "K":
                if (Random.value > 0.5f)
                {
                    _string = "R";
                }
                else
                {
                    _string = "P";
                }
                break;
            case "L":
                if (Random.value > 0.5f)
                {
                    _string = "J";
                }
                else
                {
                    _string = "I";
                }
                break;
            case "M":
                if (Random.value > 0.5f)
                {
                    _string = "N";
                }
                else
                {
                    _string = "W";
                }
                break;
            case "N":
                if (Random.value > 0.5f)
                {
                    _string = "M";
                }
                else
                {
                    _string = "V";
                }
                break;
            case "O":
                if (Random.value > 0.5f)
                {
                    _string = "C";
                }
                else
                {
                    _string = "Q";
                }
                break;
            case "P":
                if (Random.value > 0.5f)
                {
                    _string = "R";
                }
                else
                {
                    _string = "B";
                }
                break;
            case "Q":
                if (Random.value > 0.5f)
                {
                    _string = "O";
                }
                else
                {
                    _string = "R";
                }
                break;
            case "R":
                if (Random.value > 0.5f)
                {
                    _string = "P";
                }
                else
                {
                    _string = "K";
                }
                break;
            case "S":
                if (Random.value > 0.5f)
                {
                    _string = "Z";
                }
                else
                {
                    _string = "Z";
                }
                break;
            case "T":
                if (Random.value > 0.5f)
                {
                    _string = "L";
                }
                else
                {
                    _string = "I";
                }
                break;
            case "U":
                if (Random.value > 0.5f)
                {
                    _string = "V";
                }
                else
                {
                    _string = "D";
                }
                break;
            case "V":
                if (Random.value > 0.5f)
                {
                    _string = "U";
                }
                else
                {
                    _string = "Y";
                }
                break;
            case "W":
                if (Random.value > 0.5f)
                {
                    _string = "M";
                }
                else
                {
                    _string = "V";
                }
                break;
            case "X":
                if (Random.value > 0.5f)
                {
                    _string = "K";
                }
                else
                {
                    _string = "V";
                }
                break;
            case "Y":
                if (Random.value > 0.5f)
                {
                    _string = "V";
                }
                else
                {
                    _string = "U";
                }
                break;
            case "Z":
                if (Random.value > 0.5f)
                {
                    _string = "N";
                }
                else
                {
                    _string = "T";
                }
                break;
        }
        return _string;
    }
}
