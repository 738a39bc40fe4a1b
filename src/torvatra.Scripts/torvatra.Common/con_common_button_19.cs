/*
 * Exposes common_button_19 with its controller at index 1 and a text field at child 2. Because
 * index 1 is used, the button must have at least two controllers.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_19 : GButton
    {
        public Controller m_c1;
        public GTextField m_font_button_01;

        public const string URL = "ui://1qrcobkoxfpn52";

        public static con_common_button_19 CreateInstance()
        {
            return (con_common_button_19)UIPackage.CreateObject("Common", "common_button_19");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(1);
            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
