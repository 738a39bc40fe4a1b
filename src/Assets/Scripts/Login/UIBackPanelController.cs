/*
 * Back dialog whose confirm and cancel buttons are bound in ViewInit. Both just play the close
 * animation, so the two choices behave the same in this class.
 */
using FairyGUI;

/// <summary>
/// 退出界面控制器
/// </summary>
public class UIBackPanelController : BasePanelManager
{
    private torvatra.Common.con_common_back_main m_back;

    /// <summary>
    /// 面板资源包信息
    /// </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_back_main", new[] {"UI/Common"}); }
    }
    
    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void ViewInit()
    {
        // The cast must match the common_back_main component named in package.
        m_back = (torvatra.Common.con_common_back_main)m_mainView.ui;
        m_back.m_common_back_main1.m_common_button_01.onClick.Add(OnSureClick);
        m_back.m_common_back_main1.m_common_button_04.onClick.Add(OnCancelClick);
        PlayOpenPanelAni();
    }

    private void OnSureClick(EventContext context)
    {
        PlayClosePanelAni();
    }
    
    private void OnCancelClick(EventContext context)
    {
        PlayClosePanelAni();
    }
}
