/*
 * Typed view over Jx_back_main1. It binds a background image, two text fields, two button
 * subclasses, and the open and close transitions by position after the layout is built.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_Jx_back_main1 : GComponent
    {
        public GImage m_common_ban_01;
        public GTextField m_font_newname;
        public GTextField m_font_bt;
        public con_Jx_button_02 m_common_button_01;
        public con_Jx_button_03 m_common_button_04;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://hc9sn0w5v312s";

        public static con_Jx_back_main1 CreateInstance()
        {
            return (con_Jx_back_main1)UIPackage.CreateObject("Z_Jiaoxue", "Jx_back_main1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_common_ban_01 = (GImage)GetChildAt(0);
            m_font_newname = (GTextField)GetChildAt(1);
            // Child 2 has no field, so m_font_bt is read at index 3 and the two buttons follow at
            // indices 4 and 5.
            m_font_bt = (GTextField)GetChildAt(3);
            m_common_button_01 = (con_Jx_button_02)GetChildAt(4);
            m_common_button_04 = (con_Jx_button_03)GetChildAt(5);
            // Transitions are indexed separately from children, so index 0 here is the first
            // transition whatever the child order.
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);
        }
    }
}
