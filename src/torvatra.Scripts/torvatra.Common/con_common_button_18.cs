/*
 * Wraps common_button_18, whose text field at child 2 is exposed as m_font_num. The cast in
 * CreateInstance relies on the package creating this class for the item.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_18 : GButton
    {
        public GTextField m_font_num;

        public const string URL = "ui://1qrcobkoq54h4n";

        public static con_common_button_18 CreateInstance()
        {
            return (con_common_button_18)UIPackage.CreateObject("Common", "common_button_18");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_num = (GTextField)GetChildAt(2);
        }
    }
}
