/*
 * Typed view over libao_main_02. It binds a controller, a close button, a con_libao_tanchu, a
 * con_libao_button_02, six text fields, and the open and close transitions by index.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Libao
{
    public class con_libao_main_02 : GComponent
    {
        public Controller m_c1;
        public GButton m_libao_close;
        public con_libao_tanchu m_libao_tanchu;
        public GTextField m_font_01;
        public GTextField m_font_03;
        public con_libao_button_02 m_libao_button_02;
        public GTextField m_font_05;
        public GTextField m_font_06;
        public GTextField m_font_07;
        public GTextField m_font_08;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://shexrb40o2ocg";

        public static con_libao_main_02 CreateInstance()
        {
            return (con_libao_main_02)UIPackage.CreateObject("Z_Libao", "libao_main_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            // Child 0 has no field, so binding starts at index 1. The close button and tanchu sit
            // one index earlier than in libao_main_01.
            m_libao_close = (GButton)GetChildAt(1);
            m_libao_tanchu = (con_libao_tanchu)GetChildAt(2);
            m_font_01 = (GTextField)GetChildAt(3);
            m_font_03 = (GTextField)GetChildAt(4);
            m_libao_button_02 = (con_libao_button_02)GetChildAt(5);
            // Four more text fields follow at indices 6 to 9. The numbers in the field names do
            // not match child indices.
            m_font_05 = (GTextField)GetChildAt(6);
            m_font_06 = (GTextField)GetChildAt(7);
            m_font_07 = (GTextField)GetChildAt(8);
            m_font_08 = (GTextField)GetChildAt(9);
            // Transition indices are separate from child indices: 0 is the first transition and 1
            // the second.
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);
        }
    }
}
