/*
 * A button that shows a time in two text slots which take turns: curText sits in view at y 0 and
 * nextText waits below at -100. UpdateItem writes the new time into nextText and slides both up by
 * 100. When the slide ends, it swaps the references and parks the old text below again. Init must
 * run first, since it sets up the slots and binds the level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelColockItem : MonoBehaviour
{

    public Text text1;
    public Text text2;

    Text curText;
    Text nextText;

    int hour;
    int minute;

    public Button btn;

    LevelColock lc;

    private void Start()
    {
        btn.onClick.AddListener(delegate () { BtnPress(); });
    }

    void BtnPress()
    {
        if (!lc.IsRight(hour, minute))
        {
            // A wrong press costs two seconds, shown at this item's position.
            Singleton<LevelManager>.Instance.ReduceSec(2, transform.position);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1f);
        }
        else
        {
            lc.AddScore(1);
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1f);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(int _hour, int _minute, LevelColock _lc)
    {
        hour = _hour;
        minute = _minute;
        lc = _lc;
        // Returning both texts to their home positions lets Init restart the swap cycle from a
        // known state.
        text1.rectTransform.localPosition = new Vector3(0, 0);
        text2.rectTransform.localPosition = new Vector3(0, -100);
        curText = text1;
        nextText = text2;
        curText.text = TimeStr(hour, minute);
    }

    /// <summary>
    ///更新
    /// </summary>
    public void UpdateItem(int _hour, int _minute)
    {
        hour = _hour;
        minute = _minute;

        // A slide still running is finished first, so its swap happens before the next text is
        // written.
        curText.rectTransform.DOKill(true);
        nextText.rectTransform.DOKill(true);
        nextText.text = TimeStr(hour, minute);
        curText.rectTransform.DOLocalMove(new Vector3(0, 100f), 0.3f);
        Tweener twr = nextText.rectTransform.DOLocalMove(new Vector3(0, 0), 0.3f);
        twr.onComplete = () =>
        {
            Text tempTxt = curText;
            curText = nextText;
            nextText = tempTxt;
            nextText.rectTransform.localPosition = new Vector3(0, -100);
        };
    }

    /// <summary>
    /// 通过传过来的小时和分钟转成显示使用的字符串
    /// </summary>
    string TimeStr(int _hour, int _minute)
    {
        // Both parts are padded to two digits, so 3 and 5 give "03:05" and 11 and 42 give "11:42".
        string result = string.Empty;
        string hourStr = string.Empty;
        string minuteStr = string.Empty;
        if (_hour > 9)
        {
            hourStr = _hour.ToString();
        }
        else
        {
            hourStr = string.Format("0{0}", _hour);
        }

        if (_minute < 10)
        {
            minuteStr = string.Format("0{0}", _minute);
        }
        else
        {
            minuteStr = _minute.ToString();
        }

        result = string.Format("{0}:{1}", hourStr, minuteStr);

        return result;
    }
}
