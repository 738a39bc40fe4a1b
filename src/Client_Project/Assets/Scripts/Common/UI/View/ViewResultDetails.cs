/*
 * Lists each player on the local player's side (find or hide) from RoomManager's roomResultData,
 * shown over the results panel. Each result row is matched by uid to a GamePlayer from
 * PlayersPool. Rows with no player, or with the other recorded role, are skipped. A click anywhere
 * on the panel closes it.
 */
using DG.Tweening;
using torvatra.Common;
using FairyGUI;

public class ViewResultDetails : BasePanelManager
{
    private con_common_z_jiesuan_main2 _view;
    protected override PackageDat package
    {
        get { return new PackageDat("Common", "common_z_jiesuan_main2", new[] {"UI/Common"}); }
    }
    protected override void ViewInit()
    {
        _view = m_mainUI as con_common_z_jiesuan_main2;
        IsAddGaryBackground();
        // Eleven above the game UI order and one above ViewResult, so this panel draws on top of
        // the results.
        m_mainView.SetSortingOrder(Singleton<GameUIPanelController>.Instance.sortingOrder + 11);
        PlayOpenPanelAni();
        _view.onClick.Add(CloseCallback);
        // Both lists go back to the pool before filling, so rows from an earlier open are reused
        // instead of piling up.
        _view.m_list_01.RemoveChildrenToPool();
        _view.m_list_02.RemoveChildrenToPool();
        if (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.find)
        {
            // Finders use page 0 and m_list_01; hiders use page 1 and m_list_02. For any other
            // role both lists stay empty and the page is unchanged.
            _view.m_c1.selectedIndex = 0;
            for (int i = 0; i < RoomManager.Instance.roomResultData.data.playerResultDataList.Count; i++)
            {
                GamePlayer t_player = RoomManager.Instance.PlayersPool()[RoomManager.Instance.roomResultData.data.playerResultDataList[i].uid];
                if (t_player != null && t_player.actState_record == enInGamePlayerState.find)
                {
                    con_common_z_jiesuan_main3 t_view = _view.m_list_01.AddItemFromPool() as con_common_z_jiesuan_main3;
                    t_view.m_font_01.text = t_player.uname.ToString();
                    // The name gets its colour and outline only when nameColor has an entry for
                    // it; otherwise the text keeps its default colour.
                    if (ConfigManager.nameColor.hasColor(t_player.nameColor))
                    {
                        t_view.m_font_01.color = ConfigManager.nameColor.GetColor(t_player.nameColor);
                        t_view.m_font_01.strokeColor = ConfigManager.nameColor.GetOutineColor(t_player.nameColor);
                    }
                    // Kill count and aliveReward come from the result row, not from the
                    // GamePlayer.
                    t_view.m_font_02.text = RoomManager.Instance.roomResultData.data.playerResultDataList[i].killcount.ToString();
                    t_view.m_font_03.text = RoomManager.Instance.roomResultData.data.playerResultDataList[i].aliveReward.ToString();
                }
            }
        }
        else if (RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.hide)
        {
            _view.m_c1.selectedIndex = 1;
            for (int i = 0; i < RoomManager.Instance.roomResultData.data.playerResultDataList.Count; i++)
            {
                GamePlayer t_player = RoomManager.Instance.PlayersPool()[RoomManager.Instance.roomResultData.data.playerResultDataList[i].uid];
                if (t_player != null && t_player.actState_record == enInGamePlayerState.hide)
                {
                    con_common_z_jiesuan_main4 t_view = _view.m_list_02.AddItemFromPool() as con_common_z_jiesuan_main4;
                    t_view.m_font_01.text = t_player.uname.ToString();
                    if (ConfigManager.nameColor.hasColor(t_player.nameColor))
                    {
                        t_view.m_font_01.color = ConfigManager.nameColor.GetColor(t_player.nameColor);
                        t_view.m_font_01.strokeColor = ConfigManager.nameColor.GetOutineColor(t_player.nameColor);
                    }
                    t_view.m_font_02.text = RoomManager.Instance.roomResultData.data.playerResultDataList[i].killcount.ToString();
                    t_view.m_font_03.text = RoomManager.Instance.roomResultData.data.playerResultDataList[i].aliveReward.ToString();
                }
            }
        }
    }

    private void CloseCallback()
    {
        // Plays the close sound and closes at once.
        AudioBuilder.Instance.Build("Sound_button_02");
        OnClosePanel(0f);
    }
}
