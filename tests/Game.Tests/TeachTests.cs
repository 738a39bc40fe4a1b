using Xunit;

public class TeachTests
{
    private static string LastScreen(string p_output)
    {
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
}
