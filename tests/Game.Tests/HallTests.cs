/*
 * Drives the hall's own screens in a real host process, each test starting from HostRun.HALL and
 * checking printed screen dumps and the [NET] and purchase log lines. Money figures chain from the
 * new account's 1000 gold and 100 diamonds, so each expected balance is that start less what
 * earlier steps in the same session bought. Tests that keep one HostRun open send several command
 * batches to one session, and each Send returns only what its own batch printed. The settings test
 * also starts a second host on the same server and data folder to check what was saved.
 */
using Xunit;

/// <summary> The main hall's own screens, each from its button, against the servers stand-in. </summary>
public class HallTests
{
    [Fact]
    public void SettingsAreKeptForTheNextStartAndLogoutReturnsToTheCover()
    {
        GameServer.Server l_server = CoverTests.StartServer();
        try
        {
            // A fresh temp folder is passed as the data path to both starts, so the second one
            // reads the settings the first wrote.
            string l_data = HostRun.TempFolder();
            using (HostRun l_run = new HostRun(l_server.Host, l_data))
            {
                l_run.Send(HostRun.HALL);
                // Sets the four sliders to 80, 30, 75 and 90, dumps the panel, then closes it;
                // l_set holds both screens.
                string l_set = l_run.Send("tap uiMain/main_site_button\nwait 0.5\nslide ViewSet/common_hdt_01 80\nslide ViewSet/common_hdt_02 30\n"
                    + "slide ViewSet/common_hdt_03 75\nslide ViewSet/common_hdt_03_2 90\nscreen\ntap ViewSet/common_close_button\nwait 0.5\nscreen");
                Assert.Contains("font_music_mum \"80\"", l_set);
                Assert.Contains("font_bgm_num \"30\"", l_set);
                Assert.Contains("font_left_num \"75\"", l_set);
                Assert.Contains("font_right_num \"90\"", l_set);
                // Only the part from the last `screen` on is checked, since the first screen still
                // contains ViewSet.
                Assert.DoesNotContain("ViewSet", l_set.Substring(l_set.LastIndexOf("> screen")));
                Assert.Contains("con_main_main uiMain", l_set.Substring(l_set.LastIndexOf("> screen")));
                // logout: the server forgets the login, the game starts again at the cover
                string l_out = l_run.Send("tap uiMain/main_site_button\nwait 0.5\ntap ViewSet/common_button_28\nwait 3\nscreen");
                // common_button_28 in settings logs out, and the 3-second wait comes before the
                // screen dump that must show the cover.
                Assert.Contains("注销", l_out);
                Assert.Contains("con_menu_main UICover", l_out);
                // The final screen shows the cover and no hall.
                Assert.DoesNotContain("uiMain", l_out.Substring(l_out.LastIndexOf("> screen")));
                Assert.DoesNotContain("Exception", l_set + l_out);
            }
            // a second start with the same data folder shows the kept settings
            string l_second = HostRun.Run("wait 3\ntap UICover\nwait 0.3\ntap UILogin/common_0denglu_main1/common_button_12\nwait 2\ntap UIMain/main_site_button\nwait 0.5\nscreen", l_server.Host, l_data);
            // The second run logs in from the cover with the kept account, opens settings, and
            // must show the four values set in the first run.
            Assert.Contains("font_music_mum \"80\"", l_second);
            Assert.Contains("font_bgm_num \"30\"", l_second);
            Assert.Contains("font_left_num \"75\"", l_second);
            Assert.Contains("font_right_num \"90\"", l_second);
        }
        finally
        {
            l_server.Stop();
        }
    }

    [Fact]
    public void NicknameScreenChangesNameColourAndHeadAsTheServerAnswers()
    {
        // No server argument, so the host's own server is used; one session carries all four
        // batches so balances carry over.
        using (HostRun l_run = new HostRun())
        {
            l_run.Send(HostRun.HALL);
            // the rename costs the shop's rename goods (4001: 50 diamonds)
            string l_name = l_run.Send("tap uiMain/common_hz_main\nwait 0.5\ntype viewSetNickname/common_revisename/common_shaizi_button_2 Carol\n"
                + "tap viewSetNickname/common_revisename/common_button_01\nwait 1\nscreen");
            Assert.Contains("[NET] CHANGE NAME :Carol", l_name);
            Assert.Contains("font_tili \"修改成功\"", l_name);
            Assert.Contains("font_name \"Carol\"", l_name);
            // 100 diamonds less the 50 rename price leaves 50.
            Assert.Contains("font_num_02 \"50\"", l_name);
            Assert.DoesNotContain("viewSetNickname", l_name.Substring(l_name.LastIndexOf("> screen")));
            // the gold name colour (202: 50 diamonds) is bought, then set
            string l_colour = l_run.Send("tap uiMain/common_hz_main\nwait 0.5\ntap viewSetNickname/common_revisecolour/list_colour/Name_colour#1\n"
                + "tap viewSetNickname/common_revisecolour/common_button_22\nwait 1\nscreen");
            Assert.Contains("BUY_ITEM :202", l_colour);
            Assert.Contains("[NET] SET NAMECOLOR :202", l_colour);
            // The remaining 50 diamonds pay for colour 202, leaving 0.
            Assert.Contains("font_num_02 \"0\"", l_colour);
            // the big duck's head comes with the big duck (bought in the hero screen)
            string l_head = l_run.Send("tap uiMain/main_button_01\nwait 0.5\ntap UIHero/hero_ban_03/list_hero/hero_ban_02#1\ntap UIHero/hero_ban_01/common_button_05\nwait 1\n"
                + "tap UIHero/common_back_button\nwait 0.5\ntap uiMain/common_hz_main\nwait 0.5\ntap viewSetNickname/common_revisetouxiang/list_tx/common_tx#1\n"
                + "tap viewSetNickname/common_revisetouxiang/common_button_23\nwait 1\nscreen");
            // Head 7000001 is chosen after the big duck is bought with the starting 1000 gold
            // earlier in this same batch.
            Assert.Contains("[NET] CHANGE HEAD :7000001", l_head);
            Assert.DoesNotContain("viewSetNickname", l_head.Substring(l_head.LastIndexOf("> screen")));
            // its close button returns to the hall
            string l_close = l_run.Send("tap uiMain/common_hz_main\nwait 0.5\nscreen\ntap viewSetNickname/common_revisename/common_close_button\nwait 0.5\nscreen");
            // The first dump shows the account id 10001 in the panel.
            Assert.Contains("GTextField font_num \"10001\"", l_close);
            Assert.DoesNotContain("viewSetNickname", l_close.Substring(l_close.LastIndexOf("> screen")));
            Assert.DoesNotContain("Exception", l_name + l_colour + l_head + l_close);
        }
    }

    [Fact]
    public void RenameWithTooLittleMoneyGivesTheLackPrompt()
    {
        // Three rename attempts in one run, each reopening the nickname panel; only the last ends
        // with `screen`.
        string l_output = HostRun.Run(HostRun.HALL + "\ntap uiMain/common_hz_main\nwait 0.5\ntype viewSetNickname/common_revisename/common_shaizi_button_2 Carol\n"
            + "tap viewSetNickname/common_revisename/common_button_01\nwait 1\ntap uiMain/common_hz_main\nwait 0.5\n"
            + "type viewSetNickname/common_revisename/common_shaizi_button_2 Dave\ntap viewSetNickname/common_revisename/common_button_01\nwait 1\n"
            + "tap uiMain/common_hz_main\nwait 0.5\ntype viewSetNickname/common_revisename/common_shaizi_button_2 Emma\n"
            + "tap viewSetNickname/common_revisename/common_button_01\nwait 1\nscreen");
        string l_last = l_output.Substring(l_output.LastIndexOf("> screen"));
        // 100 diamonds pay two renames; the third is refused before it reaches the server
        Assert.Contains("[NET] CHANGE NAME :Dave", l_output);
        Assert.DoesNotContain("CHANGE NAME :Emma", l_output);
        Assert.Contains("con_common_buzu_main1 common_buzu_main1 c1=0", l_last);
        Assert.Contains("font_name \"Dave\"", l_last);
        // Two renames at 50 each use up the 100 diamonds, so Emma's request never reaches the
        // server and the name stays Dave.
        Assert.Contains("font_num_02 \"0\"", l_last);
    }

    [Fact]
    public void HeroScreenBuysAndChoosesTheHeroAndTheHallModelFollows()
    {
        using (HostRun l_run = new HostRun())
        {
            l_run.Send(HostRun.HALL);
            // the big duck costs 1000 gold; once bought it is the hero in use
            string l_buy = l_run.Send("tap uiMain/main_button_01\nwait 0.5\ntap UIHero/hero_ban_03/list_hero/hero_ban_02#1\n"
                + "tap UIHero/hero_ban_01/common_button_05\nwait 1\nscreen");
            // Buying hero 20002 is followed at once by the role being set to it, with no separate
            // choose tap.
            Assert.Contains("BUY_ITEM :20002", l_buy);
            Assert.Contains("[NET] SET ROLE :20002", l_buy);
            Assert.Contains("GGraph showmodel model=duck_02(Clone)", l_buy);
            // The starting 1000 gold less the 1000 price leaves 0.
            Assert.Contains("font_num_01 \"0\"", l_buy);
            // choose the little duck again, then back to the hall
            string l_choose = l_run.Send("tap UIHero/hero_ban_03/list_hero/hero_ban_02#0\ntap UIHero/hero_ban_01/common_button_18\nwait 1\n"
                + "tap UIHero/common_back_button\nwait 0.5\nscreen");
            // Tapping list item 0 and common_button_18 sets role 20001, and the hall model
            // switches back to duck_01.
            Assert.Contains("[NET] SET ROLE :20001", l_choose);
            Assert.Contains("GGraph showmodel model=duck_01(Clone)", l_choose);
            Assert.DoesNotContain("UIHero", l_choose.Substring(l_choose.LastIndexOf("> screen")));
            Assert.DoesNotContain("Exception", l_buy + l_choose);
        }
    }

    [Fact]
    public void GoodsUnlockAHidingObjectAndTheLotteryBuysAndOpensABox()
    {
        using (HostRun l_run = new HostRun())
        {
            l_run.Send(HostRun.HALL);
            // the lamp costs 500 gold
            string l_goods = l_run.Send("tap uiMain/main_button_02\nwait 0.5\ntap UIGoods/list_wupin/wupin_ban#1\ntap UIGoods/common_button_05\nwait 1\nscreen\n"
                + "tap UIGoods/common_back_button\nwait 0.5\nscreen");
            // The lamp is item 1 of the goods list, bought as goods 1001002.
            Assert.Contains("BUY_ITEM :1001002", l_goods);
            Assert.Contains("GGraph showModel model=lamp_01(Clone)", l_goods);
            Assert.Contains("font_shouji_num \"4/4\"", l_goods);
            // 1000 starting gold less the lamp's 500 leaves 500.
            Assert.Contains("font_num_01 \"500\"", l_goods);
            Assert.DoesNotContain("UIGoods", l_goods.Substring(l_goods.LastIndexOf("> screen")));
            // a wooden box (100 gold) is bought; back in the hall and in again it is listed; a second one bought there counts on;
            // one is opened: the server gives its 300 gold and 5 diamonds
            string l_lottery = l_run.Send("tap uiMain/main_button_04\nwait 0.5\ntap UILottery/common_button_16_1\nwait 1\ntap UILottery/common_back_button\nwait 0.5\n"
                + "tap uiMain/main_button_04\nwait 0.5\nscreen\ntap UILottery/common_button_16_1\nwait 1\nscreen\n"
                + "tap UILottery/common_button_10\nwait 1\nscreen\ntap UILottery/common_back_button\nwait 0.5\nscreen");
            // Four screens: the lottery reopened after one box, after a second box, after opening
            // one, and back in the hall.
            string[] l_screen = l_lottery.Split("> screen");
            Assert.Contains("font_xuanze \"100\"", l_screen[1]);
            Assert.Contains("font_bx_05 \"x1\"", l_screen[1]);
            // One 100-gold box bought from the 500 left after the lamp gives 400.
            Assert.Contains("font_num_01 \"400\"", l_screen[1]);
            Assert.Contains("font_bx_05 \"x2\"", l_screen[2]);
            // Opening one of the two boxes leaves x1; gold is 500 - 100 - 100 + 300 = 600 and
            // diamonds 100 + 5 = 105.
            Assert.Contains("font_bx_05 \"x1\"", l_screen[3]);
            Assert.Contains("font_num_01 \"600\"", l_screen[3]);
            Assert.Contains("font_num_02 \"105\"", l_screen[3]);
            Assert.DoesNotContain("UILottery", l_screen[4]);
            Assert.DoesNotContain("Exception", l_goods + l_lottery);
        }
    }

    [Fact]
    public void FaceScreenUnlocksAFaceWithItsPrice()
    {
        // Selects face item 1 and dumps before buying, so the first screen shows its price and buy
        // button.
        string l_output = HostRun.Run(HostRun.HALL + "\ntap uiMain/main_button_03\nwait 0.5\ntap UIFace/list_tx/biaoqing_kuang#1\nscreen\n"
            + "tap UIFace/common_button_05\nwait 1\nscreen\ntap UIFace/common_back_button\nwait 0.5\nscreen");
        string[] l_screens = l_output.Split("> screen");
        // the laughing face costs 500 gold
        Assert.Contains("font_num \"500\"", l_screens[1]);
        Assert.Contains("GButton common_button_05", l_screens[1]);
        Assert.Contains("BUY_ITEM :302", l_output);
        // After the buy gold is 1000 - 500 = 500, and the buy button is gone from the screen.
        Assert.Contains("font_num_01 \"500\"", l_screens[2]);
        Assert.DoesNotContain("common_button_05", l_screens[2]);
        Assert.DoesNotContain("UIFace", l_screens[3]);
        Assert.Contains("con_main_main uiMain", l_screens[3]);
        Assert.DoesNotContain("Exception", l_output);
    }
}
