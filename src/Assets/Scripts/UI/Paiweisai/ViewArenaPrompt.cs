/*
 * Shows the arena grade panel after a match. On open it displays the grade and stars as they were
 * before the last result, and one second later a coroutine switches the display to the current
 * values with effects. ViewInit binds the view, collects five star loaders and six star effect
 * slots, picks the win or lose state from RoomManager.Instance.gameWin_last, and starts
 * UpgradeEffect. Grades below 4 draw up to five star icons, while grade 4 and above show the star
 * count as text. A click anywhere on the panel closes it.
 */
using System.Collections;
using System.Collections.Generic;
using torvatra.Paiweisai;
using UnityEngine;
using torvatra.Common;
using FairyGUI;

public class ViewArenaPrompt : BasePanelManager
{
    /// <summary>
    /// Five star icons for grades below 4, filled left to right by star count.
    /// </summary>
    private GLoader[] _allStar;
    /// <summary>
    /// Slots 0 to 4 host the effect for the matching star; slot 5 is used when the grade is 4 or
    /// above.
    /// </summary>
    private GGraph[] _allStart_effect;

    private con_pw_duanwei_main _view;

    #region 覆写

    protected override PackageDat package
    {
        get { return new PackageDat("Paiweisai", "pw_duanwei_main", new string[] { "UI/Paiweisai" }); }
    }

    protected override void ViewInit()
    {
        _view = (con_pw_duanwei_main) m_mainView.ui;

        _view.onClick.Add(BtContinueCallback);

        _allStar = new GLoader[5] { _view.m_zzq_star_01, _view.m_zzq_star_02, _view.m_zzq_star_03, _view.m_zzq_star_04, _view.m_zzq_star_05 };
        _allStart_effect = new GGraph[6] { _view.m_effect_star_1, _view.m_effect_star_2, _view.m_effect_star_3, _view.m_effect_star_4, _view.m_effect_star_5, _view.m_effect_star_6 };

        // Controller c2 is 0 after a win and 1 otherwise.
        _view.m_c2.selectedIndex = RoomManager.Instance.gameWin_last ? 0 : 1;

        _view.m_t2.Play();

        StartCoroutine(UpgradeEffect());

        int t_grad = Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad;
        int t_star = Singleton<AccountSystem>.Instance.selfRankDat.arenaStar;

        // After a win the display first steps back one star from the stored data: grade 2 star 3
        // shows as grade 2 star 2, and grade 2 star 1 shows as grade 1 star 0; grade 0 is never
        // decremented.
        if (RoomManager.Instance.gameWin_last)
        {

            if (t_star == 1 && t_grad != 0)
            {
                t_grad--;
            }

            t_star--;

        }

        // The grade indexes rank_gameManager.datas directly, so it must lie within that list.
        _view.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[t_grad].rank_icon);
        _view.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[t_grad].rank_id.ToString());

        if (t_grad < 4)
        {
            _view.m_c1.selectedIndex = 0;

            for (int i = 0; i < _allStar.Length; i++)
            {
                // Slots whose index is below t_star get "pw_star_02" and the rest get
                // "pw_star_01"; with t_star 3, slots 0 to 2 are filled.
                _allStar[i].url = UIPackage.GetItemURL("Paiweisai", i < t_star ? "pw_star_02" : "pw_star_01");
            }
        }
        else
        {
            _view.m_c1.selectedIndex = 1;
            _view.m_font_yidacheng.text = "X" + t_star;

        }

        IsAddGaryBackground();
        PlayOpenPanelAni();

        _view.m_lv_up.SetPlaySettings(0, 4, 1, 3);
        _view.m_lv_up_1.SetPlaySettings(0, 4, 1, 3);

        // Each effect GameObject is wrapped in a GoWrapper so it can be hosted inside a FairyGUI
        // graph.
        GameObject l_attackEffectGOR = Singleton<EffectBuider>.Instance.Play(false, "effect_28",
            Vector3.zero, null).gameObject;
        GoWrapper l_effect = new GoWrapper(l_attackEffectGOR);
        _view.m_effect.SetNativeObject(l_effect);

        l_attackEffectGOR = Singleton<EffectBuider>.Instance.Play(false, "effect_16",
            Vector3.zero, null).gameObject;
        l_effect = new GoWrapper(l_attackEffectGOR);
        _view.m_effect_star.SetNativeObject(l_effect);

    }

    IEnumerator UpgradeEffect()
    {

        // The one-second delay keeps the pre-result state from ViewInit visible before the update
        // plays.
        yield return new WaitForSeconds(1);

        // After a loss nothing changes, and the state drawn in ViewInit stays.
        if (RoomManager.Instance.gameWin_last)
        {
            int t_grad = Singleton<AccountSystem>.Instance.selfRankDat.arenaGrad;
            int t_star = Singleton<AccountSystem>.Instance.selfRankDat.arenaStar;

            // This reads the stored data again, without the step-back: star 1 on a nonzero grade
            // plays the extra icon effect "effect_14".
            if (t_star == 1 && t_grad != 0)
            {
                GameObject l_attackEffectGOR = Singleton<EffectBuider>.Instance.Play(false, "effect_14",
                    Vector3.zero, null).gameObject;
                GoWrapper l_effect = new GoWrapper(l_attackEffectGOR);
                _view.m_effect_icon.SetNativeObject(l_effect);
            }

            _view.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[t_grad].rank_icon);
            _view.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[t_grad].rank_id.ToString());

            if (t_grad < 4)
            {
                GameObject l_attackEffectGOR = Singleton<EffectBuider>.Instance.Play(false, "effect_15",
                    Vector3.zero, null).gameObject;
                GoWrapper l_effect = new GoWrapper(l_attackEffectGOR);
                // The effect lands on the slot of the newest star; with t_star 3 that is slot 2.
                _allStart_effect[t_star - 1].SetNativeObject(l_effect);

                _view.m_c1.selectedIndex = 0;
                for (int i = 0; i < _allStar.Length; i++)
                {
                    _allStar[i].url = UIPackage.GetItemURL("Paiweisai", i < t_star ? "pw_star_02" : "pw_star_01");
                }
            }
            else
            {
                _view.m_c1.selectedIndex = 1;
                _view.m_font_yidacheng.text = "x" + t_star;
                _view.m_t4.Play();

                GameObject l_attackEffectGOR = Singleton<EffectBuider>.Instance.Play(false, "effect_15",
                    Vector3.zero, null).gameObject;
                GoWrapper l_effect = new GoWrapper(l_attackEffectGOR);
                // For grades 4 and above the star effect always uses the sixth slot.
                _allStart_effect[5].SetNativeObject(l_effect);
            }
        }
    }

    #endregion

    private void BtContinueCallback()
    {
        OnClosePanel(0);
    }
}
