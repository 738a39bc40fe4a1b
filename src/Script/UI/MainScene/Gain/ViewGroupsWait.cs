/*
 * Shows the group room the player is waiting in. ViewInit subscribes to current-room, dissolve,
 * member-leave and in-room events. OnGroupsCurrentCallback redraws the title and member slots from
 * GroupsManager.groupsCurrent. The panel closes on entering the game room, on dissolve, or when
 * the leaving member is the local player. Only the leader gets the start button and kick controls.
 */
using torvatra.Common;
using FairyGUI;

public class ViewGroupsWait : BasePanelManager
{
    con_common_home_main _view;

    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Common",
                                             "common_home_main",
                                             "UI/Common");
        }
    }

    protected override void ViewInit()
    {
        _view = (con_common_home_main)m_mainView.ui;
        PlayOpenPanelAni(0);

        _view.m_common_back_button.onClick.Add(BtCloseCallback);
        _view.m_common_button_20.onClick.Add(BtStartGameCallback);
        GroupsManager.groupsCurrentListener.AddListener(OnGroupsCurrentCallback, true);
        GroupsManager.groupsRoomDissolve.AddListener(OnGroupsRoomDissolveCallback);
        GroupsManager.groupsLeavePlayer.AddListener(OnGroupLeaveCallback);
        ServerDat.inRoomListener.AddListener(OnInRoomCallback);
    }

    protected override void Close()
    {
        base.Close();
        GroupsManager.groupsCurrentListener.RemoveListener(OnGroupsCurrentCallback);
        GroupsManager.groupsRoomDissolve.RemoveListener(OnGroupsRoomDissolveCallback);
        GroupsManager.groupsLeavePlayer.RemoveListener(OnGroupLeaveCallback);
        ServerDat.inRoomListener.RemoveListener(OnInRoomCallback);
    }

    void OnInRoomCallback()
    {
        OnClosePanel();
    }

    void OnGroupsRoomDissolveCallback()
    {
        OnClosePanel();
    }

    void OnGroupLeaveCallback(string p_memeber)
    {
        // The member id arrives as a string and is parsed as a long, matching the type of
        // LoginManager.Uid; tip_82 is shown after the panel closes.
        if (long.Parse(p_memeber) == LoginManager.Uid)
        {
            OnClosePanel();
            PromptManager.Instance.AddPromptWordID_Flash("tip_82");
        }
    }

    void OnGroupsCurrentCallback()
    {
        // With no current room, the title texts and start button are hidden and the member slots
        // are left as they were.
        if (Singleton<GroupsManager>.Instance.groupsCurrent == null)
        {
            _view.m_font_bt.visible = false;
            _view.m_font_bt_2.visible = false;
            _view.m_common_button_20.visible = false;
            return;
        }

        // The room's mode is stored in RoomDatRecorder before anything is drawn.
        RoomDatRecorder.Instance.gameModel = (GameModel)Singleton<GroupsManager>.Instance.groupsCurrent.roomtype;

        if (Singleton<GroupsManager>.Instance.groupsCurrent.leadid == LoginManager.Uid)
        {
            _view.m_common_button_20.visible = true;
        }
        else
        {
            _view.m_common_button_20.visible = false;
        }

        _view.m_font_bt.visible = true;
        _view.m_font_bt_2.visible = true;
        _view.m_font_bt.text = Singleton<GroupsManager>.Instance.groupsCurrent.name;
        _view.m_font_bt_2.text = string.Format("{0}/20", Singleton<GroupsManager>.Instance.groupsCurrent.memberList.Count);

        // The loop runs over the existing slots, not the members, so members beyond the slot count
        // are not drawn. Slots past the member count go to page 0.
        for (int i = 0; i < _view.m_memberList.numChildren; i++)
        {
            con_common_button_hero item = _view.m_memberList.GetChildAt(i) as con_common_button_hero;
            if (i < Singleton<GroupsManager>.Instance.groupsCurrent.memberList.Count)
            {
                // The leader's slot uses page 1 with the hero_01 sub-view; other members use page
                // 2 with hero_02.
                if (Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].uid == Singleton<GroupsManager>.Instance.groupsCurrent.leadid)
                {
                    item.m_c1.selectedIndex = 1;
                    // The member's head field is a numeric string, parsed as an item id whose icon
                    // comes from the Common package.
                    item.m_common_button_hero_01.m_zzq_tx.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].head)).item_icon);
                    item.m_common_button_hero_01.m_font_lv.text = string.Format("LV.{0}", Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].lv);
                    item.m_common_button_hero_01.m_font_name.text = Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].uname;
                    // Name and level get fill and outline colours only when nameColor has an entry
                    // for this value.
                    if (ConfigManager.nameColor.hasColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor))
                    {
                        item.m_common_button_hero_01.m_font_name.color = ConfigManager.nameColor.GetColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                        item.m_common_button_hero_01.m_font_name.strokeColor = ConfigManager.nameColor.GetOutineColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                        item.m_common_button_hero_01.m_font_lv.color = ConfigManager.nameColor.GetColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                        item.m_common_button_hero_01.m_font_lv.strokeColor = ConfigManager.nameColor.GetOutineColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                    }
                }
                else
                {
                    item.m_c1.selectedIndex = 2;
                    item.m_common_button_hero_02.m_zzq_tx.url = UIPackage.GetItemURL("Common", ConfigManager.itemManager.GetItem(int.Parse(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].head)).item_icon);
                    item.m_common_button_hero_02.m_font_lv.text = string.Format("LV.{0}", Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].lv);
                    item.m_common_button_hero_02.m_font_name.text = Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].uname;
                    if (ConfigManager.nameColor.hasColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor))
                    {
                        item.m_common_button_hero_02.m_font_name.color = ConfigManager.nameColor.GetColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                        item.m_common_button_hero_02.m_font_name.strokeColor = ConfigManager.nameColor.GetOutineColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                        item.m_common_button_hero_02.m_font_lv.color = ConfigManager.nameColor.GetColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                        item.m_common_button_hero_02.m_font_lv.strokeColor = ConfigManager.nameColor.GetOutineColor(Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].namecolor);
                    }
                    // The kick control is shown, via page 1, only when the local player leads the
                    // room.
                    if (Singleton<GroupsManager>.Instance.groupsCurrent.leadid == LoginManager.Uid)
                    {
                        item.m_common_button_hero_02.m_c1.selectedIndex = 1;
                    }
                    else
                    {
                        item.m_common_button_hero_02.m_c1.selectedIndex = 0;
                    }

                    // The member uid is stored as the close button's name, and BtTickCallback
                    // parses it back with int.Parse for the kick request.
                    item.m_common_button_hero_02.m_common_ban_hero_close.gameObjectName = Singleton<GroupsManager>.Instance.groupsCurrent.memberList[i].uid.ToString();
                    item.m_common_button_hero_02.m_common_ban_hero_close.onClick.Add(BtTickCallback);
                }    
            }
            else
            {
                item.m_c1.selectedIndex = 0;
            }
        }
    }

    void BtTickCallback(EventContext p_context)
    {
        Singleton<ServerConnection>.Instance.GroupsKickPlayer(int.Parse((p_context.sender as GObject).gameObjectName));
    }

    void BtCloseCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel();
        // The leader leaving dissolves the room, while any other member only exits it; the panel
        // is closed before either request is sent.
        if (Singleton<GroupsManager>.Instance.groupsCurrent.leadid == LoginManager.Uid)
        {
            Singleton<ServerConnection>.Instance.DissolveGroupsRoom();
        }
        else
        {
            Singleton<ServerConnection>.Instance.ExitGroupsRoom();
        }
    }

    void BtStartGameCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01");
        // The loading panel opens right after the start request, without waiting for a server
        // reply.
        Singleton<ServerConnection>.Instance.GroupsStartGame();
        BasePanelManager.CreatePanel<ViewLoading>("Loading");
    }
}
