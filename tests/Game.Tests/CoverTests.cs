/*
 * Checks the cover screen and how the client's table download behaves across starts. The first
 * test runs one client and collects screens until the start prompt shows. The other two start a
 * server with StartServer and run the client twice on one temp data folder, so the second start
 * sees what the first one stored. ChangedServerFileIsDownloadedAgain edits the served word.json
 * between the two runs and writes it back in its finally block. The other test classes also start
 * their server through StartServer.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

public class CoverTests
{
    [Fact]
    public void StartReachesCoverShowingDownloadProgressThenTapToStart()
    {
        using (HostRun l_run = new HostRun())
        {
            string l_progress = string.Empty;
            // At most 60 rounds of a short wait and a screen. The loop stops once the output holds
            // the start prompt, and every round's output is appended so the asserts see each
            // progress screen.
            for (int i = 0; i < 60 && !l_progress.Contains("点击屏幕开始游戏"); i++)
            {
                l_progress += l_run.Send("wait 0.1\nscreen");
            }
            Assert.Contains("con_menu_main UICover", l_progress);
            Assert.Contains("需要更新的配置表数量::29", l_progress);
            // The progress label names a .json file with a counter out of 29, which matches the
            // table count logged above.
            Assert.Matches(new Regex(@"font_loading "".*\.json\(\d+/29\)"""), l_progress);
            Assert.Contains("GTextField font_loading \"点击屏幕开始游戏\"", l_progress);
        }
    }

    [Fact]
    public void SecondStartFindsNothingToDownload()
    {
        GameServer.Server l_server = StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            // This first run only fills l_data, and its output is dropped.
            HostRun.Run("wait 3", l_server.Host, l_data);
            // Because the data folder is the same, counts of zero show that the second start found
            // everything the first one had stored.
            string l_second = HostRun.Run("wait 3\nscreen", l_server.Host, l_data);
            Assert.Contains("需要更新的配置表数量::0", l_second);
            Assert.Contains("需要更新的地图配置表数量::0", l_second);
            Assert.Contains("font_loading \"点击屏幕开始游戏\"", l_second);
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void ChangedServerFileIsDownloadedAgain()
    {
        string l_served = Path.Combine(System.AppContext.BaseDirectory, "Data", "config", "word.json");
        string l_original = File.ReadAllText(l_served);
        GameServer.Server l_server = StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            HostRun.Run("wait 3", l_server.Host, l_data);
            // The file is edited only after the first run has stored the old one, so this one
            // table differs and the second start must report exactly one.
            File.WriteAllText(l_served, l_original.Replace("请输入账号", "请输入账号名"));
            string l_second = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nscreen", l_server.Host, l_data);
            Assert.Contains("需要更新的配置表数量::1", l_second);
            // The client's own copy in the data folder now holds the new text.
            Assert.Contains("请输入账号名", File.ReadAllText(Path.Combine(l_data, "config", "word.json")));
            // the new table is the one loaded
            Assert.Contains("font_tili \"请输入账号名\"", l_second);
        }
        finally
        {
            l_server.Stop();
            // This runs even when an assert fails, because the other tests serve this same file.
            File.WriteAllText(l_served, l_original);
        }
    }

    /// <summary>
    /// The server is returned running. The caller owns it and must call Stop, which every test here
    /// does in a finally block.
    /// </summary>
    public static GameServer.Server StartServer()
    {
        GameServer.Server l_server = new GameServer.Server();
        l_server.Start();
        return l_server;
    }
}
