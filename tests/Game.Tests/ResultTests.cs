// The end of a game through the host: the result screens with the numbers the servers stand-in computed, then the hall.
using System.Text;
using System.Threading.Tasks;
using Xunit;

public class ResultTests
{
    /// <summary> From the uncovered hall (HostRun.HALL): the VS list opens at its sixth mode; one step left is the team mode, three the normal mode. </summary>
    private const string LEFT = "\ntap uiMain/ms_button_03\nwait 1\ntap VS/hero_button_jt01\nwait 0.3\n";
    private const string NORMAL = LEFT + "tap VS/hero_button_jt01\nwait 0.3\ntap VS/hero_button_jt01\nwait 0.3\n";
    private const string MATCH_NORMAL = NORMAL + "tap VS/list_duizhan/main_mode#2/main_mode_01";
    private const string MATCH_TEAM = LEFT + "tap VS/list_duizhan/main_mode#4/main_mode_01";

    /// <summary> Runs the frames half a second at a time (at most two minutes) until the screen shows the text; returns that screen. </summary>
    private static string Until(HostRun p_run, StringBuilder p_all, string p_text)
    {
        string l_screen = string.Empty;
        // 240 rounds of half a second make two minutes. If the text never shows, the last screen
        // is returned and the asserts that follow fail.
        for (int i = 0; i < 240 && !l_screen.Contains(p_text); i++)
        {
            l_screen = p_run.Send("wait 0.5\nscreen");
            p_all.Append(l_screen);
        }
        return l_screen;
    }

    /// <summary> The part of a screen from the child of this name to the next one's. </summary>
    private static string Part(string p_screen, string p_name, string p_next)
    {
        int l_start = p_screen.IndexOf(p_name);
        // The next name is searched from the start found, so it must come after it. A missing name
        // gives -1 and Substring throws.
        return p_screen.Substring(l_start, p_screen.IndexOf(p_next, l_start) - l_start);
    }

    [Fact]
    public void WonGameAsTheUnfoundHiderThenTheHall()
    {
        using (HostRun l_run = new HostRun())
        {
            // No server is given: the host's own runs the room, with its robot.
            StringBuilder l_all = new StringBuilder(l_run.Send(HostRun.HALL + MATCH_NORMAL));
            string l_over = Until(l_run, l_all, "躲藏者获胜");
            // The result screen comes after the over text, so this wait starts where the first one
            // stopped.
            string l_result = Until(l_run, l_all, "UIWIN");
            l_all.Append(l_run.Send("tap UIWIN/common_button_21\nwait 1\ntap VS/common_back_button\nwait 1"));
            // The daily tasks view is opened to read its "(1/3)".
            string l_hall = l_run.Send("screen\ntap uiMain/main_Dailytasks_button\nwait 1\nscreen");
            l_all.Append(l_hall);
            // All output of the run is gathered so one assert covers every step.
            Assert.DoesNotContain("Exception", l_all.ToString());
            // the robot seeks, the player hides the whole seek (20 s) unfound: the hiders win; the in-game name and level
            Assert.Matches("ViewNameAndLv game_hp\\s+GImage game_hp_00\\s+GTextField font_name \"Bobby\"(?:\\s+[^\\n]*)*?\\s+GTextField font_lv \"Lv.1\"", l_over);
            // the hider's win page: 20 gold for 20 s hidden, 100 the win, 50 the team, 170 in all; 30 exp of 40
            Assert.Contains("con_common_z_jiesuan_main1 UIWIN c1=3", l_result);
            string l_page = Part(l_result, "common_z_jiesuan_main_04", "common_z_jiesuan_main_05");
            Assert.Contains("GTextField font_num_01 \"20\"", l_page);
            Assert.Contains("GTextField font_num_02 \"100\"", l_page);
            Assert.Contains("GTextField font_num_03 \"50\"", l_page);
            Assert.Contains("GTextField font_num_04 \"20\"", l_page);
            Assert.Contains("GTextField font_num_04_2 \"170\"", l_page);
            Assert.Contains("GTextField font_jy \"30/40\"", l_result);
            Assert.Contains("GTextField font_jy2 \"30\"", l_result);
            // back in the hall: 1000 + 170 gold, still level 1; the daily task "3 games" counts one
            Assert.Contains("con_main_main uiMain", l_hall);
            Assert.Contains("GTextField font_num_01 \"1170\"", l_hall);
            Assert.Contains("GTextField font_lv \"Lv.1\"", l_hall);
            Assert.Contains("\"(1/3)\"", l_hall);
        }
    }

    [Fact]
    public void LostGameAsTheFinderWhoFoundNobody()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_hider = new HostRun(l_server.Host))
            using (HostRun l_finder = new HostRun(l_server.Host))
            {
                // NORMAL leaves both accounts at the normal mode's match button.
                StringBuilder l_all = new StringBuilder(l_hider.Send(HostRun.HALL + NORMAL));
                l_all.Append(l_finder.Send(HostRun.SECOND_HALL + NORMAL));
                // both in one room, no robot: the server makes the last one in the finder
                l_all.Append(l_hider.Send("tap VS/list_duizhan/main_mode#2/main_mode_01"));
                l_all.Append(l_finder.Send("tap VS/list_duizhan/main_mode#2/main_mode_01"));
                // The hider keeps its frames running for 52 s on another thread while the finder
                // plays. Its output joins l_all at the end.
                Task<string> l_hiding = Task.Run(() => l_hider.Send("wait 52"));
                string l_result = Until(l_finder, l_all, "UILOSS");
                l_all.Append(l_finder.Send("tap UILOSS/common_button_21\nwait 1\ntap VS/common_back_button\nwait 1"));
                // main_button_07 opens the view with the "2/10" milestone.
                string l_hall = l_finder.Send("screen\ntap uiMain/main_button_07\nwait 1\nscreen");
                l_all.Append(l_hall).Append(l_hiding.Result);
            Assert.DoesNotContain("Exception", l_all.ToString());
                // the finder's loss page: nobody found (0, no reward for finds), the team's 50 gold, 50 in all; 10 exp
                Assert.Contains("con_common_z_jiesuan_main1 UILOSS c1=5", l_result);
                string l_page = Part(l_result, "common_z_jiesuan_main_06", "common_z_jiesuan_main_07");
                Assert.Contains("GTextField font_num_01 \"0\"", l_page);
                Assert.Contains("GTextField font_num_02 \"50\"", l_page);
                Assert.Contains("GTextField font_num_03 \"50\"", l_page);
                Assert.Contains("GTextField font_num_04 \"0\"", l_page);
                Assert.Contains("GTextField font_jy \"10/40\"", l_result);
                // the hall: 1050 gold; the milestone "10 games in all" counts one (the client shows it with the row's item_num 1 added)
                Assert.Contains("GTextField font_num_01 \"1050\"", l_hall);
                Assert.Contains("\"2/10\"", l_hall);
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void SecondGameInTheRoomRaisesTheLevel()
    {
        using (HostRun l_run = new HostRun())
        {
            StringBuilder l_all = new StringBuilder(l_run.Send(HostRun.HALL + MATCH_NORMAL));
            // The first round ends in the win of the first test: 170 gold and 30 exp.
            Until(l_run, l_all, "UIWIN");
            // the next round the player seeks and loses: 30 + 10 exp reach level 1's 40
            string l_up = Until(l_run, l_all, "ViewPlayerUpgrade");
            l_all.Append(l_run.Send("tap UILOSS/common_button_21\nwait 1\ntap VS/common_back_button\nwait 1"));
            string l_hall = l_run.Send("screen");
            l_all.Append(l_hall);
            Assert.DoesNotContain("Exception", l_all.ToString());
            Assert.Contains("UILOSS", l_up);
            Assert.Contains("GTextField font_jy3 \"LV.2\"", l_up);
            // level 2's reward in the level table: 200 gold
            Assert.Contains("GTextField font_jy2_2 \"Lv.2\"", l_up);
            // Part keeps the match inside the upgrade view, before FPS.
            Assert.Contains("GTextField font_jy7 \"200\"", Part(l_up, "ViewPlayerUpgrade", "FPS"));
            // the hall: 1000 + 170 + 50 + 200 gold, level 2
            Assert.Contains("GTextField font_num_01 \"1420\"", l_hall);
            Assert.Contains("GTextField font_lv \"Lv.2\"", l_hall);
        }
    }

    [Fact]
    public void TeamModeSettlement()
    {
        using (HostRun l_run = new HostRun())
        {
            StringBuilder l_all = new StringBuilder(l_run.Send(HostRun.HALL + MATCH_TEAM));
            // The view name is written as the host prints it.
            string l_result = Until(l_run, l_all, "UIsETTLE_TEAM");
            l_all.Append(l_run.Send("tap UIsETTLE_TEAM/common_button_21\nwait 1\ntap VS/common_back_button\nwait 1"));
            string l_hall = l_run.Send("screen");
            l_all.Append(l_hall);
            Assert.DoesNotContain("Exception", l_all.ToString());
            // nobody found: 0 to 0, a draw; the team reward (50 gold, 10 exp) and 20 gold for 20 s hidden
            Assert.Contains("con_game_boss_jiesuan UIsETTLE_TEAM c1=2", l_result);
            Assert.Contains("GTextField font_num_01 \"0\"", l_result);
            Assert.Contains("GTextField font_num_02 \"0\"", l_result);
            // 70 = 50 for the team + 20 for 20 s hidden.
            Assert.Contains("GTextField font_jy7 \"70\"", l_result);
            Assert.Contains("GTextField font_jy2 \"10\"", l_result);
            Assert.Contains("GTextField font_num_01 \"1070\"", l_hall);
        }
    }
}
