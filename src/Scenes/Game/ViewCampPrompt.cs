// 阵营提示: 0 开局分配阵营, 1 对局结束; 显示一会儿后关闭
using torvatra.Game;

public class ViewCampPrompt : BasePanelManager
{
    /// <summary> 提示显示时间 </summary>
    private const float SHOW_TIME = 2f;

    private con_game_main_qiehuan _view;

    protected override PackageDat package
    {
        get { return new PackageDat("Game", "game_main_qiehuan", "UI/Game"); }
    }

    protected override void ViewInit()
    {
        _view = (con_game_main_qiehuan)m_mainUI;
        // Sorts 10 above the game UI panel so the prompt draws over it.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 10, true);
    }

    /// <summary>
    /// 设置提示类型
    /// </summary>
    /// <param name="p_type">0 开局分配阵营, 1 对局结束</param>
    public void Set(int p_type)
    {
        // The page is set before the open animation so it plays on the chosen prompt; the panel is
        // then closed after SHOW_TIME.
        _view.m_c1.selectedIndex = p_type;
        PlayOpenPanelAni();
        OnClosePanel(SHOW_TIME);
    }
}
