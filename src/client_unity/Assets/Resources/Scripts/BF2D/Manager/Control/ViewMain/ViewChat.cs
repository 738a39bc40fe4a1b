// 游戏内聊天框: 展开/收起, 发送, 聊天记录, 收起时的未读数
using torvatra.Game;
using FairyGUI;
using FairyGUI.Utils;

public class ViewChat : con_game_ban_talk
{
    /// <summary> 聊天记录条数上限 </summary>
    private const int MAX_ITEMS = 30;

    /// <summary>
    /// Messages from others received while the box is collapsed (page 0); opening resets it.
    /// </summary>
    private int _unread;

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);

        // Starts collapsed, with no last-message preview and no unread badge.
        m_c1.selectedIndex = 0;
        m_font_talk.text = string.Empty;
        RefreshUnread(0);
        m_game_button_news.onClick.Add(BtOpenCallback);
        m_game_button_small.onClick.Add(BtCloseCallback);
        m_game_button_fasong.onClick.Add(BtSendCallback);
        ServerDat.chatListener.AddListener(OnChatCallback);
    }

    public override void Dispose()
    {
        ServerDat.chatListener.RemoveListener(OnChatCallback);

        base.Dispose();
    }

    private void BtOpenCallback()
    {
        m_c1.selectedIndex = 1;
        RefreshUnread(0);
    }

    private void BtCloseCallback()
    {
        m_c1.selectedIndex = 0;
    }

    private void BtSendCallback()
    {
        string msg = m_font_talk01.text.Trim();
        // Whitespace-only input sends nothing and is left in the field.
        if (msg.Length == 0)
        {
            return;
        }
        // Nothing is added to the list here; entries come only from OnChatCallback, which also
        // covers the local player's uid.
        Singleton<ServerConnection>.Instance.Chat(msg);
        m_font_talk01.text = string.Empty;
    }

    private void OnChatCallback(long p_uid, string p_msg)
    {
        string uname = string.Empty;
        string lv = string.Empty;
        // A sender missing from the room's player pool shows with empty name and level, so the
        // preview reads ": hello".
        if (RoomManager.Instance != null && RoomManager.Instance.PlayersPool().ContainsKey(p_uid))
        {
            uname = RoomManager.Instance.PlayersPool()[p_uid].uname;
            lv = "Lv." + RoomManager.Instance.PlayersPool()[p_uid].lv;
        }
        con_chatItem item = UIPackage.CreateObject("Game", "chatItem") as con_chatItem;
        bool self = p_uid == LoginManager.Uid;
        // Page 1 with the _02 fields shows the local player's own messages; others use page 0 and
        // the _01 fields.
        item.m_c1.selectedIndex = self ? 1 : 0;
        (self ? item.m_mes_lv_02 : item.m_mes_lv_01).text = lv;
        (self ? item.m_mes_name_02 : item.m_mes_name_01).text = uname;
        (self ? item.m_mes_talk_02 : item.m_mes_talk_01).text = p_msg;
        m_chatList.AddChild(item);
        // Keeps at most MAX_ITEMS entries: adding the 31st disposes the oldest at index 0.
        if (m_chatList.numChildren > MAX_ITEMS)
        {
            m_chatList.RemoveChildAt(0, true);
        }
        m_chatList.scrollPane.ScrollBottom();
        m_font_talk.text = uname + ": " + p_msg;

        // For example, three messages from others while collapsed make the badge show 3 until the
        // box is opened.
        if (m_c1.selectedIndex == 0 && !self)
        {
            RefreshUnread(_unread + 1);
        }
    }

    private void RefreshUnread(int p_count)
    {
        _unread = p_count;
        m_game_button_news.m_c1.selectedIndex = p_count > 0 ? 1 : 0;
        m_game_button_news.m_font_num.text = p_count > 0 ? p_count.ToString() : string.Empty;
    }
}
