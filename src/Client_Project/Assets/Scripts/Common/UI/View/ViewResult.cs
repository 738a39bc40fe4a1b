/*
 * Shows the end-of-match results panel. SetResult must run after ViewInit has bound _view. It
 * totals the 102 and 103 reward amounts into ggole and gcoin, reports the outcome to
 * TalkingDataManager, picks one of eight pages from win or lose, find or hide role and game mode,
 * and starts the experience bar. Two parts drive the bar: the UpdateExpBar coroutine sets
 * _barTarget, and Update moves _expBar.value up to it each frame while the fire effect shows. When
 * the account level differs from lastLv, the coroutine fills the bar and then opens
 * ViewPlayerUpgrade. Confirming closes the panel and leaves the room.
 */
using torvatra.Common;
using DG.Tweening;
using FairyGUI;
using System;
using System.Collections;
using UnityEngine;
using Object = UnityEngine.Object;

public class ViewResult : BasePanelManager
{
    /// <summary>
    /// Assigned only in SetResult. Until then Update does nothing, and UpdateExpBar cannot run.
    /// </summary>
    private con_common_jingyan _expBar;
    private con_common_z_jiesuan_main1 _view;
    /// <summary>
    /// A percentage from 0 to 100 that Update fills the bar up to. Only UpdateExpBar writes it.
    /// </summary>
    private float _barTarget;
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_z_jiesuan_main1", new [] {"UI/Common"}); }
    }

    protected override void ViewInit()
    {
        _view = m_mainView.ui as con_common_z_jiesuan_main1;
        // Ten above the game UI controller's order, so the results draw over the game UI.
        // ViewResultDetails uses eleven to sit above this panel.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 10);
        _view.m_common_button_21.onClick.Add(OnSureClick);
        _view.m_common_back_button.onClick.Add(OnSureClick);
        // Both buttons close through OnSureClick, but the back button starts hidden. In Trial mode
        // SetResult also hides button_21.
        _view.m_common_back_button.visible = false;
        IsAddGaryBackground();
        PlayOpenPanelAni();
    }
#region //展示特效
    /// <summary>
    /// Plays two effects and wraps each GameObject in a FairyGUI GoWrapper, so it renders inside
    /// the m_effect_bg and m_effect placeholders. SetResult calls this on a win and in Trial mode.
    /// </summary>
    private void ShowEffect()
    {
        //背景特效
        var t_eff = Singleton<EffectBuider>.Instance.Play(false, EffectType.win_bg).gameObject;
        GoWrapper t_new = new GoWrapper(t_eff);
        _view.m_effect_bg.SetNativeObject(t_new);
        t_eff= Singleton<EffectBuider>.Instance.Play(false, EffectType.win).gameObject;
        t_new = new GoWrapper(t_eff);
        _view.m_effect.SetNativeObject(t_new);
    }
#endregion
#region //升级血条应用
    public void StartUpdateExpBar()
    {
        // Runs the level check and bar fill again, using the current AccountSystem lv and lastLv.
        StartCoroutine(UpdateExpBar());
    }
    /// <summary>
    /// Each frame adds 0.55 * 60 * deltaTime, which is 0.55 points per frame at 60 fps or about 33
    /// points per second, so filling from 0 to 100 takes about three seconds. The fire effect shows
    /// only while the bar is below its target.
    /// </summary>
    void Update()
    {
        if (_expBar != null)
        {
            if (_expBar.value < _barTarget)
            {
                if (!_expBar.m_fire.visible)
                {
                    _expBar.m_fire.visible = true;
                }
                _expBar.value += 0.55f * 60 * Time.deltaTime;
            }
            else
            {
                if (_expBar.m_fire.visible)
                {
                    _expBar.m_fire.visible = false;
                }
            }
        }
    }
    // 播放经验动画
    IEnumerator UpdateExpBar()
    {
        // StartCoroutine runs this step at once, up to the first yield. SetResult then replaces
        // this zero with the starting value straight after starting the coroutine, and the 0.3 s
        // wait lets that value show before the target moves.
        _expBar.value = 0;
        yield return new WaitForSeconds(0.3f);
        if (Singleton<AccountSystem>.Instance.lv == Singleton<AccountSystem>.Instance.lastLv)
        {
            // At the same level, the target is exp as a share of the level's need. For example,
            // exp 50 with a need of 200 gives 25. The float casts stop integer division from
            // truncating the result to 0.
            _barTarget = (float)Singleton<AccountSystem>.Instance.exp / (float)ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv) * 100;
        }
        else
        {
            // When the level has changed, the bar fills to 100 and lastLv goes up by one. The
            // coroutine then waits until Update has filled the bar before opening the upgrade
            // panel for the new lastLv. Each run moves lastLv by at most one step.
            _barTarget = 100;
            Singleton<AccountSystem>.Instance.lastLv++;
            yield return new WaitUntil(() =>_expBar.value >= _barTarget);
            var t_view = CreatePanel<ViewPlayerUpgrade>("ViewPlayerUpgrade");
            t_view.Set(Singleton<AccountSystem>.Instance.lastLv,this);
        }
    }
#endregion

    /// <summary>
    /// A p_win of 1 takes the win branches; any other value takes the lose branches. This reads
    /// _view, so ViewInit must run first.
    /// </summary>
    public void SetResult(int p_win)
    {
        _expBar = _view.m_common_jingyan1;
        int ggole = 0;
        int gcoin = 0;
        // In a group room neither tally runs, so ggole and gcoin stay 0.
        if (!RoomDatRecorder.Instance.groupsRoom)
        {
            switch (RoomDatRecorder.Instance.gameModel)
            {
                case GameModel.Trial:
                    _view.m_common_button_21.visible = false;
                    // Trial rewards come from the first player_info row, where reward_itemid and
                    // item_count are parallel semicolon lists. Amounts for ids 102 and 103 are
                    // halved with integer division, so "7" adds 3.
                    string[] t_predata = ConfigManager.player_infoMananger.datas[0].reward_itemid.Split(';');
                    string[] t_preresult = ConfigManager.player_infoMananger.datas[0].item_count.Split(';');
                    for (int i = 0; i < t_predata.Length; i++)
                    {
                        if (t_predata[i] == 102.ToString())
                        {
                            ggole += int.Parse(t_preresult[i])/2;
                        }
                        else if (t_predata[i] == 103.ToString())
                        {
                            gcoin += int.Parse(t_preresult[i])/2;
                        }
                    }
                    
                    break;
                default:
                    if (RoomManager.Instance.rewardList != null)
                    {
                        // rewardList is read as flat id/amount pairs. For example, [102, 50, 103,
                        // 20] gives ggole 50 and gcoin 20. The step of 2 and the read at i+1 rely
                        // on an even count.
                        for (int i = 0; i < RoomManager.Instance.rewardList.Count; i = i+2)
                        {
                            if (RoomManager.Instance.rewardList[i] == 102)
                            {
                                ggole = ggole + RoomManager.Instance.rewardList[i+1];
                            }
                            else if (RoomManager.Instance.rewardList[i] == 103)
                            {
                                gcoin = gcoin + RoomManager.Instance.rewardList[i+1];
                            }
                        }
                    }
                    break;
            }
        }
        {
            // Trial matches are not reported. Other matches log a begin and then, at once, a
            // completed or failed event under one label. The label is an optional team prefix, the
            // game mode name and a find or hide suffix.
            if (RoomDatRecorder.Instance.gameModel != GameModel.Trial)
            {
                string t_playMode = RoomDatRecorder.Instance.groupsRoom ? "组队_" : string.Empty;
                t_playMode += ConfigManager.wordStock.GetGameModeName(RoomDatRecorder.Instance.gameModel);
                t_playMode += "_" + (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.find
                                    ? "寻找"
                                    : "隐藏");
                TalkingDataManager.Instance.playerMissionOnBegin(t_playMode);
                if (p_win == 1)
                {
                    TalkingDataManager.Instance.playerMissionOnCompleted(t_playMode);
                }
                else
                {
                    TalkingDataManager.Instance.playerMissionOnFail(t_playMode, t_playMode + "失败");
                }
            }
        }
        _view.m_font_jy3.text = "LV." + Singleton<AccountSystem>.Instance.lv;
        _view.m_common_jingyan1.m_font_jy.text = Singleton<AccountSystem>.Instance.exp + "/" +
         ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv);
        _view.m_font_jy2.text = gcoin.ToString();
        // t_playerEGold and t_teamEGold take the 102 amount from the reward_win and team_reward
        // entries. If id 102 appears more than once, the last one wins; if it is absent, the value
        // stays 0.
        string[] t_data = ConfigManager.rewardConstantMananger.dic["reward_win"].reward_itemid.Split(';');
        string[] t_result = ConfigManager.rewardConstantMananger.dic["reward_win"].item_count.Split(';');
        // p_lv picks the m_c1 page at the end. Won as finder gives 2 (Normal, Arena, Chase) or 0
        // (Zombie); won as hider gives 3 or 1; lost as finder gives 5 or 4; lost as hider gives 6;
        // Trial gives 7. Any other combination stays 0.
        int p_lv = 0;
        int t_playerEGold = 0;
        int t_teamEGold = 0;
        for (int i = 0; i < t_data.Length; i++)
        {
            if (t_data[i] == "102")
            {
                t_playerEGold = int.Parse(t_result[i]);
            }
        }
        t_data = ConfigManager.rewardConstantMananger.dic["team_reward"].reward_itemid.Split(';');
        t_result = ConfigManager.rewardConstantMananger.dic["team_reward"].item_count.Split(';');
        for (int i = 0; i < t_data.Length; i++)
        {
            if (t_data[i] == "102")
            {
                t_teamEGold = int.Parse(t_result[i]);
            }
        }
        if (RoomManager.Instance.roomResultData == null)
        {
            // With no result data only this log runs. The page texts stay unset, but a page is
            // still selected below.
            Debug.Log("没有返回结算信息");
        }
        else
        {
            // The local player's row, looked up by LoginManager.Uid and used for every page below.
            InRoomPlayerResultData t_displayData = RoomManager.Instance.roomResultData.playersData[LoginManager.Uid];
            if (p_win == 1)
            {
                ShowEffect();
                if (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.find)
                {
                    switch (RoomDatRecorder.Instance.gameModel)
                    {
                        case GameModel.Normal:
                        case GameModel.Arena:
                        case GameModel.Chase:
                            p_lv = 2;
                            _view.m_common_z_jiesuan_main_03.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_03.m_font_num_01.text = t_displayData.killReward.ToString();
                            _view.m_common_z_jiesuan_main_03.m_font_num_02.text = t_playerEGold.ToString();
                            _view.m_common_z_jiesuan_main_03.m_font_num_03.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_03.m_font_num_04_2.text = ggole.ToString();
                            _view.m_common_z_jiesuan_main_03.m_font_num_04.text = t_displayData.killcount.ToString();
                            break;
                        case GameModel.Zombie:
                            p_lv = 0;
                            _view.m_common_z_jiesuan_main_01.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_01.m_font_num_01.text = t_displayData.killReward.ToString();
                            _view.m_common_z_jiesuan_main_01.m_font_num_02.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_01.m_font_num_03.text = ggole.ToString();
                            // killrate is a fraction turned into a whole percent: 0.456 shows
                            // "45%", because the int cast truncates.
                            _view.m_common_z_jiesuan_main_01.m_font_num_04_2.text = (int)(t_displayData.killrate * 100) + "%";
                            _view.m_common_z_jiesuan_main_01.m_font_num_04.text = t_displayData.killcount.ToString();
                            break;
                    }
                }
                else if (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.hide)
                {
                    switch (RoomDatRecorder.Instance.gameModel)
                    {
                        case GameModel.Normal:
                        case GameModel.Arena:
                        case GameModel.Chase:
                            p_lv = 3;
                            _view.m_common_z_jiesuan_main_04.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_04.m_font_num_01.text = t_displayData.aliveReward.ToString();
                            _view.m_common_z_jiesuan_main_04.m_font_num_02.text = t_playerEGold.ToString();
                            _view.m_common_z_jiesuan_main_04.m_font_num_03.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_04.m_font_num_04_2.text = ggole.ToString();
                            _view.m_common_z_jiesuan_main_04.m_font_num_04.text = t_displayData.hidetime.ToString();
                            break;
                        case GameModel.Zombie:
                            p_lv = 1;
                            _view.m_common_z_jiesuan_main_02.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_02.m_font_num_01.text = t_displayData.aliveReward.ToString();
                            _view.m_common_z_jiesuan_main_02.m_font_num_02.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_02.m_font_num_03.text = ggole.ToString();
                            _view.m_common_z_jiesuan_main_02.m_font_num_04_2.text = (int)(t_displayData.perrate * 100) + "%";
                            _view.m_common_z_jiesuan_main_02.m_font_num_04.text = RoomManager.Instance.roomResultData.data.alivehidecount.ToString();
                            break;
                    }
                }
            }
            else
            {
                if (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.find)
                {
                    switch (RoomDatRecorder.Instance.gameModel)
                    {
                        case GameModel.Normal:
                        case GameModel.Arena:
                        case GameModel.Chase:
                            p_lv = 5;
                            _view.m_common_z_jiesuan_main_06.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_06.m_font_num_01.text = t_displayData.killReward.ToString();
                            _view.m_common_z_jiesuan_main_06.m_font_num_02.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_06.m_font_num_03.text = ggole.ToString();
                            _view.m_common_z_jiesuan_main_06.m_font_num_04.text = t_displayData.killcount.ToString();
                            break;
                        case GameModel.Zombie:
                            p_lv = 4;
                            _view.m_common_z_jiesuan_main_05.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_05.m_font_num_01.text = t_displayData.killReward.ToString();
                            _view.m_common_z_jiesuan_main_05.m_font_num_02.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_05.m_font_num_03.text = ggole.ToString();
                            _view.m_common_z_jiesuan_main_05.m_font_num_04_2.text = (int)(t_displayData.killrate * 100) + "%";
                            _view.m_common_z_jiesuan_main_05.m_font_num_04.text = t_displayData.killcount.ToString();
                            break;
                    }
                }
                else if (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.hide)
                {
                    switch (RoomDatRecorder.Instance.gameModel)
                    {
                        case GameModel.Normal:
                        case GameModel.Arena:
                        case GameModel.Chase:
                            // Only non-Zombie modes have a page for a losing hider. A losing
                            // Zombie hider keeps p_lv 0.
                            p_lv = 6;
                            _view.m_common_z_jiesuan_main_07.m_common_button_29.visible = false;
                            _view.m_common_z_jiesuan_main_07.m_font_num_01.text = t_displayData.aliveReward.ToString();
                            _view.m_common_z_jiesuan_main_07.m_font_num_03.text = t_teamEGold.ToString();
                            _view.m_common_z_jiesuan_main_07.m_font_num_04_2.text = ggole.ToString();
                            _view.m_common_z_jiesuan_main_07.m_font_num_04.text = t_displayData.hidetime.ToString();
                            break;
                    }
                }
            }
        }
        // Trial replaces any page chosen above with page 7, which shows only ggole.
        if (RoomDatRecorder.Instance.gameModel == GameModel.Trial)
        {
            ShowEffect();
            p_lv = 7;
            _view.m_common_z_jiesuan_main_08.m_font_num_01.text = ggole.ToString();
        }
        _view.m_c1.selectedIndex = p_lv;
        // effect_27 is placed in the bar's fire placeholder, and Update toggles its visibility.
        var t_obj = Singleton<EffectBuider>.Instance.Play(false, "effect_27").gameObject;
        GoWrapper t_new = new GoWrapper(t_obj);
        _expBar.m_fire.SetNativeObject(t_new);
        // Group rooms skip the coroutine, so _barTarget keeps its current value and the bar stays
        // at the starting value set next.
        if (!RoomDatRecorder.Instance.groupsRoom)
        {
            StartCoroutine(UpdateExpBar());
        }
        // The starting value is (exp - gcoin) over the level's need, as a percent. For example,
        // exp 80, gcoin 30 and need 200 give 25. It is set after StartCoroutine so it replaces the
        // zero written by the coroutine's first step.
        _expBar.value = ((Singleton<AccountSystem>.Instance.exp - gcoin) / (float)ConfigManager.player_levelManager.GetNeedExp(Singleton<AccountSystem>.Instance.lv)) * 100;
        //显示下一个页面的时间
        if (ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).next == 1)
        {
            _view.m_c2.selectedIndex = 1;
            StartCoroutine(NextTimeCalc());
        }
        else
        {
            _view.m_c2.selectedIndex = 2;
        }
        
    }

    /// <summary>
    /// Polls the server countdown for the result state every 0.3 s and clamps negative values to 0.
    /// The loop ends once 0 is displayed.
    /// </summary>
    IEnumerator NextTimeCalc()
    {
        while (true)
        {
            int t_time = Singleton<ServerConnection>.Instance.GetRoomCountDown(enRoomState.result);
            if (t_time < 0)
            {
                t_time = 0;
            }
            _view.m_font_x.text = t_time.ToString();
            if(t_time == 0)
            {
                yield break;
            }
            yield return new WaitForSeconds(0.3f);
        }
    }
    private void OnSureClick(EventContext context)
    {
        // Closes with no delay, resets the panel z order, plays the sound and leaves the room.
        OnClosePanel(0f);
        Singleton<GameUIPanelController>.Instance.ResetPanelZorder();
        AudioBuilder.Instance.Build("Sound_button_02");
        Singleton<ServerConnection>.Instance.LeaveRoom();
    }
    /// <summary>
    /// 查看详细
    /// </summary>
    private void BtDetailsCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
         // Opens the details panel, which sorts one above this panel.
         CreatePanel<ViewResultDetails>("ViewResultDetails");
    }
}
