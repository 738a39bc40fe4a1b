/*
 * Shows a looping, horizontally scrolled carousel of game modes and starts the chosen one.
 * ViewInit sorts the shared player_assignment config by room_grade, rotates it into gameModeOrder,
 * drops Arena, and then binds the FairyGUI list to RenderListItem. RenderListItem fills each item
 * and stores its gameModeOrder index in gameObjectName. DoSpecialEffect runs on every scroll,
 * scales items by their distance from the centre and sets the lock state in m_c2 for the centred
 * item. The click callbacks read the index back from gameObjectName, and BtJoinGameCallback starts
 * a mode through JoinGame only when that item's m_c2 is on page 0.
 */
using UnityEngine;
using torvatra.Main;
using FairyGUI;
using System.Collections.Generic;
using System;

public class ViewVs : BasePanelManager
{
    protected override PackageDat package
    {
        get
        {
            return new PackageDat("Main", "main_main_1", "UI/Main");
        }
    }

    public static ViewVs Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Assigned in ViewInit and never cleared here, so it still points at this panel after Close.
    /// </summary>
    static ViewVs _instance;

    con_main_main_1 _view;

    GList _list;

    /// <summary>
    /// Modes in carousel order: the config sorted by room_grade, with its last two entries moved to
    /// the front and Arena removed. It is indexed by the item index kept in gameObjectName.
    /// </summary>
    GameModel[] gameModeOrder;

	#region 显示方法:
    protected override void ViewInit()
    {
        _instance = this;
        RoomDatRecorder.Instance.groupsRoom = false;
        IsAddGaryBackground();
        PlayOpenPanelAni(0);
        _view = m_mainUI as con_main_main_1;
        _view.m_common_back_button.onClick.Add(BtBackCallback);
		_view.m_hero_button_jt01.onClick.Add(BtLeftCallback);
		_view.m_hero_button_jt02.onClick.Add(BtRightCallback);
        ServerDat.inRoomListener.AddListener(OnInRoomCallback);

        #region 初始化游戏模式数据:
        // Sorts the config list in place, so every other reader of datas also sees it ordered by
        // room_grade afterwards.
        SortOfModel(ConfigManager.playerAssignmentMananger.datas);
        gameModeOrder = new GameModel[ConfigManager.playerAssignmentMananger.datas.Count];
        // Rotates the list right by two and assumes at least two entries. With a sorted list
        // A,B,C,D,E, i=0 takes datas[3]=D, i=1 takes datas[4]=E, and i=2..4 take A,B,C, giving
        // D,E,A,B,C.
        for (int i = 0; i < ConfigManager.playerAssignmentMananger.datas.Count; i++)
        {
            if (i < 2)
            {
                gameModeOrder[i] = ConfigManager.playerAssignmentMananger.datas[ConfigManager.playerAssignmentMananger.datas.Count - 2 + i].use_confine;
            }
            else
            {
                gameModeOrder[i] = ConfigManager.playerAssignmentMananger.datas[i - 2].use_confine;
            }
        }
        List<GameModel> tempList = new List<GameModel>(gameModeOrder);
        // Remove deletes only the first Arena entry.
        tempList.Remove(GameModel.Arena);
        gameModeOrder = tempList.ToArray();
        #endregion
        _list = _view.m_list_duizhan;
        // Virtual and looped: item objects are reused while scrolling, so each item's state is
        // kept in its controllers and in gameObjectName rather than in fields of this class.
        _list.SetVirtualAndLoop();
        _list.itemRenderer = RenderListItem;
        _list.numItems = gameModeOrder.Length;
        _list.scrollPane.onScroll.Add(DoSpecialEffect);
        // Called once directly so the first layout is scaled and the centred item's state is set
        // before any scroll happens.
        DoSpecialEffect();
        _view.m_teach.visible = false;
        if (TeachManager.Instance.m_TeachUI != null)
        {
            SetTeachState();
        }
        // tempList has the same order as gameModeOrder, so its index is the item index. The scroll
        // target is that index minus two; for example, a mode at index 4 scrolls to item 2.
        if (tempList.Contains(RoomDatRecorder.Instance.gameModel))
        {
            _list.ScrollToView(tempList.IndexOf(RoomDatRecorder.Instance.gameModel) - 2);
        }
    }

    public void SetTeachState()
    {
        // Blocks scrolling and item clicks, leaving the teaching overlay's click as the only way
        // forward.
        _list.touchable = false;
        _view.m_teach.visible = true;
        _view.m_teach.onClick.Add(BtNormalTeachClick);
    }

    void BtNormalTeachClick()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Joins Normal directly, without the m_c2 check that BtJoinGameCallback applies.
        JoinGame(GameModel.Normal);
        TeachManager.Instance.OnNextButtonClick();
    }

    void SortOfModel(List<player_assignment> list)
    {
        // ex is true when a pass makes no swap, and the outer loop stops after such a pass.
        bool ex = false;//用来判断这一轮是否发生交换
        // Bubble sort, ascending by room_grade. Pass j leaves the j largest entries at the end,
        // which is why the inner bound is Count - j. Entries with equal grades keep their order.
        for (int j = 1; j < list.Count && ex == false; j++)
        {
            ex = true;//假定没发生交换
            for (int i = 0; i < list.Count - j; i++)
            {
                if (list[i].room_grade > list[i + 1].room_grade)
                {
                    ex = false;//发生交换，重新假定
                    player_assignment temp = list[i];
                    list[i] = list[i + 1];
                    list[i + 1] = temp;
                }
            }
        }
    }

    protected override void Close()
    {
        base.Close();
        // Unregisters this panel from the static ServerDat listener once it closes.
        ServerDat.inRoomListener.RemoveListener(OnInRoomCallback);
    }

    void OnInRoomCallback()
    {
        OnClosePanel(0);
    }


    void BtLeftCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        _list.scrollPane.ScrollLeft(1, true);
    }

    void BtRightCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        _list.scrollPane.ScrollRight(1, true);
    }

    void DoSpecialEffect()
    {
        // The x of the viewport centre in content space: the scroll offset plus half of the
        // visible width.
        float midX = _list.scrollPane.posX + _list.viewWidth / 2;
        int cnt = _list.numChildren;
        GObject cur;

        for (int i = 0; i < cnt; i++)
        {
            cur = _list.GetChildAt(i);
            // The distance between the viewport centre and this child's centre, capped at one
            // child width.
            float dist = Mathf.Abs(midX - cur.x - cur.width / 2);
            if (dist > cur.width)
            {    //no intersection
                dist = cur.width;
            }
            // The scale falls from 1.0 when centred to 0.8 at one width away. For example, width
            // 200 and dist 100 give 0.8 + 0.5 * 0.2 = 0.9.
            float ss = 0.8f + (1 - dist / cur.width) * 0.2f;
            cur.SetScale(ss, ss);
            // For far items, the horizontal scale is raised back to 0.9 while the vertical scale
            // stays below it.
            if (ss < 0.9f)
            {
                (cur as con_main_mode).scaleX = 0.9f;
            }
            // A scale above 0.95 means dist is under a quarter of the width (under 50 for width
            // 200), and that child is treated as the centred mode.
            if (ss > 0.95f)
            {
                _curModel = (cur as con_main_mode);

                // m_c2 goes to page 3 when vs_display is 1. It goes to page 2, with the required
                // grade shown, when the account level is below room_grade. Otherwise it goes to
                // page 0, the only page BtJoinGameCallback accepts.
                if (ConfigManager.playerAssignmentMananger.GetValue(gameModeOrder[int.Parse((_curModel).gameObjectName)]).vs_display == 1)
                {
                    (cur as con_main_mode).m_c2.selectedIndex = 3;
                    (cur as con_main_mode).m_c3.selectedIndex = 3;
                }
                else if (Singleton<AccountSystem>.Instance.lv < ConfigManager.playerAssignmentMananger.GetValue(gameModeOrder[int.Parse((_curModel).gameObjectName)]).room_grade)
                {
                    (cur as con_main_mode).m_c2.selectedIndex = 2;
                    (cur as con_main_mode).m_c3.selectedIndex = 3;
                    (cur as con_main_mode).m_font_num.text = ConfigManager.playerAssignmentMananger.GetValue(gameModeOrder[int.Parse((_curModel).gameObjectName)]).room_grade.ToString();
                }
                else
                {
                    (cur as con_main_mode).m_c2.selectedIndex = 0;
                }


                // The sound plays only when a different child becomes centred, not on every scroll
                // event.
                if (_recordCurModel != cur)
                {
                    _recordCurModel = cur;
                    AudioBuilder.Instance.Build("Sound_button_01", false);
                }
            }
            else
            {
                (cur as con_main_mode).m_c2.selectedIndex = 1;
            }
        }
    }

    /// <summary>
    /// Maps a mode to its m_c1 page. Any mode not listed falls back to page 0, the same page as
    /// Normal.
    /// </summary>
    int GetControlOfGameModel(GameModel p_model)
    {
        int result = 0;
        switch (p_model)
        {
            case GameModel.Normal:
                result = 0;
                break;
            case GameModel.Arena:
                result = 1;
                break;
            case GameModel.Chase:
                result = 2;
                break;
            case GameModel.Zombie:
                result = 3;
                break;
            case GameModel.Boss:
                result = 4;
                break;
            case GameModel.Team:
                result = 5;
                break;
        }
        return result;
    }

    con_main_mode _curModel;

    GObject _recordCurModel;

    #region RenderListItem
    void RenderListItem(int index, GObject obj)
    {
        // A centre pivot makes the scaling in DoSpecialEffect shrink the item around its middle.
        obj.SetPivot(0.5f, 0.5f);
        con_main_mode view = obj as con_main_mode;
        view.m_c1.selectedIndex = GetControlOfGameModel(gameModeOrder[index]);
        OpeningHours[] hours = ConfigManager.playerAssignmentMananger.GetOpeningHours(gameModeOrder[index]);
        // The m_c3 page follows the number of opening windows, from 0 to 3. With more than three,
        // no case matches and m_c3 keeps its previous page. Each window shows two-digit hours; for
        // example, start 8 and end 12 give 08：00—12：00.
        switch (hours.Length)
        {
            case 0:
                view.m_c3.selectedIndex = 3;
                break;
            case 1:
                view.m_c3.selectedIndex = 0;
                view.m_font_name_2.text = string.Format("{0}：00—{1}：00", hours[0].startTime.ToString("00"), hours[0].endTime.ToString("00"));
                break;
            case 2:
                view.m_c3.selectedIndex = 1;
                view.m_font_name_2.text = string.Format("{0}：00—{1}：00", hours[0].startTime.ToString("00"), hours[0].endTime.ToString("00"));
                view.m_font_name_3.text = string.Format("{0}：00—{1}：00", hours[1].startTime.ToString("00"), hours[1].endTime.ToString("00"));
                break;
            case 3:
                view.m_c3.selectedIndex = 2;
                view.m_font_name_2.text = string.Format("{0}：00—{1}：00", hours[0].startTime.ToString("00"), hours[0].endTime.ToString("00"));
                view.m_font_name_3.text = string.Format("{0}：00—{1}：00", hours[1].startTime.ToString("00"), hours[1].endTime.ToString("00"));
                view.m_font_name_4.text = string.Format("{0}：00—{1}：00", hours[2].startTime.ToString("00"), hours[2].endTime.ToString("00"));
                break;
        }
        // A reused item may still carry a locked m_c2 page (2 or 3) from DoSpecialEffect, and page
        // 3 of m_c3 then hides the hours.
        if (view.m_c2.selectedIndex == 2 || view.m_c2.selectedIndex == 3)
        {
            view.m_c3.selectedIndex = 3;
        }
        // BtHelpCallback, BtJoinGameCallback and DoSpecialEffect parse this text back to index
        // into gameModeOrder.
        obj.gameObjectName = index.ToString();
        for (int i = 0; i < view.numChildren; i++)
        {
            // The child named n7 opens help, and every other child starts the mode.
            if (view.GetChildAt(i).name == "n7")
            {
                view.GetChildAt(i).onClick.Add(BtHelpCallback);      
            }
            else
            {
                view.GetChildAt(i).onClick.Add(BtJoinGameCallback);
            }
        }
    }
    #endregion


    void BtHelpCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // The sender is a child of the list item, so the index is read from its parent.
        GameModel gameModel = gameModeOrder[int.Parse((p_context.sender as GObject).parent.gameObjectName)];
        BasePanelManager.CreatePanel<ViewHelp>("UIHelp").SetIntro(gameModel);
    }


    #region 加入游戏
    void JoinGame(GameModel p_mode)
    {
        // The mode is stored first and stays in RoomDatRecorder, which ViewInit uses next time to
        // scroll back to this mode.
        RoomDatRecorder.Instance.gameModel = p_mode;
        switch (RoomDatRecorder.Instance.gameModel)
        {
            case GameModel.Normal:
                BasePanelManager.CreatePanel<ViewLoading>("Loading");
                Singleton<ServerConnection>.Instance.InRoom("-1");
                break;
            // Arena opens its own panel instead of joining a room. The other modes show loading
            // and send a fixed room string per mode. Modes not listed here do nothing.
            case GameModel.Arena:
                BasePanelManager.CreatePanel<ViewArena>("UIArena");
                break;
            case GameModel.Chase:
                BasePanelManager.CreatePanel<ViewLoading>("Loading");
                Singleton<ServerConnection>.Instance.InRoom("-3");
                break;
            case GameModel.Zombie:
                BasePanelManager.CreatePanel<ViewLoading>("Loading");
                Singleton<ServerConnection>.Instance.InRoom("-4");
                break;
            case GameModel.Boss:
                BasePanelManager.CreatePanel<ViewLoading>("Loading");
                Singleton<ServerConnection>.Instance.InRoom("-5");
                break;
            case GameModel.Team:
                BasePanelManager.CreatePanel<ViewLoading>("Loading");
                Singleton<ServerConnection>.Instance.InRoom("-6");
                break;
            default:
                break;
        }
    }

    void BtJoinGameCallback(EventContext p_context)
    {
        AudioBuilder.Instance.Build("Sound_button_01", false);
        // Only m_c2 page 0, the centred and unlocked item, can join. Side items (page 1) and
        // locked items (pages 2 and 3) only play the sound.
        if (((p_context.sender as GObject).parent as con_main_mode).m_c2.selectedIndex != 0)
        {
            return;
        }
        JoinGame(gameModeOrder[int.Parse((p_context.sender as GObject).parent.gameObjectName)]);
    }
	#endregion

    void BtBackCallback()
    {
        AudioBuilder.Instance.Build("Sound_button_02", false);
        PlayClosePanelAniBack(null, 0);
        BindAll.mainViewAnimation.SendEvent();
    }
	#endregion
}
