/*
 * Binds a FairyGUI component from the "C_kabao" package to typed fields. CreateInstance builds it
 * through UIPackage. ConstructFromXML lets the base class build the children, then picks each one
 * out by its position in the display list. The fields stay null until that has run, so callers
 * should read them only after construction. Child 19 has no field, so the indices jump from 18 to
 * 20.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.C_kabao
{
    public class con_kabao_main : GComponent
    {
        public Controller m_c1;
        public GImage m_main_beijing_01;
        public GButton m_common_back_button;
        public GComponent m_common_money;
        public GImage m_kabao_ban_01;
        public con_kabao_button_bgxkq m_kabao_button_bgxkq;
        public GButton m_kabao_button_bxgm;
        public GList m_list_box;
        public con_kabao m_kabao;
        public GButton m_common_button_10;
        public GList m_list_boxOpen;
        public GTextField m_font_bx_01;
        public GTextField m_font_bx_02;
        public GTextField m_font_bx_03;
        public GTextField m_font_bx_04;
        public GTextField m_font_bx_05;
        public GButton m_common_button_16_1;
        public GButton m_common_button_16_2;
        public GButton m_common_button_16_3;
        public GButton m_common_button_16_4;
        public GTextField m_font_02;
        public GTextField m_font_03;
        public GTextField m_font_04;
        public Transition m_OpenPanel;
        public const string URL = "ui://wt4k558jp4uea";

        /// <summary>
        /// A null result from UIPackage.CreateObject passes through the cast as null, while an
        /// object of any other class makes the cast throw InvalidCastException.
        /// </summary>
        public static con_kabao_main CreateInstance()
        {
            return (con_kabao_main)UIPackage.CreateObject("C_kabao", "kabao_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            // Must run first: the controllers, children and transitions looked up below exist only
            // after the base class has built them from the XML.
            base.ConstructFromXML(xml);

            // Controllers are fetched by index too, so m_c1 is always the first controller of the
            // component.
            m_c1 = GetControllerAt(0);
            m_main_beijing_01 = (GImage)GetChildAt(0);
            m_common_back_button = (GButton)GetChildAt(1);
            m_common_money = (GComponent)GetChildAt(2);
            m_kabao_ban_01 = (GImage)GetChildAt(3);
            // This cast needs child 4 to be created as con_kabao_button_bgxkq; a plain button
            // there makes it throw.
            m_kabao_button_bgxkq = (con_kabao_button_bgxkq)GetChildAt(4);
            m_kabao_button_bxgm = (GButton)GetChildAt(5);
            m_list_box = (GList)GetChildAt(6);
            m_kabao = (con_kabao)GetChildAt(7);
            m_common_button_10 = (GButton)GetChildAt(8);
            m_list_boxOpen = (GList)GetChildAt(9);
            m_font_bx_01 = (GTextField)GetChildAt(10);
            m_font_bx_02 = (GTextField)GetChildAt(11);
            m_font_bx_03 = (GTextField)GetChildAt(12);
            m_font_bx_04 = (GTextField)GetChildAt(13);
            m_font_bx_05 = (GTextField)GetChildAt(14);
            m_common_button_16_1 = (GButton)GetChildAt(15);
            m_common_button_16_2 = (GButton)GetChildAt(16);
            m_common_button_16_3 = (GButton)GetChildAt(17);
            m_common_button_16_4 = (GButton)GetChildAt(18);
            // Index 19 is skipped. Every binding here depends on child order, so inserting or
            // moving a child in the layout shifts the indices and makes a cast throw or bind the
            // wrong element.
            m_font_02 = (GTextField)GetChildAt(20);
            m_font_03 = (GTextField)GetChildAt(21);
            m_font_04 = (GTextField)GetChildAt(22);
            m_OpenPanel = GetTransitionAt(0);
        }
    }
}
