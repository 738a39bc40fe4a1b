/*
 * Purchase dialog that casts its view and plays the open animation. SetHeroName writes into the
 * hero-name text field, so it needs ViewInit to have run first. The close and confirm handlers
 * both just play the close animation.
 */
using torvatra.Common;
using FairyGUI;

public class GouMaiPanelController : BasePanelManager
{
    private con_common_goumai_main m_goumai;
    /// <summary>
    /// 面板资源包信息
    /// </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_goumai_main", new[] { "UI/Common" }); }
    }
    
    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void ViewInit()
    {
        m_goumai = (con_common_goumai_main) m_mainView.ui;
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

    public void SetHeroName(string name)
    {
        m_goumai.m_common_goumai_main1.m_font_heroname.text = name;
    }
}
