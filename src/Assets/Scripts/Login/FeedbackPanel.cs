/*
 * Feedback form. Typing into the input field inside the talk list's first child grows that child
 * to fit the text, never below 260. Send posts non-empty text through ServerConnection.FeedBack,
 * clears and shrinks the field, closes the panel and flashes a tip; empty text only flashes a
 * different tip. The panel is drawn 50 sorting orders above the game UI panel.
 */
using torvatra.Common;
using FairyGUI;

public class FeedbackPanel : BasePanelManager
{
    private con_common_yjfk_main m_feedback;
    private con_common_yjfk_font m_font;
    /// <summary>
    /// 面板资源包信息
    /// </summary>
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_yjfk_main", new[] {"UI/Common"}); }
    }
    
    /// <summary>
    /// 界面初始化
    /// </summary>
    protected override void ViewInit()
    {
        // Sits 50 orders above GameUIPanelController so it draws over that panel.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 50);
        m_feedback = (con_common_yjfk_main) m_mainView.ui;
        // The first child of the talk list holds the input field used by TextChange and
        // OnSendClick.
        m_font = m_feedback.m_common_yjfk_main1.m_list_talk.GetChildAt(0) as con_common_yjfk_font;
        IsAddGaryBackground();
        PlayOpenPanelAni();
        BindEvent();
    }

    /// <summary>
    /// 绑定事件
    /// </summary>
    private void BindEvent()
    {
        m_feedback.m_common_yjfk_main1.m_list_talk.scrollItemToViewOnClick = false;
        m_font.m_font_newname_01.onChanged.Add(TextChange);
        m_feedback.m_common_yjfk_main1.m_common_close_button.onClick.Add(OnCloseClick);
        m_feedback.m_common_yjfk_main1.m_common_button_31.onClick.Add(OnSendClick);
    }

    private void TextChange()
    {
        float height = m_font.m_font_newname_01.textHeight;
        // Keeps a 260 minimum, e.g. textHeight 180 gives 260 and 400 gives 400.
        m_font.height = height > 260 ? height : 260;
    }

    private void OnCloseClick()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        PlayClosePanelAni();
    }
    
    private void OnSendClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        if (m_font.m_font_newname_01.text != string.Empty)
        {
            Singleton<ServerConnection>.Instance.FeedBack(m_font.m_font_newname_01.text);
            m_font.m_font_newname_01.text = string.Empty;
            m_font.height = 260;
            PlayClosePanelAni();
            // Detaches the send handler after one successful send, so further clicks during the
            // close animation send nothing.
            m_feedback.m_common_yjfk_main1.m_common_button_31.onClick.Remove(OnSendClick);
            PromptManager.Instance.AddPromptWordID_Flash("tip_111");
        }
        else
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_107");
        }
    }
}
