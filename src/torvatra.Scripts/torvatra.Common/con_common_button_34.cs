/*
 * Gives common_button_34 a typed CreateInstance and a text field, m_font_num, bound to child 2. A
 * different child type at that index makes the cast throw.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_34 : GButton
    {
        public GTextField m_font_num;

        public const string URL = "ui://1qrcobkojnfdq9y";

        public static con_common_button_34 CreateInstance()
        {
            return (con_common_button_34)UIPackage.CreateObject("Common", "common_button_34");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_num = (GTextField)GetChildAt(2);
        }
    }
}
