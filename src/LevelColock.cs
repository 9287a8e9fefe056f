/*
 * Sets an analogue dial to a random time and scores a press only on the item showing that same
 * time, then starts a new round. One item at a random index gets the dial's time. Every other item
 * gets a time that differs in hour or minute, though those wrong times may repeat each other.
 * Before play, items are set directly with Init; once playing, UpdateItem animates the change.
 */
using UnityEngine;
using DG.Tweening;

public class LevelColock : LevelBase
{
    public RectTransform hourTsf;
    public RectTransform minuteTsf;
    public LevelColockItem[] items;

    int curHour = 0;
    int curMinute = 0;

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
        Singleton<SoundManager>.Instance.PlayAudio("Audio_clock", false, 1f);
        UpdateLevel();
    }

    /// <summary>
    /// 更新此关卡
    /// </summary>
    void UpdateLevel()
    {
        curHour = RandomHour();
        curMinute = RandomMinute();
        SetDial(curHour, curMinute);
        int length = items.Length;
        int randomIndex = Random.Range(0, length);
        for (int i = 0; i < length; i++)
        {
            if (i == randomIndex)
            {
                if (!Singleton<LevelManager>.Instance.isPlaying)
                {
                    items[i].Init(curHour, curMinute, this);
                }
                else
                {
                    items[i].UpdateItem(curHour, curMinute);
                }
            }
            else
            {
                // Rerolls until at least the hour or the minute differs from the dial's time.
                int hour = curHour;
                int minut = curMinute;
                do
                {
                    hour = RandomHour();
                    minut = RandomMinute();
                }
                while (hour == curHour && minut == curMinute);
                if (!Singleton<LevelManager>.Instance.isPlaying)
                {
                    items[i].Init(hour, minut, this);
                }
                else
                {
                    items[i].UpdateItem(hour, minut);
                }
            }
        }
    }

    /// <summary>
    /// 是否选中
    /// </summary>
    /// <param name="hour"></param>
    /// <param name="minute"></param>
    /// <returns></returns>
    public bool IsRight(int hour, int minute)
    {
        // Only an exact match of both hour and minute counts. A press made before play also calls
        // UpdateLevelTime.
        if (!Singleton<LevelManager>.Instance.isPlaying)
        {
            Singleton<LevelManager>.Instance.UpdateLevelTime();
        }
        bool isRight = false;
        if (hour == curHour && minute == curMinute)
        {
            isRight = true;
        }

        if (isRight)
        {
            UpdateLevel();
        }
        return isRight;
    }

    /// <summary>
    /// 设置表盘
    /// </summary>
    void SetDial(int hour, int minute)
    {
        //时针旋转角度
        float hz = hour * 30 + minute * 0.5f;
        //分针旋转角度(每分60秒总共360度，每秒6度)
        int fz = minute * 6;
        // The hour hand moves 30 degrees per hour plus half a degree per minute, so at 3:30 it
        // turns 105 and the minute hand 180. Angles are negated because a positive z rotation
        // turns counter-clockwise.
        hourTsf.DORotate(new Vector3(0, 0, -hz), 0.2f);
        minuteTsf.DORotate(new Vector3(0, 0, -fz), 0.2f);
    }

    /// <summary>
    /// 随机时间
    /// </summary>
    int RandomHour()
    {
        // The int overload excludes its maximum, so hours run from 1 to 11.
        int ss = Random.Range(1, 12);
        return ss;
    }

    /// <summary>
    /// 随机分钟
    /// </summary>
    int RandomMinute()
    {
        // Likewise, minutes run from 0 to 49.
        int ss = Random.Range(0, 50);
        return ss;
    }
}
