// The hall's shop, tasks, milestones, help, feedback and quit screens through the host, against the servers stand-in.
using System.Text.RegularExpressions;
using Xunit;

public class HallScreenTests
{
    /// <summary>
    /// Commands that tap the hall's shop button and wait a second for it to open; they are appended
    /// after HostRun.HALL, so the leading newline ends the hall's last command.
    /// </summary>
    private const string SHOP = "\ntap uiMain/main_button_05\nwait 1\n";
    /// <summary>
    /// Path prefix of the feedback panel's widgets, joined to the input field and send button paths
    /// in the two feedback tests.
    /// </summary>
    private const string FEEDBACK = "FeedbackPanel/common_yjfk_main1/";

    /// <summary>
    /// Returns the output from the last `screen` command on, so assertions see only the final
    /// state; LastIndexOf gives -1 when no `screen` ran, which makes Substring throw, so every
    /// caller's commands end with `screen`.
    /// </summary>
    private static string Last(string p_output)
    {
        return p_output.Substring(p_output.LastIndexOf("> screen"));
    }

    [Fact]
    public void ShopBuysGoldWithDiamondsAndShowsWhatItGave()
    {
        string l_out = HostRun.Run(HostRun.HALL + SHOP + "tap UIshop/list_cion/shop_cion#1/common_button_06\nwait 1\nscreen\n"
            + "tap Getprompt\nwait 0.5\ntap UIshop/common_back_button\nwait 1\nscreen");
        // Index 1 of the split is the first `screen`, taken right after the buy while the reward
        // prompt is still open; index 0 is everything printed before it.
        string l_bought = l_out.Split("> screen")[1];
        // 5000 gold and 500 given for 45 diamonds, shown by the reward prompt
        Assert.Contains("font_num_01 \"6500\"", l_bought);
        // 100 starting diamonds less the 45 paid leave 55, and 1000 starting gold plus 5000 and
        // 500 gives the 6500 above.
        Assert.Contains("font_num_02 \"55\"", l_bought);
        Assert.Contains("con_common_goumai_main2 Getprompt_Bg", l_bought);
        Assert.Contains("con_common_goumai_main1 Getprompt c1=1", l_bought);
        // The prompt shows the 5500 gold given as one figure, not the hall total.
        Assert.Contains("font_num \"x5500\"", l_bought);
        Assert.Contains("font_bqname \"金币\"", l_bought);
        // After the back button neither the shop nor its prompt is left, and the hall still reads
        // the bought gold.
        Assert.DoesNotContain("UIshop", Last(l_out));
        Assert.DoesNotContain("Getprompt", Last(l_out));
        Assert.Contains("font_num_01 \"6500\"", Last(l_out));
        Assert.DoesNotContain("Exception", l_out);
    }

    [Fact]
    public void ShopWithTooLittleDiamondsGivesTheLackPrompt()
    {
        // One buy including closing its reward prompt, so the next buy starts from the shop list
        // again; the test appends it twice.
        string l_buy = "tap UIshop/list_cion/shop_cion#1/common_button_06\nwait 1\ntap Getprompt\nwait 0.5\n";
        // Last(l_out) is the screen after the third tap, when 10 diamonds are left against a 45
        // price.
        string l_out = HostRun.Run(HostRun.HALL + SHOP + l_buy + l_buy + "screen\ntap UIshop/list_cion/shop_cion#1/common_button_06\nwait 1\nscreen");
        // two buys leave 10 diamonds: the third is refused before it reaches the server
        Assert.Contains("font_num_02 \"10\"", Last(l_out));
        Assert.Contains("con_common_buzu_main1 common_buzu_main1 c1=0", Last(l_out));
        // The log holds BuyStoreItem:2002 exactly twice, matching the two accepted buys and none
        // for the refused one.
        Assert.Equal(2, Regex.Matches(l_out, "BuyStoreItem:2002").Count);
    }

    [Fact]
    public void RealMoneyGoodsGetsAnOrderAndNothingUntilPaid()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            // One host process stays open across both Send calls, so the same session sees the
            // order and then the payment.
            using (HostRun l_run = new HostRun(l_server.Host))
            {
                string l_out = l_run.Send(HostRun.HALL + SHOP + "tap UIshop/list_diamond/shop_diamond#0/common_button_06\nwait 1\nscreen");
                // Group 1 is the run of non-space characters after orderId: on goods 1001's line;
                // it is empty when no such line was printed, which then fails StartsWith.
                string l_order = Regex.Match(l_out, "BuyStoreItem:1001 orderId:(\\S+)").Groups[1].Value;
                // the device's payment is not there: an order id, no diamonds
                Assert.StartsWith("order", l_order);
                Assert.Contains("font_num_02 \"100\"", Last(l_out));
                Assert.DoesNotContain("Getprompt", Last(l_out));
                l_server.MarkPaid(l_order);
                // After MarkPaid the host runs another second; diamonds go from 100 to 160.
                string l_paid = l_run.Send("wait 1\nscreen");
                Assert.Contains("font_num_02 \"160\"", l_paid);
                Assert.DoesNotContain("Exception", l_out + l_paid);
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void DailyTaskRewardIsTakenAndTheHallDotFollows()
    {
        // Four `screen` commands: the hall before opening tasks, the task list, the reward prompt
        // after taking the login task, and the hall after closing.
        string l_out = HostRun.Run(HostRun.HALL + "\nscreen\ntap uiMain/main_Dailytasks_button\nwait 1\nscreen\ntap UITask/common_jdt_task01_3\nwait 1\nscreen\n"
            + "tap Getprompt\nwait 0.5\ntap UITask/common_close_button\nwait 0.5\nscreen");
        // l_screens[0] is the output before the first `screen`, so indexes 1 to 4 match the four
        // screens in order.
        string[] l_screens = l_out.Split("> screen");
        // the login task is done: its dot in the hall, its reward to take
        Assert.Contains("main_Dailytasks_button button=up c1=1", l_screens[1]);
        Assert.Contains("fount_task \"完成3局游戏\"", l_screens[2]);
        Assert.Contains("fount_num_2 \"(0/3)\"", l_screens[2]);
        // The lazy pattern skips lines inside the item so state c1=2 is tied to the login task's
        // own text field rather than to another item.
        Assert.Matches("common_jdt_task01_3 c1=2(?:\\s+[^\\n]*)*?\\s+GTextField fount_task \"登录游戏\"", l_screens[2]);
        // taken: 100 gold, the task shows done and the dot is gone
        Assert.Contains("font_num \"x100\"", l_screens[3]);
        Assert.Contains("common_jdt_task01_3 c1=0", l_screens[3]);
        // 1000 starting gold plus the 100 taken gives 1100.
        Assert.Contains("font_num_01 \"1100\"", l_screens[4]);
        Assert.Contains("main_Dailytasks_button button=up c1=0", l_screens[4]);
        Assert.DoesNotContain("UITask", l_screens[4]);
        Assert.DoesNotContain("Exception", l_out);
    }

    [Fact]
    public void MilestoneRewardIsTakenAndTheNextOneShows()
    {
        // Opens the milestone panel from main_button_07, taps the first list item's button, then
        // closes the prompt and the panel; again four screens.
        string l_out = HostRun.Run(HostRun.HALL + "\nscreen\ntap uiMain/main_button_07\nwait 1\nscreen\n"
            + "tap AchievePanel/common_lcb_main1/list_achieve/common_lcb_01#0/common_button_25\nwait 1\nscreen\n"
            + "tap Getprompt\nwait 0.5\ntap AchievePanel/common_lcb_main1/common_close_button\nwait 0.5\nscreen");
        string[] l_screens = l_out.Split("> screen");
        // one day logged in: the first login milestone is reached
        Assert.Contains("main_button_07 button=up c1=1", l_screens[1]);
        // Ties c1=1 to the first login milestone by requiring its text field to follow two images
        // directly inside the same item.
        Assert.Matches("ItemAchieveExt common_lcb_01 c1=1\\s+GImage \\w+\\s+GImage \\w+\\s+GTextField fount_task \"累计登录1天\"", l_screens[2]);
        // taken: its 10 diamonds, the next login milestone in the list, the dot gone
        Assert.Contains("CHANGE ITEM COUNT  id : 101   count : 110", l_out);
        Assert.Contains("font_num \"x10\"", l_screens[3]);
        Assert.Contains("fount_task \"累计登录3天\"", l_screens[3]);
        Assert.DoesNotContain("累计登录1天", l_screens[3]);
        // 100 starting diamonds plus 10 gives the 110 that the item-count log line also shows.
        Assert.Contains("font_num_02 \"110\"", l_screens[4]);
        Assert.Contains("main_button_07 button=up c1=0", l_screens[4]);
        Assert.DoesNotContain("AchievePanel", l_screens[4]);
        Assert.DoesNotContain("Exception", l_out);
    }

    [Fact]
    public void HelpOfAModeFromTheVsList()
    {
        // Opens the VS list from ms_button_03 and taps n7 on its first mode item, which brings up
        // the help panel before the first `screen`.
        string l_out = HostRun.Run(HostRun.HALL + "\ntap uiMain/ms_button_03\nwait 1\ntap VS/list_duizhan/main_mode#0/n7\nwait 0.5\nscreen\n"
            + "tap UIHelp/common_close_button\nwait 0.5\ntap VS/common_back_button\nwait 1\nscreen");
        // \w+ stands for the mode's name, so the check holds for whichever mode is first in the
        // list.
        Assert.Matches("con_common_help common_help\\s+GTextField font_zhanghao \"\\w+模式：", l_out.Split("> screen")[1]);
        Assert.DoesNotContain("UIHelp", Last(l_out));
        // Closing help and then VS must land back in the hall itself, not just away from the two
        // panels.
        Assert.Contains("con_main_main uiMain", Last(l_out));
        Assert.DoesNotContain("Exception", l_out);
    }

    [Fact]
    public void FeedbackReachesTheServer()
    {
        // Opens settings, then the feedback panel from common_button_32, types the text into its
        // input and sends it.
        string l_out = HostRun.Run(HostRun.HALL + "\ntap uiMain/main_site_button\nwait 0.5\ntap ViewSet/common_button_32\nwait 0.5\n"
            + "type " + FEEDBACK + "list_talk/common_yjfk_font/font_newname_01 The map is too dark\ntap " + FEEDBACK + "common_button_31\nwait 1\nscreen");
        Assert.Contains("[SERVER] feedback from 10001: The map is too dark", l_out);
        Assert.Contains("font_tili \"感谢你的反馈\"", Last(l_out));
        Assert.DoesNotContain("FeedbackPanel", Last(l_out));
        Assert.DoesNotContain("Exception", l_out);
    }

    [Fact]
    public void EmptyFeedbackIsRefused()
    {
        // Same route as the previous test, but the send button is tapped with nothing typed.
        string l_out = HostRun.Run(HostRun.HALL + "\ntap uiMain/main_site_button\nwait 0.5\ntap ViewSet/common_button_32\nwait 0.5\n"
            + "tap " + FEEDBACK + "common_button_31\nwait 0.3\nscreen");
        Assert.Contains("font_tili \"请输入内容\"", Last(l_out));
        // The panel stays open after the refusal, and the server logs no feedback line at all.
        Assert.Contains("FeedbackPanel", Last(l_out));
        Assert.DoesNotContain("[SERVER] feedback", l_out);
    }

    [Fact]
    public void GameQuitFromTheSettingsShowsThePenaltyAndCancels()
    {
        // common_button_21 in settings opens the quit panel; the first screen shows it, then
        // common_button_04 closes it.
        string l_out = HostRun.Run(HostRun.HALL + "\ntap uiMain/main_site_button\nwait 0.5\ntap ViewSet/common_button_21\nwait 0.5\nscreen\n"
            + "tap ViewGameQuit/common_button_04\nwait 0.5\nscreen");
        Assert.Contains("con_common_back_main1 ViewGameQuit c1=0", l_out.Split("> screen")[1]);
        Assert.Contains("font_03 \"0\"", l_out.Split("> screen")[1]);
        // Cancelling closes both the quit panel and the settings under it, leaving the hall.
        Assert.DoesNotContain("ViewGameQuit", Last(l_out));
        Assert.DoesNotContain("ViewSet", Last(l_out));
        Assert.Contains("con_main_main uiMain", Last(l_out));
        Assert.DoesNotContain("Exception", l_out);
    }
}
