using Xunit;

public class TeachTests
{
    private static string LastScreen(string p_output)
    {
        // Only the last screen dump counts, so earlier dumps in the same run can't satisfy its
        // checks. With no screen command, LastIndexOf gives -1 and Substring throws.
        return p_output.Substring(p_output.LastIndexOf("> screen"));
    }

    [Fact]
    public void SkipInTheTutorialLevelLeadsToTheUncoveredHall()
    {
        string l_output = HostRun.Run(HostRun.HALL + "\nscreen");
        // the teach went on to its level and was skipped there; the server kept the progress
        Assert.Contains("创建房间地图：room_tutorial", l_output);
        Assert.Contains("[NET] PlayerResponse type:30", l_output);
        string l_hall = LastScreen(l_output);
        Assert.Contains("con_main_main uiMain", l_hall);
        Assert.DoesNotContain("TeachManagerUI", l_hall);
        Assert.DoesNotContain("CreateNickName", l_hall);
        Assert.DoesNotContain(" VS", l_hall);
        Assert.DoesNotContain("Exception", l_output);
    }

    [Fact]
    public void SecondEntryAfterTheTutorialGoesStraightToTheHall()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            // Both runs share the server and the data folder, so the second run starts from the
            // first run's saved login and the progress kept on the server.
            HostRun.Run(HostRun.HALL, l_server.Host, l_data);
            string l_second = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nwait 2\n"
                + "tap ViewGongGao/common_close_button\nwait 0.5\nscreen", l_server.Host, l_data);
            string l_hall = LastScreen(l_second);
            Assert.Contains("con_main_main UIMain", l_hall);
            Assert.Contains("font_name \"Bobby\"", l_hall);
            Assert.DoesNotContain("TeachManagerUI", l_hall);
            Assert.DoesNotContain(" VS", l_hall);
            Assert.DoesNotContain("创建房间地图", l_second);
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void StepsShowTheirWordsAndTheSkipWaitsForTheLevel()
    {
        // The skip tap comes before the level, where the button is hidden. The run logs "no
        // object" for it and goes on, which is checked below.
        string l_output = HostRun.Run(HostRun.REGISTER + "\nwait 2\nscreen\ntap TeachManagerUI/skipbutton" + Taps(3) + "\ntap TeachManagerUI/Button\nwait 4\nscreen");
        Assert.DoesNotContain("Exception", l_output);
        // after the nickname the guide greets the player by it (tutorial_1); the skip is hidden at the first steps
        string l_first = HostRun.Screen(l_output, 1);
        Assert.Contains("con_Teach_main TeachManagerUI cb=0 cw=1 skip=0", l_first);
        Assert.Contains("GTextField font_talk \"你好Bobby，躲藏者变身物体躲起来，寻找者负责找\"", l_first);
        Assert.DoesNotContain("con_Jx_button_04 skipbutton", l_first);
        Assert.Contains("no object TeachManagerUI/skipbutton", l_output);
        // in the hiders' level: its step's words, and the skip shows
        string l_level = HostRun.Screen(l_output, 2);
        Assert.Contains("GTextField font_talk \"现在你是躲藏者，已经变成了一个垃圾桶\"", l_level);
        Assert.Contains("con_Jx_button_04 skipbutton", l_level);
    }

    /// <summary> N taps on the teach's button, each where the step shows it (page 0 of cb). </summary>
    private static string Taps(int p_count)
    {
        // A 0.6 s wait after each tap lets the next step show its button before the following tap.
        return string.Concat(System.Linq.Enumerable.Repeat("\ntap TeachManagerUI/Button\nwait 0.6", p_count));
    }

    /// <summary> The tutorial's hiders' level walked from the nickname to the seekers' level (guide progress 2). </summary>
    private static readonly string HIDERS_LEVEL = Taps(3) + "\ntap TeachManagerUI/Button\nwait 3" + Taps(8)
        + "\nwait 1\ndrag GamingHider/game_main_right02/left_zhezhao 800 300 800 330\nwait 1" + Taps(2)
        + "\nwait 1\nkey W down\nwait 1.6\nkey W up\nwait 0.5" + Taps(2) + "\nwait 16" + Taps(6)
        + "\nwait 1\nkey W down\nwait 0.15\nkey W up\nwait 14.5" + Taps(4) + "\nwait 6" + Taps(3) + "\ntap TeachManagerUI/Button\nwait 3";

    /// <summary> A player who left in the seekers' level comes back to its first step (23), as the walk reaches it. </summary>
    [Fact]
    public void ResumeInTheSeekersLevelStartsAtItsFirstStep()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            // The first run stops on reaching the seekers' level, so the second run has to resume
            // there from the server's progress.
            HostRun.Run(HostRun.REGISTER + HIDERS_LEVEL, l_server.Host, l_data);
            string l_second = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nwait 9\nscreen", l_server.Host, l_data);
            Assert.DoesNotContain("Exception", l_second);
            Assert.Contains("创建房间地图：room_tutorial2", l_second);
            Assert.Contains("GTextField font_talk \"现在你是寻找者，躲藏者就藏在这个房间里\"", LastScreen(l_second));
        }
        finally
        {
            l_server.Stop();
        }
    }

    /// <summary> The tutorial walked from a new account's nickname to its end: a swipe (step 7), walks into the light points
    /// (9 and 15 in the hiders' level, 26 in the seekers'), a strike on the box (31) and on the hider the arrow points at (36);
    /// back in the hall (the VS list the return opens closed) the start button (41) and the VS list's teach mark (42) join a normal game. </summary>
    [Fact]
    public void TutorialWalksToItsEnd()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            string l_output = HostRun.Run(HostRun.REGISTER + HIDERS_LEVEL + Taps(6)
                + "\nwait 1\nkey W down\nwait 2.4\nkey W up\nwait 0.5" + Taps(4)
                + "\nwait 1\ndrag Stage 702 483\nwait 2" + Taps(8)
                + "\nwait 1\ndrag Stage 406 477\nwait 4" + Taps(8)
                + "\ntap VS/common_back_button\nwait 1\ntap uiMain/ms_button_03\nwait 1\ntap VS/teach\nwait 3\nscreen", l_server.Host, l_data);
            Assert.DoesNotContain("Exception", l_output);
            // With carriage returns removed and the line end required, this matches only the first
            // level and not the room_tutorial2 line.
            Assert.Contains("创建房间地图：room_tutorial\n", l_output.Replace("\r", ""));
            Assert.Contains("创建房间地图：room_tutorial2", l_output);
            // the maid finds the potted plant; the player's strike finds the barrel
            Assert.Contains("死亡,回调:sourceId:120  targetId:110", l_output);
            // The two digits stand for any player id of the form 100xx, so the check holds
            // whatever id the new account gets.
            Assert.Matches("死亡,回调:sourceId:100\\d\\d  targetId:110", l_output);
            // the server answered the four steps of the guide progress; the teach is closed in a normal room
            Assert.Equal(4, System.Text.RegularExpressions.Regex.Matches(l_output, "PlayerResponse type:30").Count);
            string l_room = LastScreen(l_output);
            Assert.DoesNotContain("TeachManagerUI", l_room);
            Assert.Contains("\"准备阶段，请选择要变身的物体\"", l_room);
            // the server kept the progress: the next entry goes straight to the hall
            string l_second = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nwait 2\nscreen", l_server.Host, l_data);
            Assert.DoesNotContain("TeachManagerUI", LastScreen(l_second));
            Assert.DoesNotContain("创建房间地图", l_second);
        }
        finally
        {
            // Stopped in finally, so a failed assertion still shuts the server down before the
            // next test starts its own.
            l_server.Stop();
        }
    }
}
