/*
 * Shows tip text, then hides the panel after time seconds; a new tip cancels the pending hide
 * first.
 */
using UnityEngine.UI;

/// <summary>
/// 提示：显示文字，一段时间后隐藏
/// </summary>
public class MessageTipUI : BasePanelUI
{
    public Text tipText;

    public void ShowTip(string tip, float time)
    {
        Show();
        tipText.text = tip;
        CancelInvoke();
        Invoke("Hide", time);
    }
}
