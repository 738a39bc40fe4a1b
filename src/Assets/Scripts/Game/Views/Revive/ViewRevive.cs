/*
 * Counts down the team revive delay: ViewInit reads the cooldown in seconds from the constant
 * config and starts Timer, which shows the seconds left once per second and closes the panel when
 * they run out.
 */
using System.Collections;
using torvatra.Game;
using FairyGUI;
using UnityEngine;

public class ViewRevive : BasePanelManager {

    protected override PackageDat package {
        get {
            return new PackageDat("Game", "game_boss_fuhuo_main", new string[] { "UI/Game" });
        }
    }

    private con_game_boss_fuhuo_main _view;
    private int _cd;

    protected override void ViewInit() {
        IsAddGaryBackground();

        _view = m_mainUI as con_game_boss_fuhuo_main;

        _cd = ConfigManager.constantManager.GetValue(FunctionName.team_die_cd);

        StartCoroutine(Timer());
    }

    private IEnumerator Timer() {
        while(_cd > 0) {
            _view.m_revive.m_font_bt.text = _cd.ToString();
            yield return new WaitForSeconds(1f);
            _cd--;
            // With a cooldown of 3 the label shows 3, 2 and 1, and the panel closes after the
            // third second, so 0 is never shown.
            if(_cd <= 0){
                OnClosePanel();
            }
        }
    }
}
