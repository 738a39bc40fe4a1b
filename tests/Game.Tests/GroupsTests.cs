/*
 * Checks the password-locked friends' rooms with two clients on one server. The owner makes the
 * room Fun with the password 1234 through CREATE. The second account opens the room list through
 * SECOND and joins through Join. Each test splits a client's output on "> screen", so index n is
 * the text after that client's nth screen. The first test starts the game for both players. The
 * second is refused with a wrong password, then joins with the right one and is kicked.
 */
using Xunit;

public class GroupsTests
{
    /// <summary> From the hall: friends' rooms (ms_button_02), make one named Fun with the password 1234. </summary>
    private const string CREATE = "\ntap uiMain/ms_button_02\nwait 1\ntap ViewGroups/common_button_sma01\nwait 1\ntype CreateRoom/font_zhanghao2 Fun\n"
        + "tap CreateRoom/common_button_jt_3\ntype CreateRoom/font_mima2 1234\ntap CreateRoom/common_button_24\nwait 1\n";
    /// <summary>
    /// Prefix of the waiting room's member entries. The kick step adds #1 to it to reach the member
    /// who joined.
    /// </summary>
    private const string WAIT = "ViewGroupsWait/memberList/common_button_hero";

    /// <summary> A second account reaches the hall and opens the friends' rooms. </summary>
    private static readonly string SECOND = HostRun.SECOND_HALL + "\ntap uiMain/ms_button_02\nwait 1\n";

    /// <summary>
    /// Taps join on the room entry in the list, types the password and confirms. It ends in one
    /// screen, so each call adds exactly one screen to the output.
    /// </summary>
    private static string Join(string p_password)
    {
        return "tap ViewGroups/roomList/common_room_ban/join\nwait 0.5\ntype ViewGroupsRoomPassword/font_name " + p_password
            + "\ntap ViewGroupsRoomPassword/common_button_01\nwait 1\nscreen\n";
    }

    [Fact]
    public void FriendsRoomJoinedWithItsPasswordStartsOneRoomForBoth()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_owner = new HostRun(l_server.Host))
            using (HostRun l_friend = new HostRun(l_server.Host))
            {
                string l_out = l_owner.Send(HostRun.HALL + CREATE);
                // The friend's screen 1 is the room list, taken before joining. Screen 2 is the
                // view after Join.
                string l_friendOut = l_friend.Send(SECOND + "screen\n" + Join("1234"));
                // the second account sees the room (locked, its owner, one member) and joins it with the password
                string l_list = l_friendOut.Split("> screen")[1];
                Assert.Contains("common_room_ban c1=1", l_list);
                Assert.Contains("font_room_name_01 \"Fun\"", l_list);
                Assert.Contains("font_wanjia \"Bobby\"", l_list);
                Assert.Contains("font_num \"1/20\"", l_list);
                Assert.Contains("ViewGroupsWait", l_friendOut.Split("> screen")[2]);
                // the owner sees both members and starts: both enter the same game room
                l_out += l_owner.Send("wait 1\nscreen\ntap ViewGroupsWait/common_button_20\nwait 4\nscreen");
                Assert.Contains("font_bt_2 \"2/20\"", l_out.Split("> screen")[1]);
                Assert.Contains("font_name \"Carol\"", l_out.Split("> screen")[1]);
                l_friendOut += l_friend.Send("wait 4\nscreen");
                // The owner's log adds player 10002 and the friend's log spawns the existing
                // 10001, so both clients are in one game room.
                Assert.Contains("房间增加一个玩家:10002", l_out);
                Assert.Contains("生成已存在玩家：10001", l_friendOut);
                Assert.DoesNotContain("房间增加一个玩家:9", l_out + l_friendOut);
                Assert.Matches("Gaming(Onlooker|Hider|Finder)", l_out.Split("> screen")[2]);
                Assert.Matches("Gaming(Onlooker|Hider|Finder)", l_friendOut.Split("> screen")[3]);
                Assert.DoesNotContain("ViewGroups", l_out.Split("> screen")[2]);
                Assert.DoesNotContain("Exception", l_out + l_friendOut);
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void WrongPasswordIsRefusedAndTheOwnerKicks()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_owner = new HostRun(l_server.Host))
            using (HostRun l_friend = new HostRun(l_server.Host))
            {
                string l_out = l_owner.Send(HostRun.HALL + CREATE);
                // No screen comes before Join here, so the refusal shows in the output of this
                // single Join.
                string l_friendOut = l_friend.Send(SECOND + Join("9999"));
                // refused by the server: the prompt, still in the list
                Assert.Contains("font_tili \"请输入密码\"", l_friendOut);
                Assert.DoesNotContain("ViewGroupsWait", l_friendOut);
                // This Join adds the second screen to the friend's output, and that screen shows
                // the waiting room.
                l_friendOut += l_friend.Send("wait 2\n" + Join("1234"));
                Assert.Contains("ViewGroupsWait", l_friendOut.Split("> screen")[2]);
                // the owner kicks the member out
                l_out += l_owner.Send("wait 1\ntap " + WAIT + "#1/common_button_hero_02/common_ban_hero_close\nwait 1\nscreen");
                Assert.Contains("font_bt_2 \"1/20\"", l_out);
                l_friendOut += l_friend.Send("wait 1\nscreen");
                // The friend's third screen has the prompt and no longer shows the waiting room.
                Assert.Contains("font_tili \"你已离开队伍\"", l_friendOut.Split("> screen")[3]);
                Assert.DoesNotContain("ViewGroupsWait", l_friendOut.Split("> screen")[3]);
                Assert.DoesNotContain("Exception", l_out + l_friendOut);
            }
        }
        finally
        {
            l_server.Stop();
        }
    }
}
