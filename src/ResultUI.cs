using UnityEngine;
using UnityEngine.UI;

public class ResultUI : BasePanelUI
{

    public Text resultText;
    public Text scoreText;
    public Text quotesText;

    public Image[] stars;

    public Button mainBtn;
    public Button statictisBtn;
    public Button replayBtn;
    public Button nextBtn;
    public Button skipBtn;

    public GameObject levelCompleteRoot;
    public GameObject timeUpRoot;

    public HKeyGameItem hkeyGameItem;

    public override void BtnEvent()
    {
        base.BtnEvent();
        mainBtn.onClick.AddListener(MainBtnPress);
        replayBtn.onClick.AddListener(ReplayBtnPress);
        nextBtn.onClick.AddListener(NextBtnPress);
        skipBtn.onClick.AddListener(SkipBtnPress);
        statictisBtn.onClick.AddListener(() => {
            Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_btn1, false);
            Singleton<UICtrl>.Instance.statisticsUI.Show();

            Singleton<UICtrl>.Instance.timeAndProgress.Hide();

            HideNativeAds();
        });
    }

    private void HideNativeAds()
    {
        if (Singleton<Main>.Instance.channelType!= EChannelType.Inland &&  Singleton<Main>.Instance.channelType != EChannelType.GooglePlay)
        {
            Singleton<GadSDK>.Instance.HideNativeExpressAd();
        }
    }
    public override void Hide()
    {
        base.Hide();
        HideNativeAds();
    }

    public void Show(int star, int score)
    {
        int level = Singleton<LevelManager>.Instance.curLevel;
        GameMode gm = Singleton<UICtrl>.Instance.levelUI.gameModeDic[level];
        LevelType lt = Singleton<UICtrl>.Instance.levelUI.levelTypeDic[level];
        Singleton<LevelManager>.Instance.UpdateLevelScoreData(lt, gm, score);

        base.Show();
        Singleton<GameCtrl>.Instance.gameState = GameState.ResultUI;
        levelCompleteRoot.SetActive(star > 0);

        nextBtn.gameObject.SetActive(star > 0 &&  Singleton<LevelManager>.Instance.curLevel + 1 < UConst.Level_Count);

        timeUpRoot.SetActive(star<1);
        if (star > 0)
        {
            Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_Win, false);
            for (int i = 0; i < stars.Length; i++)
            {
                if (i < star)
                {
                    stars[i].gameObject.SetActive(true);
                }
                else
                {
                    stars[i].gameObject.SetActive(false);
                }
            }
            scoreText.text = Singleton<Localization>.Instance.GetFormatString("result_right_answers", score);
            resultText.text = Singleton<Localization>.Instance.GetString("result_complete");
            Singleton<UmengSDK>.Instance.FinishLevel(level.ToString());
        }
        else
        {
            //time up
            Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_Lose, false);
            resultText.text = Singleton<Localization>.Instance.GetString("result_timeup");
            int index = UnityEngine.Random.Range(1, 4);
            quotesText.text = Singleton<Localization>.Instance.GetString(string.Format("result_timeup_tip_{0}", index));
            Singleton<UmengSDK>.Instance.FailLevel(level.ToString());
        }
        skipBtn.gameObject.SetActive(star < 1 && level + 1 < UConst.Level_Count);

        if (Singleton<Main>.Instance.channelType == EChannelType.Inland || Singleton<Main>.Instance.channelType == EChannelType.GooglePlay || Singleton<Main>.Instance.channelType == EChannelType.Game4399)
        {
            hkeyGameItem.gameObject.SetActive(false);
        }
        else
        {
            hkeyGameItem.Init(Singleton<Main>.Instance.GetRandomHKeyGameData());
            hkeyGameItem.gameObject.SetActive(true);
        }
    }

    private void MainBtnPress()
    {
        Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_btn1, false);
        Singleton<UICtrl>.Instance.mainUI.Show();
        Hide();

        Singleton<UICtrl>.Instance.timeAndProgress.Hide();

    }

    private void ReplayBtnPress()
    {
        Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_btn1, false);
        int level = Singleton<LevelManager>.Instance.curLevel;
        GameMode gm = Singleton<UICtrl>.Instance.levelUI.gameModeDic[level];
        LevelType lt = Singleton<UICtrl>.Instance.levelUI.levelTypeDic[level];
        Singleton<LevelManager>.Instance.StartLevel(level, gm, lt);
        Hide();
    }

    private void NextBtnPress()
    {
        Singleton<SoundManager>.Instance.PlayAudio(UConst.Sound_btn1, false);
        int level = Singleton<LevelManager>.Instance.curLevel + 1;
        GameMode gm = Singleton<UICtrl>.Instance.levelUI.gameModeDic[level];
        LevelType lt = Singleton<UICtrl>.Instance.levelUI.levelTypeDic[level];
        Singleton<LevelManager>.Instance.StartLevel(level, gm, lt);
        Hide();
    }

    private void SkipBtnPress()
    {
        if(Singleton<UnityAdsSDK>.Instance.AdsIsReady())
        {
            Singleton<UnityAdsSDK>.Instance.ShowUnityAds((res)=> {
                if (res == UnityEngine.Advertisements.ShowResult.Finished)
                {
                    SkipCurLevel();
                }
                else
                {
                    Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip("视频播放失败或被跳过", 2);
                }
            });
            return;
        }
        else
        {
            bool flag = true;
            if (Singleton<Main>.Instance.channelType == EChannelType.Inland || Singleton<Main>.Instance.channelType == EChannelType.GooglePlay)
            {
                flag = false;
            }
            if (flag)
            {
                Singleton<GadSDK>.Instance.LoadRewardVideoAD((_state) => {
                    if (_state == EGadState.VideoReward)
                    {
                        SkipCurLevel();
                    }
                    else if (_state == EGadState.VideoError)
                    {
                        Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip("视频播放失败或被跳过", 2);
                    }
                });
            }
            else
            {
                Singleton<UIManager>.Instance.GetPanel<MessageTipUI>(UConst.MessageTipUI_PrefabName).ShowTip("暂无视频，请稍等", 2);
            }
        }
    }

    private void SkipCurLevel()
    {
        Singleton<LevelManager>.Instance.UpdateLevelData(Singleton<LevelManager>.Instance.curLevel, 0);
        int level = Singleton<LevelManager>.Instance.curLevel + 1;
        GameMode gm = Singleton<UICtrl>.Instance.levelUI.gameModeDic[level];
        LevelType lt = Singleton<UICtrl>.Instance.levelUI.levelTypeDic[level];
        Singleton<LevelManager>.Instance.StartLevel(level, gm, lt);
        Hide();
    }
}
