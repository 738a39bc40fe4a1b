/*
 * Shows the grade reward panel. It treats selfRankDat.getReward as a bit mask indexed by grade to
 * choose which rank_game entry to display and which state controller c1 shows. Only the coin and
 * diamond amounts from that entry are written to the panel. Claiming closes the panel, asks the
 * server for the reward, and reports any diamond amount to TalkingDataManager.
 */
using torvatra.Common;
using torvatra.Paiweisai;
using UnityEngine;
using con_reward = torvatra.Paiweisai.con_pw_jiangli_main;

public class ViewArenaReward : BasePanelManager
{
    private con_reward _view;
    /// <summary>
    /// Diamond amount read from the chosen grade's rewards; it stays 0 when that grade lists no
    /// diamonds.
    /// </summary>
    private int t_diamondCount;

    #region 覆写
    protected override PackageDat package
    {
        get { return new PackageDat("Paiweisai", "pw_jiangli_main", new string[] { "UI/Paiweisai" }); }
    }

    protected override void ViewInit()
    {
        IsAddGaryBackground();
        _view = (con_reward)m_mainUI;
        PlayOpenPanelAni();
        _view.m_common_button_01.onClick.Add(BtCloseCallback);
        _view.m_common_button_01_1.onClick.Add(BtGetCallback);
        _view.m_common_close_button.onClick.Add(BtCloseCallback);

        // Bit for the current grade: grade 3 gives 2^3 = 8.
        int t_grad = (int)Mathf.Pow(2, Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad);
        int t_id;

        // If that bit is set, or the grade is 0, the next grade is shown (capped at the last
        // config index) with c1 = 0; otherwise the current grade is shown with c1 = 1. For grade 2
        // with getReward 4, the bit is set and t_id becomes 3.
        if ((Singleton<AccountSystem>.Instance.selfRankDat.getReward & t_grad) == t_grad || 
            Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad == 0)
        {
            t_id = Mathf.Min(Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad + 1, ConfigManager.rank_gameManager.datas.Count - 1);
            _view.m_c1.selectedIndex = 0;
        }
        else
        {
            t_id = Mathf.Min(Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad, ConfigManager.rank_gameManager.datas.Count - 1);
            _view.m_c1.selectedIndex = 1;
        }

        // The loop then overrides t_id for every set bit except bit 0, ascending, so the highest
        // set bit wins: getReward 10 (bits 1 and 3) ends with t_id 4, capped at the last index. c1
        // keeps the value chosen above.
        for (int i = 0; i < ConfigManager.rank_gameManager.datas.Count; i++)
        {
            t_grad = (int)Mathf.Pow(2, i);
            if ((Singleton<AccountSystem>.Instance.selfRankDat.getReward & t_grad) == t_grad && i != 0)
            {
                t_id = Mathf.Min(i + 1, ConfigManager.rank_gameManager.datas.Count - 1);
            }
        }
            
        rank_game t_rank = ConfigManager.rank_gameManager.datas[t_id];

        _view.m_font_duanwei.text = ConfigManager.wordStock.GetString(t_rank.rank_id.ToString());

        string[] t_reward_ids = t_rank.ranking_id.Split(new char[] { ';' });
        string[] t_reward_nums = t_rank.ranking_quantity.Split(new char[] { ';' });

        // Ids other than the coin and diamond ids are ignored.
        for (int i = 0; i < t_reward_ids.Length; i++)
        {
            if (int.Parse(t_reward_ids[i]) == GameConst.coinID)
            {
                _view.m_font_jy7.text = t_reward_nums[i];
            }
            else if (int.Parse(t_reward_ids[i]) == GameConst.diamondID)
            {
                t_diamondCount = int.Parse(t_reward_nums[i]);
                _view.m_font_jy2.text = t_reward_nums[i];
            }
        }

    }

    private void BtGetCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        BtCloseCallback();
        // The panel starts closing before the reward request is sent.
        Singleton<ServerConnection>.Instance.GetRankReward();
        if (t_diamondCount > 0)
        {
            TalkingDataManager.Instance.playerGetSystemReward(t_diamondCount, "排位赛段位提升赠送");
        }
    }

    private void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        PlayClosePanelAni();
    }

    #endregion

}
