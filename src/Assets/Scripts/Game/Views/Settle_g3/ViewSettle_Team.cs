/*
 * Team match result panel, filled by SetResult after ViewInit has bound the view. SetResult
 * reports the mission outcome to analytics and works out win, loss or draw from the two team
 * scores. It then fills both team columns with the player's own team in the 01 slots, plays win or
 * loss feedback and totals the reward list. It also binds the experience bar: Update moves the bar
 * toward _barTarget each frame, while UpdateExpBar picks that target and, on a level change, opens
 * the upgrade panel once the bar is full.
 */
using System.Collections;
using torvatra.Common;
using torvatra.Game;
using FairyGUI;
using LitJson;
using UnityEngine;

public class ViewSettle_Team : BasePanelManager {

    /// <summary>
    /// Stays null until SetResult binds it, so Update does nothing before then.
    /// </summary>
    private con_common_jingyan _expBar;
    private con_game_boss_jiesuan _view;
    /// <summary>
    /// Fill target as a percent of the current level's required experience, from 0 to 100.
    /// </summary>
    private float _barTarget;

    protected override PackageDat package {
        get {
            return new PackageDat("Game", "game_boss_jiesuan", new string[] { "UI/Game", "UI/Common" });
        }
    }
    
    protected override void ViewInit() {
        IsAddGaryBackground();

        PlayOpenPanelAni();

        _view = m_mainUI as con_game_boss_jiesuan;

        _view.m_common_button_21.onClick.Add(BtExitCallback);
        
    }

    /// <summary>
    /// Unhooks the exit handler added in ViewInit.
    /// </summary>
    protected override void Close() {
        _view.m_common_button_21.onClick.Remove(BtExitCallback);
    }

    /// <summary>
    /// Fills at 50 percent per second, so an empty-to-full run takes two seconds. The fire effect
    /// shows only while the bar is below its target, and the bar never moves down.
    /// </summary>
    private void Update() {
        if(_expBar != null) {
            if(_expBar.value < _barTarget) {
                if(!_expBar.m_fire.visible) {
                    _expBar.m_fire.visible = true;
                }
                _expBar.value += 50 * Time.deltaTime;
            } else {
                if(_expBar.m_fire.visible) {
                    _expBar.m_fire.visible = false;
                }
            }
        }
    }

    public void StartUpdateExpBar() {
        StartCoroutine(UpdateExpBar());
    }

    /// <summary>
    /// StartCoroutine runs this up to its first yield at once, so the value SetResult assigns right
    /// after the call replaces this reset and is where the animation starts.
    /// </summary>
    private IEnumerator UpdateExpBar() {
        _expBar.value = 0;
        yield return new WaitForSeconds(0.3f);
        // An unchanged level means a partial fill: exp 300 with 1000 needed gives a target of 30.
        if(Singleton<AccountSystem>.Instance.lv == Singleton<AccountSystem>.Instance.lastLv) {
            _barTarget = (float)Singleton<AccountSystem>.Instance.exp / (float)ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv) * 100;
        } else {
            // On a level change the bar fills to the end and lastLv moves one step, so each run of
            // this coroutine covers a single level.
            _barTarget = 100;

            Singleton<AccountSystem>.Instance.lastLv++;

            yield return new WaitUntil(()=>{
                return _expBar.value >= _barTarget;
            });
            // The upgrade panel receives the new level and this panel; StartUpdateExpBar is the
            // public way to run the animation again.
            var view = CreatePanel<ViewPlayerUpgrade>("ViewPlayerUpgrade");
            view.Set(Singleton<AccountSystem>.Instance.lastLv, this);
        }
    }

    /// <summary>
    /// Closes the panel and plays the button sound before asking the server to leave the room.
    /// </summary>
    private void BtExitCallback() {
        OnClosePanel();
        AudioBuilder.Instance.Build("Sound_button_02", false);

        // 发送离开房间协议
        Singleton<ServerConnection>.Instance.LeaveRoom();
    }

    public void SetResult(int p_win) {
        // Mission name is the group prefix for team rooms, or empty, then an underscore and the
        // game mode name.
        string missionName = RoomDatRecorder.Instance.groupsRoom ? "组队" : string.Empty;
        missionName = missionName + "_" + ConfigManager.wordStock.GetGameModeName(RoomDatRecorder.Instance.gameModel);
        TalkingDataManager.Instance.playerMissionOnBegin(missionName);
        // Analytics use p_win as passed in, before it is recomputed from the scores below.
        if(p_win == 1) {
            TalkingDataManager.Instance.playerMissionOnCompleted(missionName);
        } else {
            TalkingDataManager.Instance.playerMissionOnFail(missionName, missionName + "失败");
        }
        // For team 0 or 1, p_win is overwritten from the scores: 1 if the own team leads, 0 if it
        // trails, -1 on a tie. Any other team id keeps the passed value and leaves these labels
        // untouched.
        if(RoomManager.Instance.gamePlayer.teamId == 0) {
            if(RoomManager.Instance.teamScore.GetScore(0) > RoomManager.Instance.teamScore.GetScore(1)) {
                p_win = 1;
            } else if(RoomManager.Instance.teamScore.GetScore(0) < RoomManager.Instance.teamScore.GetScore(1)) {
                p_win = 0;
            } else {
                p_win = -1;
            }

            _view.m_font_name_01.text = ConfigManager.wordStock.GetString("common_34");
            _view.m_font_name_02.text = ConfigManager.wordStock.GetString("common_33");
            _view.m_zzq_tx_01.url = UIPackage.GetItemURL("Game", "game_boss_jack");
            _view.m_zzq_tx_02.url = UIPackage.GetItemURL("Game", "game_boss_king");
            _view.m_font_num_01.text = RoomManager.Instance.teamScore.GetScore(0).ToString();
            _view.m_font_num_02.text = RoomManager.Instance.teamScore.GetScore(1).ToString();
        } else if(RoomManager.Instance.gamePlayer.teamId == 1) {
            if(RoomManager.Instance.teamScore.GetScore(1) > RoomManager.Instance.teamScore.GetScore(0)) {
                p_win = 1;
            } else if(RoomManager.Instance.teamScore.GetScore(1) < RoomManager.Instance.teamScore.GetScore(0)) {
                p_win = 0;
            } else {
                p_win = -1;
            }

            _view.m_font_name_01.text = ConfigManager.wordStock.GetString("common_33");
            _view.m_font_name_02.text = ConfigManager.wordStock.GetString("common_34");
            _view.m_zzq_tx_01.url = UIPackage.GetItemURL("Game", "game_boss_king");
            _view.m_zzq_tx_02.url = UIPackage.GetItemURL("Game", "game_boss_jack");
            _view.m_font_num_01.text = RoomManager.Instance.teamScore.GetScore(1).ToString();
            _view.m_font_num_02.text = RoomManager.Instance.teamScore.GetScore(0).ToString();
        }

        // Only a win shows the effects; a loss and a draw both play the other sound.
        if((int)p_win == 1) {
            AudioBuilder.Instance.Build("Sound_ui_03", false);
            GameObject go = Singleton<EffectBuider>.Instance.Play(false, EffectType.win).gameObject;
            GoWrapper wrapper = new GoWrapper(go);
            _view.m_effect.SetNativeObject(wrapper);
            _view.m_effect_bg.SetNativeObject(new GoWrapper(Singleton<EffectBuider>.Instance.Play(false, EffectType.win_bg).gameObject));
        } else {
            AudioBuilder.Instance.Build("Sound_ui_04", false);
        }

        // Controller page 0 is win, 1 is loss and 2 is draw.
        if(p_win == 1) {
            _view.m_c1.selectedIndex = 0;
        } else if(p_win == 0) {
            _view.m_c1.selectedIndex = 1;
        } else if(p_win == -1) {
            _view.m_c1.selectedIndex = 2;
        }

        GTextField _font_jy3 = _view.m_font_jy3;
        GTextField _font_jy = (GTextField)_view.m_common_jingyan1.GetChild("font_jy");
        _expBar = _view.m_common_jingyan1 as con_common_jingyan;
        GTextField _font_jy2 = _view.m_font_jy2;
        GTextField _font_jy7 = _view.m_font_jy7;

        int moneyShow = 0;
        int expShow = 0;
        // Rewards come as flat id/amount pairs: id 102 adds to money and 103 to experience, so
        // [102, 50, 103, 120] gives 50 and 120. Teach mode and group rooms skip this and show 0.
        if(RoomDatRecorder.Instance.gameModel != GameModel.Teach && RoomDatRecorder.Instance.groupsRoom == false) {
            for(int i = 0; i < RoomManager.Instance.rewardList.Count; i+=2) {
                if(RoomManager.Instance.rewardList[i] == 102) {
                    moneyShow += RoomManager.Instance.rewardList[i + 1];
                } else if(RoomManager.Instance.rewardList[i] == 103) {
                    expShow += RoomManager.Instance.rewardList[i + 1];
                }
            }
        }

        _font_jy3.text = "LV." + Singleton<AccountSystem>.Instance.lv;
        _font_jy.text = Singleton<AccountSystem>.Instance.exp + "/" + ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv);
        _font_jy2.text = expShow.ToString();
        _font_jy7.text = moneyShow.ToString();
        
        GameObject effect = Singleton<EffectBuider>.Instance.Play(false, "effect_27").gameObject;
        GoWrapper wrapper1 = new GoWrapper(effect);
        _expBar.m_fire.SetNativeObject(wrapper1);

        // The bar animates only where rewards were counted.
        if(RoomDatRecorder.Instance.gameModel != GameModel.Teach && RoomDatRecorder.Instance.groupsRoom == false) {
            //开始进度条动画
            StartCoroutine(UpdateExpBar());
        }
        // The start point subtracts the gained experience: exp 300, expShow 120 and 1000 needed
        // give 18, and the bar then climbs toward its target.
        _expBar.value = ((float)Singleton<AccountSystem>.Instance.exp - expShow) / (float)ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv) * 100;
    }
}
