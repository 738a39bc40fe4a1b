/*
 * Typed wrapper for common_button_05: CreateInstance builds it from the Common package, and
 * ConstructFromXML binds child 2, by index, as the m_font text field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_05 : GButton
    {
        public GTextField m_font;

        public const string URL = "ui://1qrcobkothby39";

        public static con_common_button_05 CreateInstance()
        {
            return (con_common_button_05)UIPackage.CreateObject("Common", "common_button_05");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font = (GTextField)GetChildAt(2);
        }
    }
}
