/*
 * A component bundling an image, two buttons, a text field and its first controller. They are
 * bound from children 0 to 3 in order, so callers can drive them directly.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_jt_2 : GComponent
    {
        public Controller m_c1;
        public GImage m_common_cj_ban_01;
        public GButton m_common_button_jt_1;
        public GButton m_common_button_jt_2;
        public GTextField m_font_gk;

        public const string URL = "ui://1qrcobkoqc5r6i";

        public static con_common_button_jt_2 CreateInstance()
        {
            return (con_common_button_jt_2)UIPackage.CreateObject("Common", "common_button_jt_2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 3 are all bound here, so inserting a child before them in the package
            // shifts the indices and breaks these casts.
            m_c1 = GetControllerAt(0);
            m_common_cj_ban_01 = (GImage)GetChildAt(0);
            m_common_button_jt_1 = (GButton)GetChildAt(1);
            m_common_button_jt_2 = (GButton)GetChildAt(2);
            m_font_gk = (GTextField)GetChildAt(3);
        }
    }
}
