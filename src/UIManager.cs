/*
 * Creates each panel once from the Resources prefab of that name, under UICtrl's canvas, and
 * returns the stored panel on later calls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 面板管理：按名称从 Resources 创建面板，只创建一次
/// </summary>
public class UIManager : Singleton<UIManager>
{
    private Dictionary<string, BasePanelUI> panelDic = new Dictionary<string, BasePanelUI>();

    public T GetPanel<T>(string panelName) where T : BasePanelUI
    {
        BasePanelUI panel;
        // A destroyed panel equals null, so it is built anew.
        if (!panelDic.TryGetValue(panelName, out panel) || null == panel)
        {
            GameObject obj = Object.Instantiate(Resources.Load<GameObject>(panelName));
            obj.transform.SetParent(UICtrl.Instance.canvasTransform, false);
            panel = obj.GetComponent<T>();
            panelDic[panelName] = panel;
        }
        return (T)panel;
    }
}
