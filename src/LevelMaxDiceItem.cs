/*
 * Displays one dice group and reports taps on it. Init shows as many die images as numbers given,
 * hides the rest and stores their total in sum, which BtnPress sends to the LevelMaxDice that
 * supplied the numbers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class LevelMaxDiceItem : MonoBehaviour
{
    public Button btn;  // 提交Btn

    public Image[] dices;//  骰子组件，有几个显示几个

    private LevelMaxDice lmd;
    public int sum;
    private void BtnPress()
    {
        // On success IsRight has already rerolled the board, so sum already belongs to the new
        // round when the score is added.
        if (!lmd.IsRight(sum))
        {
            SoundManager.Instance.PlayAudio("Audio_error");
            LevelManager.Instance.ReduceSec(2, transform.position);
        }
        else
        {
            SoundManager.Instance.PlayAudio("Audio_btn");
            lmd.AddScore(1);
        }
    }

    /// <summary>
    /// 根据传入的数据 numList，转换并设置图片
    /// </summary>
    public void Init(List<int> numList, LevelMaxDice _lmd)
    {
        lmd = _lmd;
        // The reset is needed because Init runs again every round on the same item and would
        // otherwise add to the old total.
        this.sum = 0;
        int totalCount = dices.Length;
        int curCount = numList.Count;
        for (int j = 0; j < totalCount; j++)
        {
            if (j < curCount)
            {
                dices[j].gameObject.SetActive(true);
                sum += numList[j];
                dices[j].sprite = lmd.GetDiceSprite(numList[j]);
            }
            else
            {
                dices[j].gameObject.SetActive(false);
            }
        }
    }
    private void Start()
    {
        btn.onClick.AddListener(BtnPress);
    }
}
