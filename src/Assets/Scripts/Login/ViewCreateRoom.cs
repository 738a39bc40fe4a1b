/*
 * Create-room dialog. Two arrow pairs cycle _modeIndex over playerAssignmentMananger.groupsList
 * and _mapIndex over the scenes configured for the selected mode, wrapping at both ends. Changing
 * mode resets the map to 0 and shows a lock page when the account level is below that mode's
 * room_grade. A toggle shows or hides the password field. Create rejects banned names and missing
 * passwords, fills a blank name with a random tip text, then sends name, mode, scene and password
 * to the server; the panel closes when ServerDat.inRoomListener fires.
 */
using torvatra.Common;
using FairyGUI;
using UnityEngine;

public class ViewCreateRoom : BasePanelManager {
    /// <summary>
    ///     面板资源包信息
    /// </summary>
    protected override PackageDat package {
        get { return new PackageDat("Common", "common_cj_main", new[] {"UI/Common"}); }
    }

    /// <summary>
    /// Index into the current mode's scene list; SetModeName resets it to 0.
    /// </summary>
    private int                _mapIndex;

    /// <summary>
    /// Index into groupsList; starts at 0, so ViewInit shows the first mode.
    /// </summary>
    private int                _modeIndex;

    private con_common_cj_main _view;

    /// <summary>
    ///     界面初始化
    /// </summary>
    protected override void ViewInit() {
        _view = (con_common_cj_main) m_mainView.ui;
        IsAddGaryBackground();
        _view.m_common_close_button.onClick.Add               (BtClose);
        _view.m_common_button_24.onClick.Add                  (BtCreate);
        PlayOpenPanelAni();
        _view.m_common_button_jt_2.m_common_button_jt_1.onClick.Add  (BtModeLeftCallback);
        _view.m_common_button_jt_2.m_common_button_jt_2.onClick.Add  (BtModeRightCallback);
        _view.m_common_button_jt_2_1.m_common_button_jt_1.onClick.Add(BtMapLeftCallback);
        _view.m_common_button_jt_2_1.m_common_button_jt_2.onClick.Add(BtMapRightCallback);

        _view.m_common_button_jt_3.onClick.Add(BtHasPasswordCallback);
        // Hidden until BtHasPasswordCallback switches the toggle to page 1.
        _view.m_font_mima2.visible = false;

        _view.m_font_zhanghao2.onChanged.Add(OnInputCallback);

        // Also shows the first map of that mode through SetMapName.
        SetModeName(_modeIndex);

        // Entering a room closes this dialog; the registration is undone in Close.
        ServerDat.inRoomListener.AddListener(OnInRoomCallback);
    }

    protected override void Close() {
        base.Close();
        // Pairs with the AddListener in ViewInit.
        ServerDat.inRoomListener.RemoveListener(OnInRoomCallback);
    }

    private void OnInputCallback() {
    }

    private void OnInRoomCallback() {
        OnClosePanel();
    }

    private void SetMapName(int p_index) {
        // The mode value from groupsList selects the scene list and p_index picks its entry; that
        // key serves as both the word-stock key and the image name.
        string mapScene = ConfigManager.scenelManager.groupsSceneOfMode[ConfigManager
            .playerAssignmentMananger.groupsList[_modeIndex]][p_index];
        _view.m_common_button_jt_2_1.m_font_gk.text = ConfigManager.wordStock.GetString(mapScene);
        _view.m_zzq_city.url                        = UIPackage.GetItemURL("Common", mapScene);
    }

    private void SetModeName(int p_index) {
        string ruleWordKey = string.Empty;
        // A mode without a case keeps the empty key.
        switch (ConfigManager.playerAssignmentMananger.groupsList[p_index]) {
            case GameModel.Normal: ruleWordKey = "title_5"; break;
            case GameModel.Chase:  ruleWordKey   = "title_8";  break;
            case GameModel.Zombie: ruleWordKey   = "title_9";  break;
            case GameModel.Arena:  ruleWordKey   = "title_10"; break;
            case GameModel.Boss:   ruleWordKey   = "title_12"; break;
            case GameModel.Team:   ruleWordKey   = "title_11"; break;
        }

        // Locked when the account level is below the mode's room_grade, e.g. level 5 against grade
        // 8 shows page 1 with 8 as the required level.
        if (Singleton<AccountSystem>.Instance.lv < ConfigManager
                                                   .playerAssignmentMananger.GetValue(ConfigManager
                                                                                          .playerAssignmentMananger
                                                                                          .groupsList[p_index])
                                                   .room_grade) {
            //锁定状态
            _view.m_c1.selectedIndex = 1;
            _view.m_font_ts_2.text   = ConfigManager.playerAssignmentMananger.GetValue(ConfigManager
                                                                                           .playerAssignmentMananger
                                                                                           .groupsList[p_index])
                                                    .room_grade.ToString();
        }
        else { _view.m_c1.selectedIndex = 0; }
        _view.m_common_button_jt_2.m_font_gk.text = ConfigManager.wordStock.GetString(ruleWordKey);
        // Each mode change restarts at the first map, since the old index may not fit the new
        // mode's scene list.
        _mapIndex                                 = 0;
        SetMapName(_mapIndex);
    }

    private void BtModeLeftCallback() {
        AudioBuilder.Instance.Build("Sound_button_01");
        _modeIndex--;
        // Wraps from the first mode to the last, e.g. with 6 modes index -1 becomes 5.
        if (_modeIndex < 0) _modeIndex = ConfigManager.playerAssignmentMananger.groupsList.Count - 1;
        SetModeName(_modeIndex);
    }

    private void BtModeRightCallback() {
        AudioBuilder.Instance.Build("Sound_button_01");
        _modeIndex++;
        // Wraps past the last mode back to 0.
        if (_modeIndex >= ConfigManager.playerAssignmentMananger.groupsList.Count) _modeIndex = 0;
        SetModeName(_modeIndex);
    }

    private void BtMapLeftCallback() {
        AudioBuilder.Instance.Build("Sound_button_01");
        _mapIndex--;
        // Wraps to the last scene of the current mode.
        if (_mapIndex < 0)
            _mapIndex = ConfigManager
                       .scenelManager.groupsSceneOfMode[ConfigManager
                                                       .playerAssignmentMananger.groupsList[_modeIndex]].Count - 1;
        SetMapName(_mapIndex);
    }

    private void BtMapRightCallback() {
        AudioBuilder.Instance.Build("Sound_button_01");
        _mapIndex++;
        if (_mapIndex >= ConfigManager
                        .scenelManager.groupsSceneOfMode[ConfigManager
                                                        .playerAssignmentMananger.groupsList[_modeIndex]].Count)
            _mapIndex = 0;
        SetMapName(_mapIndex);
    }

    private void BtHasPasswordCallback() {
        AudioBuilder.Instance.Build("Sound_button_01");
        // Page 1 means a password is required, and the field is visible only then.
        if (_view.m_common_button_jt_3.m_c1.selectedIndex == 0) {
            _view.m_common_button_jt_3.m_c1.selectedIndex = 1;
            _view.m_font_mima2.visible                    = true;
        }
        else {
            _view.m_common_button_jt_3.m_c1.selectedIndex = 0;
            _view.m_font_mima2.visible                    = false;
        }
    }

    private void BtCreate(EventContext context) {
        AudioBuilder.Instance.Build("Sound_button_01");
        // The banned-word check runs on the typed name before the blank-name fallback below.
        if (ConfigManager.wordStock.ExistBanMaskWork(_view.m_font_zhanghao2.text)) {
            PromptManager.Instance.AddPromptWordID_Flash("tip_85");
            return;
        }

        // A password is demanded only while the toggle is on page 1.
        if (_view.m_common_button_jt_3.m_c1.selectedIndex == 1 &&
            _view.m_font_mima2.text                        == string.Empty) {
            PromptManager.Instance.AddPromptWordID_Flash("tip_69");
            return;
        }

        // Names of only spaces count as blank and get a random word-stock text from tip_76 to
        // tip_80, since Unity's integer Random.Range excludes its upper bound.
        if (_view.m_font_zhanghao2.text.Replace(" ", string.Empty) == string.Empty) 
            _view.m_font_zhanghao2.text = ConfigManager.wordStock.GetString("tip_" + Random.Range(76, 81));
        // Sends the mode as its int value and the scene key picked by _modeIndex and _mapIndex;
        // the password is empty when the toggle is off.
        Singleton<ServerConnection>.Instance.CreateGroupsRoom(_view.m_font_zhanghao2.text,
                                                              (int) ConfigManager.playerAssignmentMananger
                                                                   .groupsList[_modeIndex],
                                                              ConfigManager
                                                                 .scenelManager.groupsSceneOfMode[ConfigManager
                                                                     .playerAssignmentMananger
                                                                     .groupsList[_modeIndex]][_mapIndex],
                                                              _view.m_common_button_jt_3.m_c1.selectedIndex == 0
                                                                  ? string.Empty
                                                                  : _view.m_font_mima2.text);
    }

    private void BtClose(EventContext p_context) {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel();
    }
}
