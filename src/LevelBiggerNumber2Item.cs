/*
 * A button whose shown value is either a plain number or a two-term sum or difference, with
 * totalNumber holding the result the level compares. A press asks LevelBiggerNumber2 whether this
 * is the largest value. It then either adds a point, or takes two seconds off and shows the error
 * mark, which UpdateItem hides again.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBiggerNumber2Item : MonoBehaviour
{

    public Text numberText;
    public Button btn;

    public GameObject errorObj;

    private LevelBiggerNumber2 lbn2;
    public int totalNumber = 0;

    void Start()
    {
        btn.onClick.AddListener(delegate () { OnBtnPress(); });
    }

    void OnBtnPress()
    {
        if (!lbn2.IsBigger(this))
        {
            Singleton<LevelManager>.Instance.ReduceSec(2, numberText.rectTransform.position);
            errorObj.SetActive(true);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1f);
        }
        else
        {
            lbn2.AddScore(1);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1f);
        }
    }

    public void InitItem(LevelBiggerNumber2 _lbn2)
    {
        lbn2 = _lbn2;
    }

    public void UpdateItem()
    {
        errorObj.SetActive(false);
        int rangeMin = 0;
        int rangeMax = 0;
        int rangeMax2 = 0;
        if (lbn2.gameMode == GameMode.Easy)
        {
            rangeMin = 1; rangeMax = 10;
            rangeMax2 = 15;
        }
        else if (lbn2.gameMode == GameMode.Normal)
        {
            rangeMin = 1; rangeMax = 15;
            rangeMax2 = 20;
        }
        else if (lbn2.gameMode == GameMode.Hard)
        {
            rangeMin = 10; rangeMax = 20;
            rangeMax2 = 25;
        }

        // Half the time the value is a plain number from rangeMin to rangeMax - 1. Otherwise num2
        // lies at or above rangeMax and num1 below it, so a difference is always positive. In
        // Easy, "12 - 5" gives totalNumber 7, and a sum lies between 11 and 23.
        float randomRate = Random.value;
        if (randomRate > 0.5f)
        {
            totalNumber = Random.Range(rangeMin, rangeMax);
            numberText.text = totalNumber.ToString();
        }
        else
        {
            int num1 = Random.Range(rangeMin, rangeMax);
            int num2 = Random.Range(rangeMax, rangeMax2);
            if (Random.value > 0.5f)
            {
                totalNumber = num2 + num1;
                numberText.text = string.Format("{0} + {1}", num2, num1);
            }
            else
            {
                totalNumber = num2 - num1;
                numberText.text = string.Format("{0} - {1}", num2, num1);
            }
        }
    }
}
