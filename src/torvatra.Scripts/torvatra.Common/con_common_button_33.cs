/*
 * Wraps common_button_33 and exposes its child 2 as the m_font_num text field. The cast happens in
 * ConstructFromXML after the base class builds the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_33 : GButton
    {
        public GTextField m_font_num;

        public const string URL = "ui://1qrcobkojnfdq9x";

        public static con_common_button_33 CreateInstance()
        {
            return (con_common_button_33)UIPackage.CreateObject("Common", "common_button_33");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_num = (GTextField)GetChildAt(2);
        }
    }
}
