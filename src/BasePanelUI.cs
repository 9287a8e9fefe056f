using UnityEngine;

/// <summary>
/// 面板基类：开始时 Init 然后 BtnEvent；Show 和 Hide 切换 uiRoot
/// </summary>
public class BasePanelUI : MonoBehaviour
{
    public GameObject uiRoot;

    void Start()
    {
        Init();
        BtnEvent();
    }

    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        uiRoot.SetActive(true);
    }

    public virtual void Hide()
    {
        uiRoot.SetActive(false);
    }

    public virtual void BtnEvent()
    {
    }
}
