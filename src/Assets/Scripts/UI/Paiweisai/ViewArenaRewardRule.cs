/*
 * Lists every rank reward tier from rankRewardManager.datas in a virtual list. Each row shows the
 * rank range of its tier and up to three rewards, filled into slots from the end of the reward
 * list. The close button plays a sound and closes the panel.
 */
using UnityEngine;
using torvatra.Common;
using torvatra.Paiweisai;
public class ViewArenaRewardRule : BasePanelManager
{
    private con_pw_jiangli_new_main _view;

    #region 覆写

    protected override PackageDat package
    {
        get { return new PackageDat("Paiweisai", "pw_jiangli_new_main", new string[] { "UI/Paiweisai" }); }
    }

    protected override void ViewInit()
    {
        _view = (con_pw_jiangli_new_main)m_mainUI;

        PlayOpenPanelAni();
        IsAddGaryBackground();
        _view.m_common_close_button.onClick.Add(BtCloseCallback);
        _view.m_font_dianji_1.text = ConfigManager.constantManager.GetValue("rank_time").ToString();
        Debug.Log(ConfigManager.rankRewardManager.datas.Count);
        _view.m_liat_jl.SetVirtual();
        _view.m_liat_jl.itemRenderer = RenderList;
        // Assigning numItems makes the list render one row per config entry through RenderList.
        _view.m_liat_jl.numItems = ConfigManager.rankRewardManager.datas.Count;


    }

    private void RenderList(int p_index, FairyGUI.GObject p_obj)
    {
        con_pw_ban_03 t_ban = (con_pw_ban_03)p_obj;

        rank_reward t_reward = ConfigManager.rankRewardManager.datas[p_index];

        // Equal bounds show one number; otherwise "up~down" is shown. rank_up 4 with rank_down 10
        // gives "4~10", and a rank_down of -1 prints "~~", so rank_up 101 gives "101~~~".
        if (t_reward.rank_up != t_reward.rank_down)
        {
            t_ban.m_font_newname_02.text = string.Format("{0}~{1}",t_reward.rank_up, t_reward.rank_down != -1 ? t_reward.rank_down.ToString() : "~~");
        }
        else
        {
            t_ban.m_font_newname_02.text = t_reward.rank_up.ToString();
        }


        string[] t_ids = t_reward.rankday_id.Split(new char[] { ';' });
        string[] t_nums = t_reward.rankday_quantity.Split(new char[] { ';' });

        // Controller c1 maps 1 entry to index 2, 2 entries to 1 and 3 entries to 0; other counts
        // leave it unchanged.
        if (t_ids.Length == 1)
        {
            t_ban.m_c1.selectedIndex = 2;
        }
        if (t_ids.Length == 2)
        {
            t_ban.m_c1.selectedIndex = 1;
        }
        if (t_ids.Length == 3)
        {
            t_ban.m_c1.selectedIndex = 0;
        }
        // As in the leaderboard, the last id fills slot 03, the second-to-last fills 02 and the
        // third-from-last fills 01.
        if (t_ids.Length > 0)
        {
            t_ban.m_font_hb_03.url = FairyGUI.UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 1]), false));
            t_ban.m_font_num_03.text = t_nums[t_nums.Length - 1];
        }
        if (t_ids.Length > 1)
        {
            t_ban.m_font_hb_02.url = FairyGUI.UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 2]), false));
            t_ban.m_font_num_02.text = t_nums[t_nums.Length - 2];
        }
        if (t_ids.Length > 2)
        {
            t_ban.m_font_hb_01.url = FairyGUI.UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItemIco(int.Parse(t_ids[t_ids.Length - 3]), false));
            t_ban.m_font_num_01.text = t_nums[t_nums.Length - 3];
        }
    }
    #endregion

    private void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        OnClosePanel(0);
    }
}
