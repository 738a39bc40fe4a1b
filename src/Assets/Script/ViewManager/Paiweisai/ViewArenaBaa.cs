/*
 * Shows last month's arena season result: the grade and stars reached from a star total passed to
 * Init, and the coin and diamond rewards for that grade. Init uses the view set in ViewInit, so it
 * is called after the panel starts. The first screen tap switches to a grade-0, one-star display,
 * and a second tap closes the panel.
 */
using System;
using torvatra.Paiweisai;
using FairyGUI;

public class ViewArenaBaa : BasePanelManager
{
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Paiweisai", "pw_jiesuan_main", "UI/Paiweisai");
        }
    }

    GLoader[] _allStar;
    con_pw_jiesuan_main _view;

    #region 显示方法
    protected override void ViewInit()
    {
        _view = m_mainUI as con_pw_jiesuan_main;
        IsAddGaryBackground();
        _allStar = new GLoader[5] { _view.m_zzq_star_01, _view.m_zzq_star_02, _view.m_zzq_star_03, _view.m_zzq_star_04, _view.m_zzq_star_05 };
        _view.m_c1.selectedIndex = 0;
        _view.m_c2.selectedIndex = 0;
        // The season shown is the previous month; in January it is December of the previous year.
        int month = Singleton<ServerConnection>.Instance.serverDate.Month;
        int year = Singleton<ServerConnection>.Instance.serverDate.Year;
        if (month == 1)
        {
            year = year - 1;
        }
        _view.m_font_num_01.text = year.ToString();
        _view.m_font_num_02.text = (month == 1 ? 12 : month - 1).ToString();
        _view.onClick.Add(BtScreenCallback);
        PlayOpenPanelAni(0);
    }

    public void Init(int p_starCount)
    {
        // Five stars per grade, capped at grade 4, where stars keep counting. For example, 7 gives
        // grade 1 with 2 stars, 5 gives grade 0 with 5 stars, and 30 gives grade 4 with 10 stars.
        int grad = (p_starCount - 1) / 5;
        if (grad > 4)
        {
            grad = 4;
        }
        int star = p_starCount - grad * 5;
        _view.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[grad].rank_icon);
        if (grad < 4)
        {
            _view.m_c1.selectedIndex = 0;
            for (int i = 0; i < _allStar.Length; i++)
            {
                _allStar[i].url = UIPackage.GetItemURL("Paiweisai", i < star ? "pw_star_02" : "pw_star_01");
            }
        }
        else
        {
            _view.m_c1.selectedIndex = 1;
            _view.m_font_yidacheng.text = "x" + star;
        }

        #region 计算奖励:
        var temp = ConfigManager.rank_gameManager.datas[grad];
        // The ids and quantities are parallel ';'-separated lists. Only coin and diamond ids are
        // shown, and only the diamond amount is reported to TalkingDataManager.
        var tempRewordID = temp.rankmonths_id.Split(';');
        var tempRewordNumber = temp.rankmonths_quantity.Split(';');
        for (int i = 0; i < tempRewordID.Length; i++)
        {
            if (int.Parse(tempRewordID[i]) == GameConst.coinID)
            {
                _view.m_font_jy7.text = tempRewordNumber[i];
            }
            else if (int.Parse(tempRewordID[i]) == GameConst.diamondID)
            {
                _view.m_font_jy2.text = tempRewordNumber[i];
                TalkingDataManager.Instance.playerGetSystemReward(int.Parse(tempRewordNumber[i]),"排位赛赛季结算赠送");
            }
        }
        #endregion
    }

    void BtScreenCallback()
    {
        // The first tap replays the opening animation showing grade 0 with one lit star and
        // switches to page 1; any later tap closes the panel.
        if (_view.m_c2.selectedIndex == 0)
        {
            PlayOpenPanelAni(0);
            _view.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[0].rank_icon);
            for (int i = 0; i < _allStar.Length; i++)
            {
                _allStar[i].url = UIPackage.GetItemURL("Paiweisai", i < 1 ? "pw_star_02" : "pw_star_01");
            }
            _view.m_c2.selectedIndex = 1;
        }
        else
        {
            OnClosePanel(0);
        }
    }
    #endregion
}
