/*
 * Wraps common_button_30, which CreateInstance obtains from the Common package by item name. Its
 * child 2 is bound as a text field during construction.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_30 : GButton
    {
        public GTextField m_font_button_01;

        public const string URL = "ui://1qrcobkoknhrq9i";

        public static con_common_button_30 CreateInstance()
        {
            return (con_common_button_30)UIPackage.CreateObject("Common", "common_button_30");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
