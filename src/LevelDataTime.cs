using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Sample/LevelDataTime")]
public class LevelDataTime : ScriptableObject
{
    [SerializeField] public List<DataTime> dataTime = new List<DataTime>();

    public void AddScore(int id, int score)
    {
        bool flag = false;
        for (int i = 0; i < dataTime.Count; i++)
        {
            if (dataTime[i].id == id)
            {
                if(score>0)
                    dataTime[i].scoreList.Add(score);
                flag = true;
            }
        }

        if (!flag)
        {
            DataTime tempData = new DataTime();
            tempData.id = id;
            dataTime.Add(tempData);
            AddScore(id, score);
        }
    }
}

[System.Serializable]
public class DataTime
{
    public int id;
    public List<int> scoreList = new List<int>();
}
