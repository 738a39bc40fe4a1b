/*
 * Typed wrapper for a third Game package screen. After the base has built the children,
 * ConstructFromXML binds one controller and all 31 children, indices 0 to 30. The object is built
 * through CreateInstance or by the package, and each nested custom component fills its own fields
 * during that same build. Fields are null until construction ends, and every binding depends on
 * the child order in the package design.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_03 : GComponent
    {
        public Controller m_c1;
        public con_game_main_right02 m_game_main_right02;
        public con_game_main_left02 m_game_main_left02;
        public GGraph m_black;
        public GButton m_game_jt_down;
        public GButton m_game_jt_up;
        public GButton m_game_button_jump;
        public GButton m_game_button_suo02;
        public GButton m_game_button_suo01;
        public con_game_kuang_dj m_game_kuang_dj;
        public con_game_kuang_dj m_game_kuang_dj_1;
        public GImage m_game_ban_time;
        public GTextField m_font_time_num;
        public GImage m_game_ban_tv;
        public GTextField m_font_tishi;
        public GButton m_game_button_player;
        public GButton m_main_free_button;
        public GImage m_game_ban_tv2;
        public con_game_main_danmu m_game_main_danmu;
        public GTextField m_font_tishi2;
        public con_game_team_1 m_game_team_01;
        public con_game_team_1 m_game_team_02;
        public GButton m_game_button_bq;
        public con_game_ban_yonghu m_game_ban_yonghu;
        public con_game_ban_tx m_game_hp;
        public con_game_kuang_dj m_game_daoju;
        public con_game_main_bq m_game_main_bq;
        public con_game_01 m_game_01;
        public GButton m_game_button_help;
        public con_game_ban_talk m_game_ban_talk;
        public GButton m_main_site_button;
        public con_game_boss_main m_game_boss_main;

        /// <summary>
        /// Package item address. It must be registered with UIObjectFactory.SetPackageItemExtension
        /// for the package to create this class.
        /// </summary>
        public const string URL = "ui://5mltw8n2hxty2l";

        /// <summary>
        /// The cast needs that registration. Otherwise a plain GComponent comes back and the cast
        /// throws InvalidCastException.
        /// </summary>
        public static con_game_main_03 CreateInstance()
        {
            return (con_game_main_03)UIPackage.CreateObject("Game", "game_main_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call creates the children, and the lookups below can only find them after
            // it.
            base.ConstructFromXML(xml);

            // Inserting or reordering children in the design shifts these indices. The casts then
            // throw or bind the wrong objects.
            m_c1 = GetControllerAt(0);
            m_game_main_right02 = (con_game_main_right02)GetChildAt(0);
            m_game_main_left02 = (con_game_main_left02)GetChildAt(1);
            m_black = (GGraph)GetChildAt(2);
            m_game_jt_down = (GButton)GetChildAt(3);
            m_game_jt_up = (GButton)GetChildAt(4);
            m_game_button_jump = (GButton)GetChildAt(5);
            m_game_button_suo02 = (GButton)GetChildAt(6);
            m_game_button_suo01 = (GButton)GetChildAt(7);
            // Children 8, 9 and 24 are three separate instances of con_game_kuang_dj. Each is
            // bound by its own ConstructFromXML, and they share no state.
            m_game_kuang_dj = (con_game_kuang_dj)GetChildAt(8);
            m_game_kuang_dj_1 = (con_game_kuang_dj)GetChildAt(9);
            m_game_ban_time = (GImage)GetChildAt(10);
            m_font_time_num = (GTextField)GetChildAt(11);
            m_game_ban_tv = (GImage)GetChildAt(12);
            m_font_tishi = (GTextField)GetChildAt(13);
            m_game_button_player = (GButton)GetChildAt(14);
            m_main_free_button = (GButton)GetChildAt(15);
            m_game_ban_tv2 = (GImage)GetChildAt(16);
            m_game_main_danmu = (con_game_main_danmu)GetChildAt(17);
            m_font_tishi2 = (GTextField)GetChildAt(18);
            m_game_team_01 = (con_game_team_1)GetChildAt(19);
            m_game_team_02 = (con_game_team_1)GetChildAt(20);
            m_game_button_bq = (GButton)GetChildAt(21);
            m_game_ban_yonghu = (con_game_ban_yonghu)GetChildAt(22);
            m_game_hp = (con_game_ban_tx)GetChildAt(23);
            // The third con_game_kuang_dj sits far from the other two, at index 24 instead of 10.
            m_game_daoju = (con_game_kuang_dj)GetChildAt(24);
            m_game_main_bq = (con_game_main_bq)GetChildAt(25);
            m_game_01 = (con_game_01)GetChildAt(26);
            m_game_button_help = (GButton)GetChildAt(27);
            m_game_ban_talk = (con_game_ban_talk)GetChildAt(28);
            m_main_site_button = (GButton)GetChildAt(29);
            m_game_boss_main = (con_game_boss_main)GetChildAt(30);
        }
    }
}
