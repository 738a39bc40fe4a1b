// The activities (main_button_06) through the host, each page against the servers stand-in.
using System;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each fact runs a script of host commands: tap a UI path, wait some seconds, type into a field,
/// or screen to dump the UI tree. The asserts then read the returned text, picking dumps by their
/// number with HostRun.Screen. Gold shows as font_num_01 and starts at 1000; diamonds show as
/// font_num_02 and start at 100.
/// </summary>
public class ActivityTests
{
    /// <summary>
    /// The leading newline ends whatever command came before it, so OPEN can follow HALL or a bare
    /// "screen". The one-second wait gives the panel time to open before the next command.
    /// </summary>
    private const string OPEN = "\ntap uiMain/main_button_06\nwait 1\n";
    /// <summary>
    /// The path prefix of the activity panel's main component; every page and button path below is
    /// built on it.
    /// </summary>
    private const string PAGE = "ActivityPanel/huodong_main_1/";

    /// <summary> Taps the Nth activity tab (first charge, super value, sign-in, wish, roulette, invite, exchange code). </summary>
    private static string Tab(int p_index)
    {
        // "#" picks the index-th instance of the repeated tab button, counted from 0 in the order
        // of the summary above. For example, Tab(2) gives "tap
        // ActivityPanel/huodong_main_1/list_hd/huodong_button00#2" followed by a 0.3-second wait.
        return "tap " + PAGE + "list_hd/huodong_button00#" + p_index + "\nwait 0.3\n";
    }

    /// <summary> The red dot (c2) of the activity tab with this title. </summary>
    private static string Red(string p_screen, string p_title)
    {
        // Finds the tab line whose text field holds the title, accepts any c1 digit and captures
        // the single c2 digit. For example, "c1=0 c2=1" on the line for "大转盘" yields "1".
        Match l_match = Regex.Match(p_screen, "ItemActivityExt huodong_button00 c1=\\d c2=(\\d)\\s+GImage n0\\s+GImage n1\\s+GTextField font_01 \"" + p_title + "\"");
        // If the title is not on screen, the test fails with the tab's name, rather than with an
        // empty group value.
        Assert.True(l_match.Success, "no tab " + p_title);
        return l_match.Groups[1].Value;
    }

    /// <summary>
    /// The script opens tab 2, dumps, taps button09 to sign, dumps, taps button10 to make up a day,
    /// and dumps again.
    /// </summary>
    [Fact]
    public void SignTodayThenMakeUpAMissedDay()
    {
        string l_sign = PAGE + "huodong_ban_01/huodong_button_qd/";
        string l_out = HostRun.Run(HostRun.HALL + OPEN + Tab(2) + "screen\ntap " + l_sign + "huodong_button09\nwait 1\nscreen\n"
            + "tap " + l_sign + "huodong_button10\nwait 1\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        // The month is taken in UTC+8, so the expected title does not depend on the time zone of
        // the machine running the test.
        string l_month = DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).Month + "月签到";
        Assert.Equal("1", Red(HostRun.Screen(l_out, 1), l_month));
        // c1=2 shows that the panel switched to the tab that Tab(2) tapped; c1=0 on the sign page
        // is its state before any signing.
        Assert.Contains("huodong_main_1 c1=2", HostRun.Screen(l_out, 1));
        Assert.Contains("huodong_button_qd c1=0", HostRun.Screen(l_out, 1));
        // signed: the first day is taken (c3=1) and its 100 gold reached the player; the dot is gone
        Assert.Contains("GTextField font_num_01 \"1100\"", HostRun.Screen(l_out, 2));
        // The lazy (?:\s+G\w+ \w+)*? skips the element lines between the sign item and its day
        // label, so the assert checks that day 1 is the one marked c3=1.
        Assert.Matches("ItemSignExt huodong_ban_qd_01 c1=0 c2=0 c3=1(?:\\s+G\\w+ \\w+)*?\\s+GTextField font_01 \"1\"", HostRun.Screen(l_out, 2));
        Assert.Equal("0", Red(HostRun.Screen(l_out, 2), l_month));
        // On the first day of the month there is no earlier day to make up, so the checks on the
        // third dump run only after day 1.
        if (DateTimeOffset.UtcNow.ToOffset(TimeSpan.FromHours(8)).Day > 1)
        {
            // today is signed, so the second day is made up for 10 diamonds and gives its 100 gold
            Assert.Contains("huodong_button_qd c1=1", HostRun.Screen(l_out, 2));
            // The make-up adds 100 gold (1100 to 1200) and costs 10 diamonds (100 to 90).
            Assert.Contains("GTextField font_num_01 \"1200\"", HostRun.Screen(l_out, 3));
            Assert.Contains("GTextField font_num_02 \"90\"", HostRun.Screen(l_out, 3));
            Assert.Matches("ItemSignExt huodong_ban_qd_01 c1=0 c2=0 c3=2(?:\\s+G\\w+ \\w+)*?\\s+GTextField font_01 \"2\"", HostRun.Screen(l_out, 3));
        }
    }

    /// <summary>
    /// The first tap spins and the nine-second wait lets the result land before the dump. The
    /// second tap, made during the cooldown, must give nothing.
    /// </summary>
    [Fact]
    public void SpinTheBigRoulette()
    {
        string l_out = HostRun.Run(HostRun.HALL + OPEN + Tab(4) + "screen\ntap " + PAGE + "huodong_ban_dzp_00/huodong_button13\nwait 9\nscreen\n"
            + "tap " + PAGE + "huodong_ban_dzp_00/huodong_button13\nwait 1\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        Assert.Equal("1", Red(HostRun.Screen(l_out, 1), "大转盘"));
        Assert.Contains("huodong_main_1 c1=4", HostRun.Screen(l_out, 1));
        Assert.Contains("huodong_ban_dzp_00 c1=1", HostRun.Screen(l_out, 1));
        // the server drew a row of activity_roulette_2: it reached the player and was shown; the next spin waits 8 hours
        Assert.Matches("CHANGE ITEM COUNT  id : (101|102|501) ", l_out);
        Assert.Contains("GETID:", l_out);
        // A cooldown of 8 hours, less the seconds already spent, reads 07:59:xx; the regex fixes
        // only hours and minutes.
        Assert.Matches("huodong_ban_dzp_00 c1=0(?:\\s+[^\\n]*)*?\\s+GTextField fount_time \"07:59:", HostRun.Screen(l_out, 2));
        Assert.Equal("0", Red(HostRun.Screen(l_out, 2), "大转盘"));
        // Index 2 of the split is everything after the second "> screen" echo, which covers the
        // second tap. That text must hold no item change, so the spin on cooldown paid out
        // nothing.
        Assert.DoesNotContain("CHANGE ITEM COUNT", l_out.Split("> screen")[2]);
    }

    [Fact]
    public void SaveTheDaysWish()
    {
        string l_wish = PAGE + "huodong_ban_xuyuan_01/huodong_xuyuan_main_02/";
        // Tab 3 is the wish page; the script dumps it, taps save (button12), then dumps again.
        string l_out = HostRun.Run(HostRun.HALL + OPEN + Tab(3) + "screen\ntap " + l_wish + "save/huodong_button12\nwait 1\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        // the first task (log in) is done: its wish can be saved
        Assert.Contains("huodong_main_1 c1=3", HostRun.Screen(l_out, 1));
        Assert.Contains("GTextField fount_ms \"登录游戏 1/1\"", HostRun.Screen(l_out, 1));
        Assert.Equal("1", Red(HostRun.Screen(l_out, 1), "许愿"));
        // saved: the first wish (500 gold, given tomorrow) is listed for today and the second task begins
        Assert.Matches("list_02\\s+con_huodong_ban_xuyuan_02 huodong_ban_xuyuan_02\\s+GImage n0\\s+GLoader zzq_dj\\s+GTextField fount_num \"x500\"", HostRun.Screen(l_out, 2));
        Assert.Contains("GTextField fount_ms \"完成游戏 0/3\"", HostRun.Screen(l_out, 2));
        Assert.Equal("0", Red(HostRun.Screen(l_out, 2), "许愿"));
    }

    [Fact]
    public void ExchangeCodeGivesItsItemsOnce()
    {
        string l_code = PAGE + "changeGift/huodong_ban_dhm_01/";
        // The script types a code into fount_num, taps button18 and dumps, then taps button18
        // again without retyping and dumps.
        string l_out = HostRun.Run(HostRun.HALL + OPEN + Tab(6) + "type " + l_code + "fount_num HIDE2026\ntap " + l_code + "huodong_button18\nwait 1\nscreen\n"
            + "tap " + l_code + "huodong_button18\nwait 1\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        Assert.Contains("huodong_main_1 c1=6", HostRun.Screen(l_out, 1));
        // The first redemption raises gold from 1000 to 2000 and diamonds from 100 to 110.
        Assert.Contains("GTextField font_num_01 \"2000\"", HostRun.Screen(l_out, 1));
        Assert.Contains("GTextField font_num_02 \"110\"", HostRun.Screen(l_out, 1));
        // On the second try the code is reported as used and gold stays at 2000, so the items came
        // only once.
        Assert.Contains("\"兑换码已被使用\"", HostRun.Screen(l_out, 2));
        Assert.Contains("GTextField font_num_01 \"2000\"", HostRun.Screen(l_out, 2));
    }

    [Fact]
    public void UnknownExchangeCodeIsRefused()
    {
        string l_code = PAGE + "changeGift/huodong_ban_dhm_01/";
        string l_out = HostRun.Run(HostRun.HALL + OPEN + Tab(6) + "type " + l_code + "fount_num NOSUCHCODE\ntap " + l_code + "huodong_button18\nwait 1\nscreen");
        Assert.Contains("\"兑换码无效\"", l_out);
        // Everything after the typed code, which includes the tap and the dump, must hold no item
        // change.
        Assert.DoesNotContain("CHANGE ITEM COUNT", l_out.Split("NOSUCHCODE")[1]);
        Assert.Contains("GTextField font_num_01 \"1000\"", l_out);
    }

    [Fact]
    public void FirstChargeGiftAfterAPaidOrder()
    {
        // A separate server is started because the test has to mark the order paid on that server;
        // finally stops it even when an assert fails.
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_run = new HostRun(l_server.Host))
            {
                // Button07 on the first-charge page leads to the shop, where a diamond item's buy
                // button is tapped; the dump is taken there.
                string l_out = l_run.Send(HostRun.HALL + OPEN + Tab(0) + "tap " + PAGE + "huodong_ban_sc_01/huodong_button07\nwait 1\n"
                    + "tap UIshop/list_diamond/shop_diamond/common_button_06\nwait 1\nscreen");
                // real money: an order id for the device's payment, nothing credited
                string l_order = Regex.Match(l_out, "orderId:(\\S+)").Groups[1].Value;
                Assert.StartsWith("order", l_order);
                Assert.Contains("huodong_main_1 c1=0", HostRun.Screen(l_out, 1));
                Assert.Contains("GTextField font_num_02 \"100\"", HostRun.Screen(l_out, 1));
                // Once the order is marked paid, the script waits, leaves the shop, dumps, claims
                // the gift with button08, and dumps again.
                l_server.MarkPaid(l_order);
                l_out += l_run.Send("wait 1\ntap UIshop/common_back_button\nwait 1\nscreen\ntap " + PAGE + "huodong_ban_sc_01/huodong_button08\nwait 1\nscreen");
                Assert.DoesNotContain("Exception", l_out);
                Assert.Contains("huodong_ban_sc_01 c1=1", HostRun.Screen(l_out, 2));
                Assert.Equal("1", Red(HostRun.Screen(l_out, 2), "首充"));
                // the first-charge gift (60 diamonds, 5000 gold) on top of the paid 300 (and 30 given) diamonds; its tab is gone
                Assert.Contains("GTextField font_num_01 \"6000\"", HostRun.Screen(l_out, 3));
                Assert.Contains("GTextField font_num_02 \"490\"", HostRun.Screen(l_out, 3));
                Assert.DoesNotContain("\"首充\"", HostRun.Screen(l_out, 3));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void SuperValueGiftIsPaidByTheDevice()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_run = new HostRun(l_server.Host))
            {
                // Button15 on the super-value page starts the device payment directly, with no
                // shop step in between.
                string l_out = l_run.Send(HostRun.HALL + OPEN + Tab(1) + "tap " + PAGE + "huodong_ban_lb_01/huodong_button15\nwait 1\nscreen");
                string l_order = Regex.Match(l_out, "orderId:(\\S+)").Groups[1].Value;
                Assert.StartsWith("order", l_order);
                Assert.Contains("huodong_main_1 c1=1", HostRun.Screen(l_out, 1));
                Assert.Contains("GTextField font_num_01 \"1000\"", HostRun.Screen(l_out, 1));
                l_server.MarkPaid(l_order);
                l_out += l_run.Send("wait 1\nscreen");
                Assert.DoesNotContain("Exception", l_out);
                // After payment gold goes from 1000 to 6000, item 302 is logged as changed, and
                // the super-value tab leaves the list.
                Assert.Contains("GTextField font_num_01 \"6000\"", HostRun.Screen(l_out, 2));
                Assert.Contains("CHANGE ITEM COUNT  id : 302 ", l_out);
                Assert.DoesNotContain("\"超值礼包\"", HostRun.Screen(l_out, 2));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void InviteAFriendWithTheCode()
    {
        string l_invite = PAGE + "huodong_ban_yqhl_00/";
        // Two hosts share one server so that the friend's entry of the code can be counted on the
        // owner's account.
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_owner = new HostRun(l_server.Host))
            using (HostRun l_friend = new HostRun(l_server.Host))
            {
                // The owner's dump holds its eight-digit invite code, which the friend types in
                // below.
                string l_out = l_owner.Send(HostRun.HALL + OPEN + "screen");
                string l_code = Regex.Match(l_out, "GTextField fount_yqm \"(\\d{8})\"").Groups[1].Value;
                // An empty value means the regex found no code, and the later steps would then
                // type an empty code.
                Assert.NotEqual(string.Empty, l_code);
                // SECOND_HALL logs in the friend, who first enters 99999999 and dumps, then enters
                // the owner's code and dumps.
                string l_friendOut = l_friend.Send(HostRun.SECOND_HALL + OPEN + Tab(5)
                    + "type " + l_invite + "huodong_ban_yqhl_04/fount_num 99999999\ntap " + l_invite + "huodong_ban_yqhl_04/huodong_button11\nwait 1\nscreen\n"
                    + "type " + l_invite + "huodong_ban_yqhl_04/fount_num " + l_code + "\ntap " + l_invite + "huodong_ban_yqhl_04/huodong_button11\nwait 1\nscreen");
                // a code no player has is refused by the server
                Assert.Contains("\"邀请码无效\"", HostRun.Screen(l_friendOut, 1));
                Assert.Contains("GTextField font_num_01 \"1000\"", HostRun.Screen(l_friendOut, 1));
                // the friend's code reward (300 gold); the code can be entered once
                Assert.Contains("huodong_main_1 c1=5", HostRun.Screen(l_friendOut, 1));
                Assert.Contains("huodong_ban_yqhl_04 c1=0", HostRun.Screen(l_friendOut, 1));
                // The accepted code adds 300 gold (1000 to 1300); c1 moves from 0 to 1 on the
                // entry page.
                Assert.Contains("GTextField font_num_01 \"1300\"", HostRun.Screen(l_friendOut, 2));
                Assert.Contains("huodong_ban_yqhl_04 c1=1", HostRun.Screen(l_friendOut, 2));
                // The owner's later dumps are numbered 2 and 3, since l_out already holds dump 1
                // from the first send.
                l_out += l_owner.Send("wait 1\nscreen\ntap " + l_invite + "list_01/huodong_ban_yqhl_01/huodong_button11\nwait 1\nscreen");
                Assert.DoesNotContain("Exception", l_out + l_friendOut);
                // the owner counts one friend: the first reward (500 gold) can be taken, then it is taken
                Assert.Matches("ItemSharePropExt huodong_ban_yqhl_01 c1=0(?:\\s+G\\w+ \\w+)*?\\s+GTextField fount_num \"1/1\"", HostRun.Screen(l_out, 2));
                // Taking the first reward raises the owner's gold from 1000 to 1500; its item then
                // shows c1=2 while the count stays at 1/1.
                Assert.Contains("GTextField font_num_01 \"1500\"", HostRun.Screen(l_out, 3));
                Assert.Matches("ItemSharePropExt huodong_ban_yqhl_01 c1=2(?:\\s+G\\w+ \\w+)*?\\s+GTextField fount_num \"1/1\"", HostRun.Screen(l_out, 3));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }
    [Fact]
    public void HallRedDotFollowsTheActivities()
    {
        // Dump 1 is taken in the hall before the panel opens. The script then signs, saves the
        // wish, spins, closes the panel, waits two seconds and takes dump 2.
        string l_out = HostRun.Run(HostRun.HALL + "\nwait 1\nscreen" + OPEN + "tap " + PAGE + "huodong_ban_01/huodong_button_qd/huodong_button09\nwait 1\n"
            + "tap " + PAGE + "huodong_ban_xuyuan_01/huodong_xuyuan_main_02/save/huodong_button12\nwait 1\n"
            + "tap " + PAGE + "huodong_ban_dzp_00/huodong_button13\nwait 9\ntap " + PAGE + "close\nwait 2\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        // to sign, a wish to save, a spin to take: the hall's activity button is red; once done it is not
        Assert.Contains("con_main_button_06 main_button_06 button=up c1=1", HostRun.Screen(l_out, 1));
        Assert.Contains("con_main_button_06 main_button_06 button=up c1=0", HostRun.Screen(l_out, 2));
        // The panel must be closed by the time of dump 2, so the c1=0 read above belongs to the
        // hall.
        Assert.DoesNotContain("ActivityPanel", HostRun.Screen(l_out, 2));
    }
}
