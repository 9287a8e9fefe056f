/*
 * Plain data holders: levelScoreData stores one score with its year, month and day. LevelScore
 * keeps a list of these under one game mode and level type.
 */
using System.Collections.Generic;

public class levelScoreData
{
    public int score;
    public int year;
    public int month;
    public int day;

    public levelScoreData(int _s,int _y,int _m,int _d)
    {
        score=_s;
        year=_y;
        month=_m;
        day=_d;
    }
}

public class LevelScore
{
    public GameMode gm;
    public LevelType lt;
    public List<levelScoreData> levelScoreDataSocre=new List<levelScoreData>();
}
