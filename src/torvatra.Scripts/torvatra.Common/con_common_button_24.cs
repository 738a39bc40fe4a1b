/*
 * Typed access to common_button_24 in the Common package. CreateInstance returns it cast to this
 * class, and child 2 is exposed as a text field.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_24 : GButton
    {
        public GTextField m_font_button_01;

        public const string URL = "ui://1qrcobkoqc5r6k";

        public static con_common_button_24 CreateInstance()
        {
            return (con_common_button_24)UIPackage.CreateObject("Common", "common_button_24");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
