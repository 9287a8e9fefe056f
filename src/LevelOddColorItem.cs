/*
 * Shows one tile of the LevelOddColor grid. Init fades the tile to the given color and remembers
 * it; a tap sends that color to IsRight, then plays a sound and adds score or deducts time.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class LevelOddColorItem : MonoBehaviour
{
    public Button itemButton;
    public Image colorImage;
    LevelOddColor loc;
    Color curColor;

    private void Start()
    {
        itemButton.onClick.AddListener(ItemButtonPress);
    }

    public void Init(Color _color, LevelOddColor _loc)
    {
        curColor = _color;
        loc = _loc;
        colorImage.DOColor(curColor, 0.3f);
    }

    /// <summary>
    /// 默认按钮点击
    /// </summary>
    void ItemButtonPress()
    {
        // IsRight judges by the stored color, which is set at once while the fade may still be
        // running.
        bool isRight = loc.IsRight(curColor);
        if (!isRight)
        {
            LevelManager.Instance.ReduceSec(2, transform.position);
            SoundManager.Instance.PlayAudio("Audio_error");
        }
        else
        {
            loc.AddScore(1);
            SoundManager.Instance.PlayAudio("Audio_btn");
        }
    }
}
