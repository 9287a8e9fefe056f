/*
 * A number button in LevelBiggerNumber. Init must bind it to the level before its first press, and
 * UpdateNumber sets the value it reports and clears the error mark. A press on a number that is
 * not the largest costs two seconds at the text's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBiggerNumberItem : MonoBehaviour
{
    public Button btn;
    public Text numberText;
    public GameObject errorObj;

    public int number = 0;
    LevelBiggerNumber levelBiggerNumber;

    void Start()
    {
        // The listener is added once in Start, so later Init calls rebind the level without
        // stacking handlers.
        btn.onClick.AddListener(delegate () { OnBtnPress(); });
    }

    void OnBtnPress()
    {
        if (!levelBiggerNumber.IsBigger(number))
        {
            Singleton<LevelManager>.Instance.ReduceSec(2, numberText.rectTransform.position);
            errorObj.SetActive(true);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1f);
        }
        else
        {
            levelBiggerNumber.AddScore(1);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1f);
        }
    }

    public void Init(LevelBiggerNumber _levelBiggerNumber)
    {
        levelBiggerNumber = _levelBiggerNumber;
    }

    /// <summary>
    /// 更新数字
    /// </summary>
    /// <param name="_number"></param>
    public void UpdateNumber(int _number)
    {
        errorObj.SetActive(false);
        number = _number;
        numberText.text = number.ToString();
    }
}
