/*
 * Main menu panel. Show records the MainUI game state and fills in the sound icons, localized
 * texts and version string, and BtnEvent wires the buttons. Play opens the level screen and shows
 * a banner through AdmobSDK on the None and GooglePlay channels, or through GadSDK on any other
 * channel. The sound button toggles SoundManager and redraws the icons.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class MainUI : BasePanelUI
{
    public Button playBtn;
    public Button soundBtn;
    public Button staticticsBtn;
    public Image soundOpen;
    public Image soundClose;
    public Button likeBtn;
    public Text playBtnText;
    public Text titleText;
    public Text versionText;
    public uTools.uTweenPosition playBtnTweenPosition;

    public override void Show()
    {
        base.Show();

        GameCtrl.Instance.gameState = GameState.MainUI;
        SetSoundImage();

        playBtnText.text = Localization.Instance.GetString("btn_play");
        titleText.text = Localization.Instance.GetString("title");
        versionText.text = Main.Instance.showVersion;
    }

    public override void BtnEvent()
    {
        base.BtnEvent();
        playBtn.onClick.AddListener(PlayBtnPress);
        soundBtn.onClick.AddListener(SoundBtnPress);
        likeBtn.onClick.AddListener(LikeBtnPress);
        staticticsBtn.onClick.AddListener(StaticticsBtnPress);

        // On the Game4399 channel the like button, which opens the game's market page, is hidden.
        if(Main.Instance.channelType == EChannelType.Game4399)
        {
            likeBtn.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        // The F and R keys play the play button's position tween forward and in reverse.
        if(Input.GetKeyDown(KeyCode.F))
        {
            playBtnTweenPosition.Play(uTools.PlayDirection.Forward);
        }
        if(Input.GetKeyDown(KeyCode.R))
        {
            playBtnTweenPosition.Play(uTools.PlayDirection.Reverse);
        }
    }

    void PlayBtnPress()
    {
		SoundManager.Instance.PlayAudio (SoundData.btn);
        UICtrl.Instance.levelUI.Show();
        Hide();

        if (EChannelType.None == Main.Instance.channelType || EChannelType.GooglePlay == Main.Instance.channelType)
        {
            // Existing banners are removed before the new one is shown.
            AdmobSDK.Instance.RemoveAllBanner();
            AdmobSDK.Instance.ShowBanner(AdSize.BANNER, 1, 0, "defaultBanner");
        }
        else
        {
            GadSDK.Instance.ShowBanner2();
        }
    }

    void SoundBtnPress()
    {
        if(SoundManager.Instance.SoundOpen)
        {
            // The toggle happens before SetSoundImage, so the icons reflect the new sound state.
            SoundManager.Instance.StopSound();
        }
        else
        {
            SoundManager.Instance.ResumeSound();
        }

		SoundManager.Instance.PlayAudio (SoundData.btn);
        SetSoundImage();
    }

   

    void LikeBtnPress()
    {
		SoundManager.Instance.PlayAudio(SoundData.btn);
        Main.Instance.OpenCurGameOnMarket();
    }

    void StaticticsBtnPress()
    {
		SoundManager.Instance.PlayAudio (SoundData.btn);
        UICtrl.Instance.statisticsUI.Show();
    }

    void SetSoundImage()
    {
        // Exactly one of the two icons is visible at a time.
        soundOpen.enabled = SoundManager.Instance.SoundOpen;
        soundClose.enabled = !SoundManager.Instance.SoundOpen;
    }
    
}
