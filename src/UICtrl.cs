/*
 * Gives access to the game's UI panels and chooses how the canvas scales with the screen's shape.
 * SetCanvasScaler must run before CanvasWidth or CanvasHeight, since it sets the RectTransform
 * they read.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UICtrl : Singleton<UICtrl>
{
    public MainUI mainUI;
    public LevelUI levelUI;
    public PlayUI playUI;
    public ResultUI resultUI;
    public StatisticsUI statisticsUI;
    public TimeAndProgress timeAndProgress;
    public HUDText hudText;

    public RectTransform canvasTransform;
    public CanvasScaler canvasScaler;

    private RectTransform canvasRectTransform;
    private float ScreenMiddleRate = 1.778f;


    /// <summary>
    /// Canvas的长宽
    /// </summary>
    public float CanvasWidth()
    {
        return canvasRectTransform.sizeDelta.x;
    }
    public float CanvasHeight()
    {
        return canvasRectTransform.sizeDelta.y;
    }


    /// <summary>
    /// 设置画布匹配
    /// </summary>
    public void SetCanvasScaler()
    {
        canvasRectTransform = ((Component)canvasScaler).transform.GetComponent<RectTransform>();
        // Height over width. Below 1.778 the scaler matches height (1), otherwise width (0). A
        // screen 1080 wide and 1920 high gives about 1.7778, just under the limit, so it matches
        // height.
        float num = (float)Screen.height * 1f / (float)Screen.width * 1f;
        if (num < ScreenMiddleRate)
        {
            this.canvasScaler.matchWidthOrHeight = 1f;
        }
        else
        {
            this.canvasScaler.matchWidthOrHeight = 0f;
        }
    }

}
