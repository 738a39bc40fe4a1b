using Xunit;

public class RoomTests
{
    /// <summary> From the uncovered hall (HostRun.HALL): open the VS list (it shows the tutorial's place), scroll to the normal mode and tap it. </summary>
    public const string MATCH_NORMAL = "tap uiMain/ms_button_03\nwait 1\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01\ntap VS/list_duizhan/main_mode#2/main_mode_01";

    [Fact]
    public void MatchReachesTheRoomWithItsMapWaitingThenReady()
    {
        string l_output = HostRun.Run(HostRun.HALL + "\n" + MATCH_NORMAL + "\nwait 0.5\nscreen\nwait 2.5\nscreen");
        // The slice runs from the first screen dump up to the 2.5 s wait, so it holds only the
        // waiting screen.
        string l_waiting = l_output.Substring(l_output.IndexOf("> screen"), l_output.IndexOf("> wait 2.5") - l_output.IndexOf("> screen"));
        string l_ready = l_output.Substring(l_output.IndexOf("> wait 2.5"));
        // the room's scene level built from the downloaded level file, the player placed in it
        Assert.Contains("创建房间地图：1001", l_output);
        Assert.Contains("mapConfig/map_1001.lmd", l_output);
        Assert.Contains("生成已存在玩家：10001", l_output);
        // waiting for others in the game screen, then a robot fills the room and it gets ready
        Assert.Contains("GamingOnlooker", l_waiting);
        Assert.Contains("font_tishi \"等待其他玩家加入\"", l_waiting);
        // Ready must not show up before the 2.5 s wait, so the robot has to join during that wait
        // and not at room creation.
        Assert.DoesNotContain("RoomState:ready", l_output.Substring(0, l_output.IndexOf("> wait 2.5")));
        Assert.Contains("房间增加一个玩家:90001", l_ready);
        Assert.Contains("RoomState:ready", l_ready);
        Assert.Contains("font_tishi \"准备阶段，请选择要变身的物体\"", l_ready);
        // The VS list opened by the match taps must be closed once the room is ready.
        Assert.DoesNotContain("con_main_main_1 VS", l_ready);
        Assert.DoesNotContain("Exception", l_output);
    }
}
