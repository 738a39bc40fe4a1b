/*
 * Shows help text for a game mode. After the panel is created, SetIntro uses the GameModel's
 * integer value as a string key into wordStock and writes the result into the first child of
 * m_list_01; for example, a mode with value 3 reads key "3".
 */
using FairyGUI;
using torvatra.Common;

public class ViewHelp : BasePanelManager
{
    con_common_help_main1 _view;
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_help_main1",
                                             "UI/Common");
        }
    }

    protected override void ViewInit()
    {
        _view = (con_common_help_main1)m_mainUI;
        IsAddGaryBackground();
        PlayOpenPanelAni(0);
        _view.m_common_close_button.onClick.Add(CloseCallback);
    }

    void CloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel();
    }

    public void SetIntro(GameModel p_model)
    {
        string content = ConfigManager.wordStock.GetString(((int)p_model).ToString());
        (_view.m_list_01.GetChildAt(0) as con_common_help).m_font_zhanghao.text = content;
    }
}
