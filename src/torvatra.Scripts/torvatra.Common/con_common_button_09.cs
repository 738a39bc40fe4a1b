/*
 * Typed handle on the Common package's common_button_09 button. Its only bound part is the text
 * field at child 2, set in ConstructFromXML after the base call.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_09 : GButton
    {
        public GTextField m_font_button_01;

        public const string URL = "ui://1qrcobkothby3j";

        public static con_common_button_09 CreateInstance()
        {
            return (con_common_button_09)UIPackage.CreateObject("Common", "common_button_09");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
