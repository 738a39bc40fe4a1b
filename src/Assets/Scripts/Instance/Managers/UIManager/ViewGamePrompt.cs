/*
 * Shows a floating text prompt. Create opens the GamePrompt panel, and Init sets the text, plays
 * its animation and asks for the panel to close after SHOW_TIME. On closing, the PromptManager, if
 * present, clears its current flash prompt.
 */
using torvatra.Game;

/// <summary>
/// 飘字提示
/// </summary>
public class ViewGamePrompt : BasePanelManager
{
    /// <summary> 提示显示时间 </summary>
    private const float SHOW_TIME = 1.5f;

    protected override PackageDat package
    {
        get { return new PackageDat("Game", "game_tishi1_main", "UI/Game"); }
    }

    private con_game_tishi1_main _view;

    protected override void ViewInit()
    {
        _view = (con_game_tishi1_main)m_mainUI;
        // Sits 100 above the game UI panel's sorting order, so it draws over that panel.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 100, true);
    }

    public void Init(string p_text)
    {
        _view.m_font_tili.text = p_text;
        _view.m_t0.Play();
        OnClosePanel(SHOW_TIME);
    }

    protected override void Close()
    {
        if (PromptManager.Instance != null)
        {
            PromptManager.Instance.CurrentPromptClear_flash();
        }
    }

    public static void Create(string p_text)
    {
        CreatePanel<ViewGamePrompt>("GamePrompt", true).Init(p_text);
    }
}
