using Xunit;

public class LoginTests
{
    [Fact]
    public void FirstAccountRegistersTakesANicknameAndEntersTheMainHall()
    {
        string l_output = HostRun.Run(HostRun.REGISTER + "\nscreen");
        Assert.Contains("CreateNickName", l_output);
        Assert.Contains("con_main_main UIMain", l_output);
        // name and money as the server keeps them
        Assert.Contains("font_name \"Bobby\"", l_output);
        // The first account starts with 1000 gold and 100 diamonds, the figures the hall tests
        // count from.
        Assert.Contains("font_num_01 \"1000\"", l_output);
        Assert.Contains("font_num_02 \"100\"", l_output);
    }

    [Fact]
    public void SecondStartLogsInWithTheKeptNameAndPassword()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            // The first start only registers, leaving the account in l_data for the second start
            // to read.
            HostRun.Run(HostRun.REGISTER, l_server.Host, l_data);
            string l_second = HostRun.Run("wait 3\ntap UICover\nwait 0.3\nscreen\ntap UILogin/common_0denglu_main1/common_button_12\nwait 2\nscreen", l_server.Host, l_data);
            // The login form comes filled with the saved account and password before anything is
            // typed.
            Assert.Contains("font_zhanghao2 \"alice\"", l_second);
            Assert.Contains("font_mima2 \"secret\"", l_second);
            // the same account enters the game (its guide goes on with the teach, not the nickname)
            Assert.Contains("LoginSuccess udi : 10001", l_second);
            Assert.DoesNotContain("CreateNickName", l_second);
            Assert.DoesNotContain("UILogin", l_second.Substring(l_second.LastIndexOf("> screen")));
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void WrongPasswordIsRefusedByTheServer()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            HostRun.Run(HostRun.REGISTER, l_server.Host);
            // No data path here, so the account and a wrong password are typed into the form.
            string l_output = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntype UILogin/common_0denglu_main1/font_zhanghao2 alice\n"
                + "type UILogin/common_0denglu_main1/font_mima2 wrong\ntap UILogin/common_0denglu_main1/common_button_12\nwait 1\nscreen", l_server.Host);
            Assert.Contains("font_tili \"账号或密码错误\"", l_output);
            Assert.Contains("con_common_0denglu_main UILogin", l_output);
            Assert.DoesNotContain("UIMain", l_output);
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void HeartbeatsKeepTheConnectionUntilTheServerGoes()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_run = new HostRun(l_server.Host))
            {
                l_run.Send(HostRun.REGISTER);
                // With the server up, seven seconds pass without the net loading view.
                Assert.DoesNotContain("netLoading", l_run.Send("wait 7\nscreen"));
                // The server is stopped while the host's session stays open.
                l_server.Stop();
                // no heartbeat answer for detect_1 seconds: the net loading view
                Assert.Contains("netLoading", l_run.Send("wait 7\nscreen"));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }
}
