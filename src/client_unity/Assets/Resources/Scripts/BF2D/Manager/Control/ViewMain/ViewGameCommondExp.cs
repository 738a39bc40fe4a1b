// 游戏内指挥界面(BOSS/团队模式): 显示两个阵营的比分
using torvatra.Game;
using FairyGUI.Utils;

public class ViewGameCommondExp : con_game_boss_main
{
    private TeamScores _scores;

    public override void ConstructFromXML(XML xml)
    {
        base.ConstructFromXML(xml);

        // Without a RoomManager no listener is added and _scores stays null, so both sides show 0.
        if (RoomManager.Instance != null)
        {
            _scores = RoomManager.Instance.teamScore;
            _scores.scoreListener.AddListener(OnScoreCallback);
        }
        // Run once directly so the labels show the current scores before any change event.
        OnScoreCallback();
    }

    public override void Dispose()
    {
        if (_scores != null)
        {
            _scores.scoreListener.RemoveListener(OnScoreCallback);
        }

        base.Dispose();
    }

    private void OnScoreCallback()
    {
        // Team 0's score goes on the first side, team 1's on the second.
        m_game_boss_vs_main.m_game_boss_vs_1.m_font_bt.text = _scores == null ? "0" : _scores.GetScore(0).ToString();
        m_game_boss_vs_main.m_game_boss_vs_1.m_font_bt_2.text = _scores == null ? "0" : _scores.GetScore(1).ToString();
    }
}
