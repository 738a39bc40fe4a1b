/*
 * Name dialog that binds its close and confirm buttons in ViewInit and plays the open animation.
 * Both buttons only play the close animation, so confirming neither reads nor submits a name.
 */
using FairyGUI;

public class NamePanelController : BasePanelManager
{
    private torvatra.Common.con_common_name_main m_name;
    /// <summary>
    /// 面板资源包信息
    /// </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_name_main", new[] { "UI/Common" }); }
    }
    
    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void ViewInit()
    {
        // Casts the generic main view to the name component so its buttons can be reached.
        m_name = (torvatra.Common.con_common_name_main) m_mainView.ui;
        m_name.m_common_name_main1.m_common_close_button.onClick.Add(OnCloseClick);
        m_name.m_common_name_main1.m_common_button_01.onClick.Add(OnSureClick);
        PlayOpenPanelAni();
    }

    private void OnCloseClick(EventContext context)
    {
        PlayClosePanelAni();
    }

    private void OnSureClick(EventContext context)
    {
        PlayClosePanelAni();
    }
}
