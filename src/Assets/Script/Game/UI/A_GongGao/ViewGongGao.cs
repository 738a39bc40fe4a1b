/*
 * Shows a list of notices, one button per notice, plus a content area for the chosen one. ViewInit
 * subscribes to NoticeSystem's data and image listeners, and Close removes both before the base
 * close. On each data callback, OnDataCalllback rebuilds the button list and selects the first
 * entry. Later clicks go through BtChooseCallback to Choose, which fills the text areas and, when
 * a notice has an image string, passes it to NoticeSystem.GetImg. OnImageCallback, run by the
 * image listener, puts NoticeSystem's current image on the banner.
 */
using UnityEngine;
using FairyGUI;
using DG.Tweening;
using torvatra.A_GongGao;
using System.Collections.Generic;

public class ViewGongGao : BasePanelManager
{
    private con_GongGao_main1 _view;
    /// <summary>
    /// Replaced on every data callback; an entry's index here is the index its button carries in
    /// gameObjectName.
    /// </summary>
    private List<NoticeData> m_allNotice = new List<NoticeData>();
    private List<con_huodong_button00> m_allItem = new List<con_huodong_button00>();

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("A_GongGao", "GongGao_main1", new string[] { "UI/A_GongGao","UI/Common"});
        }
    }

    protected override void ViewInit()
    {
        _view = (con_GongGao_main1)m_mainUI;
        _view.m_common_close_button.onClick.Add(BtCloseCallback);
        PlayOpenPanelAni(0);
        NoticeSystem.NoticeListener.AddListener(OnDataCalllback, true);
        NoticeSystem.NoticeImageListener.AddListener(OnImageCallback, true);
    }

    protected override void Close()
    {
        NoticeSystem.NoticeListener.RemoveListener(OnDataCalllback);
        NoticeSystem.NoticeImageListener.RemoveListener(OnImageCallback);
        base.Close();
    }

    private void ClearChoose()
    {
        // Resets m_c1 to 0 on every button so that only the one set to 1 afterwards shows as
        // chosen.
        for (int i = 0; i < _view.m_list_hd.numChildren; i++)
        {
            (_view.m_list_hd.GetChildAt(i) as con_huodong_button00).m_c1.selectedIndex = 0;
        }
    }

    private void OnDataCalllback()
    {
        m_allNotice = NoticeSystem.Instance.GetNotice();
        // The old buttons are removed and disposed first, so a repeated data callback does not
        // stack duplicate buttons in the list.
        _view.m_list_hd.RemoveChildren(0, _view.m_list_hd.numChildren, true);
        Debug.Log("m_allNotice.count = " + m_allNotice.Count);
        for (int i = 0; i < m_allNotice.Count; i++)
        {
            con_huodong_button00 ui = UIPackage.CreateObject("A_GongGao", "huodong_button00") as con_huodong_button00;
            // BtChooseCallback reads this name back with int.Parse; for example, the third button
            // carries "2" and chooses m_allNotice[2].
            ui.gameObjectName = i.ToString();
            ui.onClick.Add(BtChooseCallback);
            ui.m_font_02.text = m_allNotice[i].title;
            ui.m_font_01.text = m_allNotice[i].title;
            // The first notice is marked and shown straight away, so whenever at least one notice
            // exists the content area is filled without a click.
            if (i == 0)
            {
                ui.m_c1.selectedIndex = 1;
                Choose(0);
            }
            m_allItem.Add(ui);
            _view.m_list_hd.AddChild(ui);
        }
    }

    private void OnImageCallback()
    {
        // When GetImg() returns null, the banner keeps its previous texture.
        if (NoticeSystem.Instance.GetImg() != null)
        {
            _view.m_zzq_banner.texture = new NTexture(NoticeSystem.Instance.GetImg());
        }

    }

    private void BtChooseCallback(EventContext p_context)
    {
        ClearChoose();
        AudioBuilder.Instance.Build("Sound_button_01", false);
        (p_context.sender as con_huodong_button00).m_c1.selectedIndex = 1;
        int index = int.Parse((p_context.sender as GObject).gameObjectName);
        Choose(index);
    }

    private void Choose(int p_index)
    {
        // An empty image string switches the panel to m_c1 state 1; any other value selects state
        // 0 and passes the string to GetImg.
        if (m_allNotice[p_index].image == string.Empty)
        {
            _view.m_c1.selectedIndex = 1;
        }
        else
        {
            _view.m_c1.selectedIndex = 0;
            NoticeSystem.Instance.GetImg(m_allNotice[p_index].image);
        }
        (_view.m_list_01.GetChildAt(0) as con_GongGao_help).m_font_zhanghao.text = m_allNotice[p_index].content;
        _view.m_font_01.text = m_allNotice[p_index].content;
    }

    private void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        OnClosePanel(0);
    }
}
