/*
 * A selectable picture in LevelFindRepeat: a press highlights it and passes it to AddItem. Once
 * two are held, IsRight decides between a point and a two-second penalty. Init shows a new sprite
 * and colour and removes the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFindRepeatItem : MonoBehaviour
{
    public Image selectImage;
    public Button btn;
    public Image image;

    public Sprite curSprite;
    public Color curColor;

    LevelFindRepeat lfr;

    private void Start()
    {
        btn.onClick.AddListener(delegate () { ButtonPress(); });
    }

    /// <summary>
    /// 按键回调
    /// </summary>
    void ButtonPress()
    {
        selectImage.enabled = true;

        if (!lfr.AddItem(this))
        {
            if (!lfr.IsRight())
            {
                Singleton<LevelManager>.Instance.ReduceSec(2, this.transform.position);
                // A wrong pair has both highlights and both selections cleared here, since IsRight
                // resets the round only on a match.
                lfr.firstItem.selectImage.enabled = false;
                lfr.secondItem.selectImage.enabled = false;
                lfr.firstItem = null;
                lfr.secondItem = null;
                Singleton<SoundManager>.Instance.PlayAudio("Audio_error", false, 1f);
            }
            else
            {
                lfr.AddScore(1);
                Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1f);
            }
        }
        else
        {
            Singleton<SoundManager>.Instance.PlayAudio("Audio_btn", false, 1f);
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(Sprite _sprite, Color _color, LevelFindRepeat _lfr)
    {
        selectImage.enabled = false;
        curSprite = _sprite;
        curColor = _color;
        image.color = curColor;
        image.sprite = curSprite;
        // Resizes the image to the new sprite's own pixel size.
        image.SetNativeSize();
        lfr = _lfr;
    }
}
