/*
 * Wraps common_button_23. It fills m_font_button_01 from child 2 right after the base call in
 * ConstructFromXML creates the button's children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_23 : GButton
    {
        public GTextField m_font_button_01;

        public const string URL = "ui://1qrcobkothwk5y";

        public static con_common_button_23 CreateInstance()
        {
            return (con_common_button_23)UIPackage.CreateObject("Common", "common_button_23");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
