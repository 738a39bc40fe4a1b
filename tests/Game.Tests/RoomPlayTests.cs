// Playing in a room through the host: hiding, seeking, striking, items and watching, against the servers stand-in.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class RoomPlayTests
{
    /// <summary> From the uncovered hall: the VS list, scrolled to the normal mode. </summary>
    private const string VS = "\ntap uiMain/ms_button_03\nwait 1\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01";
    private const string MATCH = "tap VS/list_duizhan/main_mode#2/main_mode_01";
    /// <summary> From the uncovered hall: the VS list scrolled to the team mode | its match. </summary>
    private const string TEAM = "\ntap uiMain/ms_button_03\nwait 1\ntap VS/hero_button_jt01|tap VS/list_duizhan/main_mode#4/main_mode_01";
    /// <summary> From the uncovered hall: the VS list scrolled to the boss mode | its match. </summary>
    private const string BOSS = "\ntap uiMain/ms_button_03\nwait 1\ntap VS/hero_button_jt01\ntap VS/hero_button_jt01|tap VS/list_duizhan/main_mode#3/main_mode_01";
    /// <summary> The finder walks from its start place (5, 0, 5) to 3 m before the first hider's (0, 0, 0), facing it. </summary>
    private const string WALK = "key A down\nwait 1.25\nkey A up\nkey S down\nwait 2\nkey S up\nwait 0.3\n";
    /// <summary> A tap on the middle of the view, where the finder's camera sees what stands 3 m ahead. </summary>
    private const string STRIKE_AHEAD = "drag GamingFinder/game_main_right02/left_zhezhao 568 425\nwait 1\n";

    /// <summary> The finder walks to 3 m before a prop of the map (the box at (2, 0, 3) of 1001, the pillow at (1, 0, 2) of 1002), facing it. </summary>
    private static string WalkToProp(string p_map)
    {
        return p_map == "1001" ? "key A down\nwait 0.75\nkey A up\nkey S down\nwait 1.25\nkey S up\nwait 0.3\n"
            : "key A down\nwait 1\nkey A up\nkey S down\nwait 1.5\nkey S up\nwait 0.3\n";
    }

    /// <summary> Two accounts in one room of the mode (VS scroll | match; the normal one if not named): the first in hides, the second seeks (the server's sides of a first round). From the
    /// hiding's start each runs its commands (the finder's made for the room's map). What each printed from the match on. </summary>
    private static string[] TwoInARoom(string p_hiderCommands, Func<string, string> p_finderCommands, string p_mode = VS + "|" + MATCH)
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            using (HostRun l_hider = new HostRun(l_server.Host))
            using (HostRun l_finder = new HostRun(l_server.Host))
            {
                string[] l_mode = p_mode.Split('|');
                string[] l_hall = HostRun.Both(l_hider, HostRun.HALL + l_mode[0], l_finder, HostRun.SECOND_HALL + l_mode[0]);
                Assert.DoesNotContain("Exception", l_hall[0] + l_hall[1]);
                string[] l_match = HostRun.Both(l_hider, l_mode[1] + "\nwait 5", l_finder, "wait 0.3\n" + l_mode[1] + "\nwait 4.7");
                string[] l_play = HostRun.Both(l_hider, p_hiderCommands, l_finder, p_finderCommands(Regex.Match(l_match[1], "创建房间地图：(\\d+)").Groups[1].Value));
                return new[] { l_match[0] + l_play[0], l_match[1] + l_play[1] };
            }
        }
        finally
        {
            l_server.Stop();
        }
    }

    /// <summary> The player's own uid, from the room's first message. </summary>
    private static string Uid(string p_output)
    {
        return Regex.Match(p_output, "_::m:(\\d+)").Groups[1].Value;
    }

    [Fact]
    public void HiderPicksAPropMovesAndStaysUnfound()
    {
        string[] l_out = TwoInARoom("screen\nwait 1.5\ntap slotsmachine/game_ban_lbj_1\nwait 1.5\nkey W down\nwait 0.5\nkey W up\nwait 28\nscreen",
            p_map => "wait 2.5\nscreen\nwait 29\nscreen");
        string l_hider = l_out[0], l_finder = l_out[1];
        Assert.DoesNotContain("Exception", l_hider + l_finder);
        // the hider's prop from the slot machine: its own model and the finder's view of it change to it
        Assert.Contains("GTextField font_tishi \"你是躲藏者，快变身躲起来！\"", l_hider);
        string l_prop = Regex.Match(l_hider, "选择模型，modelId:(\\d+)").Groups[1].Value;
        Assert.Matches("选择物体\\s+SetAct:hideitem:" + l_prop + "role", l_hider);
        Assert.Matches("选择物体\\s+SetAct:hideitem:" + l_prop + "role", l_finder);
        // its moves reach the finder; unfound till the time is up, the hiders win
        Assert.Contains("BehaviorSend::停止，位置:(0.0, 0.0, 1.", l_hider);
        Assert.Matches("PlayerActionResponse type: 2\\s+\\S+ PlayerActionResponse uid: " + Uid(l_hider), l_finder);
        Assert.Contains("GTextField font_tishi \"躲藏者获胜\"", l_hider);
        Assert.Contains("GTextField font_tishi \"躲藏者获胜\"", l_finder);
        Assert.DoesNotContain("死亡,回调", l_hider + l_finder);
    }

    [Fact]
    public void FinderStrikesWhereTheHiderIsAndFindsIt()
    {
        string[] l_out = TwoInARoom("wait 14.5\nscreen\nwait 4.5\nscreen", p_map => "wait 10\n" + WALK + STRIKE_AHEAD + "screen");
        string l_hider = l_out[0], l_finder = l_out[1];
        Assert.DoesNotContain("Exception", l_hider + l_finder);
        string l_found = "死亡,回调:sourceId:" + Uid(l_finder) + "  targetId:" + Uid(l_hider);
        Assert.Contains("BehaviorSend::攻击，目标:" + Uid(l_hider), l_finder);
        // the server found the hider: the finder's side wins at once
        Assert.Contains(l_found, l_finder);
        Assert.Contains("GTextField font_tishi \"寻找者获胜\"", l_finder);
        // the hider sees its death, then watches
        Assert.Contains(l_found, l_hider);
        Assert.Contains("\"你被Carol找到了，进入观战\"", l_hider);
        Assert.Contains("GamingOnlooker", l_hider.Substring(l_hider.LastIndexOf("> screen")));
    }

    [Fact]
    public void FinderStrikesTheBoss()
    {
        // the finder walks from (5, 0, 5) to (0, 0, 5), facing the boss at the scene's (0, 0, 10), and strikes it
        string[] l_out = TwoInARoom("wait 16", p_map => "wait 10\nkey A down\nwait 1.25\nkey A up\nwait 0.3\n" + STRIKE_AHEAD + "screen", BOSS);
        string l_finder = l_out[1];
        Assert.DoesNotContain("Exception", l_out[0] + l_finder);
        Assert.DoesNotContain("不存在BaseObj组件", l_finder);
        Assert.Contains("BehaviorSend::攻击，目标:-1", l_finder);
        // no robot in the room: the server took one of the boss's five hp for the finder's strike
        string l_screen = l_finder.Substring(l_finder.LastIndexOf("> screen"));
        Assert.Contains("game_boss_hp_2_5 c1=0", l_screen);
        Assert.Contains("game_boss_hp_2_4 c1=1", l_screen);
        Assert.Contains("con_game_hp_new game_hp_new_10 c1=0", l_screen);
    }

    [Fact]
    public void StrikeOnNothingCostsTheFinderHp()
    {
        string[] l_out = TwoInARoom("wait 15\nscreen", p_map => "wait 10\n" + WalkToProp(p_map) + "screen\n" + STRIKE_AHEAD + "screen");
        string l_hider = l_out[0], l_finder = l_out[1];
        Assert.DoesNotContain("Exception", l_hider + l_finder);
        // the strike lands on the map's prop, no player: the server takes attackfailed_hpdown (1) of the finder's 10 hp
        Assert.Contains("BehaviorSend::攻击，目标:-1", l_finder);
        string l_before = l_finder.Split("> screen")[1], l_after = l_finder.Split("> screen")[2];
        Assert.Contains("con_game_hp_new game_hp_new_10 c1=0", l_before);
        Assert.Contains("con_game_hp_new game_hp_new_09 c1=0", l_after);
        Assert.Contains("con_game_hp_new game_hp_new_10 c1=1", l_after);
        Assert.DoesNotContain("死亡,回调", l_hider + l_finder);
    }

    [Fact]
    public void TimeBarAndCampPromptFollowTheRoom()
    {
        string l_out = HostRun.Run(HostRun.HALL + VS + "\n" + MATCH + "\nwait 2.5\nscreen\nwait 2.5\nscreen\nwait 11\nscreen\nwait 19.5\nscreen\nwait 1\nscreen");
        string[] l_screen = l_out.Split("> screen");
        Assert.DoesNotContain("Exception", l_out);
        // ready and hide: the time bar counts the state's seconds down; at the hide the camp prompt tells the side
        Assert.Matches("con_game_time timeview\\s+GTextField font_time_num2 \"[1-3]\"", l_screen[1]);
        Assert.Contains("\"准备阶段，请选择要变身的物体\"", l_screen[1]);
        Assert.Matches("con_game_time timeview\\s+GTextField font_time_num2 \"(9|10)\"", l_screen[2]);
        Assert.Contains("con_game_main_qiehuan ViewCampPrompt c1=0", l_screen[2]);
        Assert.Contains("\"你是躲藏者，快变身躲起来！\"", l_screen[2]);
        // the seek: the hider's own clock counts its 20 seconds, the bar is empty, the prompt gone
        Assert.Matches("GTextField font_time_num \"1[5-9]\"", l_screen[3]);
        Assert.Matches("con_game_time timeview\\s+GTextField font_time_num2\\n", l_screen[3]);
        Assert.DoesNotContain("ViewCampPrompt", l_screen[3]);
        // time is up: the end's camp prompt (for two seconds) and who won
        Assert.Contains("GTextField font_time_num \"0\"", l_screen[5]);
        Assert.Contains("con_game_main_qiehuan ViewCampPrompt c1=1", l_screen[4] + l_screen[5]);
        Assert.Contains("\"躲藏者获胜\"", l_screen[4] + l_screen[5]);
    }

    [Fact]
    public void HiderPicksUpAnItemAndUsesIt()
    {
        string l_out = HostRun.Run(HostRun.HALL + VS + "\n" + MATCH + "\nwait 16.8\nkey W down\nwait 0.4\nkey W up\nwait 0.5\nscreen\n"
            + "drag GamingHider/game_daoju\nwait 0.5\nscreen");
        string[] l_screen = l_out.Split("> screen");
        Assert.DoesNotContain("Exception", l_out);
        // the server's items appear in the seek; walking onto the first, the hider gets it, then uses it
        Assert.Contains("出现道具:3001001", l_out);
        Assert.Contains("获得道具Callback:3001001", l_out);
        Assert.Contains("con_game_kuang_dj game_daoju", l_screen[1]);
        Assert.Contains("使用道具:3001001", l_screen[1]);
        Assert.DoesNotContain("game_daoju", l_screen[2]);
    }

    [Fact]
    public void TeamFinderOutOfHpComesBack()
    {
        string l_strikes = string.Concat(Enumerable.Repeat(STRIKE_AHEAD, 10));
        string[] l_out = TwoInARoom("wait 25", p_map => "wait 9.7\n" + WalkToProp(p_map) + l_strikes + "screen\nwait 3.5\nscreen", TEAM);
        string l_hider = l_out[0], l_finder = l_out[1];
        string[] l_screen = l_finder.Split("> screen");
        Assert.DoesNotContain("Exception", l_hider + l_finder);
        // ten strikes on the map's prop take the finder's ten hp: out, it waits team_die_cd (3) seconds to come back
        Assert.Contains("死亡,回调:sourceId:" + Uid(l_finder) + "  targetId:" + Uid(l_finder), l_finder);
        Assert.Contains("\"你被淘汰了，等待复活\"", l_screen[1]);
        Assert.Contains("con_game_hp_new game_hp_new_01 c1=1", l_screen[1]);
        Assert.Matches("ViewRevive(\\s+\\S+ \\S+)*?\\s+GTextField font_bt \"[1-3]\"", l_screen[1]);
        // the server gives its hp back: the bar is full, the revive screen gone, the room still seeking
        Assert.Contains("con_game_hp_new game_hp_new_10 c1=0", l_screen[2]);
        Assert.DoesNotContain("ViewRevive", l_screen[2]);
        Assert.DoesNotContain("RoomState:over", l_finder);
    }

    [Fact]
    public void NormalFinderOutOfHpIsOut()
    {
        string l_strikes = string.Concat(Enumerable.Repeat(STRIKE_AHEAD, 10));
        string[] l_out = TwoInARoom("wait 25", p_map => "wait 9.7\n" + WalkToProp(p_map) + l_strikes + "wait 3.5\nscreen");
        string l_hider = l_out[0], l_finder = l_out[1];
        Assert.DoesNotContain("Exception", l_hider + l_finder);
        // the normal mode brings no one back: the last finder out ends the seek at once, the finder watches and has lost
        string l_screen = l_finder.Substring(l_finder.LastIndexOf("> screen"));
        Assert.Contains("死亡,回调:sourceId:" + Uid(l_finder) + "  targetId:" + Uid(l_finder), l_finder);
        Assert.Contains("RoomState:over", l_finder);
        Assert.DoesNotContain("ViewRevive", l_finder);
        Assert.Contains("GTextField font_tishi2 \"你被淘汰了\"", l_screen);
        Assert.Contains("GamingOnlooker", l_screen);
        Assert.Contains("UILOSS", l_screen);
    }

    [Fact]
    public void TeamHiderSeesTheNamesItsCameraHidFirst()
    {
        new UnityEngine.GameObject().AddComponent<RoomManager>();
        UnityEngine.Transform l_parent = new UnityEngine.GameObject().transform;
        CameraCreater l_camera = new CameraCreater();
        l_camera.Create(l_parent);
        UnityEngine.Camera l_main = l_parent.GetChild(0).GetComponent<UnityEngine.Camera>();
        int l_mask = l_main.cullingMask;
        // a hider of either team, as the room sets it: the names hidden, then shown again
        for (int l_team = 0; l_team < 2; l_team++)
        {
            l_camera.IgnoreHiderName(l_team);
            l_camera.DisplayHiderName(l_team);
            Assert.Equal(l_mask, l_main.cullingMask);
        }
    }
}
