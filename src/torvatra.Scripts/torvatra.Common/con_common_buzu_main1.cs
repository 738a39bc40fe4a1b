/*
 * Binds a panel whose children alternate text field and typed button at indices 1 to 6, after an
 * image at 0. It also binds a text field at 8, controller 0 and transitions 0 and 1, so callers
 * can fill and animate the panel.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_buzu_main1 : GComponent
    {
        public Controller m_c1;
        public GImage m_common_ban_01;
        public GTextField m_font_newname_01;
        public con_common_button_04 m_common_button_04;
        public GTextField m_font_newname_02;
        public con_common_button_09 m_common_button_09;
        public GTextField m_font_newname_03;
        public con_common_button_01 m_common_button_01;
        public GTextField m_font_bt;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;

        public const string URL = "ui://1qrcobkofz8g48";

        public static con_common_buzu_main1 CreateInstance()
        {
            return (con_common_buzu_main1)UIPackage.CreateObject("Common", "common_buzu_main1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_common_ban_01 = (GImage)GetChildAt(0);
            m_font_newname_01 = (GTextField)GetChildAt(1);
            // The three nested buttons are cast to their wrapper classes, so the package must
            // create those classes for children 2, 4 and 6.
            m_common_button_04 = (con_common_button_04)GetChildAt(2);
            m_font_newname_02 = (GTextField)GetChildAt(3);
            m_common_button_09 = (con_common_button_09)GetChildAt(4);
            m_font_newname_03 = (GTextField)GetChildAt(5);
            m_common_button_01 = (con_common_button_01)GetChildAt(6);
            // Child 7 is not bound to any field; this text field is taken from index 8.
            m_font_bt = (GTextField)GetChildAt(8);
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);
        }
    }
}
