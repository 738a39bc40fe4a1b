/*
 * Top-left room roster panel. It subscribes to RoomManager's player-pool, action-state and death
 * listeners when built and removes them on Dispose. A pool change rebuilds the full player list
 * and the head count. An action-state change or a death rebuilds two lists, one of finding players
 * and one of hiding players, with living players first and dead ones after. Each rebuild removes
 * all old rows and creates new ones from the current PlayersPool.
 */
using System.Collections.Generic;
using torvatra.Game;
using FairyGUI;
using FairyGUI.Utils;

public class ViewPlayerList : con_game_ban_yonghu {

    public override void ConstructFromXML(XML xml) {
        base.ConstructFromXML(xml);

        RoomManager.playersPoolListener.AddListener(OnPlayersEventsCallback);
        RoomManager.playerActStateListener.AddListener(OnPlayersActStateCallback);
        // Deaths reuse the action-state handler, since a death only moves a row to the end of its
        // list and switches it to the dead page.
        RoomManager.playerDeathListener.AddListener(OnPlayersActStateCallback);
    }

    public override void Dispose() {
        base.Dispose();

        RoomManager.playersPoolListener.RemoveListener(OnPlayersEventsCallback);
        RoomManager.playerActStateListener.RemoveListener(OnPlayersActStateCallback);
        RoomManager.playerDeathListener.RemoveListener(OnPlayersActStateCallback);
    } 

    private void OnPlayersEventsCallback() {
        // Rows are removed with dispose set to true, so old rows are destroyed rather than kept
        // for reuse.
        m_list_player.RemoveChildren(0, m_list_player.numChildren, true);
        // Keys are copied into a list so each row can be fetched from the pool by index.
        List<long> keys = new List<long>(RoomManager.Instance.PlayersPool().Keys);
        for(int i = 0; i < keys.Count; i++) {
            con_game_ban_yonghu_01 item = UIPackage.CreateObject("Game", "game_ban_yonghu_01") as con_game_ban_yonghu_01;
            item.m_font_lv_num.text = RoomManager.Instance.PlayersPool()[keys[i]].lv.ToString();
            item.m_font_name.text = RoomManager.Instance.PlayersPool()[keys[i]].uname;
            // Every row in the full list uses controller page 0, whatever the player's hp.
            item.m_c1.selectedIndex = 0;
            // Level number and Lv label copy the name colors; a player without a configured color
            // keeps the template's default colors.
            if (ConfigManager.nameColor.hasColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor)) {
                item.m_font_name.color          = ConfigManager.nameColor.GetColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                item.m_font_name.strokeColor    = ConfigManager.nameColor.GetOutineColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                item.m_font_lv_num.color        = item.m_font_name.color;              
                item.m_font_lv_num.strokeColor  = item.m_font_name.strokeColor;
                item.m_font_lv.color            = item.m_font_name.color;              
                item.m_font_lv.strokeColor      = item.m_font_name.strokeColor;
            }
            m_list_player.AddChild(item);
        }
        // Head count is the number of pool entries.
        m_font_renshu_num.text = keys.Count.ToString();
    }

    /// <summary>
    /// Rebuilds the finding and hiding lists in two passes over the same key snapshot. The first
    /// pass adds living players and the second adds only those with hp 0 or less, so dead rows end
    /// up last in each list.
    /// </summary>
    private void OnPlayersActStateCallback() {
        m_list_xunzhao.RemoveChildren(0, m_list_xunzhao.numChildren, true);
        m_list_yincan.RemoveChildren(0, m_list_yincan.numChildren, true);
        List<long> keys = new List<long>(RoomManager.Instance.PlayersPool().Keys);
        for (int i = 0; i < keys.Count; i++) {
            // A living player whose state is neither find nor hide, and who is not the local user
            // with such a record, gets no row.
            if (RoomManager.Instance.PlayersPool()[keys[i]].hp > 0) {
                // A player joins the finding list if its actState is find, or if it is the local
                // user and the locally recorded state is find. The hiding check below is separate,
                // so the local user lands in both lists when the two states differ.
                if (RoomManager.Instance.PlayersPool()[keys[i]].actState == enInGamePlayerState.find || (RoomManager.Instance.PlayersPool()[keys[i]].uid == LoginManager.Uid && RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.find)) {
                    con_game_ban_yonghu_01 item = UIPackage.CreateObject("Game", "game_ban_yonghu_01") as con_game_ban_yonghu_01;
                    // In this pass hp is above zero, so the page is always 0.
                    item.m_c1.selectedIndex = RoomManager.Instance.PlayersPool()[keys[i]].hp > 0 ? 0 : 1;
                    item.m_font_lv_num.text = RoomManager.Instance.PlayersPool()[keys[i]].lv.ToString();
                    item.m_font_name.text = RoomManager.Instance.PlayersPool()[keys[i]].uname;
                    if (ConfigManager.nameColor.hasColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor)) {
                        item.m_font_name.color          = ConfigManager.nameColor.GetColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_name.strokeColor    = ConfigManager.nameColor.GetOutineColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_lv_num.color        = item.m_font_name.color;              
                        item.m_font_lv_num.strokeColor  = item.m_font_name.strokeColor;
                        item.m_font_lv.color            = item.m_font_name.color;              
                        item.m_font_lv.strokeColor      = item.m_font_name.strokeColor;
                    }
                    m_list_xunzhao.AddChild(item);
                }
                // Same rule for the hiding list, using the hide state.
                if (RoomManager.Instance.PlayersPool()[keys[i]].actState == enInGamePlayerState.hide || (RoomManager.Instance.PlayersPool()[keys[i]].uid == LoginManager.Uid && RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.hide)) {
                    con_game_ban_yonghu_01 item = UIPackage.CreateObject("Game", "game_ban_yonghu_01") as con_game_ban_yonghu_01;
                    item.m_c1.selectedIndex = RoomManager.Instance.PlayersPool()[keys[i]].hp > 0 ? 0 : 1;
                    item.m_font_lv_num.text = RoomManager.Instance.PlayersPool()[keys[i]].lv.ToString();
                    item.m_font_name.text = RoomManager.Instance.PlayersPool()[keys[i]].uname;
                    if (ConfigManager.nameColor.hasColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor)) {
                        item.m_font_name.color          = ConfigManager.nameColor.GetColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_name.strokeColor    = ConfigManager.nameColor.GetOutineColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_lv_num.color        = item.m_font_name.color;              
                        item.m_font_lv_num.strokeColor  = item.m_font_name.strokeColor;
                        item.m_font_lv.color            = item.m_font_name.color;              
                        item.m_font_lv.strokeColor      = item.m_font_name.strokeColor;
                    }
                    m_list_yincan.AddChild(item);
                }
            }
        }
        // 死亡放队尾
        for (int i = 0; i < keys.Count; i++) {
            if (RoomManager.Instance.PlayersPool()[keys[i]].hp <= 0) {
                if (RoomManager.Instance.PlayersPool()[keys[i]].actState == enInGamePlayerState.find || (RoomManager.Instance.PlayersPool()[keys[i]].uid == LoginManager.Uid && RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.find)) {
                    con_game_ban_yonghu_01 item = UIPackage.CreateObject("Game", "game_ban_yonghu_01") as con_game_ban_yonghu_01;
                    // In this pass hp is zero or less, so the page is always 1.
                    item.m_c1.selectedIndex = RoomManager.Instance.PlayersPool()[keys[i]].hp > 0 ? 0 : 1;
                    item.m_font_lv_num.text = RoomManager.Instance.PlayersPool()[keys[i]].lv.ToString();
                    item.m_font_name.text = RoomManager.Instance.PlayersPool()[keys[i]].uname;
                    if (ConfigManager.nameColor.hasColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor)) {
                        item.m_font_name.color          = ConfigManager.nameColor.GetColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_name.strokeColor    = ConfigManager.nameColor.GetOutineColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_lv_num.color        = item.m_font_name.color;              
                        item.m_font_lv_num.strokeColor  = item.m_font_name.strokeColor;
                        item.m_font_lv.color            = item.m_font_name.color;              
                        item.m_font_lv.strokeColor      = item.m_font_name.strokeColor;
                    }
                    m_list_xunzhao.AddChild(item);
                }
                if (RoomManager.Instance.PlayersPool()[keys[i]].actState == enInGamePlayerState.hide || (RoomManager.Instance.PlayersPool()[keys[i]].uid == LoginManager.Uid && RoomManager.Instance.mainPlayerState_gameingRecord == enInGamePlayerState.hide)) {
                    con_game_ban_yonghu_01 item = UIPackage.CreateObject("Game", "game_ban_yonghu_01") as con_game_ban_yonghu_01;
                    item.m_c1.selectedIndex = RoomManager.Instance.PlayersPool()[keys[i]].hp > 0 ? 0 : 1;
                    item.m_font_lv_num.text = RoomManager.Instance.PlayersPool()[keys[i]].lv.ToString();
                    item.m_font_name.text = RoomManager.Instance.PlayersPool()[keys[i]].uname;
                    if (ConfigManager.nameColor.hasColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor)) {
                        item.m_font_name.color          = ConfigManager.nameColor.GetColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_name.strokeColor    = ConfigManager.nameColor.GetOutineColor(RoomManager.Instance.PlayersPool()[keys[i]].nameColor);
                        item.m_font_lv_num.color        = item.m_font_name.color;              
                        item.m_font_lv_num.strokeColor  = item.m_font_name.strokeColor;
                        item.m_font_lv.color            = item.m_font_name.color;              
                        item.m_font_lv.strokeColor      = item.m_font_name.strokeColor;
                    }
                    m_list_yincan.AddChild(item);
                }
                
            }
        }
        // Counts come from the built lists, so dead players are included. For example, A finding
        // and alive, C finding and dead, and B hiding and dead give 2 finding and 1 hiding.
        m_font_yincang_num.text = m_list_yincan.numChildren.ToString();
        m_font_xunzhao_num.text = m_list_xunzhao.numChildren.ToString();
    }
}
