/*
 * Binds the largest panel in this group: two controllers, two graphs, three images including both
 * m_common_win and m_common_lose, a con_common_jingyan panel, eight text fields, eight section
 * components and two buttons. ConstructFromXML runs the base build first and then fetches each
 * child by a fixed index. Controllers and transitions are fetched by their own indices, separate
 * from the child indices.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_z_jiesuan_main1 : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GGraph m_effect_bg;
        public GImage m_common_ban_01;
        public GImage m_common_win;
        public con_common_jingyan m_common_jingyan1;
        public GGraph m_effect;
        public GImage m_common_lose;
        public GTextField m_font_jy0;
        public GTextField m_font_jy1;
        public GTextField m_font_jy2;
        public GTextField m_font_jy3;
        public GTextField m_font_jy4;
        public con_common_button_21 m_common_button_21;
        public con_common_z_jiesuan_main_01 m_common_z_jiesuan_main_01;
        public con_common_z_jiesuan_main_02 m_common_z_jiesuan_main_02;
        public con_common_z_jiesuan_main_03 m_common_z_jiesuan_main_03;
        public con_common_z_jiesuan_main_04 m_common_z_jiesuan_main_04;
        public con_common_z_jiesuan_main_05 m_common_z_jiesuan_main_05;
        public con_common_z_jiesuan_main_06 m_common_z_jiesuan_main_06;
        public con_common_z_jiesuan_main_07 m_common_z_jiesuan_main_07;
        public con_common_z_jiesuan_main_08 m_common_z_jiesuan_main_08;
        public GTextField m_font_time;
        public GTextField m_font_x;
        public GTextField m_font_s;
        public GButton m_common_back_button;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkol8p98o";

        public static con_common_z_jiesuan_main1 CreateInstance()
        {
            // The cast throws InvalidCastException unless the factory maps common_z_jiesuan_main1
            // to this class.
            return (con_common_z_jiesuan_main1)UIPackage.CreateObject("Common", "common_z_jiesuan_main1");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must come first, because the controllers, children and transitions read below are
            // created by this call.
            base.ConstructFromXML(xml);

            // The first controller is m_c1 and the second is m_c2; controller indices do not count
            // against child indices.
            this.m_c1 = this.GetControllerAt(0);
            this.m_c2 = this.GetControllerAt(1);
            this.m_effect_bg = (GGraph)this.GetChildAt(0);
            this.m_common_ban_01 = (GImage)this.GetChildAt(1);
            this.m_common_win = (GImage)this.GetChildAt(2);
            this.m_common_jingyan1 = (con_common_jingyan)this.GetChildAt(3);
            this.m_effect = (GGraph)this.GetChildAt(4);
            // Children 5 to 8 are not bound, so m_common_lose lands at index 9, apart from
            // m_common_win at 2.
            this.m_common_lose = (GImage)this.GetChildAt(9);
            this.m_font_jy0 = (GTextField)this.GetChildAt(10);
            this.m_font_jy1 = (GTextField)this.GetChildAt(11);
            this.m_font_jy2 = (GTextField)this.GetChildAt(12);
            this.m_font_jy3 = (GTextField)this.GetChildAt(13);
            this.m_font_jy4 = (GTextField)this.GetChildAt(14);
            this.m_common_button_21 = (con_common_button_21)this.GetChildAt(15);
            // The eight section components take indices 16 to 23 in order. Each is cast to its own
            // class, so every one of those components must be registered with the factory or its
            // cast throws.
            this.m_common_z_jiesuan_main_01 = (con_common_z_jiesuan_main_01)this.GetChildAt(16);
            this.m_common_z_jiesuan_main_02 = (con_common_z_jiesuan_main_02)this.GetChildAt(17);
            this.m_common_z_jiesuan_main_03 = (con_common_z_jiesuan_main_03)this.GetChildAt(18);
            this.m_common_z_jiesuan_main_04 = (con_common_z_jiesuan_main_04)this.GetChildAt(19);
            this.m_common_z_jiesuan_main_05 = (con_common_z_jiesuan_main_05)this.GetChildAt(20);
            this.m_common_z_jiesuan_main_06 = (con_common_z_jiesuan_main_06)this.GetChildAt(21);
            this.m_common_z_jiesuan_main_07 = (con_common_z_jiesuan_main_07)this.GetChildAt(22);
            this.m_common_z_jiesuan_main_08 = (con_common_z_jiesuan_main_08)this.GetChildAt(23);
            // The three text fields after the sections sit at 24, 25 and 26.
            this.m_font_time = (GTextField)this.GetChildAt(24);
            this.m_font_x = (GTextField)this.GetChildAt(25);
            this.m_font_s = (GTextField)this.GetChildAt(26);
            // Children 27 to 30 are skipped, and the back button is the highest bound child at 31;
            // removing any child before it in the package breaks this lookup.
            this.m_common_back_button = (GButton)this.GetChildAt(31);
            // The first transition becomes m_OpenPanel and the second m_ClosePanel.
            this.m_OpenPanel = this.GetTransitionAt(0);
            this.m_ClosePanel = this.GetTransitionAt(1);
        }
    }
}
