/*
 * Quit-confirmation dialog. It shows the absolute punishment value for the current room's game
 * mode, draws 50 sorting orders above the game UI panel, and picks controller page 1 for team
 * rooms or page 0 otherwise. Cancel only closes; confirm closes, logs a gold-spend event for rooms
 * that are not team rooms, and asks the server to leave the room.
 */
using torvatra.Common;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 退出游戏申明界面
/// </summary>
public class ViewGameQuit : BasePanelManager
{
    private con_common_back_main1 _view;
    
    /// <summary>
    ///     面板资源包信息
    /// </summary>
    protected override PackageDat package {
        get { return new PackageDat("Common", "common_back_main1", new[] {"UI/Common"}); }
    }

    /// <summary>
    ///     界面初始化
    /// </summary>
    protected override void ViewInit()
    {
        _view = (con_common_back_main1) m_mainUI;
        IsAddGaryBackground();
        // Mathf.Abs shows the penalty as a positive number, e.g. -20 becomes 20.
        _view.m_font_03.text = Mathf.Abs(ConfigManager.playerAssignmentMananger.GetValue(RoomDatRecorder.Instance.gameModel).punishment).ToString();
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 50);
        _view.m_common_button_01.onClick.Add(BtAffirmCallback);
        _view.m_common_button_04.onClick.Add(BtCannelCallback);
       PlayOpenPanelAni();
       if (RoomDatRecorder.Instance.groupsRoom)
       {//组队房间
       	 _view.m_c1.selectedIndex = 1;
       }
       else
       {
       	 _view.m_c1.selectedIndex = 0;
       }
    }

    private void BtCannelCallback()
    {
        OnClosePanel();
    }

    private void BtAffirmCallback()
    {
        OnClosePanel();
        if (!RoomDatRecorder.Instance.groupsRoom) TalkingDataManager.Instance.playerOnUse("花费金币退出游戏",1);
        Singleton<ServerConnection>.Instance.LeaveRoom();
    }
}
