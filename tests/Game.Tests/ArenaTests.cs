using System;
using System.IO;
using System.Text.Json.Nodes;
using Xunit;

public class ArenaTests
{
    private const string OPEN = "\ntap uiMain/ms_button_01\nwait 1\n";
    /// <summary> A second start with the kept data folder: log in with the kept account (the hall is named UIMain), close the notice. </summary>
    private const string AGAIN = "wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nwait 2\ntap ViewGongGao/common_close_button\nwait 0.5";

    /// <summary>
    /// This is the file in the test output folder that the server sends as the modes' table.
    /// </summary>
    private static readonly string SERVED = Path.Combine(AppContext.BaseDirectory, "Data", "config", "player_assignment.json");

    /// <summary> Serves the modes' table with the arena open from level 1 (a new account's level) in these hours; returns the table as it was. </summary>
    private static string ServeArena(int p_start, int p_end)
    {
        string l_original = File.ReadAllText(SERVED);
        JsonArray l_rows = JsonNode.Parse(l_original).AsArray();
        foreach (JsonNode l_row in l_rows)
        {
            // Only rows with use_confine 2 are changed; all other modes keep their values.
            if ((int)l_row["use_confine"] == 2)
            {
                l_row["room_grade"] = 1;
                // The hours are written as strings, the form these fields take here.
                l_row["starttime"] = p_start.ToString();
                l_row["endtime"] = p_end.ToString();
            }
        }
        File.WriteAllText(SERVED, l_rows.ToJsonString());
        return l_original;
    }

    /// <summary> The hour the client reads from the server's time (ServerDat.serverDate is UTC+8). </summary>
    private static int ServerHour()
    {
        // For example, 20:00 UTC gives hour 4 of the next day.
        return DateTime.UtcNow.AddHours(8).Hour;
    }

    [Fact]
    public void RankListsThePlayersOfTheGradeAndTheArenaMatchesInItsHours()
    {
        string l_original = ServeArena(0, 23);
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            // A second account is logged in first so the grade has another player to rank.
            HostRun.Run(HostRun.SECOND_HALL, l_server.Host);
            l_server.AddArenaStars("bob", 3);
            string l_out = HostRun.Run(HostRun.HALL + OPEN + "tap UIArena/rank\nwait 1\nscreen\ntap ViewArenaRank/common_back_button\nwait 1\n"
                + "tap UIArena/common_button_20\nwait 3\nscreen", l_server.Host);
            // Part 1 is the rank view's screen. Part 2 is the screen after the match button.
            string l_rank = l_out.Split("> screen")[1];
            // the grade's players as the server ranks them: Carol's three stars first, then the player (rank 2, no star)
            string l_self = l_rank.Substring(l_rank.IndexOf("pw_phb_ban_02"), l_rank.IndexOf("GList list_phb") - l_rank.IndexOf("pw_phb_ban_02"));
            Assert.Contains("font_name \"Bobby\"", l_self);
            Assert.Contains("font_num_01 \"2\"", l_self);
            string l_list = l_rank.Substring(l_rank.IndexOf("GList list_phb"));
            Assert.Contains("font_name \"Carol\"", l_list);
            Assert.True(l_list.IndexOf("font_name \"Carol\"") < l_list.IndexOf("font_name \"Bobby\""));
            Assert.Matches("font_yidacheng \"3\"\\s+GTextField font_num_01 \"1\"", l_list);
            Assert.Matches("font_yidacheng \"0\"\\s+GTextField font_num_01 \"2\"", l_list);
            // the arena matches like the VS list while the table's hours (0 to 23) hold the server's hour
            if (ServerHour() < 23)
            {
                Assert.Contains("创建房间地图：", l_out);
                Assert.Matches("Gaming(Onlooker|Hider|Finder)", l_out.Split("> screen")[2]);
            }
            else
            {
                Assert.Contains("font_tili \"赛季尚未开始\"", l_out);
            }
            Assert.DoesNotContain("Exception", l_out);
        }
        finally
        {
            l_server.Stop();
            File.WriteAllText(SERVED, l_original);
        }
    }

    [Fact]
    public void GradeRewardIsTakenOnce()
    {
        string l_original = ServeArena(0, 23);
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            // The first run only creates the account in this data folder. The later runs log in
            // with it again.
            HostRun.Run(HostRun.HALL, l_server.Host, l_data);
            // six arena games won: the second grade (白银), its reward 200 gold
            l_server.AddArenaStars("alice", 6);
            // On a later start the hall is named UIMain, hence the replaced path.
            string l_out = HostRun.Run(AGAIN + OPEN.Replace("uiMain", "UIMain") + "screen\ntap UIArena/pw_button_01\nwait 1\nscreen\n"
                + "tap arenaRewardview/common_button_01_1\nwait 1\nscreen\ntap UIArena/pw_button_01\nwait 1\nscreen", l_server.Host, l_data);
            string[] l_screens = l_out.Split("> screen");
            Assert.Contains("pw_button_01 button=up c1=1", l_screens[1]);
            Assert.Contains("font_dangqian \"白银\"", l_screens[1]);
            Assert.Contains("arenaRewardview c1=1", l_screens[2]);
            Assert.Contains("font_duanwei \"白银\"", l_screens[2]);
            Assert.Contains("font_jy7 \"200\"", l_screens[2]);
            // taken: 1000 + 200 gold, the reward button no longer lit; the reward view now shows the next grade's
            Assert.Contains("font_num_01 \"1200\"", l_screens[3]);
            Assert.Contains("pw_button_01 button=up c1=0", l_screens[3]);
            Assert.Contains("arenaRewardview c1=0", l_screens[4]);
            Assert.Contains("font_duanwei \"黄金\"", l_screens[4]);
            // a second take is refused by the server
            l_out += HostRun.Run(AGAIN + OPEN.Replace("uiMain", "UIMain") + "tap UIArena/pw_button_01\nwait 1\ntap arenaRewardview/common_button_01_1\nwait 1\nscreen", l_server.Host, l_data);
            // Only the last screen counts, since earlier ones hold the 1200 too.
            Assert.Contains("font_num_01 \"1200\"", l_out.Substring(l_out.LastIndexOf("> screen")));
            Assert.DoesNotContain("Exception", l_out);
        }
        finally
        {
            l_server.Stop();
            File.WriteAllText(SERVED, l_original);
        }
    }

    [Fact]
    public void ArenaIsClosedOutsideTheTablesHours()
    {
        // the arena opens for one hour that is not now (nor the next hour)
        int l_start = (ServerHour() + 2) % 23;
        string l_original = ServeArena(l_start, l_start + 1);
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_out = HostRun.Run(HostRun.HALL + "\nscreen" + OPEN + "screen\ntap UIArena/common_button_20\nwait 0.5\nscreen", l_server.Host);
            string[] l_screens = l_out.Split("> screen");
            // The opening hour is shown with two digits, so 5 reads "05".
            Assert.Contains("font_time_01 \"" + l_start.ToString("00") + "\"", l_screens[1]);
            // closed: the time until it opens, and no match
            Assert.Contains("con_pw_main UIArena c1=1", l_screens[2]);
            Assert.Matches("font_name_4 \"\\d\\d: \\d\\d: \\d\\d\"", l_screens[2]);
            Assert.Contains("font_tili \"赛季尚未开始\"", l_screens[3]);
            Assert.DoesNotContain("Loading", l_screens[3]);
            Assert.DoesNotContain("进入房间", l_out);
            Assert.DoesNotContain("Exception", l_out);
        }
        finally
        {
            l_server.Stop();
            File.WriteAllText(SERVED, l_original);
        }
    }

    [Fact]
    public void LastSeasonsSettlementShowsItsStarsAndGivesItsReward()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            HostRun.Run(HostRun.HALL, l_server.Host, l_data);
            // eight stars last season: the second grade (白银) with three stars, its season reward 20 diamonds
            l_server.SetLastSeasonStars("alice", 8);
            // The settlement view opens by itself on this start. Two taps close it.
            string l_out = HostRun.Run(AGAIN + "\nwait 1\nscreen\ntap ViewArenaBaa\nwait 1\ntap ViewArenaBaa\nwait 1\nscreen", l_server.Host, l_data);
            string[] l_screens = l_out.Split("> screen");
            Assert.Contains("ViewArenaBaa", l_screens[1]);
            // This is the month before the current one in UTC+8: in January it is 12.
            Assert.Contains("font_num_02 \"" + DateTime.UtcNow.AddHours(8).AddMonths(-1).Month + "\"", l_screens[1]);
            Assert.Contains("font_jy2 \"20\"", l_screens[1]);
            // two taps close it; the server gave the 20 diamonds (100 + 20)
            Assert.DoesNotContain("ViewArenaBaa", l_screens[2]);
            Assert.Contains("font_num_02 \"120\"", l_screens[2]);
            Assert.DoesNotContain("Exception", l_out);
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void ArenaGamesEndShowsTheGradeAndStarsTheServerCounts()
    {
        // At hour 23 the table is closed, so no game could be played.
        if (ServerHour() == 23)
            return; // the table's last hour: closed (ArenaIsClosedOutsideTheTablesHours)
        string l_original = ServeArena(0, 23);
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            // a screen each 2 s from the match till past the result: the prompt shows 3 s after the game's over (a 6 s phase)
            string l_out = HostRun.Run(HostRun.HALL + OPEN + "tap UIArena/common_button_20" + string.Concat(System.Linq.Enumerable.Repeat("\nwait 2\nscreen", 24)), l_server.Host);
            string l_prompt = Array.Find(l_out.Split("> screen"), p_screen => p_screen.Contains("ViewArenaPrompt"));
            Assert.NotNull(l_prompt);
            // the game won (UIWIN) or lost, and the grade of the stars the server counted: one star at most, the first grade
            Assert.Contains("ViewArenaPrompt c1=0 c2=" + (l_out.Contains("UIWIN") ? "0" : "1"), l_prompt);
            Assert.Contains("font_dangqian \"青铜\"", l_prompt);
            Assert.DoesNotContain("Exception", l_out);
        }
        finally
        {
            l_server.Stop();
            File.WriteAllText(SERVED, l_original);
        }
    }
}
