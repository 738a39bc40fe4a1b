/*
 * Typed wrapper for another Game package screen. ConstructFromXML binds its one controller and 30
 * of its 31 children to fields after the base has built them. The object comes from CreateInstance
 * or from the package itself, and the fields stay null until ConstructFromXML has run. Several
 * parts are custom component types, and each binds its own children the same way when the package
 * builds it.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_02 : GComponent
    {
        public Controller m_c1;
        public GImage m_star;
        public con_game_main_right02 m_game_main_right02;
        public con_game_main_left02 m_game_main_left02;
        public GGraph m_black;
        public GImage m_game_ban_time;
        public GButton m_game_button_player;
        public GButton m_main_free_button;
        public GButton m_game_button_bq;
        public GButton m_game_button_up;
        public GButton m_game_button_down;
        public con_game_kuang_dj m_game_kuang_dj;
        public con_game_tishi m_game_tishi;
        public GGraph m_arrow;
        public GImage m_game_ban_tv;
        public GTextField m_font_tishi;
        public GImage m_game_ban_tv2;
        public GTextField m_font_tishi2;
        public GTextField m_font_time_num;
        public con_game_main_danmu m_game_main_danmu;
        public con_game_ban_yonghu m_game_ban_yonghu;
        public con_game_ban_tx m_game_hp;
        public con_game_main_bq m_game_main_bq;
        public GButton m_game_shijiao_1;
        public GButton m_game_shijiao_3;
        public con_game_team_1 m_game_team_01;
        public con_game_team_1 m_game_team_02;
        public GButton m_game_button_help;
        public con_game_ban_talk m_game_ban_talk;
        public GButton m_main_site_button;
        public con_game_boss_main m_game_boss_main;

        /// <summary>
        /// Package item address. The cast in CreateInstance works only if this address is
        /// registered with UIObjectFactory.SetPackageItemExtension for this class.
        /// </summary>
        public const string URL = "ui://5mltw8n2hxty24";

        /// <summary>
        /// An unregistered item comes back as a plain GComponent, and this cast would then throw
        /// InvalidCastException.
        /// </summary>
        public static con_game_main_02 CreateInstance()
        {
            return (con_game_main_02)UIPackage.CreateObject("Game", "game_main_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The children must exist before the index lookups below, so the base call goes first.
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            // Here child 0 is an image, so the shared sub-panels start at index 1. Indices do not
            // carry over between the screen classes even where the field names match.
            m_star = (GImage)GetChildAt(0);
            m_game_main_right02 = (con_game_main_right02)GetChildAt(1);
            m_game_main_left02 = (con_game_main_left02)GetChildAt(2);
            m_black = (GGraph)GetChildAt(3);
            m_game_ban_time = (GImage)GetChildAt(4);
            m_game_button_player = (GButton)GetChildAt(5);
            m_main_free_button = (GButton)GetChildAt(6);
            m_game_button_bq = (GButton)GetChildAt(7);
            m_game_button_up = (GButton)GetChildAt(8);
            m_game_button_down = (GButton)GetChildAt(9);
            m_game_kuang_dj = (con_game_kuang_dj)GetChildAt(10);
            m_game_tishi = (con_game_tishi)GetChildAt(11);
            m_arrow = (GGraph)GetChildAt(12);
            m_game_ban_tv = (GImage)GetChildAt(13);
            m_font_tishi = (GTextField)GetChildAt(14);
            m_game_ban_tv2 = (GImage)GetChildAt(15);
            m_font_tishi2 = (GTextField)GetChildAt(16);
            m_font_time_num = (GTextField)GetChildAt(17);
            m_game_main_danmu = (con_game_main_danmu)GetChildAt(18);
            m_game_ban_yonghu = (con_game_ban_yonghu)GetChildAt(19);
            m_game_hp = (con_game_ban_tx)GetChildAt(20);
            m_game_main_bq = (con_game_main_bq)GetChildAt(21);
            m_game_shijiao_1 = (GButton)GetChildAt(22);
            m_game_shijiao_3 = (GButton)GetChildAt(23);
            m_game_team_01 = (con_game_team_1)GetChildAt(24);
            m_game_team_02 = (con_game_team_1)GetChildAt(25);
            // Index 26 gets no field, so the help button sits at 27 instead of right after the
            // team slots at 24 and 25.
            m_game_button_help = (GButton)GetChildAt(27);
            m_game_ban_talk = (con_game_ban_talk)GetChildAt(28);
            m_main_site_button = (GButton)GetChildAt(29);
            m_game_boss_main = (con_game_boss_main)GetChildAt(30);
        }
    }
}
