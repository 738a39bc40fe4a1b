/*
 * Wraps a FairyGUI screen from the Game package and exposes its one controller and all 29
 * children, indices 0 to 28, as typed fields. CreateInstance asks the package to build the item,
 * and the package then calls ConstructFromXML. That override lets the base build the children and
 * then picks each one out by position. The fields stay null until that call has finished, so use
 * them only after construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Game
{
    public class con_game_main_01 : GComponent
    {
        public Controller m_c1;
        public con_game_main_right02 m_game_main_right02;
        public con_game_main_left02 m_game_main_left02;
        public GGraph m_black;
        public GImage m_game_ban_time;
        public GTextField m_font_time_num;
        public GTextField m_map;
        public GImage m_game_ban_tv;
        public GTextField m_font_tishi;
        public GButton m_game_button_player;
        public GButton m_game_jt_down;
        public GButton m_game_jt_up;
        public GButton m_main_free_button;
        public GImage m_game_ban_tv2;
        public con_game_main_danmu m_game_main_danmu;
        public con_game_ban_dianzan m_game_ban_dianzan;
        public con_game_main_qiehuan m_game_main_qiehuan;
        public GButton m_game_button_fdj;
        public GButton m_game_button_gensui;
        /// <summary>
        /// Both team slots share the con_game_team_1 type and differ only by index, 18 and 19. Each
        /// runs its own ConstructFromXML when the package builds it.
        /// </summary>
        public con_game_team_1 m_game_team_01;
        public con_game_team_1 m_game_team_02;
        public GTextField m_font_tishi2;
        public con_game_ban_yonghu m_game_ban_yonghu;
        public con_game_ban_tx m_game_hp;
        public con_game_01 m_game_01;
        public GButton m_game_button_help;
        public con_game_ban_talk m_game_ban_talk;
        public GButton m_main_site_button;
        public GButton m_common_back_button;
        public con_game_boss_main m_game_boss_main;

        /// <summary>
        /// The package item address for this component. UIObjectFactory.SetPackageItemExtension
        /// registers this address so that the package creates this class instead of a plain
        /// GComponent, as the Labaji and Loading binders do for their own items.
        /// </summary>
        public const string URL = "ui://5mltw8n2u59q16";

        /// <summary>
        /// The cast works only after that registration. Without it the package returns a plain
        /// GComponent and the cast throws InvalidCastException.
        /// </summary>
        public static con_game_main_01 CreateInstance()
        {
            return (con_game_main_01)UIPackage.CreateObject("Game", "game_main_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must run first. The base call creates the children and controllers that the lookups
            // below index into.
            base.ConstructFromXML(xml);

            // Each lookup depends on the child order in the package design. If a child is moved or
            // inserted, every later index shifts, and a cast then throws or binds the wrong
            // object.
            m_c1 = GetControllerAt(0);
            m_game_main_right02 = (con_game_main_right02)GetChildAt(0);
            m_game_main_left02 = (con_game_main_left02)GetChildAt(1);
            m_black = (GGraph)GetChildAt(2);
            m_game_ban_time = (GImage)GetChildAt(3);
            m_font_time_num = (GTextField)GetChildAt(4);
            m_map = (GTextField)GetChildAt(5);
            m_game_ban_tv = (GImage)GetChildAt(6);
            m_font_tishi = (GTextField)GetChildAt(7);
            m_game_button_player = (GButton)GetChildAt(8);
            m_game_jt_down = (GButton)GetChildAt(9);
            m_game_jt_up = (GButton)GetChildAt(10);
            m_main_free_button = (GButton)GetChildAt(11);
            m_game_ban_tv2 = (GImage)GetChildAt(12);
            m_game_main_danmu = (con_game_main_danmu)GetChildAt(13);
            m_game_ban_dianzan = (con_game_ban_dianzan)GetChildAt(14);
            m_game_main_qiehuan = (con_game_main_qiehuan)GetChildAt(15);
            m_game_button_fdj = (GButton)GetChildAt(16);
            m_game_button_gensui = (GButton)GetChildAt(17);
            m_game_team_01 = (con_game_team_1)GetChildAt(18);
            m_game_team_02 = (con_game_team_1)GetChildAt(19);
            m_font_tishi2 = (GTextField)GetChildAt(20);
            m_game_ban_yonghu = (con_game_ban_yonghu)GetChildAt(21);
            m_game_hp = (con_game_ban_tx)GetChildAt(22);
            m_game_01 = (con_game_01)GetChildAt(23);
            m_game_button_help = (GButton)GetChildAt(24);
            m_game_ban_talk = (con_game_ban_talk)GetChildAt(25);
            m_main_site_button = (GButton)GetChildAt(26);
            m_common_back_button = (GButton)GetChildAt(27);
            m_game_boss_main = (con_game_boss_main)GetChildAt(28);
        }
    }
}
