/*
 * Browses group rooms. ViewInit marks the room recorder as being in group mode, subscribes to the
 * list, in-room, join and create events, and then asks the server for the list.
 * OnGroupsListCallback rebuilds the rows from GroupsManager.groupsRoomList. Each join button
 * carries its row index, which BtJoinCallback uses to find the room. Close removes the same four
 * handlers and clears the shared room list.
 */
using torvatra.Common;
using FairyGUI;

public class ViewGroups : BasePanelManager
{
    GList _list;
    con_common_room_main _view;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_room_main",
                                             "UI/Common");
        }
    }

    protected override void ViewInit()
    {
        RoomDatRecorder.Instance.groupsRoom = true;

        _view = (con_common_room_main)m_mainView.ui;
        _view.m_common_back_button.onClick.Add(BtCloseCallback);
        _view.m_common_button_sma01.onClick.Add(BtCreateRoomCallback);
        PlayOpenPanelAni(0);

        _list = _view.m_roomList;
        _list.RemoveChildrenToPool();
        // The list handler is registered before the request below is sent, so the reply finds it
        // in place.
        GroupsManager.groupsListListener.AddListener(OnGroupsListCallback, true);
        ServerDat.inRoomListener.AddListener(OnInRoomCallback);
        ServerDat.joinGroupsRoomListener.AddListener(OnJoinGroupsRoomCallback);
        // Both a successful join and a successful create open the waiting panel.
        ServerDat.createGroupsRoomListener.AddListener(OnJoinGroupsRoomCallback);
        Singleton<ServerConnection>.Instance.GetGroupsList();
    }

    void RenderListItem(int index, GObject obj)
    {
        obj.SetPivot(0.5f, 0.5f);
        con_common_room_ban item = obj as con_common_room_ban;
    }

    protected override void Close()
    {
        base.Close();
        GroupsManager.groupsListListener.RemoveListener(OnGroupsListCallback);
        ServerDat.inRoomListener.RemoveListener(OnInRoomCallback);
        ServerDat.joinGroupsRoomListener.RemoveListener(OnJoinGroupsRoomCallback);
        ServerDat.createGroupsRoomListener.RemoveListener(OnJoinGroupsRoomCallback);
        // The shared list is emptied, so the next panel shows no rooms until the server replies
        // again.
        Singleton<GroupsManager>.Instance.groupsRoomList.Clear();
    }

    void OnInRoomCallback()
    {
        OnClosePanel();
    }

    void OnJoinGroupsRoomCallback()
    {
        BasePanelManager.CreatePanel<ViewGroupsWait>("ViewGroupsWait");
    }

    void OnGroupsListCallback()
    {
        if (Singleton<GroupsManager>.Instance.groupsRoomList == null) return;

        // Existing rows are disposed before the list is refilled from the pool.
        _list.RemoveChildren(0, _list.numChildren, true);

        for (int index = 0; index < Singleton<GroupsManager>.Instance.groupsRoomList.Count; index++)
        {
            con_common_room_ban roomItem = _list.AddItemFromPool() as con_common_room_ban;
            int namecolor = Singleton<GroupsManager>.Instance.groupsRoomList[index].leadnamecolor;

            // Maps the room type to a mode tab. A type outside these four leaves the controller on
            // whatever page the pooled item already had.
            switch (Singleton<GroupsManager>.Instance.groupsRoomList[index].roomtype)
            {
                case (int)GameModel.DOUBLE_SOLO:
                    roomItem.m_common_ms.m_c1.selectedIndex = 0;
                    break;
                case (int)GameModel.THREE_SOLO:
                    roomItem.m_common_ms.m_c1.selectedIndex = 1;
                    break;
                case (int)GameModel.FOUR_SOLO:
                    roomItem.m_common_ms.m_c1.selectedIndex = 2;
                    break;
                case (int)GameModel.SIX_SOLO:
                    roomItem.m_common_ms.m_c1.selectedIndex = 3;
                    break;
            }

            roomItem.m_font_room_name_01.text = Singleton<GroupsManager>.Instance.groupsRoomList[index].name;
            roomItem.m_font_wanjia.text = Singleton<GroupsManager>.Instance.groupsRoomList[index].leadname;
            // The count is always shown against a fixed capacity of 20.
            roomItem.m_font_num.text = string.Format("{0}/20", Singleton<GroupsManager>.Instance.groupsRoomList[index].memcount);
            // The row index is stored as the button's name, and BtJoinCallback parses it back, so
            // groupsRoomList must keep its order between a rebuild and a click.
            roomItem.m_join.gameObjectName = index.ToString();
            roomItem.m_font_cj_name.text = ConfigManager.wordStock.GetString(Singleton<GroupsManager>.Instance.groupsRoomList[index].mapid);
            roomItem.m_join.onClick.Add(BtJoinCallback);

            // Page 0 marks a room with no password; page 1 marks one with a password.
            if (string.IsNullOrEmpty(Singleton<GroupsManager>.Instance.groupsRoomList[index].password))
                roomItem.m_c1.selectedIndex = 0;
            else
                roomItem.m_c1.selectedIndex = 1;
            if (ConfigManager.nameColor.hasColor(namecolor))
            {
                roomItem.m_font_wanjia.color = ConfigManager.nameColor.GetColor(namecolor);
                roomItem.m_font_wanjia.strokeColor = ConfigManager.nameColor.GetColor(namecolor);
            }
        }
    }

    void BtJoinCallback(EventContext p_context)
    {
        int index = int.Parse((p_context.sender as GObject).gameObjectName);

        // The room mode's room_grade sets the minimum account level; below it, tip_81 is shown and
        // no join is sent.
        int playerLimitLv = (int)ConfigManager.playerAssignmentMananger.GetValue((GameModel)Singleton<GroupsManager>.Instance.groupsRoomList[index].roomtype).room_grade;

        if (Singleton<AccountSystem>.Instance.lv < playerLimitLv)
        {
            PromptManager.Instance.AddPromptWordID_Flash("tip_81");
            return;
        }

        // A room without a password is joined straight away with an empty string; otherwise a
        // password panel gets the room id, type and password.
        if (string.IsNullOrEmpty(Singleton<GroupsManager>.Instance.groupsRoomList[index].password))
        {
            Singleton<ServerConnection>.Instance.JoinGroupsRoom(Singleton<GroupsManager>.Instance.groupsRoomList[index].id, string.Empty);
            return;
        }

        ViewGroupsRoomPassword viewGroupsRoomPassword = BasePanelManager.CreatePanel<ViewGroupsRoomPassword>("ViewGroupsRoomPassword");
        viewGroupsRoomPassword.SetRoomId(Singleton<GroupsManager>.Instance.groupsRoomList[index].id, Singleton<GroupsManager>.Instance.groupsRoomList[index].roomtype, Singleton<GroupsManager>.Instance.groupsRoomList[index].password);
    }

    void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        // The main view animation event is sent before this panel closes.
        BindAll.mainViewAnimation.SendEvent();
        OnClosePanel();
    }

    void BtCreateRoomCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        BasePanelManager.CreatePanel<ViewCreateRoom>("CreateRoom");
    }
}
