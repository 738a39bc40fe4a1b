using System.Text;
using Xunit;

public class BossTests
{
    /// <summary> From the uncovered hall (HostRun.HALL): the VS list, scrolled to the boss mode, tapped. </summary>
    public const string MATCH_BOSS = "tap uiMain/ms_button_03\nwait 0.5\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01\ntap VS/list_duizhan/main_mode#3/main_mode_01";

    /// <summary> Runs short waits with a screen each until the screen shows TEXT (or a minute is over); all that was printed. </summary>
    private static string WaitFor(HostRun p_run, string p_text)
    {
        StringBuilder l_output = new StringBuilder();
        string l_screen = string.Empty;
        // 120 waits of 0.5 s cover about a minute. Running out does not fail here; the caller's
        // assertions do.
        for (int i = 0; i < 120 && !l_screen.Contains(p_text); i++)
        {
            l_screen = p_run.Send("wait 0.5\nscreen");
            l_output.Append(l_screen);
        }
        // Every screen is kept, the matching one last. Callers take LastIndexOf("> screen") for
        // the final state.
        return l_output.ToString();
    }

    [Fact]
    public void BossGameFromTheHallToItsResult()
    {
        using (HostRun l_run = new HostRun())
        {
            string l_output = l_run.Send(HostRun.HALL + "\n" + MATCH_BOSS);
            string l_seek = WaitFor(l_run, "game_boss_hp_2_1");
            // the boss came in at the seek with boss_hp (5) from the tables: five bars full, its charge counting down
            string l_boss = l_seek.Substring(l_seek.LastIndexOf("> screen"));
            Assert.Contains("房间增加一个玩家:-1000", l_seek);
            Assert.Contains("game_boss_hp_2_5 c1=1", l_boss);
            // No sixth bar shows that the boss_hp of 5 sets the bar count.
            Assert.DoesNotContain("game_boss_hp_2_6", l_boss);
            // the finders' strikes beat it; the hider's side wins
            string l_end = WaitFor(l_run, "UIWIN");
            Assert.Contains("game_boss_hp_2_1 c1=1", l_end);
            Assert.Contains("game_boss_hp_2_2 c1=0", l_end);
            Assert.Contains("font_gongji", l_seek + l_end);
            Assert.Contains("Boss死亡,回调", l_end);
            Assert.Contains("RoomState:over", l_end);
            Assert.Contains("con_common_z_jiesuan_main1 UIWIN", l_end.Substring(l_end.LastIndexOf("> screen")));
            Assert.DoesNotContain("Exception", l_output + l_seek + l_end);
        }
    }

    [Fact]
    public void SlotMachinePullCostsItsPriceInGold()
    {
        using (HostRun l_run = new HostRun())
        {
            string l_output = l_run.Send(HostRun.HALL + "\n" + MATCH_BOSS);
            // the hider's slot machine, once its first spin has stopped: a pull costs box_refresh (100) gold
            string l_spun = WaitFor(l_run, "game_ban_lbj_1 c1=0 c2=1");
            // The price sits in the first text field after btRefresh, past any images.
            Assert.Matches("btRefresh c1=0\\s+(GImage \\w+\\s+)*GTextField font_num_01 \"100\"", l_spun);
            string l_pulled = l_run.Send("tap slotsmachine/btRefresh\nwait 0.3\nscreen");
            string l_machine = l_pulled.Substring(l_pulled.IndexOf("con_game_ban_lbj slotsmachine"));
            Assert.Contains("拉霸机刷新次数.....1", l_pulled);
            // 1000 - 100 gives 900 gold. The next pull's price has risen to 200.
            Assert.Contains("font_num_01 \"900\"", l_machine);
            Assert.Matches("btRefresh c1=0\\s+(GImage \\w+\\s+)*GTextField font_num_01 \"200\"", l_machine);
            // the hide phase (readtime_player) leaves the time for the second pull and the pick of a prop before the seek
            string l_second = l_run.Send("wait 1.5\ntap slotsmachine/btRefresh\nwait 1.8\ntap slotsmachine/game_ban_lbj_1\nwait 0.5");
            Assert.Contains("拉霸机刷新次数.....2", l_second);
            Assert.Contains("选择模型，modelId:", l_second);
            Assert.DoesNotContain("RoomState:find", l_spun + l_pulled + l_second);
            Assert.DoesNotContain("Exception", l_output + l_spun + l_pulled + l_second);
        }
    }
}
