/*
 * In-game panel. Show sets the PlayUI state and fills the goal and level labels, ShowTimeUp and
 * HideTimeUp scale the time-up box in and out, and the main-menu button leaves the level.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class PlayUI : BasePanelUI
{
    public Button mainUIBtn;
    public Text targetText;
    public Text levelText;
    public Text timeText;
    public Text progressText;
    public Image progressImage;
    public GameObject timeUpRoot;
    public Transform timeUpBg;
    public Text timeUpText;

    public override void Show()
    {
        base.Show();

        GameCtrl.Instance.gameState = GameState.PlayUI;
        // The goal key is "level_target_" plus the current level's type from LevelUI's dictionary.
        // LevelUI.Init must have run first, or the lookup throws.
        targetText.text = Localization.Instance.GetString("level_target_" + UICtrl.Instance.levelUI.levelTypeDic[LevelManager.Instance.curLevel]);

        levelText.text = string.Format("Level {0}",LevelManager.Instance.curLevel + 1);

        timeUpRoot.SetActive(false);

        timeUpText.text = Localization.Instance.GetString("play_timeup");
    }

    public void ShowTimeUp()
    {
        timeUpBg.transform.localScale = Vector3.zero;
        timeUpRoot.SetActive(true);
        timeUpBg.DOScale(1.0f, TimeData.secTween03);
    }

    public void HideTimeUp()
    {
        timeUpBg.transform.localScale = Vector3.one;
        Tweener tween = timeUpBg.DOScale(0.0f, TimeData.secTween03);
        // The root is deactivated only after the box has shrunk to zero.
        tween.onComplete = delegate ()
        {
            timeUpRoot.SetActive(false);
        };   
    }

    public override void BtnEvent()
    {
        base.BtnEvent();

        mainUIBtn.onClick.AddListener(MainUIBtnPress);
    }

    void MainUIBtnPress()
    {
        // Presses are ignored unless the game state is PlayUI.
        if(GameState.PlayUI == GameCtrl.Instance.gameState)
        {
            SoundManager.Instance.PlayAudio(SoundData.btn);
            UICtrl.Instance.timeAndProgress.Hide();
            UICtrl.Instance.mainUI.Show();
            Hide();
        }
    }   
}
