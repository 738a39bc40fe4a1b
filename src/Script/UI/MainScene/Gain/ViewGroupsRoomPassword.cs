/*
 * Asks for a group room's password. ViewGroups creates the panel and calls SetRoomId on it.
 * Confirming closes the panel and sends JoinGroupsRoom with the stored room id and the text typed
 * in m_font_name, while the close button only closes it.
 */
using FairyGUI;
using torvatra.Common;

public class ViewGroupsRoomPassword : BasePanelManager
{
    int _roomId;
    int _roomtype;
    string _password = string.Empty;
    con_common_found_main1 _view;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_found_main1",
                                             "UI/Common");
        }
    }

    protected override void ViewInit()
    {
        _view = (con_common_found_main1)m_mainView.ui;
        IsAddGaryBackground();
        PlayOpenPanelAni(0);
        _view.m_common_close_button.onClick.Add(BtCloseCallback);
        _view.m_common_button_01.onClick.Add(BtAffirmCallback);
    }

    /// <summary>
    /// Must be called before confirming; otherwise _roomId stays 0 when the join is sent.
    /// </summary>
    public void SetRoomId(int p_roomId, int p_roomType, string p_password)
    {
        _roomId = p_roomId;
        _roomtype = p_roomType;
        _password = p_password;
    }

    void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel();
    }

    void BtAffirmCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        OnClosePanel();
        Singleton<ServerConnection>.Instance.JoinGroupsRoom(_roomId, _view.m_font_name.text);
    }
}
