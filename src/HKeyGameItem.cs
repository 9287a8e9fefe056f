/*
 * Shows a promoted game's name and icon; pressing its button plays the click sound and opens that
 * game's store page.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 推广游戏：显示名称和图标，点击打开商店页
/// </summary>
public class HKeyGameItem : MonoBehaviour
{
    public Text nameText;
    public Image iconImage;
    public Button btn;
    HKeyGameData data;

    void Start()
    {
        btn.onClick.AddListener(BtnPress);
    }

    /// <summary>
    /// Needed before any press, since BtnPress reads data.
    /// </summary>
    public void Init(HKeyGameData _data)
    {
        data = _data;
        nameText.text = data.name;
        iconImage.sprite = Resources.Load<Sprite>(UConst.HKeyGameIconPath + data.icon);
    }

    void BtnPress()
    {
        SoundManager.Instance.PlayAudio(SoundData.btn);
        Main.Instance.OpenGameOnMarket(data.packageName);
    }
}
