// Friends (main_button_08), friend chat, mail (main_button_09) and notices through the host, against the servers stand-in.
using Xunit;

/// <summary>
/// Each test that has two clients starts one server and opens two HostRun clients on its Host. The
/// clients are disposed before the server is stopped in the finally block.
/// </summary>
public class FriendTests
{
    /// <summary>
    /// The script starts and ends with a newline, so it can sit between other script lines when
    /// strings are joined.
    /// </summary>
    private const string FRIENDS = "\ntap uiMain/main_button_08\nwait 1\n";
    /// <summary>
    /// Prefix of the search panel's elements. Its result item Friend_ban_03 is in list_friend_03,
    /// where MakeFriends taps apply.
    /// </summary>
    private const string SEARCH = "viewfriend/Friend_ban_04/";
    /// <summary>
    /// Prefix of the entry in list_friend_01. Once MakeFriends has run, each player has one friend,
    /// so this entry is the other player.
    /// </summary>
    private const string FRIEND = "viewfriend/list_friend_01/Friend_ban_01/";
    /// <summary> From the hall: the VS list, turned to the normal mode, which is tapped. </summary>
    private const string MATCH = "\ntap uiMain/ms_button_03\nwait 1\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01\n"
        + "tap VS/list_duizhan/main_mode#2/main_mode_01\n";
    /// <summary>
    /// Prefix of the room chat panel under the onlooker view. RoomChatReachesTheOthersInTheRoom
    /// types here while the room is still getting ready.
    /// </summary>
    private const string TALK = "GamingOnlooker/game_ban_talk/";

    /// <summary> Bobby (account alice) and Carol (account bob) reach the hall side by side; Bobby finds Carol by name
    /// and asks, Carol accepts. Screens: Bobby 1 found, 2 asked; Carol 1 hall, 2 friends, 3 accepted. </summary>
    private static void MakeFriends(HostRun p_bobby, HostRun p_carol, out string p_bobbyOut, out string p_carolOut)
    {
        // The two outputs come back in the order the clients are passed, with Bobby's at index 0.
        string[] l_out = HostRun.Both(p_bobby, HostRun.HALL, p_carol, HostRun.SECOND_HALL);
        p_bobbyOut = l_out[0];
        p_carolOut = l_out[1];
        // Bobby gets two screens: one after the search by name and one after tapping apply on the
        // result.
        p_bobbyOut += p_bobby.Send(FRIENDS + "type " + SEARCH + "common_shaizi_button Carol\ntap " + SEARCH + "Friend_button_fdj\nwait 0.5\nscreen\n"
            + "tap viewfriend/list_friend_03/Friend_ban_03/apply\nwait 0.5\nscreen");
        // Carol waits first so the request has reached her before screen 1. Then she opens the
        // friends panel and accepts from list_friend_02, her request list.
        p_carolOut += p_carol.Send("wait 1\nscreen" + FRIENDS + "screen\ntap viewfriend/list_friend_02/Friend_ban_02/Friend_button_\nwait 1\nscreen");
    }

    [Fact]
    public void AskAFriendByNameTheOtherAcceptsAndSeesItOnline()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            // Carol's client is nested inside Bobby's, so leaving its using block ends only
            // Carol's client. The offline check below relies on that.
            using (HostRun l_bobby = new HostRun(l_server.Host))
            {
                string l_bobbyOut, l_carolOut;
                using (HostRun l_carol = new HostRun(l_server.Host))
                {
                    MakeFriends(l_bobby, l_carol, out l_bobbyOut, out l_carolOut);
                    // found by name, asked
                    Assert.Matches("Friend_ban_03(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name \"Carol\"", HostRun.Screen(l_bobbyOut, 1));
                    Assert.Contains("font_tili \"已发送好友申请\"", HostRun.Screen(l_bobbyOut, 2));
                    // the request lights Carol's hall, shows in her requests; accepted, Bobby is her friend, online
                    Assert.Contains("main_button_08 button=up c1=1", HostRun.Screen(l_carolOut, 1));
                    Assert.Matches("Friend_ban_02(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name \"Bobby\"", HostRun.Screen(l_carolOut, 2));
                    Assert.Contains("font_tili \"已同意好友申请\"", HostRun.Screen(l_carolOut, 3));
                    // On the friend item, c1=0 is the value shown while the friend's client is
                    // running. Once Carol's client has been disposed, the same item reads c1=2.
                    Assert.Matches("Friend_ban_01 c1=0(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name \"Bobby\"", HostRun.Screen(l_carolOut, 3));
                    Assert.Contains("GTextField font_num_01 \"1/50\"", HostRun.Screen(l_carolOut, 3));
                    // Bobby sees Carol online, then offline once she has left the game
                    l_bobbyOut += l_bobby.Send("wait 1\nscreen");
                    Assert.Matches("Friend_ban_01 c1=0(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name \"Carol\"", HostRun.Screen(l_bobbyOut, 3));
                }
                // Carol's client has been disposed by now. Bobby goes back and opens the friends
                // panel again, so screen 4 is a fresh view.
                l_bobbyOut += l_bobby.Send("tap viewfriend/common_back_button\nwait 0.5" + FRIENDS + "screen");
                Assert.Matches("Friend_ban_01 c1=2(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name \"Carol\"", HostRun.Screen(l_bobbyOut, 4));
                Assert.DoesNotContain("Exception", l_bobbyOut + l_carolOut);
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void ChatWithAFriendShowsOnBothSides()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_bobby = new HostRun(l_server.Host))
            using (HostRun l_carol = new HostRun(l_server.Host))
            {
                string l_bobbyOut, l_carolOut;
                MakeFriends(l_bobby, l_carol, out l_bobbyOut, out l_carolOut);
                // The output is replaced, not appended, so the screen numbers below count from
                // this Send only.
                l_bobbyOut = l_bobby.Send("wait 1\ntap " + FRIEND + "Friend_button_say\nwait 0.5\ntype viewchat/common_shaizi_button hello\n"
                    + "tap viewchat/Friend_button_06\nwait 1\nscreen");
                // Carol's screens are: 1 the hall list with the unread flag, 2 the open chat, 3
                // after closing it.
                l_carolOut = l_carol.Send("wait 1\nscreen\ntap " + FRIEND + "Friend_button_say\nwait 0.5\nscreen\ntap viewchat/Friend_button_close0\nwait 0.5\nscreen");
                Assert.DoesNotContain("Exception", l_bobbyOut + l_carolOut);
                // Bobby's own line
                Assert.Matches("Friend_ban_05 c1=1(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name_1 \"Bobby\"\\s+GTextField font_talk_1 \"hello\"", HostRun.Screen(l_bobbyOut, 1));
                // Carol has it unread, reads it from Bobby, and it is read once the chat is closed
                Assert.Contains("Friend_button_say button=up c1=1", HostRun.Screen(l_carolOut, 1));
                Assert.Matches("Friend_ban_05 c1=0(?:\\s+\\w+ \\w+)*?\\s+GTextField font_name \"Bobby\"\\s+GTextField font_talk \"hello\"", HostRun.Screen(l_carolOut, 2));
                Assert.Contains("Friend_button_say button=up c1=0", HostRun.Screen(l_carolOut, 3));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void DeleteAFriendOnBothSides()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_bobby = new HostRun(l_server.Host))
            using (HostRun l_carol = new HostRun(l_server.Host))
            {
                string l_bobbyOut, l_carolOut;
                MakeFriends(l_bobby, l_carol, out l_bobbyOut, out l_carolOut);
                // The first tap opens the friendDelete confirmation, which is screen 1.
                // Friend_button_08 confirms it, and the list is read in screen 2.
                l_carolOut = l_carol.Send("tap " + FRIEND + "Friend_button_del\nwait 0.5\nscreen\ntap friendDelete/Friend_button_08\nwait 1\nscreen");
                // Bobby does nothing but wait, so an empty list on his side shows the deletion
                // reached him from Carol's action.
                l_bobbyOut = l_bobby.Send("wait 1\nscreen");
                Assert.DoesNotContain("Exception", l_bobbyOut + l_carolOut);
                Assert.Contains("con_Friend_main_02 friendDelete", HostRun.Screen(l_carolOut, 1));
                Assert.DoesNotContain("Friend_ban_01 c1", HostRun.Screen(l_carolOut, 2));
                // The counter falls back to 0/50 on both sides.
                Assert.Contains("GTextField font_num_01 \"0/50\"", HostRun.Screen(l_carolOut, 2));
                Assert.DoesNotContain("Friend_ban_01 c1", HostRun.Screen(l_bobbyOut, 1));
                Assert.Contains("GTextField font_num_01 \"0/50\"", HostRun.Screen(l_bobbyOut, 1));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void UnknownNameIsRefused()
    {
        // No player has this name, so the search shows the refusal prompt and no result item.
        string l_out = HostRun.Run(HostRun.HALL + FRIENDS + "type " + SEARCH + "common_shaizi_button Nobody\ntap " + SEARCH + "Friend_button_fdj\nwait 0.5\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        Assert.Contains("font_tili \"没有找到这个玩家\"", l_out);
        Assert.DoesNotContain("Friend_ban_03", l_out);
    }

    [Fact]
    public void TakeTheWelcomeMailsGift()
    {
        // The screens are: 1 the hall, 2 the mail panel, 3 after taking the gift, 4 after closing
        // the panel. The mail entry is tapped first so that btn_get takes its gift.
        string l_out = HostRun.Run(HostRun.HALL + "\nscreen\ntap uiMain/main_button_09\nwait 1\nscreen\ntap MailPanel/list_hd/mail_button_0\nwait 0.3\n"
            + "tap MailPanel/btn_get/Mail_button_01\nwait 1\nscreen\ntap MailPanel/close\nwait 1\nscreen");
        Assert.DoesNotContain("Exception", l_out);
        // the server's welcome mail with its gift, unread: the hall's dot is on
        Assert.Contains("main_button_09 button=up c1=1", HostRun.Screen(l_out, 1));
        Assert.Matches("ItemMailBtnExt mail_button_0 c1=1 c2=1(?:\\s+\\w+ \\w+)*?\\s+GTextField font_01 \"Welcome\"", HostRun.Screen(l_out, 2));
        Assert.Contains("GTextField font_talk \"Welcome to the game.\"", HostRun.Screen(l_out, 2));
        Assert.Contains("GTextField fount_num \"100\"", HostRun.Screen(l_out, 2));
        // taken: 100 gold reached the player with its prompt, the mail is gone, and so is the dot
        Assert.Contains("GTextField font_num_01 \"1100\"", HostRun.Screen(l_out, 3));
        // The prompt shows the 100 gold as x100, and the balance goes from 1000 to 1100.
        Assert.Contains("GTextField font_num \"x100\"", HostRun.Screen(l_out, 3));
        Assert.Contains("con_mail_main_1 MailPanel c1=2", HostRun.Screen(l_out, 3));
        // In screen 3 the panel is still open, in state c1=2, but the mail entry is gone.
        Assert.DoesNotContain("mail_button_0", HostRun.Screen(l_out, 3));
        // The hall's dot is off only in screen 4, after the panel is closed.
        Assert.Contains("main_button_09 button=up c1=0", HostRun.Screen(l_out, 4));
    }

    [Fact]
    public void NoticeBoardClosesAndTheWorldNoticeRollsInTheHall()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            string l_data = HostRun.TempFolder();
            // The first run creates the account stored in l_data. The second start logs in with
            // that account in one tap.
            HostRun.Run(HostRun.HALL, l_server.Host, l_data);
            // the second start goes straight to the hall
            string l_out = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nwait 2\nscreen\n"
                + "tap ViewGongGao/common_close_button\nwait 0.5\nscreen", l_server.Host, l_data);
            Assert.DoesNotContain("Exception", l_out);
            // In screen 1 the notice board lies over the hall, which is already UIMain and already
            // rolls the world notice.
            Assert.Matches("con_GongGao_main1 ViewGongGao(?:\\s+[^\\n]*)*?\\s+GTextField font_01 \"游戏公告\"", HostRun.Screen(l_out, 1));
            Assert.Contains("GTextField font_zhanghao \"欢迎来到躲猫猫! 躲起来, 或者找出所有躲藏的人.\"", HostRun.Screen(l_out, 1));
            Assert.Contains("con_main_main UIMain", HostRun.Screen(l_out, 1));
            // The pattern fixes the world notice's element order, up to its first rich text line.
            Assert.Matches("con_Worldnotice_main NoticePanel\\s+GImage n0\\s+GImage n1\\s+GList list_01\\s+con_Worldnotice_ban_01 Worldnotice_ban_01\\s+GRichTextField font_newname \"世界公告新赛季开始了!\"", HostRun.Screen(l_out, 1));
            // One tap on the close button removes the board.
            Assert.DoesNotContain("ViewGongGao", HostRun.Screen(l_out, 2));
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void RoomChatReachesTheOthersInTheRoom()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_bobby = new HostRun(l_server.Host))
            using (HostRun l_carol = new HostRun(l_server.Host))
            {
                // both reach the hall, then match at once into the normal room; they chat while it gets ready
                HostRun.Both(l_bobby, HostRun.HALL, l_carol, HostRun.SECOND_HALL);
                // Both clients run MATCH at the same time. Only Bobby types and sends, and Carol
                // only waits, so anything in her chat came from Bobby.
                string[] l_out = HostRun.Both(l_bobby, MATCH + "wait 2\ntype " + TALK + "font_talk01 hello\ntap " + TALK + "game_button_fasong\nwait 0.5\nscreen",
                    l_carol, MATCH + "wait 2");
                string l_bobbyOut = l_out[0];
                // Carol's only screen comes from this extra Send, after a wait that lets Bobby's
                // line arrive.
                string l_carolOut = l_out[1] + l_carol.Send("wait 0.5\nscreen");
                Assert.DoesNotContain("Exception", l_bobbyOut + l_carolOut);
                // Bobby's own line; Carol gets it from Bobby, unread while her chat is folded
                Assert.Matches("chatItem c1=1(?:\\s+[^\\n]*)*?\\s+GTextField mes_name_02 \"Bobby\"\\s+GTextField mes_talk_02 \"hello\"", HostRun.Screen(l_bobbyOut, 1));
                Assert.Contains("GTextField font_talk \"Bobby: hello\"", HostRun.Screen(l_carolOut, 1));
                // While Carol's chat is folded, the news button is lit and counts one unread line.
                Assert.Matches("game_button_news button=up c1=1(?:\\s+\\w+ \\w+)*?\\s+GTextField font_num \"1\"", HostRun.Screen(l_carolOut, 1));
                Assert.Matches("chatItem c1=0(?:\\s+[^\\n]*)*?\\s+GTextField mes_name_01 \"Bobby\"\\s+GTextField mes_talk_01 \"hello\"", HostRun.Screen(l_carolOut, 1));
            }
        }
        finally
        {
            l_server.Stop();
        }
    }
}
