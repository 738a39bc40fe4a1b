/*
 * Typed view over libao_main_01. It binds a controller, a banner image, a close button, a
 * con_libao_button_01, a con_libao_tanchu, two text fields, and the open and close transitions,
 * all after the base layout is built.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Libao
{
    public class con_libao_main_01 : GComponent
    {
        public Controller m_c1;
        public GImage m_libao_banner01;
        public GButton m_libao_close;
        public con_libao_button_01 m_libao_button_01;
        public con_libao_tanchu m_libao_tanchu;
        public GTextField m_font_01;
        public GTextField m_font_03;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://shexrb40sdnq6";

        public static con_libao_main_01 CreateInstance()
        {
            return (con_libao_main_01)UIPackage.CreateObject("Z_Libao", "libao_main_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_libao_banner01 = (GImage)GetChildAt(0);
            m_libao_close = (GButton)GetChildAt(1);
            // Indices 2 and 3 hold registered subclasses, so these casts depend on Z_LibaoBinder
            // having run.
            m_libao_button_01 = (con_libao_button_01)GetChildAt(2);
            // m_libao_tanchu is a GButton subclass with its own controller and text field.
            m_libao_tanchu = (con_libao_tanchu)GetChildAt(3);
            m_font_01 = (GTextField)GetChildAt(4);
            m_font_03 = (GTextField)GetChildAt(5);
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);
        }
    }
}
