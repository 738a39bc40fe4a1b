/*
 * Shows the arena leaderboard. ViewInit asks the server for rank data for the player's current
 * grade, then subscribes OnRankCallback to arenaRankListener and OnRewardCallback to MailListener;
 * Close removes both. When arenaRankListener fires, OnRankCallback fills a virtual list through
 * RenderList from AccountSystem.arenaRankDat, plus a separate row for the player's own entry. Each
 * row shows a grade icon, grade name, star count and up to three daily rewards looked up by
 * ranking. The claim button reflects whether rank mail is waiting, and a click claims the first
 * one.
 */
using torvatra.Common;
using torvatra.Paiweisai;
using FairyGUI;
using UnityEngine;
using con_phb_main = torvatra.Paiweisai.con_pw_phb_main;

public class ViewArenaRank : BasePanelManager
{
    private con_phb_main _view;

    #region 覆写

    protected override PackageDat package
    {
        get { return new PackageDat("Paiweisai", "pw_phb_main", new string[] { "UI/Paiweisai" }); }
    }

    protected override void ViewInit()
    {
        _view = (torvatra.Paiweisai.con_pw_phb_main) m_mainUI;

        PlayOpenPanelAni();
        _view.m_common_back_button.onClick.Add(BtBackCallback);
        _view.m_pw_button_new01.onClick.Add(BtRewardRuleCallback);
        _view.m_pw_button_new02.onClick.Add(BtGetRewardCallback);

        // The list is filled only when arenaRankListener later invokes OnRankCallback, not by this
        // call's return.
        Singleton<ServerConnection>.Instance.GetRankData(Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad);

        AccountSystem.arenaRankListener.AddListener(OnRankCallback, false);
        AccountSystem.MailListener.AddListener(OnRewardCallback, true);

        _view.m_font_ts_1.text = ConfigManager.constantManager.GetValue("rank_time").ToString();

    }

    /// <summary>
    /// Both listeners added in ViewInit are removed here, so the callbacks stop touching this
    /// panel's view after it closes.
    /// </summary>
    protected override void Close()
    {
        base.Close();
        AccountSystem.arenaRankListener.RemoveListener(OnRankCallback);
        AccountSystem.MailListener.RemoveListener(OnRewardCallback);
    }

    #endregion

    private void OnRewardCallback()
    {
        // The button is enabled with controller index 1 only while at least one rank mail exists;
        // otherwise it is disabled with index 0.
        _view.m_pw_button_new02.enabled = Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0 ? true : false;
        _view.m_pw_button_new02.m_c1.selectedIndex = Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0 ? 1 : 0;
    }

    /// <summary>
    /// Invoked by the virtual list for each visible row; p_index selects the entry in arenaRankDat,
    /// and arenaGrad on that entry indexes rank_gameManager.datas.
    /// </summary>
    private void RenderList(int p_index, GObject p_obj)
    {
        torvatra.Paiweisai.con_pw_phb_ban_01 t_phb_ban = (con_pw_phb_ban_01)p_obj;

        t_phb_ban.m_font_num_01.text = string.Empty + Singleton<AccountSystem>.Instance.arenaRankDat[p_index].ranking;
        t_phb_ban.m_font_lv.text = "Lv." + Singleton<AccountSystem>.Instance.arenaRankDat[p_index].lv;
        t_phb_ban.m_font_name.text = Singleton<AccountSystem>.Instance.arenaRankDat[p_index].uname;

        t_phb_ban.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai",
            ConfigManager.rank_gameManager.datas[Singleton<AccountSystem>.Instance.arenaRankDat[p_index].arenaGrad].rank_icon);
        t_phb_ban.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[Singleton<AccountSystem>.Instance.arenaRankDat[p_index].arenaGrad].rank_id.ToString());
        t_phb_ban.m_font_yidacheng.text = Singleton<AccountSystem>.Instance.arenaRankDat[p_index].arenaStar.ToString();

        // The badge is set only when headid is non-empty, and headid is parsed as an item id for
        // the icon lookup.
        if (Singleton<AccountSystem>.Instance.arenaRankDat[p_index].headid != string.Empty)
        {
            ((con_common_huizhang)t_phb_ban.m_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(Singleton<AccountSystem>.Instance.arenaRankDat[p_index].headid)).item_icon);
        }

        // Reward ids and quantities are parallel ';'-separated lists; "A;B" yields two entries.
        rank_reward t_reward = ConfigManager.rankRewardManager.GetReward(Singleton<AccountSystem>.Instance.arenaRankDat[p_index].ranking);
        string[] t_ids = t_reward.rankday_id.Split(new char[] { ';' });
        string[] t_nums = t_reward.rankday_quantity.Split(new char[] { ';' });

        // Controller c2 picks the layout by entry count: 1 selects index 2, 2 selects 1 and 3
        // selects 0; other counts leave the controller unchanged.
        if (t_ids.Length == 1)
        {
            t_phb_ban.m_c2.selectedIndex = 2;
        }
        if (t_ids.Length == 2)
        {
            t_phb_ban.m_c2.selectedIndex = 1;
        }
        if (t_ids.Length == 3)
        {
            t_phb_ban.m_c2.selectedIndex = 0;
        }
        // Slots fill from the end of the list: with ids "A;B;C", hb_03 gets C, hb_02 gets B and
        // hb_01 gets A; with "A;B", hb_03 gets B and hb_02 gets A.
        if (t_ids.Length > 0)
        {
            t_phb_ban.m_m_font_hb_03.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 1]), false));
            t_phb_ban.m_m_font_hb_03.m_fount_num.text = t_nums[t_nums.Length - 1];
        }
        if (t_ids.Length > 1)
        {
            t_phb_ban.m_m_font_hb_02.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 2]), false));
            t_phb_ban.m_m_font_hb_02.m_fount_num.text = t_nums[t_nums.Length - 2];
        }
        if (t_ids.Length > 2)
        {
            t_phb_ban.m_m_font_hb_01.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 3]), false));
            t_phb_ban.m_m_font_hb_01.m_fount_num.text = t_nums[t_nums.Length - 3];
        }

    }

    private void OnRankCallback()
    {
        // Assigning numItems after the renderer makes the virtual list call RenderList for the
        // visible rows.
        _view.m_list_phb.SetVirtual();
        _view.m_list_phb.itemRenderer = RenderList;
        _view.m_list_phb.numItems = Singleton<AccountSystem>.Instance.arenaRankDat.Count;

        if (Singleton<AccountSystem>.Instance.selfRankDat != null)
        {
            _view.m_pw_phb_ban_02.visible = true;

            // A ranking of -1 hides the player's own row; a missing selfRankDat hides it in the
            // else branch.
            _view.m_pw_phb_ban_02.visible = Singleton<AccountSystem>.Instance.selfRankDat.ranking == -1 ? false : true;

            _view.m_pw_phb_ban_02.m_font_num_01.text = string.Empty + Singleton<AccountSystem>.Instance.selfRankDat.ranking;
            // The own row takes level, nickname and badge from the account itself rather than from
            // a rank entry.
            _view.m_pw_phb_ban_02.m_font_lv.text = "Lv." + Singleton<AccountSystem>.Instance.lv;
            _view.m_pw_phb_ban_02.m_font_name.text = Singleton<AccountSystem>.Instance.nickName;

            _view.m_pw_phb_ban_02.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai",
                ConfigManager.rank_gameManager.datas[Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad].rank_icon);
            _view.m_pw_phb_ban_02.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad].rank_id.ToString());
            _view.m_pw_phb_ban_02.m_font_yidacheng.text = Singleton<AccountSystem>.Instance.selfRankDat.arenaStar.ToString();

            ((con_common_huizhang)_view.m_pw_phb_ban_02.m_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(Singleton<AccountSystem>.Instance.headIcon).item_icon);

            rank_reward t_reward = ConfigManager.rankRewardManager.GetReward(Singleton<AccountSystem>.Instance.selfRankDat.ranking);
            string[] t_ids = t_reward.rankday_id.Split(new char[] { ';' });
            string[] t_nums = t_reward.rankday_quantity.Split(new char[] { ';' });

            // The own row uses controller c1 with the same count-to-index mapping and the same
            // slot order as RenderList.
            if (t_ids.Length == 1)
            {
                _view.m_pw_phb_ban_02.m_c1.selectedIndex = 2;
            }
            if (t_ids.Length == 2)
            {
                _view.m_pw_phb_ban_02.m_c1.selectedIndex = 1;
            }
            if (t_ids.Length == 3)
            {
                _view.m_pw_phb_ban_02.m_c1.selectedIndex = 0;
            }
            if (t_ids.Length > 0)
            {
                _view.m_pw_phb_ban_02.m_m_font_hb_03.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 1]), false));
                _view.m_pw_phb_ban_02.m_m_font_hb_03.m_fount_num.text = t_nums[t_nums.Length - 1];
            }
            if (t_ids.Length > 1)
            {
                _view.m_pw_phb_ban_02.m_m_font_hb_02.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 2]), false));
                _view.m_pw_phb_ban_02.m_m_font_hb_02.m_fount_num.text = t_nums[t_nums.Length - 2];
            }
            if (t_ids.Length > 2)
            {
                _view.m_pw_phb_ban_02.m_m_font_hb_01.m_zzq_dj.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 3]), false));
                _view.m_pw_phb_ban_02.m_m_font_hb_01.m_fount_num.text = t_nums[t_nums.Length - 3];
            }
        }
        else
        {
            _view.m_pw_phb_ban_02.visible = false;
        }
    }

    private void BtBackCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        PlayClosePanelAniBack();
    }

    private void BtRewardRuleCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        CreatePanel<ViewArenaRewardRule>("ViewArenaRewardRule", true);
    }

    private void BtGetRewardCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Each click claims only the first rank mail; OnRewardCallback refreshes the button when
        // MailListener fires.
        if (Singleton<AccountSystem>.Instance.m_mailData.m_rankMail.Count > 0)
        {
            Singleton<AccountSystem>.Instance.GetRankMailGift(Singleton<AccountSystem>.Instance.m_mailData.m_rankMail[0].id);
        }

        Debug.Log("领取奖励");
    }
}
