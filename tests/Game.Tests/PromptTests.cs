/*
 * Two tests script the game host through login and read its screen dumps for prompts. One taps the
 * login button with no account name and expects a flash prompt with its text that is gone after
 * two more seconds. The other types an account against a started server, stops that server before
 * the tap so the connection fails, and expects a window prompt whose button closes it.
 */
using Xunit;

public class PromptTests
{
    [Fact]
    public void FlashPromptShowsItsTextThenGoes()
    {
        using (HostRun l_run = new HostRun())
        {
            // an empty account name: ViewLogin flashes tip_65
            string l_shown = l_run.Send("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nscreen");
            Assert.Contains("con_game_tishi1_main GamePrompt", l_shown);
            Assert.Contains("font_tili \"请输入账号\"", l_shown);
            Assert.DoesNotContain("GamePrompt", l_run.Send("wait 2\nscreen"));
        }
    }

    [Fact]
    public void WindowPromptShowsItsTextAndItsButtonClosesIt()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_run = new HostRun(l_server.Host))
            {
                l_run.Send("wait 3\ntap UICover\nwait 0.3\ntype UILogin/common_0denglu_main1/font_zhanghao2 alice\ntype UILogin/common_0denglu_main1/font_mima2 secret");
                // Stopping the server here, after the typing and before the tap, makes the login's
                // connection fail.
                l_server.Stop();
                // the login server can't be reached: PromptManager.NetConnectFail
                string l_shown = l_run.Send("tap UILogin/common_0denglu_main1/common_button_12\nwait 1\nscreen");
                Assert.Contains("con_common_buzu_main Prompt", l_shown);
                Assert.Contains("\"网络连接失败，请检查网络设置\"", l_shown);
                Assert.DoesNotContain("buzu_main Prompt", l_run.Send("tap Prompt/common_buzu_main1/common_button_04\nwait 0.5\nscreen"));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }
}
