/*
 * Shows a level-up popup for a given level, with reward totals and two effects, then hands control
 * back to the result screen that opened it. Callers open the panel and then call one Set overload,
 * which relies on _view being assigned in ViewInit.
 */
using UnityEngine;
using FairyGUI;

public class ViewPlayerUpgrade : BasePanelManager
{
    ViewResult _viewResult;
    ViewSettle_Team _viewResult_team;
    torvatra.Common.con_common_lvup_main1 _view;

    protected override PackageDat package { get { return new PackageDat("Common", "common_lvup_main1", new string[] { "UI/Common"}); } }
    protected override void ViewInit()
    {
        _view=m_mainView.ui as torvatra.Common.con_common_lvup_main1;
        _view.m_c1.selectedIndex=3;
        // Sorted 40 above GameUIPanelController's order, so it draws over panels at that order.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder+40,true);
        IsAddGaryBackground();
        PlayOpenPanelAni();
        AudioBuilder.Instance.Build("Sound_ui_13",false);
        // Click-to-close is attached only when CloseView runs through InvokeFunc with 1f, so
        // earlier taps do nothing.
        InvokeFunc(CloseView,1f);

        _view.m_lv_up_01.SetPlaySettings(0,4,1,3);
        _view.m_lv_up_02.SetPlaySettings(0,4,1,3);
    }

    void CloseView()
    {
        _view.onClick.Add(BtContinueCallback);
    }

    void BtContinueCallback()
    {
        OnClosePanel();
        // The solo result view is checked first; if both views were set, only it resumes its exp
        // bar.
        if(_viewResult)
        {
            _viewResult.StartUpdateExpBar();
        }
        else if(_viewResult_team)
        {
            _viewResult_team.StartUpdateExpBar();
        }
    }

    public void Set(int p_lv,ViewResult p_view)
    {
        Set(p_lv,p_view,null);
    }

    public void Set(int p_lv,ViewSettle_Team p_view)
    {
        Set(p_lv,null,p_view);
    }



    public void Set(int p_lv,ViewResult p_view,ViewSettle_Team p_teamView)
    {
        _viewResult = p_view;
        _viewResult_team=p_teamView;
        _view.m_font_jy2_2.text=string.Format("Lv.{0}",p_lv);

        // 赠送钻石
        int cashNum = 0;
        int diamondNum = 0;
        // Parallel ';'-separated lists for the level: ids "B;A" with counts "100;5", where B is
        // Item_102 and A is Item_101, give cashNum 100 and diamondNum 5.
        string[] reward_itemid_array = ConfigManager.player_levelManager.dic[p_lv].reward_itemid.Split(';');
        string[] item_count_array = ConfigManager.player_levelManager.dic[p_lv].item_count.Split(';');
        
        for (int index = 0; index < reward_itemid_array.Length; index++)
        {
            if (reward_itemid_array[index] == ((int)Item.TYPE.Item_102).ToString())
            {
                cashNum += int.Parse(item_count_array[index]);
            }
            else if (reward_itemid_array[index] == ((int)Item.TYPE.Item_101).ToString())
            {
                diamondNum += int.Parse(item_count_array[index]);
            }
        }
        _view.m_font_jy7.text=cashNum.ToString();
        _view.m_font_jy2.text=diamondNum.ToString();

        GameObject tempObject=Singleton<EffectBuider>.Instance.Play(false,"effect_16",Vector3.zero).gameObject;
        GoWrapper wrap=new GoWrapper(tempObject);
        _view.m_effect.SetNativeObject(wrap);

        tempObject=Singleton<EffectBuider>.Instance.Play(false,"effect_28",Vector3.zero).gameObject;
        wrap=new GoWrapper(tempObject);
        _view.m_effect1.SetNativeObject(wrap);

        // diamondNum is reported even when it is 0.
        TalkingDataManager.Instance.playerGetSystemReward(diamondNum, "玩家升级赠送");
    }
}
