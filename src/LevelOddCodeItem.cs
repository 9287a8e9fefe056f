/*
 * Shows one code in the LevelOddCode grid and handles its tap. Init stores whether this item is
 * the odd one; a tap adds score or deducts time, then lets LevelOddCode react.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelOddCodeItem : MonoBehaviour
{
    public Button itemButton;
    public Text codeText;

    bool isOddItem;
    LevelOddCode levelOddCode;

    private void Start()
    {
        itemButton.onClick.AddListener(ItemButtonPress);
    }

    public void Init(bool isOdd, string code, LevelOddCode loc)
    {
        isOddItem = isOdd;
        levelOddCode = loc;
        codeText.text = code;
    }

    /// <summary>
    /// 默认按钮点击
    /// </summary>
    void ItemButtonPress()
    {
        if (!isOddItem)
        {
            LevelManager.Instance.ReduceSec(2, transform.position);
            SoundManager.Instance.PlayAudio("Audio_error");
        }
        else
        {
            levelOddCode.AddScore(1);
            SoundManager.Instance.PlayAudio("Audio_btn");
        }
        // Called on both outcomes, but only an odd tap starts a new round, and that happens after
        // the score is added.
        levelOddCode.IsRight(isOddItem);
    }
}
