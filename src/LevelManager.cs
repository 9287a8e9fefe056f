/*
 * Keeps level progress and per-mode score history in PlayerPrefs, and runs one timed level at a
 * time. InitLevelScoreData and InitLevelData must run before the lookups. The getters fall back to
 * defaults on missing keys, but UpdateLevelData and GetTotalStar index the dictionaries directly
 * and throw on a missing id. StartLevel picks the LevelBase component for a LevelType, resets it
 * and shows the play UI. UpdateLevelTime then counts the limit down by re-invoking itself, and at
 * zero the GameOver coroutine stores stars, paces interstitial ads and opens the result UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class LevelManager : Singleton<LevelManager>
{
	/// <summary>
	/// Highest level index with a saved star value. It is set while loading in InitLevelData and
	/// raised in UpdateLevelData, and it is not lowered or reset when no saved level is found.
	/// </summary>
	public int maxOpenLevel;				//最高开启关卡
	/// <summary>
	/// Index passed to StartLevel; GameOver stores stars under it and uses it to skip ads on level
	/// 0.
	/// </summary>
	public int curLevel;					//当前关卡
	/// <summary>
	/// Seconds left, set to levelTime in StartLevel and lowered by UpdateLevelTime and ReduceSec;
	/// only UpdateLevelTime clamps it to 0.
	/// </summary>
	public float curLevelTime;				//当前关卡时间
	/// <summary>
	/// Cleared by StartLevel and set by the first UpdateLevelTime tick, so it stays false between
	/// starting a level and the first timer tick.
	/// </summary>
	public bool isPlaying;					//是否开始游戏
	public LevelDataTime ldt;				//关卡数据

	/// <summary>
	/// Keyed by GetLevelKey; each value holds up to seven of the most recent dated scores for one
	/// level type and mode.
	/// </summary>
	public Dictionary<string,LevelScore> levelScoreDic = new Dictionary<string, LevelScore>();		//关卡得分数据
	/// <summary>
	/// Three score thresholds per type and mode, filled only by InitLevelStarData.
	/// </summary>
	public Dictionary<string,List<int>> levelStarDataDic = new Dictionary<string, List<int>>();		//关卡星星数据

	/// <summary>
	/// Best score per GetLevelKey key, filled as a side effect of InitLevelScoreDataItem and raised
	/// by UpdateLevelScoreData.
	/// </summary>
	public Dictionary <string,int> hightScoreDic = new Dictionary<string, int>();		//关卡最高得分
	/// <summary>
	/// Maps level index 0 to 39 to the saved star count; -1 means no value was ever saved for that
	/// index.
	/// </summary>
	private Dictionary<int,int> levelStarDic = new Dictionary<int, int>();				//以前的普通关卡星星数据

	/// <summary>
	/// One component per LevelType; StartLevel maps each type to one of these and drives it through
	/// the LevelBase calls.
	/// </summary>
	public LevelBiggerNumber levelBiggerNumber;
	public LevelBiggerNumber2 levelBiggerNumber2;
	public LevelSunShine levelSunshine;
	public LevelHanoi levelHanoi;
	public LevelSmallToLarge levelSmallToLarge;
	public LevelOddColor levelOddColor;
	public LevelBiggerSquare levelBiggerSquare;
	public LevelColock levelColock;
	public LevelMissColor levelMissColor;
	public LevelTextColor levelTextColor;
	public LevelHand levelHand;
	public LevelSum levelSum;
	public LevelMaxDice levelMaxDice;
	public LevelMoveArrow levelMoveArrow;
	public LevelFindRepeat levelFindRepeat;
	public LevelToilet levelToilet;
	public LevelShapeCount levelShapeCount;
	public LevelOddCode levelOddCode;
	public LevelSum2 levelSum2;
	public LevelOddEmoji levelOddEmoji;

	/// <summary>
	/// The level currently running. StartLevel hides the previous one before replacing it, and
	/// GameOver reads its stars and score from whichever was last set.
	/// </summary>
	private LevelBase levelBase;

	/// <summary>
	/// Game overs left before the next interstitial; GameOver counts it down and resets it after
	/// showing one. Starting at 2, the first ad comes on the fourth game over at a level above 0.
	/// </summary>
	private int lastShowAdLevel = 2;
	/// <summary>
	/// Time limit in seconds, copied into curLevelTime at each StartLevel.
	/// </summary>
	public float levelTime = 60;


    /// <summary>
    /// 获取关卡最高分数
    /// </summary>
    /// <param name="_lt"></param>
    /// <param name="_gm"></param>
    /// <returns></returns>
    public int GetHightScore(LevelType _lt, GameMode _gm)
    {
        // Stays 0 when the key is missing, since TryGetValue writes the default, so a type and
        // mode never loaded by InitLevelScoreData reads as a best of 0.
        int score = 0;
        hightScoreDic.TryGetValue(GetLevelKey(_lt, _gm), out score);

        return score;
    }

    /// <summary>
    /// 获取关卡得分
    /// </summary>
    /// <param name="_lt"></param>
    /// <param name="_gm"></param>
    /// <returns></returns>
    public LevelScore GetLevelScore(LevelType _lt, GameMode _gm)
    {
        // Stays null for a type and mode with no entry, so callers must check before reading the
        // score list.
        LevelScore score = null;
        levelScoreDic.TryGetValue(GetLevelKey(_lt, _gm), out score);

        return score;
    }
				
	/// <summary>
	/// 游戏关卡得分初始化（从PlayerPrefs中读取）
	/// </summary>
	public void InitLevelScoreData()
	{
		// Both dictionaries are cleared first because Dictionary.Add throws on a duplicate key and
		// InitLevelScoreDataItem also adds to hightScoreDic; without this a second call would fail
		// on its first entry.
		levelScoreDic.Clear();
		hightScoreDic.Clear();

		//简单模式
        levelScoreDic.Add(GetLevelKey(LevelType.LevelBiggerNumber, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelBiggerNumber, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelBiggerNumber2, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelBiggerNumber2, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSunShine, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelSunShine, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevenHanoi, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevenHanoi, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSmallToLarge, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelSmallToLarge, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelOddColor, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelOddColor, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelBiggerSquare, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelBiggerSquare, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelColock, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelColock, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelMissColor, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelMissColor, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelTextColor, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelTextColor, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelHand, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelHand, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSum, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelSum, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelMaxDice, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelMaxDice, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelMoveArrow, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelMoveArrow, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelFindRepeat, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelFindRepeat, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelToilet, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelToilet, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelShapeCount, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelShapeCount, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelOddCode, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelOddCode, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSum2, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelSum2, GameMode.Easy));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelOddEmoji, GameMode.Easy), InitLevelScoreDataItem(LevelType.LevelOddEmoji, GameMode.Easy));

		//普通模式
        levelScoreDic.Add(GetLevelKey(LevelType.LevelBiggerNumber, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelBiggerNumber, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelBiggerNumber2, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelBiggerNumber2, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSunShine, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelSunShine, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevenHanoi, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevenHanoi, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSmallToLarge, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelSmallToLarge, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelOddColor, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelOddColor, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelBiggerSquare, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelBiggerSquare, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelColock, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelColock, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelMissColor, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelMissColor, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelTextColor, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelTextColor, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelHand, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelHand, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSum, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelSum, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelMaxDice, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelMaxDice, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelMoveArrow, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelMoveArrow, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelFindRepeat, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelFindRepeat, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelToilet, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelToilet, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelShapeCount, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelShapeCount, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelOddCode, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelOddCode, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelSum2, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelSum2, GameMode.Normal));
        levelScoreDic.Add(GetLevelKey(LevelType.LevelOddEmoji, GameMode.Normal), InitLevelScoreDataItem(LevelType.LevelOddEmoji, GameMode.Normal));		
	}

    /// <summary>
    /// 游戏得分数据项
    /// </summary>
    /// <param name="_lt"></param>
    /// <param name="_gm"></param>
    /// <returns></returns>
    private LevelScore InitLevelScoreDataItem(LevelType _lt,GameMode _gm)
    {
        // Builds one type and mode's entry: the best score from PlayerPrefs, plus up to seven
        // dated scores read from slots 0 to 6.
        LevelScore levelscore = new LevelScore();

        // The best score is read from "hstype{type}mode{mode}", defaulting to 0, and added here so
        // hightScoreDic has a key for every pair InitLevelScoreData loads.
        int hightscore = PlayerPrefs.GetInt(string.Format("hstype{0}mode{1}", (int)_lt, (int)_gm), 0);
        hightScoreDic.Add(GetLevelKey(_lt, _gm), hightscore);

        levelscore.gm = _gm;
        levelscore.lt = _lt;

        // Seven slots match the cap kept by UpdateLevelScoreData. An empty slot is skipped without
        // stopping the loop, so saved slots 0, 2 and 3 load as a list of three in slot order.
        for (int i = 0; i < 7; i++)
        {
            string _key = string.Format("{0}type{1}mode{2}", i, (int)_lt, (int)_gm);
            if (PlayerPrefs.GetString(_key, string.Empty) != string.Empty)
            {
                string _value = PlayerPrefs.GetString(_key);
                string[] keyDatas = _value.Split(',');

                // Each saved value is "score,year,month,day". A value with any other number of
                // comma parts is skipped, while a non-numeric part makes int.Parse throw.
                if (keyDatas.Length == 4)
                {
                    int score = int.Parse(keyDatas[0]);
                    int year = int.Parse(keyDatas[1]);
                    int month = int.Parse(keyDatas[2]);
                    int day = int.Parse(keyDatas[3]);

                    levelscore.levelScoreDataSocre.Add(new levelScoreData(score, year, month, day));
                }
            }
        }
        return levelscore;
    }

    /// <summary>
    /// 通过关卡，游戏类型获取存在Dic中的 _key
    /// </summary>
    public string GetLevelKey(LevelType _lt,GameMode _gm)
    {
        string key = string.Empty;
        // Joins the integer values of type and mode as decimal text with no separator; for
        // example, type value 3 and mode value 1 give "31". Every dictionary here is keyed this
        // way, so keys that are written and read must both come from this method.
        key = string.Format("{0}{1}", ((int)_lt).ToString(), ((int)_gm).ToString());

        return key;
    }

    /// <summary>
    /// 更新关卡游戏得分
    /// </summary>
    public void UpdateLevelScoreData(LevelType _lt, GameMode _gm, int score)
    {
        // Only pairs loaded by InitLevelScoreData are recorded; for any other pair the history
        // step does nothing.
        if (levelScoreDic.ContainsKey(GetLevelKey(_lt, _gm)))
        {
            LevelScore item = levelScoreDic[GetLevelKey(_lt, _gm)];
            // Keeps the history at seven: when it is full, the oldest entry at index 0 is dropped
            // before the new one goes to the end.
            if (item.levelScoreDataSocre.Count == 7)
            {
                item.levelScoreDataSocre.RemoveAt(0);
            }
            // Stamped with the device's local date from DateTime.Now.
            item.levelScoreDataSocre.Add(new levelScoreData(score, System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day));

            levelScoreDic[GetLevelKey(_lt, _gm)] = item;

            // Every slot from 0 is rewritten because removing index 0 shifts all entries down one.
            // With seven entries, slot 0 then receives what slot 1 held and slot 6 receives the
            // new score; writing only the new entry would leave the saved order out of step with
            // the list.
            int count = item.levelScoreDataSocre.Count;
            for (int i = 0; i < count; i++)
            {
                string _key = string.Format("{0}type{1}mode{2}", i, (int)_lt, (int)_gm);
                PlayerPrefs.SetString(_key, string.Format("{0},{1},{2},{3}", item.levelScoreDataSocre[i].score,
                    item.levelScoreDataSocre[i].year, item.levelScoreDataSocre[i].month, item.levelScoreDataSocre[i].day));
            }
        }

        if (hightScoreDic.ContainsKey(GetLevelKey(_lt, _gm)))
        {
            int hightscore = hightScoreDic[GetLevelKey(_lt, _gm)];
            // The best is replaced only when strictly higher, so an equal score writes nothing.
            // For a best of 30, a new 30 is ignored and a 31 is saved to the same key
            // InitLevelScoreDataItem reads.
            if (hightscore < score)
            {
                hightScoreDic[GetLevelKey(_lt, _gm)] = score;
                PlayerPrefs.SetInt(string.Format("hstype{0}mode{1}", (int)_lt, (int)_gm), score);
            }
        }
    }

    /// <summary>
    /// 初始化游戏关卡星星数据
    /// </summary>
    void InitLevelStarData()
    {
        // Cleared first because Add throws on duplicate keys when InitLevelData runs again.
        levelStarDataDic.Clear();

        //简单模式
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelBiggerNumber,GameMode.Easy),new List<int>() { 15, 20, 25});     //较大的数
        // Each list holds three values in ascending order. The Normal block below repeats every
        // type with its own values, some lower than on Easy: LevelSmallToLarge has 45, 50, 55 on
        // Easy against 35, 40, 45 on Normal.
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelBiggerNumber2,GameMode.Easy),new List<int>() { 20, 25, 30});    //更大的数
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSunShine,GameMode.Easy),new List<int>() { 20, 25, 30});    //太阳高照
        levelStarDataDic.Add(GetLevelKey(LevelType.LevenHanoi, GameMode.Easy), new List<int>() { 25, 30, 35 });     //汉诺塔
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSmallToLarge, GameMode.Easy), new List<int>() { 45, 50, 55 }); //小到大
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelOddColor, GameMode.Easy), new List<int>() { 45, 50, 55 });       //找不同
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelBiggerSquare, GameMode.Easy), new List<int>() { 30, 35, 40 });   //扫雷
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelColock, GameMode.Easy), new List<int>() { 15, 20, 25 });         //时钟
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelMissColor, GameMode.Easy), new List<int>() { 25, 30, 35 });      //落单的颜色
		levelStarDataDic.Add(GetLevelKey(LevelType.LevelTextColor, GameMode.Easy), new List<int>() { 20, 25, 30 });      //看色说词
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelHand, GameMode.Easy), new List<int>() { 20, 25, 30 });          //手指色度机
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSum, GameMode.Easy), new List<int>() { 15, 20, 25 });           //加一运算
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelMaxDice, GameMode.Easy), new List<int>() { 15, 20, 25 });       //点数大比拼
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelMoveArrow, GameMode.Easy), new List<int>() { 35, 40, 45 });
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelFindRepeat, GameMode.Easy), new List<int>() { 12,17,22 });      //找找重复物
		levelStarDataDic.Add(GetLevelKey(LevelType.LevelToilet, GameMode.Easy), new List<int>() { 50, 60, 70 });        //小男孩蹲坑
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelShapeCount, GameMode.Easy), new List<int>() { 10, 15, 20 });   //形状计数
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelOddCode, GameMode.Easy), new List<int>() { 8, 10, 13 });       //怪异密码
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSum2, GameMode.Easy), new List<int>() { 15, 20, 25 });         //加二运算
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelOddEmoji, GameMode.Easy), new List<int>() { 20, 25, 30 });     //找找奇怪的脸

        //普通模式
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelBiggerNumber, GameMode.Normal), new List<int>() { 20, 25, 30 });     //较大的数
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelBiggerNumber2, GameMode.Normal), new List<int>() { 17, 22, 27 });    //更大的数
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSunShine, GameMode.Normal), new List<int>() { 22, 27, 32 });    //太阳高照
        levelStarDataDic.Add(GetLevelKey(LevelType.LevenHanoi, GameMode.Normal), new List<int>() { 22, 27, 32 });     //汉诺塔
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSmallToLarge, GameMode.Normal), new List<int>() { 35, 40, 45 }); //小到大
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelOddColor, GameMode.Normal), new List<int>() { 30, 35, 40 });       //找不同
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelBiggerSquare, GameMode.Normal), new List<int>() { 30, 35, 40 });   //扫雷
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelColock, GameMode.Normal), new List<int>() { 17, 22, 27 });         //时钟
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelMissColor, GameMode.Normal), new List<int>() { 17, 22, 27 });      //落单的颜色
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelTextColor, GameMode.Normal), new List<int>() { 17, 22, 27 });      //看色说词
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelHand, GameMode.Normal), new List<int>() { 22, 27, 32 });          //手指色度机
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSum, GameMode.Normal), new List<int>() { 22, 27, 32 });           //加一运算
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelMaxDice, GameMode.Normal), new List<int>() { 17, 22, 27 });       //点数大比拼
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelMoveArrow, GameMode.Normal), new List<int>() { 35, 40, 45 });
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelFindRepeat, GameMode.Normal), new List<int>() { 12, 17, 22 });     //找找重复物
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelToilet, GameMode.Normal), new List<int>() { 55, 65, 70 });      //小男孩蹲坑
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelShapeCount, GameMode.Normal), new List<int>() { 10, 15, 20 });   //形状计数
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelOddCode, GameMode.Normal), new List<int>() { 8, 10, 13 });       //怪异密码
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelSum2, GameMode.Normal), new List<int>() { 15, 20, 25 });         //加二运算
        levelStarDataDic.Add(GetLevelKey(LevelType.LevelOddEmoji, GameMode.Normal), new List<int>() { 20, 25, 30 });     //找找奇怪的脸
    }

    /// <summary>
    /// 初始化关卡数据
    /// </summary>
    public void InitLevelData()
    {
        // Rebuilds star data from PlayerPrefs for indexes 0 to 39. This must run before
        // UpdateLevelData or GetTotalStar, which index levelStarDic directly.
        levelStarDic.Clear();

		InitLevelStarData ();

		// Reads "star_level" plus the index, using -1 when absent, and gives every index an entry.
		// maxOpenLevel ends at the last index with a saved value: saved values at 0, 1 and 5 give
		// 5 even though 2 to 4 are missing.
		for (int i = 0; i < 40; i++)
        {
            int star = PlayerPrefs.GetInt("star_level" + i,-1);
            if(star > -1)
            {
                maxOpenLevel = i;
            }
            levelStarDic.Add(i, star);
        }
	}
	
    /// <summary>
    /// 更新关卡数据
    /// </summary>
    public void UpdateLevelData(int id, int star)
    {
        // Throws KeyNotFoundException for an id outside 0 to 39, or if InitLevelData has not run.
        int _star = levelStarDic[id];
        // Saves only an improvement, so a stored 2 stays when the level ends with 1. An unplayed
        // level holds -1, so any result from 0 up replaces it and marks the level as played for
        // IsLevelOpen.
        if (_star < star)
        {
            PlayerPrefs.SetInt("star_level" + id, star);

            levelStarDic[id] = star;
        }

        // maxOpenLevel is raised even when the star count was not an improvement, as long as the
        // result is not -1.
        if (star > -1 && maxOpenLevel < id)
        {
            maxOpenLevel = id;
        }
    }

    /// <summary>
    /// 获取关卡星星数
    /// </summary>
    public int GetLevelStar(int id)
    {
        // An id with no entry reads as 0 here, unlike a loaded index with nothing saved, which
        // reads -1.
        int star = 0;
        levelStarDic.TryGetValue(id, out star);

        return star;
    }

    /// <summary>
    /// 是否解锁关卡
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsLevelOpen(int id)
    {
        // Level 0 is always open. Any other level opens once the level before it has a stored
        // value above -1, which includes a saved 0; negative ids stay closed.
        bool isOpen = false;

        if (id == 0)
        {
            isOpen = true;
        }
        else if (id > 0)
        {
            if (GetLevelStar(id - 1) > -1)
            {
                isOpen = true;
            }
        }

        return isOpen;
    }

    /// <summary>
    /// 获取总星星数
    /// </summary>
    public int GetTotalStar()
    {
        int total_star = 0;
        // Adds only positive counts, so the -1 of unplayed levels and 0 do not lower the total:
        // stored values 3, -1, 0 and 2 sum to 5. Throws if InitLevelData has not filled indexes 0
        // to 39.
        for (int i = 0; i < 40; i++)
        {
            if (levelStarDic[i] > 0)
            {
                total_star += levelStarDic[i];
            }
        }

        return total_star;
    }

    /// <summary>
    /// 开始关卡
    /// </summary>
    public void StartLevel(int _id,GameMode _gm,LevelType _lt)
    {
        // Starts loading an interstitial through the same channel test that ShowAds uses, so the
        // ad GameOver may show is requested from the same SDK wrapper.
        LoadAds();
        // Hides the previous level before the switch replaces levelBase, so only one level object
        // is active at a time.
        if (null != levelBase && null != levelBase.gameObject)
        {
            levelBase.gameObject.SetActive(false);
        }
        // Cleared here and set again on the first UpdateLevelTime tick.
        isPlaying = false;

		// Maps the type to its level component; the default branch leaves levelBase as it was.
		switch (_lt) 
        {
			case LevelType.LevelOddEmoji:
		     levelBase = levelOddEmoji;
		     break;

            case LevelType.LevelSum2:
                levelBase = levelSum2;
		     break;

            case LevelType.LevelOddCode:
                levelBase = levelOddCode;
         break;

            case LevelType.LevelBiggerNumber:
                levelBase = levelBiggerNumber;            				
                break;
            case LevelType.LevelBiggerNumber2:
                levelBase = levelBiggerNumber2;				
                break;
            case LevelType.LevenHanoi:
                levelBase = levelHanoi;				
                break;
            case LevelType.LevelBiggerSquare:
                levelBase = levelBiggerSquare;				
                break;
            case LevelType.LevelColock:
                levelBase = levelColock;				
                break;
            case LevelType.LevelFindRepeat:
                levelBase = levelFindRepeat;				
                break;
            case LevelType.LevelHand:
                levelBase = levelHand;				
                break;
            case LevelType.LevelMaxDice:
                levelBase = levelMaxDice;				
                break;
            case LevelType.LevelMissColor:
                levelBase = levelMissColor;				
                break;
            case LevelType.LevelMoveArrow:
                levelBase = levelMoveArrow;				
                break;
            case LevelType.LevelOddColor:
                levelBase = levelOddColor;				
                break;
            case LevelType.LevelSmallToLarge:
                levelBase = levelSmallToLarge;				
                break;
            case LevelType.LevelSum:
                levelBase = levelSum;
                break;
            case LevelType.LevelSunShine:
                levelBase = levelSunshine;				
                break;
			case LevelType.LevelTextColor:
				 levelBase = levelTextColor;
				break;
			case LevelType.LevelToilet:
				levelBase = levelToilet;
				break;
            case LevelType.LevelShapeCount:
                levelBase = levelShapeCount;
                break;
            default:
			break;
		}
		
		// The level is set up in a fixed order (mode, then star-count data, then reset, then
		// start) before its object is shown again.
		levelBase.InitLevel(_gm);
        levelBase.InitStarCountData();
        levelBase.ResetLevel();
        levelBase.StartLevel();

        if (null != levelBase && null != levelBase.gameObject)
        {
            levelBase.gameObject.SetActive(true);
        }
        // The score is zeroed after the level's own StartLevel, and the timer is reset to
        // levelTime. Nothing here begins the countdown, which runs only once UpdateLevelTime is
        // called.
        curLevel = _id;
        curLevelTime = levelTime;
        levelBase.score = 0;

        // The play UI and timer display receive the fresh time and the level. Only then is the
        // level start reported to an SDK singleton, with the index as text.
        Singleton<UICtrl>.Instance.playUI.Show();
        Singleton<UICtrl>.Instance.timeAndProgress.Show(curLevelTime, levelBase);

        Singleton<UmengSDK>.Instance.StartLevel(curLevel.ToString());
    }

    /// <summary>
    /// 更新关卡时间
    /// </summary>
    public void UpdateLevelTime()
    {
        // Ticks only while the game state is PlayUI. Returning here skips the Invoke at the end,
        // which ends the self-scheduling loop until UpdateLevelTime is called again.
        if (Singleton<GameCtrl>.Instance.gameState != GameState.PlayUI)
            return;
		
        if (!isPlaying)
        {
            isPlaying = true;
        }

        // Each tick takes the frame's time from the limit, as a tick runs once a frame.
        curLevelTime -= Time.deltaTime;
		// Clamping lets the exact check below catch both a timer that ran past zero and a negative
		// value left by ReduceSec; for example, 0.004 left minus a 0.016 frame becomes 0.
		if (curLevelTime < 0)
        {
			curLevelTime = 0;
		}

        // GameOver sets the state to ResultUI before its first yield, and StartCoroutine runs it
        // up to that yield at once. The next scheduled tick therefore returns early, so GameOver
        // starts only once per level.
        if (curLevelTime == 0)
        {
            StartCoroutine(GameOver());
        }
        Singleton<UICtrl>.Instance.timeAndProgress.UpdateTime(curLevelTime);

        // Reschedules this method to run again in 0.01 seconds.
        Invoke("UpdateLevelTime", 0.01f);
    }


    /// <summary>
    /// Takes whole seconds off the remaining time and shows them at the given position. The value
    /// may drop below 0, which the next UpdateLevelTime tick clamps and turns into a game over.
    /// </summary>
    public void ReduceSec(int sec,Vector3 pos)
    {
        Singleton<UICtrl>.Instance.hudText.ShowReduceSec(sec, pos);
        Singleton<UICtrl>.Instance.timeAndProgress.ShowReduceTime();
        curLevelTime -= sec;
    }

    private void ShowAds()
    {
        // The two Google channel types use one SDK wrapper and every other channel uses another.
        // LoadAds and GameOver test the same pair, so loading and showing go through the same
        // wrapper.
        if (Main.Instance.channelType == EChannelType.CS_Android_Google || Main.Instance.channelType == EChannelType.GooglePlay)
        {
            Singleton<AdmobSDK>.Instance.ShowInterstitial();
        }
        else
        {
            Singleton<GadSDK>.Instance.ShowInterstitialADV2();
        }
    }

    private void LoadAds()
    {
        if (Main.Instance.channelType == EChannelType.CS_Android_Google || Main.Instance.channelType == EChannelType.GooglePlay)
        {
            Singleton<AdmobSDK>.Instance.LoadInterstitial();
        }
        else
        {
            Singleton<GadSDK>.Instance.LoadInterstitialADV2();
        }
    }

    IEnumerator GameOver()
    {
        // Channels outside the two Google types also get a native express ad at every game over,
        // before the timeout sound and UI.
        if (Main.Instance.channelType != EChannelType.CS_Android_Google && Main.Instance.channelType != EChannelType.GooglePlay)
        {
            Singleton<GadSDK>.Instance.ShowNativeExpressAd();
        }
        
        Singleton<SoundManager>.Instance.PlayAudio("timeup", false, 1f);

        Singleton<UICtrl>.Instance.playUI.ShowTimeUp();
        // Set before the first yield so UpdateLevelTime stops on its next tick.
        Singleton<GameCtrl>.Instance.gameState = GameState.ResultUI;
		
        // The level's star count is stored under curLevel, and it is saved only if it beats the
        // stored count.
        int star = levelBase.GetLevelStar();
        UpdateLevelData(curLevel, star);

        // An interstitial is shown only when the countdown is already below 0 and the level is not
        // 0; otherwise the countdown drops by one. From a reset to 3, four game overs bring it to
        // -1 and the fifth shows an ad; from 1, the third game over does. On level 0 the countdown
        // keeps falling.
        if (curLevel > 0 && lastShowAdLevel < 0)
        {
            if (Main.Instance.channelType != EChannelType.GooglePlay && Main.Instance.channelType != EChannelType.CS_Android_Google)
            {
                lastShowAdLevel = 3;
            }
            else
            {
                lastShowAdLevel = 1;
            }
            Debug.Log("展示广告哟");
            // This half-second wait plus the 0.6 seconds below puts the result UI 1.1 seconds
            // after the time-up notice when an ad is shown, and 0.6 seconds after it otherwise.
            yield return new WaitForSeconds(0.5f);
            ShowAds();
        }
        else {
            lastShowAdLevel--;
        }

        yield return new WaitForSeconds(0.6f);
        

        Singleton<UICtrl>.Instance.playUI.HideTimeUp();
        Singleton<UICtrl>.Instance.playUI.Hide();
        // The result UI gets the same star count that was saved, and the level's score as it
        // stands at this point.
        Singleton<UICtrl>.Instance.resultUI.Show(star, levelBase.score);
    }
}
