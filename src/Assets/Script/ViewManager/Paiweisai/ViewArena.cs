/*
 * Shows the player's arena grade and stars, the reward and rank buttons, and a countdown to the
 * next opening change, and starts an arena match. ViewInit fills in the grade display once through
 * RefreshGradInfo and registers mail, rank and room listeners, which Close removes.
 * RefreshCountDownTime uses the configured opening hours and the server hour to decide whether the
 * arena is open and how long that lasts. The Timer coroutine shows this every second on m_c1 page
 * 0 (open) or page 1 (closed) and recomputes it when it reaches zero. The start buttons read that
 * page and refuse to start while the arena is closed.
 */
using UnityEngine;
using FairyGUI;
using torvatra.Paiweisai;
using System;
using System.Collections;

public class ViewArena : BasePanelManager
{
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Paiweisai", "pw_main", "UI/Paiweisai", "UI/Common");
        }
    }

    con_pw_ban_01[] _grad;
    GLoader[] _allStar;

    con_pw_main _view;
    TimeSpan _countDownTime;
    bool _opening;

    #region 显示方法
    protected override void ViewInit()
    {
        RoomDatRecorder.Instance.groupsRoom = false;
        _view = m_mainUI as con_pw_main;
        // One group item for each datas_group entry, taken in order from the children of
        // m_rist_duanwei, so that list needs at least that many children.
        _grad = new con_pw_ban_01[ConfigManager.rank_gameManager.datas_group.Count];
        for (int i = 0; i < _grad.Length; i++)
        {
            _grad[i] = (_view.m_rist_duanwei.GetChildAt(i)) as con_pw_ban_01;
        }
        // Five star slots, matching the five stars per grade used in RefreshGradInfo.
        _allStar = new GLoader[5] { _view.m_pw_ban_02.m_zzq_star_01, _view.m_pw_ban_02.m_zzq_star_02,
            _view.m_pw_ban_02.m_zzq_star_03, _view.m_pw_ban_02.m_zzq_star_04, _view.m_pw_ban_02.m_zzq_star_05};
        RefreshGradInfo();
        _view.m_common_back_button.onClick.Add(BtBackCallback);
        _view.m_pw_button_01.onClick.Add(BtRewardCallback);
        _view.m_rank.onClick.Add(BtRankCallback);
        _view.m_common_button_20.onClick.Add(BtStartCallback);
		_view.m_common_button_30.onClick.Add(BtStartGrayCallback);
        PlayOpenPanelAni(0);
        ServerDat.inRoomListener.AddListener(OnInRoomCallback);
        AccountSystem.selfRankListener.AddListener(OnSelfRankCallback, true);
        AccountSystem.MailListener.AddListener(OnEmailCallback, true);


        #region 计算时间
        // The countdown is computed before the coroutine starts, so its first tick already shows a
        // value.
        RefreshCountDownTime();
        StartCoroutine(Timer());
        #endregion
    }

    protected override void Close()
    {
        ServerDat.inRoomListener.RemoveListener(OnInRoomCallback);
        AccountSystem.selfRankListener.RemoveListener(OnSelfRankCallback);
        AccountSystem.MailListener.RemoveListener(OnEmailCallback);
    }

    void OnEmailCallback()
    {
        (_view.m_rank as torvatra.Common.con_common_button_19).m_c1.selectedIndex = Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0 ? 1 : 0;
    }

    void RefreshCountDownTime()
    {
        // Starts as closed; only the first pass or the no-hours case marks the arena open.
        _opening = false;
        OpeningHours[] hours = ConfigManager.playerAssignmentMananger.GetOpeningHours(GameModel.Arena);
        int endHour = -1;
        // First pass: a window that contains the server hour means open, counting down to its end.
        // With windows 10–12 and 20–22 at hour 11, endHour is 12.
        for (int i = 0; i < hours.Length; i++)
        {
            if (hours[i].startTime <= Singleton<ServerConnection>.Instance.serverDate.Hour && hours[i].endTime > Singleton<ServerConnection>.Instance.serverDate.Hour)
            {
                endHour = hours[i].endTime;
                _opening = true;
                break;
            }
        }
        if (endHour == -1)
        {
            // Second pass, when closed: count down to the next start later today. At hour 15, i=1
            // starts at 20 and the previous window ended at 12, so endHour is 20. At hour 8, i=0
            // gives 10. The first later start ends the search either way.
            for (int i = 0; i < hours.Length; i++)
            {
                if (hours[i].startTime > Singleton<ServerConnection>.Instance.serverDate.Hour)
                {
                    if (i == 0)
                    {
                        endHour = hours[i].startTime;
                    }
                    else if (hours[i - 1].endTime <= Singleton<ServerConnection>.Instance.serverDate.Hour)
                    {
                        endHour = hours[i].startTime;
                    }
                    break;
                }
            }
        }
        // No start remains today, so the countdown runs to the first window's start tomorrow; at
        // hour 23 that is 10:00, about 11 hours away.
        if (endHour == -1 && hours.Length > 0)
        {
            _countDownTime = Singleton<ServerConnection>.Instance.serverDate.Date.AddDays(1).AddHours(hours[0].startTime) - Singleton<ServerConnection>.Instance.serverDate;
            return;
        }
        // With no windows at all, the arena counts as always open with a zero countdown, which
        // Timer recomputes every second.
        if (endHour == -1)
        {
            _opening = true;
            _countDownTime = TimeSpan.Zero;
            return;
        }
        // The target is endHour:00 on the server's current day.
        _countDownTime = new DateTime(Singleton<ServerConnection>.Instance.serverDate.Year,
            Singleton<ServerConnection>.Instance.serverDate.Month,
            Singleton<ServerConnection>.Instance.serverDate.Day,
            endHour, 0, 0) - Singleton<ServerConnection>.Instance.serverDate;
    }

    IEnumerator Timer()
    {
        while (true)
        {
            if (_opening)
            {
                if (_view.m_c1.selectedIndex != 0)
                {
                    _view.m_c1.selectedIndex = 0;
                }
                // Only the hours, minutes and seconds are shown; whole days in the span are not.
                _view.m_font_name_2.text = string.Format("{0}: {1}: {2}", _countDownTime.Hours.ToString("00"), _countDownTime.Minutes.ToString("00"), _countDownTime.Seconds.ToString("00"));
            }
            else
            {
                if (_view.m_c1.selectedIndex != 1)
                {
                    _view.m_c1.selectedIndex = 1;
                }
                _view.m_font_name_4.text = string.Format("{0}: {1}: {2}", _countDownTime.Hours.ToString("00"), _countDownTime.Minutes.ToString("00"), _countDownTime.Seconds.ToString("00"));
            }
            // The countdown drops by one second per tick without rereading the server time, until
            // it reaches zero and is recomputed.
            _countDownTime = _countDownTime.Subtract(new TimeSpan(0, 0, 1));
            if (_countDownTime.TotalSeconds <= 0)
            {
                RefreshCountDownTime();
            }
            yield return new WaitForSeconds(1);
        }
    }

    void OnSelfRankCallback()
    {
        // getReward is a bit mask with one bit per grade, and bit arenaGrad is checked: grade 2
        // gives 4, and getReward 5 (binary 101) contains it. The button uses page 0 when that bit
        // is set or the grade is 0, and page 1 otherwise.
        int rankSign = (int)Mathf.Pow(2, Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad);
        if ((Singleton<AccountSystem>.Instance.selfRankDat.getReward & rankSign) == rankSign || Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad == 0)
        {
            _view.m_pw_button_01.m_c1.selectedIndex = 0;
        }
        else
        {
            _view.m_pw_button_01.m_c1.selectedIndex = 1;
        }
        //赛季奖励按钮的显示
        rankSign = (int)Mathf.Pow(2, 4);
        // When bit 4 (value 16) is set, the reward button is hidden completely.
        if ((Singleton<AccountSystem>.Instance.selfRankDat.getReward & rankSign) == rankSign)
        {
            _view.m_pw_button_01.visible = false;
        }
        else
        {
            _view.m_pw_button_01.visible = true;
        }
    }

    void OnInRoomCallback()
    {
        OnClosePanel(0);
    }

    void BtBackCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        PlayClosePanelAniBack(null, 0);
        BindAll.mainViewAnimation.SendEvent();
    }

    void BtRewardCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewArenaReward>("arenaRewardview");
    }

    void BtRankCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BasePanelManager.CreatePanel<ViewArenaRank>("ViewArenaRank");
    }

    void BtStartCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Page 1 is the closed state set by Timer, so a tip is shown instead of joining.
        if (_view.m_c1.selectedIndex == 1)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_96");
            return;
        }


        BasePanelManager.CreatePanel<ViewLoading>("Loading");
        RoomDatRecorder.Instance.gameModel = GameModel.Arena;
        // Arena's fixed room string; ViewVs.JoinGame sends other strings for the other modes.
        Singleton<ServerConnection>.Instance.InRoom("-2");
    }

    void BtStartGrayCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // This button only explains why the arena can't start; when the arena is open, it does
        // nothing.
        if (_view.m_c1.selectedIndex == 1)
        {
            //赛季还没开始
            PromptManager.Instance.AddPromptWordID_Flash("tip_96");
            return;
        }
    }

    void RefreshGradInfo()
    {
        // grad is an index into rank_gameManager.datas, and star is the count within that grade.
        int grad = Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad;
        int star = Singleton<AccountSystem>.Instance.selfRankDat.arenaStar;
        _view.m_pw_ban_02.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[grad].rank_icon);
        _view.m_pw_ban_02.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[grad].rank_id.ToString());
        // Below the top grade, the stars needed are 5 - star + 1 (3 stars gives 3), and slots
        // before index star are lit. At the top grade, the star total is shown as a number.
        if (grad < ConfigManager.rank_gameManager.datas.Count - 1)
        {
            _view.m_pw_ban_02.m_c1.selectedIndex = 0;
            _view.m_pw_ban_02.m_font_tishi.text = string.Format("再获得{0}颗星后进入{1}", 5 - star + 1, ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[grad + 1].rank_id.ToString()));
            for (int i = 0; i < _allStar.Length; i++)
            {
                _allStar[i].url = UIPackage.GetItemURL("Paiweisai", i < star ? "pw_star_02" : "pw_star_01");
            }
        }
        else
        {
            _view.m_pw_ban_02.m_font_tishi.text = string.Empty;
            _view.m_pw_ban_02.m_c1.selectedIndex = 1;
            _view.m_pw_ban_02.m_font_yidacheng.text = "x" + star;
        }

        // Converts the datas grade to a group index. It walks up from the current grade to the
        // first entry whose rank_id is a group id, and uses that group index if it is the current
        // grade, or one less otherwise. With group ids at datas 0, 3 and 6 and grade 4, i=6 has
        // group index 2, so grad becomes 1. If nothing matches, grad keeps the datas index.
        for (int i = Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad; i < ConfigManager.rank_gameManager.datas.Count; i++)
        {
            if (ConfigManager.rank_gameManager.datas_groupId.Contains(ConfigManager.rank_gameManager.datas[i].rank_id))
            {
                if (i == Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad)
                {
                    grad = ConfigManager.rank_gameManager.datas_groupId.IndexOf(ConfigManager.rank_gameManager.datas[i].rank_id);
                }
                else
                {
                    grad = ConfigManager.rank_gameManager.datas_groupId.IndexOf(ConfigManager.rank_gameManager.datas[i].rank_id);
                    grad--;
                }
                break;
            }
        }
        // Groups below the player's are set to page 1, the player's group to page 2, and higher
        // groups to page 0.
        for (int i = 0; i < _grad.Length; i++)
        {
            if (i < grad)
            {
                _grad[i].m_c1.selectedIndex = 1;
            }
            else if (i == grad)
            {
                _grad[i].m_c1.selectedIndex = 2;
            }
            else
            {
                _grad[i].m_c1.selectedIndex = 0;
            }
            // The name is looked up using rank_icon_1 as the word key, the same value used for the
            // icon.
            _grad[i].m_font_dw_name.text = ConfigManager.wordStock.GetString((ConfigManager.rank_gameManager.datas_group[i].rank_icon_1).ToString());
            _grad[i].m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas_group[i].rank_icon_1);
        }
    }
    #endregion
}
