/*
 * A settings panel that binds four sliders to the setDat values and writes each change back as the
 * slider moves, keeping a number label in step. Volumes are stored from 0 to 1 and shown from 0 to
 * 100. Camera move speed is scaled by 25 and rotate speed by 10 for their sliders. Closing saves
 * through GameDataManager; other buttons log out or open the quit or feedback panel.
 */
using DG.Tweening;
using torvatra.Common;
using FairyGUI;

public class ViewSet : BasePanelManager
{
    private con_common_site_main1 _view;
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_site_main1", new[] {"UI/Common"}); }
    }

    protected override void ViewInit()
    {
        _view = m_mainUI as con_common_site_main1;
        IsAddGaryBackground();
        // Forty-nine above the game UI order, which places it above ViewResult (+10) and its
        // details (+11).
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 49);
        PlayOpenPanelAni();
        _view.m_common_button_28.onClick.Add(BtLogoutCallback);
        _view.m_common_close_button.onClick.Add(BtCloseCallback);
        // The labels truncate through an int cast, so a volume of 0.756 shows "75".
        _view.m_font_music_mum.text = ((int)(GameDataManager.gameData.setDat.musicVolume * 100)).ToString();
        _view.m_font_bgm_num.text = ((int)(GameDataManager.gameData.setDat.audioVolume * 100)).ToString();
        // Slider values are the 0 to 1 volumes times 100, so 0.6 puts the slider at 60.
        _view.m_common_hdt_01.value = GameDataManager.gameData.setDat.musicVolume / 1f * 100f;
        _view.m_common_hdt_02.value = GameDataManager.gameData.setDat.audioVolume / 1f * 100f;
        _view.m_common_hdt_01.onChanged.Add(OnMusicChangeCallback);
        _view.m_common_hdt_02.onChanged.Add(OnSoundChangeCallback);
        #region 操作灵敏度
        // A move speed of 2 shows as 50, and a rotate speed of 1.5 shows as 15. The callbacks
        // divide by the same factors, so the round trip gives back the stored value.
        _view.m_font_left_num.text = ((int)(GameDataManager.gameData.setDat.cameraMoveSpeed * 25)).ToString();
        _view.m_font_right_num.text = ((int)(GameDataManager.gameData.setDat.cameraRotateSpeed * 10)).ToString();
        _view.m_common_hdt_03.value = GameDataManager.gameData.setDat.cameraMoveSpeed * 25f;
        _view.m_common_hdt_03_2.value = GameDataManager.gameData.setDat.cameraRotateSpeed * 10f;
        _view.m_common_hdt_03.onChanged.Add(OnCameraMoveChangeCallback);
        _view.m_common_hdt_03_2.onChanged.Add(OnCameraRotateChangeCallback);
        #endregion
        #region UI声音回调
        _view.m_common_button_32.onClick.Add(OnFeedbackClick);
        // The sliders also play the click sound when pressed.
        _view.m_common_hdt_01.onClick.Add(BtCallback);
        _view.m_common_hdt_02.onClick.Add(BtCallback);
        _view.m_common_hdt_03.onClick.Add(BtCallback);
        _view.m_common_hdt_03_2.onClick.Add(BtCallback);
        _view.m_common_button_21.onClick.Add(BtQuitCallback);
        #endregion
    }

    // 声音
    private void BtCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
    }

    public void InMainMenu(bool p_in)
    {
        // Shows m_c1 page 1 when p_in is true, and page 0 otherwise.
        _view.m_c1.selectedIndex = p_in ? 1 : 0;
    }
  #region //音量回调
  /// <summary>
  /// 音量回调
  /// </summary>
    private void OnMusicChangeCallback()
    {
        // A slider value of 75 stores 0.75, and the label then shows 75.
        GameDataManager.gameData.setDat.musicVolume = (float)_view.m_common_hdt_01.value / 100;
        _view.m_font_music_mum.text = ((int)(GameDataManager.gameData.setDat.musicVolume * 100)).ToString();
    }
    private void OnSoundChangeCallback()
    {
        GameDataManager.gameData.setDat.audioVolume = (float)_view.m_common_hdt_02.value / 100;
        _view.m_font_bgm_num.text = ((int)(GameDataManager.gameData.setDat.audioVolume * 100)).ToString();
    }
  #endregion

    private void OnCameraMoveChangeCallback()
    {
        // A slider value of 50 divided by 25 stores a move speed of 2.
        GameDataManager.gameData.setDat.cameraMoveSpeed = (float)_view.m_common_hdt_03.value / 25;
        _view.m_font_left_num.text = ((int)(GameDataManager.gameData.setDat.cameraMoveSpeed * 25)).ToString();
    }
    private void OnCameraRotateChangeCallback()
    {
        GameDataManager.gameData.setDat.cameraRotateSpeed = (float)_view.m_common_hdt_03_2.value / 10;
        _view.m_font_right_num.text = ((int)(GameDataManager.gameData.setDat.cameraRotateSpeed * 10)).ToString();
    }

    private void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        // Saves before closing, so the slider changes written to setDat are persisted.
        Singleton<GameDataManager>.Instance.Save();
        OnClosePanel(0f);
    }

    private void BtLogoutCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        Singleton<ServerConnection>.Instance.Logout();
        // Invoke finds the method by its name string, so renaming ResetLauch without changing this
        // string leaves the delayed call with nothing to run. The one-second delay runs it after
        // Logout has been called.
        Invoke("ResetLauch",1);
    }

    private void ResetLauch()
    {
        SDKManager.Instance.LogQuit();
    }

    /// <summary>
    /// 展示假开门
    /// </summary>
    private void ShowCover()
    {
        // Closes this panel and the main view before opening the cover panel.
        OnClosePanel(0f);
        ViewMain.Instance.OnClosePanel(0f);
        CreatePanel<ViewCover>("UICover");
    }

    private void BtQuitCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        // Opens the quit panel first, then closes this one.
        CreatePanel<ViewGameQuit>("ViewGameQuit");
        OnClosePanel(0f);
    }

    private void OnFeedbackClick()
    {
        FeedbackPanel _view = CreatePanel<FeedbackPanel>("FeedbackPanel");
    }
}
