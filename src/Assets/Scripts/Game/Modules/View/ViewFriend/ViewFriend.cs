/*
 * Drives the friends panel, which has three virtual lists: current friends, pending applications
 * and recommended players. Each list reads its rows from an AccountSystem dictionary through a key
 * list that is rebuilt whenever a listener fires. ViewInit wires the buttons and subscribes to the
 * friend, chat and recommend listeners, then asks the server for search results, the friend list
 * and friend states, so the replies redraw the lists when they arrive. Close removes the same
 * subscriptions. Each row button keeps its row's id in gameObjectName, and the click callbacks
 * parse it back to send apply, accept, refuse or join requests, or to open the chat and delete
 * panels.
 */
using System;
using System.Collections.Generic;
using FairyGUI;
using System.Linq;
using System.Text;

public class ViewFriend : BasePanelManager
{
    torvatra.Z_Friend.con_Friend_main_01 _view;
    GList _friendList;
    GList _friendList_apply;
    GList _friendList_recommend;
    /// <summary>
    /// Keys of friends_recommend taken when the recommend listener fires. The recommend renderer
    /// turns a row index into a dictionary key through this list, so it must be rebuilt before
    /// numItems is set.
    /// </summary>
    List<long> _friendRecommendKeys;
    /// <summary>
    /// Friend keys in display order, rebuilt and sorted by SortOfFriend on every friend or chat
    /// update.
    /// </summary>
    List<long> _friendKeys;
    /// <summary>
    /// Application keys in the dictionary's enumeration order; unlike the friend keys they are not
    /// sorted.
    /// </summary>
    List<long> _friendApplyKeys;
    /// <summary>
    /// Friend cap of 50, shown as the denominator of the count label and checked before sending an
    /// application or accepting one.
    /// </summary>
    int _friendTop = 50;
    /// <summary>
    /// Text of the last search actually sent, so pressing search again with the same text sends
    /// nothing.
    /// </summary>
    string _lastSearchName = string.Empty;

    protected override PackageDat package
    {
        get
        {
            // Paiweisai is loaded alongside Z_Friend because every row builds its rank icon URL
            // from that package.
            return new PackageDat("Z_Friend", "Friend_main_01", new string[] {
                "UI/Z_Friend",
                "UI/Paiweisai"
            });
        }
    }

    protected override void ViewInit()
    {
        _view = m_mainUI as torvatra.Z_Friend.con_Friend_main_01;
        _friendList = _view.m_list_friend_01;
        _friendList_apply = _view.m_list_friend_02;
        _friendList_recommend = _view.m_list_friend_03;

        _view.m_common_back_button.onClick.Add(BtBackCallback);
        _view.m_Friend_ban_04.m_Friend_button_fdj.onClick.Add(BtSearchCallback);
        // The three tab buttons only play a sound here.
        _view.m_Friend_button_01.onClick.Add(BtToggleCallback);
        _view.m_Friend_button_02.onClick.Add(BtToggleCallback);
        _view.m_Friend_button_03.onClick.Add(BtToggleCallback);

        // Subscriptions are made before the server requests below so that the replies can redraw
        // the lists. Friend and chat changes both go to OnFriendDatCallback, so the unread badges
        // refresh together with the list.
        AccountSystem.friendsListener.AddListener(OnFriendDatCallback);
        AccountSystem.friendChatListener.AddListener(OnFriendDatCallback);
        AccountSystem.friendsRecommendListener.AddListener(OnFriendsRecommendCallback);

        // These requests return nothing directly; their results come back through the listeners
        // registered above.
        ServerConnection.Instance.FriendSearch(string.Empty);
        ServerConnection.Instance.FriendList();
        ServerConnection.Instance.FriendStateList();
    }

    protected override void Close()
    {
        base.Close();

        // Removes the same three handlers added in ViewInit, so a closed panel stops receiving
        // updates.
        AccountSystem.friendsListener.RemoveListener(OnFriendDatCallback);
        AccountSystem.friendChatListener.RemoveListener(OnFriendDatCallback);
        AccountSystem.friendsRecommendListener.RemoveListener(OnFriendsRecommendCallback);
    }

    void RenderListFriend(int p_index, GObject p_obj)
    {
        // With fewer than six friends, an object is hidden unless it is the list's child at
        // p_index. At six or more, every rendered object is shown.
        if (AccountSystem.Instance.friends.Count < 6)
        {
            if (_friendList.GetChildAt(p_index) != p_obj)
                p_obj.visible = false;
        }
        else
        {
            p_obj.visible = true;
        }

        if (p_obj.visible)
        {
            torvatra.Z_Friend.con_Friend_ban_01 item = p_obj as torvatra.Z_Friend.con_Friend_ban_01;
            // p_index indexes the sorted _friendKeys, and the key found there indexes the friends
            // dictionary.
            GameFriendData friendData = AccountSystem.Instance.friends[_friendKeys[p_index]];
            // Both numbers come from the single rankstar value: ArenaGradCalc gives the index into
            // rank_gameManager.datas and ArenaStarCalc gives the star count shown beside it.
            int rankid = AccountSystem.Instance.ArenaGradCalc(friendData.pdata.rankstar);
            int rankstar = AccountSystem.Instance.ArenaStarCalc(friendData.pdata.rankstar);

            (item.m_icon as torvatra.Common.con_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(friendData.pdata.head)).item_icon);
            item.m_font_lv.text = string.Format("Lv.{0}", friendData.pdata.lv);
            item.m_font_name.text = friendData.pdata.name;
            item.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[rankid].rank_icon);
            item.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[rankid].rank_id.ToString());
            item.m_font_yidacheng.text = rankstar.ToString();
            // The friend id is stored as the button name, and BtChatCallback, BtDeleteCallback and
            // BtJoinCallback read it back with long.Parse.
            item.m_Friend_button_say.gameObjectName = friendData.id.ToString();
            item.m_Friend_button_del.gameObjectName = friendData.id.ToString();
            item.m_Friend_button_04.gameObjectName = friendData.id.ToString();

            item.m_Friend_button_say.onClick.Add(BtChatCallback);
            // The chat button's controller switches to index 1 when this friend's uid has unread
            // chat.
            if (AccountSystem.Instance.noReadChat(friendData.pdata.uid))
            {
                item.m_Friend_button_say.m_c1.selectedIndex = 1;
            }
            else
            {
                item.m_Friend_button_say.m_c1.selectedIndex = 0;
            }
            item.m_Friend_button_del.onClick.Add(BtDeleteCallback);

            item.m_Friend_button_04.onClick.Add(BtJoinCallback);

            // Live state in friendsState overrides the online flag in friendData. Online with a
            // roomType other than -1 selects index 1 and shows the mode name, online without a
            // room selects 0, and offline selects 2. Without a state entry, friendData.online
            // alone chooses between 0 and 2.
            if (AccountSystem.Instance.friendsState.ContainsKey(friendData.id))
            {
                if (AccountSystem.Instance.friendsState[friendData.id].online == 1)
                {
                    if (AccountSystem.Instance.friendsState.ContainsKey(friendData.id) && AccountSystem.Instance.friendsState[friendData.id].roomType != -1)
                    {
                        item.m_c1.selectedIndex = 1;
                        item.m_font_ms.text = ConfigManager.wordStock.GetGameModeName((GameModel)AccountSystem.Instance.friendsState[friendData.id].roomType);
                    }
                    else
                    {
                        item.m_c1.selectedIndex = 0;
                    }
                }
                else
                {
                    item.m_c1.selectedIndex = 2;
                }
            }
            else if (friendData.online == 1)
            {
                item.m_c1.selectedIndex = 0;
            }
            else
            {
                item.m_c1.selectedIndex = 2;
            }

            // A namecolor of -1 keeps the default colours. Any other value gives the name and the
            // level the same configured fill and outline colours.
            if (friendData.pdata.namecolor != -1)
            {
                item.m_font_name.color = ConfigManager.nameColor.GetColor(friendData.pdata.namecolor);
                item.m_font_name.strokeColor = ConfigManager.nameColor.GetOutineColor(friendData.pdata.namecolor);
                item.m_font_lv.color = item.m_font_name.color;
                item.m_font_lv.strokeColor = item.m_font_name.strokeColor;
            }
        }
    }

    void RenderListFriendApply(int p_index, GObject p_obj)
    {
        // Same visibility rule as the friend list, but based on the application count.
        if (AccountSystem.Instance.friends_apply.Count < 6)
        {
            if (_friendList_apply.GetChildAt(p_index) != p_obj)
                p_obj.visible = false;
        }
        else
        {
            p_obj.visible = true;
        }

        if (p_obj.visible)
        {
            torvatra.Z_Friend.con_Friend_ban_02 item = p_obj as torvatra.Z_Friend.con_Friend_ban_02;
            // Applications are GameFriendData too, so these rows fill the same fields as friend
            // rows.
            GameFriendData friendData = AccountSystem.Instance.friends_apply[_friendApplyKeys[p_index]];
            int rankid = AccountSystem.Instance.ArenaGradCalc(friendData.pdata.rankstar);
            int rankstar = AccountSystem.Instance.ArenaStarCalc(friendData.pdata.rankstar);

            (item.m_icon as torvatra.Common.con_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(friendData.pdata.head)).item_icon);
            item.m_font_lv.text = string.Format("Lv.{0}", friendData.pdata.lv);
            item.m_font_name.text = friendData.pdata.name;
            item.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[rankid].rank_icon);
            item.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[rankid].rank_id.ToString());
            item.m_font_yidacheng.text = rankstar.ToString();
            // The applicant id goes into the button names for BtAgreeCallback and BtRefuseCallback
            // to parse.
            item.m_Friend_button_.gameObjectName = friendData.id.ToString();
            item.m_Friend_button_del.gameObjectName = friendData.id.ToString();

            item.m_Friend_button_.onClick.Add(BtAgreeCallback);
            item.m_Friend_button_del.onClick.Add(BtRefuseCallback);
            if (friendData.pdata.namecolor != -1)
            {
                item.m_font_name.color = ConfigManager.nameColor.GetColor(friendData.pdata.namecolor);
                item.m_font_name.strokeColor = ConfigManager.nameColor.GetOutineColor(friendData.pdata.namecolor);
                item.m_font_lv.color = item.m_font_name.color;
                item.m_font_lv.strokeColor = item.m_font_name.strokeColor;
            }
        }
    }

    void RenderListFriendRecommend(int p_index, GObject p_obj)
    {
        // The recommend list uses a threshold of four instead of six.
        if (AccountSystem.Instance.friends_recommend.Count < 4)
        {
            if (_friendList_recommend.GetChildAt(p_index) != p_obj)
                p_obj.visible = false;
        }
        else
        {
            p_obj.visible = true;
        }

        if (p_obj.visible)
        {
            torvatra.Z_Friend.con_Friend_ban_03 item = p_obj as torvatra.Z_Friend.con_Friend_ban_03;
            // Recommendations are PlayerBaseData, so fields are read directly instead of through
            // pdata.
            PlayerBaseData playerData = AccountSystem.Instance.friends_recommend[_friendRecommendKeys[p_index]];
            int rankid = AccountSystem.Instance.ArenaGradCalc(playerData.rankstar);
            int rankstar = AccountSystem.Instance.ArenaStarCalc(playerData.rankstar);

            (item.m_icon as torvatra.Common.con_common_huizhang).m_zzq_huizhang.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(playerData.head)).item_icon);
            item.m_font_lv.text = string.Format("Lv.{0}", playerData.lv);
            item.m_font_name.text = playerData.name;
            item.m_zzq_tb.url = UIPackage.GetItemURL("Paiweisai", ConfigManager.rank_gameManager.datas[rankid].rank_icon);
            item.m_font_dangqian.text = ConfigManager.wordStock.GetString(ConfigManager.rank_gameManager.datas[rankid].rank_id.ToString());
            item.m_font_yidacheng.text = rankstar.ToString();
            // Stores the player's uid, which BtApplyCallback parses and passes to FriendApply.
            item.m_apply.gameObjectName = playerData.uid.ToString();
            
            item.m_apply.onClick.Add(BtApplyCallback);
            if (playerData.namecolor != -1)
            {
                item.m_font_name.color = ConfigManager.nameColor.GetColor(playerData.namecolor);
                item.m_font_name.strokeColor = ConfigManager.nameColor.GetOutineColor(playerData.namecolor);
                item.m_font_lv.color = item.m_font_name.color;
                item.m_font_lv.strokeColor = item.m_font_name.strokeColor;
            }
        }
    }

    /// <summary>
    /// Bubble sort in place, descending by the score online*10000 + lv*10 + rankstar*0.01, where an
    /// online value from friendsState wins over friends[key].online. Example: an online friend with
    /// lv 5 and rankstar 30 scores 10050.3, while an offline friend with lv 60 scores 600, so
    /// online rows come first. Level decides between rows with the same online value, and rank star
    /// decides between equal levels.
    /// </summary>
    void SortOfFriend(List<long> p_list)
    {
        int i, j;
        long t;
        bool flag = false;
        // flag stays true after a pass with no swap, which ends the loop early. Pass j leaves out
        // the last j-1 entries, which earlier passes have already placed.
        for (j = 1; j < p_list.Count && !flag; j++)
        {
            flag = true;
            for (i = 0; i < p_list.Count - j; i++)
            {
                int online_i = AccountSystem.Instance.friends[p_list[i]].online;
                int online_i1 = AccountSystem.Instance.friends[p_list[i + 1]].online;
                if (AccountSystem.Instance.friendsState.ContainsKey(p_list[i]))
                {
                    online_i = AccountSystem.Instance.friendsState[p_list[i]].online;
                }
                if (AccountSystem.Instance.friendsState.ContainsKey(p_list[i + 1]))
                {
                    online_i1 = AccountSystem.Instance.friendsState[p_list[i + 1]].online;
                }

                // Scores are compared as floats, and rows swap only when the left score is
                // strictly smaller, so equal scores keep their relative order.
                if (online_i * 10000 + AccountSystem.Instance.friends[p_list[i]].pdata.lv * 10 + AccountSystem.Instance.friends[p_list[i]].pdata.rankstar * 0.01f <
                    online_i1 * 10000 + AccountSystem.Instance.friends[p_list[i + 1]].pdata.lv * 10 + AccountSystem.Instance.friends[p_list[i + 1]].pdata.rankstar * 0.01f)
                {
                    flag = false;
                    t = p_list[i];
                    p_list[i] = p_list[i + 1];
                    p_list[i + 1] = t;
                }
            }
        }
    }

    void OnFriendDatCallback()
    {
        // Tab badges: the friend tab shows unread chat and the application tab shows pending
        // applications.
        _view.m_Friend_button_01.m_c1.selectedIndex = AccountSystem.Instance.noReadChat() ? 1 : 0;
        _view.m_Friend_button_02.m_c1.selectedIndex = AccountSystem.Instance.friends_apply.Count > 0 ? 1 : 0;
        
        _view.m_font_num_01.text = string.Format("{0}/{1}", AccountSystem.Instance.friends.Count, _friendTop);

        // Keys are rebuilt and sorted before numItems is set, because setting numItems renders
        // rows that index into _friendKeys.
        _friendKeys = new List<long>(AccountSystem.Instance.friends.Keys);
        SortOfFriend(_friendKeys);

        _friendApplyKeys = new List<long>(AccountSystem.Instance.friends_apply.Keys);
        // The list is made virtual and given its renderer on each update; setting numItems
        // afterwards drives rendering of the visible rows.
        _friendList.SetVirtual();
        _friendList.itemRenderer = RenderListFriend;
        _friendList.numItems = AccountSystem.Instance.friends.Count;
        _friendList_apply.SetVirtual();
        _friendList_apply.itemRenderer = RenderListFriendApply;
        _friendList_apply.numItems = AccountSystem.Instance.friends_apply.Count;
    }

    void OnFriendsRecommendCallback()
    {
        // Rebuilt before numItems so that RenderListFriendRecommend indexes the current set of
        // recommendations.
        _friendRecommendKeys = new List<long>(AccountSystem.Instance.friends_recommend.Keys);
        _friendList_recommend.SetVirtual();
        _friendList_recommend.itemRenderer = RenderListFriendRecommend;
        _friendList_recommend.numItems = AccountSystem.Instance.friends_recommend.Count;
    }

    void BtApplyCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        // No application is sent once the friend count reaches _friendTop. For example, with 50
        // friends this shows tip_104 and returns.
        if (AccountSystem.Instance.friends.Count >= _friendTop)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_104");
            return;
        }

        // The uid that RenderListFriendRecommend stored in the button name.
        long id = long.Parse((p_context.sender as GObject).gameObjectName);

         ServerConnection.Instance.FriendApply(id);
    }

    void BtChatCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        long id = long.Parse((p_context.sender as GObject).gameObjectName);

        // Opens the chat panel and hands it this friend's data through Init right after
        // CreatePanel.
        BasePanelManager.CreatePanel<ViewFriendChat>("viewchat").Init(AccountSystem.Instance.friends[id]);
    }

    void BtJoinCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        long id = long.Parse((p_context.sender as GObject).gameObjectName);
        // The game mode is recorded from the friend's room type before the request to join the
        // friend's room by uid is sent.
        RoomDatRecorder.Instance.gameModel = (GameModel)AccountSystem.Instance.friendsState[id].roomType;
        ServerConnection.Instance.FriendInRoom(AccountSystem.Instance.friends[id].pdata.uid);
    }

    public void BtDeleteCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        long id = long.Parse((p_context.sender as GObject).gameObjectName);
        // Deletion is not sent from here; ViewFriendDelete receives the id and sends the request
        // only when confirmed.
        BasePanelManager.CreatePanel<ViewFriendDelete>("friendDelete").Init(id);
    }

    public void BtAgreeCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        
        // Accepting is blocked at the cap in the same way as applying, showing tip_106 instead.
        if (AccountSystem.Instance.friends.Count >= _friendTop)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_106");
            return;
        }

        // The accept tip is shown before the request goes out; the updated lists come back through
        // the listeners.
        PromptManager.Instance.AddPromptWordID_Flash("tip_105");
        long id = long.Parse((p_context.sender as GObject).gameObjectName);
        // Code 1 accepts. BtRefuseCallback and ViewFriendDelete send 2.
        ServerConnection.Instance.FriendHandle(id, 1);
    }

    public void BtRefuseCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        long id = long.Parse((p_context.sender as GObject).gameObjectName);
        ServerConnection.Instance.FriendHandle(id, 2);
    }

    void BtToggleCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
    }

    void BtSearchCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");

        // Empty input shows tip_102, and a repeat of the last sent search is ignored. Otherwise
        // the text is remembered and sent.
        if (string.IsNullOrEmpty(_view.m_Friend_ban_04.m_common_shaizi_button.text))
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_102");
            return;
        }

        if (_lastSearchName == _view.m_Friend_ban_04.m_common_shaizi_button.text)
            return;

        _lastSearchName = _view.m_Friend_ban_04.m_common_shaizi_button.text;
        ServerConnection.Instance.FriendSearch(_lastSearchName);
    }

    private void BtBackCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel(0f);
    }
}
