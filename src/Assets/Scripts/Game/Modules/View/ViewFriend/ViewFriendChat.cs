/*
 * Shows the chat with one friend. Init stores that friend and subscribes OnChatCallback, which
 * points the virtual list at the friend's message list in friendChatRecord and scrolls to the
 * bottom. Each row picks the own or the friend layout by comparing the sender with
 * LoginManager.Uid, and sizes its bubble from the measured text width. Sending goes through
 * ServerConnection, and the list changes only when OnChatCallback runs again. Close unsubscribes
 * and saves read data for the friend's uid.
 */
using System.Collections.Generic;
using FairyGUI;
using DG.Tweening;

public class ViewFriendChat : BasePanelManager
{
    torvatra.Z_Friend.con_Friend_main_03 _view;
    /// <summary>
    /// Set by Init after CreatePanel. The handlers read its id and pdata.uid.
    /// </summary>
    GameFriendData _dat;
    GList _list;
    /// <summary>
    /// Holds the record's own list rather than a copy, so rows read whatever the record holds at
    /// render time.
    /// </summary>
    List<ChatData> _chatList;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Z_Friend", "Friend_main_03", new string[] {
                "UI/Z_Friend"
            });
        }
    }

    protected override void ViewInit()
    {
        _view = m_mainUI as torvatra.Z_Friend.con_Friend_main_03;
        _list = _view.m_list_talk;
        _list.SetVirtual();
        _list.itemRenderer = RenderListItem;

        _view.m_Friend_button_close0.onClick.Add(BtCloseCallback);
        _view.m_Friend_button_06.onClick.Add(BtChatEnterCallback);

        IsAddGaryBackground();
        PlayOpenPanelAni(0);
    }

    void RenderListItem(int index, GObject obj)
    {
        torvatra.Z_Friend.con_Friend_ban_05 item = obj as torvatra.Z_Friend.con_Friend_ban_05;
        // Messages whose sender is the local uid use controller index 1 with the local player's
        // head, name and name colour; all other messages use index 0 with the friend's.
        if (_chatList[index].sender == LoginManager.Uid)
        {
            item.m_c1.selectedIndex = 1;
            (item.m_common_huizhang_1 as torvatra.Common.con_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(AccountSystem.Instance.headIcon).item_icon);
            item.m_font_name_1.text = AccountSystem.Instance.nickName;

            if (AccountSystem.Instance.nameColor != -1)
            {
                item.m_font_name_1.color = ConfigManager.nameColor.GetColor(AccountSystem.Instance.nameColor);
                item.m_font_name_1.strokeColor = ConfigManager.nameColor.GetOutineColor(AccountSystem.Instance.nameColor);
            }

            // m_test holds the raw text only so it can be measured. Width is the measured width
            // plus the message length, raised to at least the name width and capped at 555, and
            // the background adds 115. Example: a measured 200 for a 10-character message gives
            // 210; a 250-wide name lifts it to 250, and the background becomes 365.
            item.m_test.text = _chatList[index].msg;

            float width = item.m_test.width + _chatList[index].msg.Length;
            if (width < item.m_font_name_1.width)
                width = item.m_font_name_1.width;

            if (width > 555f)
                width = 555f;
            item.m_font_talk_1.width = width;

            // The displayed text passes through BanMaskWork, while the measurement above used the
            // raw message.
            item.m_font_talk_1.text = ConfigManager.wordStock.BanMaskWork(_chatList[index].msg);
            item.m_bg_1.width = width + 115f;
        }
        else
        {
            item.m_c1.selectedIndex = 0;
            (item.m_common_huizhang as torvatra.Common.con_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(_dat.pdata.head)).item_icon);
            item.m_font_name.text = _dat.pdata.name;

            if (_dat.pdata.namecolor != -1)
            {
                item.m_font_name.color = ConfigManager.nameColor.GetColor(_dat.pdata.namecolor);
                item.m_font_name.strokeColor = ConfigManager.nameColor.GetOutineColor(_dat.pdata.namecolor);
            }

            item.m_font_talk.text = ConfigManager.wordStock.BanMaskWork(_chatList[index].msg);
            item.m_test.text = _chatList[index].msg;
            float width = item.m_test.width + _chatList[index].msg.Length;
            if (width < item.m_font_name.width)
                width = item.m_font_name.width;

            if (width > 555f)
                width = 555f;

            item.m_bg.width = width + 115f;
        }
    }

    protected override void Close()
    {
        base.Close();

        AccountSystem.friendChatListener.RemoveListener(OnChatCallback);
        // Saves read data for this friend's uid when the panel closes.
        AccountSystem.Instance.SaveFriendChatReadDat(_dat.pdata.uid);
    }

    void OnChatCallback()
    {
        // If this uid has no record yet, the list is emptied.
        if (AccountSystem.Instance.friendChatRecord.ContainsKey(_dat.pdata.uid))
        {
            _chatList = AccountSystem.Instance.friendChatRecord[_dat.pdata.uid].friendChats;
            _list.numItems = AccountSystem.Instance.friendChatRecord[_dat.pdata.uid].friendChats.Count;
        }
        else
        {
            _list.numItems = 0;
        }

        _list.scrollPane.ScrollBottom();
    }

    public void Init(GameFriendData p_data)
    {
        _dat = p_data;

        // Subscribing here rather than in ViewInit guarantees _dat is set before OnChatCallback,
        // which reads it, can run.
        AccountSystem.friendChatListener.AddListener(OnChatCallback, true);
    }

    private void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel(0f);
    }

    private void BtChatEnterCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        // A friend who is no longer in friends gets tip_108 and nothing is sent; empty input gets
        // tip_107.
        if(!AccountSystem.Instance.friends.ContainsKey(_dat.id))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_108");
            return;
        }

        if (string.IsNullOrEmpty(_view.m_common_shaizi_button.text))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_107");
            return;
        }

        ServerConnection.Instance.FriendChat(_dat.pdata.uid, _view.m_common_shaizi_button.text);
        // The input is cleared right after sending. The sent message appears only when the chat
        // listener refreshes the list.
        _view.m_common_shaizi_button.text = string.Empty;
    }
}
