/*
 * Typed view over huodong_main_1. After the base class builds the layout from XML,
 * ConstructFromXML copies controller 0 and eleven children, indices 0 to 10, into fields. Callers
 * can then reach the title text, close button, panel components, list and m_changeGift without
 * index lookups.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Huodong
{
    public class con_huodong_main_1 : GComponent
    {
        public Controller m_c1;
        public GImage m_bg;
        public GTextField m_font_bt;
        public GButton m_close;
        public con_huodong_ban_01 m_huodong_ban_01;
        public con_huodong_ban_xuyuan_01 m_huodong_ban_xuyuan_01;
        public con_huodong_ban_dzp_00 m_huodong_ban_dzp_00;
        public con_huodong_ban_yqhl_00 m_huodong_ban_yqhl_00;
        public con_huodong_ban_sc_01 m_huodong_ban_sc_01;
        public con_huodong_ban_lb_01 m_huodong_ban_lb_01;
        public GList m_list_hd;
        public con_huodong_ban_dhm_00 m_changeGift;
        public const string URL = "ui://sojrsrsylbuk18";

        public static con_huodong_main_1 CreateInstance()
        {
            // The cast works only when this package item is registered to this class; otherwise
            // CreateObject yields a plain component.
            return (con_huodong_main_1)UIPackage.CreateObject("Z_Huodong", "huodong_main_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_bg = (GImage)GetChildAt(0);
            m_font_bt = (GTextField)GetChildAt(1);
            m_close = (GButton)GetChildAt(2);
            // Indices 3 to 8 each hold a different component class, so each cast works only if
            // that child was created as its matching registered class.
            m_huodong_ban_01 = (con_huodong_ban_01)GetChildAt(3);
            m_huodong_ban_xuyuan_01 = (con_huodong_ban_xuyuan_01)GetChildAt(4);
            m_huodong_ban_dzp_00 = (con_huodong_ban_dzp_00)GetChildAt(5);
            m_huodong_ban_yqhl_00 = (con_huodong_ban_yqhl_00)GetChildAt(6);
            m_huodong_ban_sc_01 = (con_huodong_ban_sc_01)GetChildAt(7);
            m_huodong_ban_lb_01 = (con_huodong_ban_lb_01)GetChildAt(8);
            m_list_hd = (GList)GetChildAt(9);
            // The field name differs from the child's class name; binding uses only index 10, not
            // the child's name.
            m_changeGift = (con_huodong_ban_dhm_00)GetChildAt(10);
        }
    }
}
