/*
 * Exposes the common_button_07 button with two text fields at children 2 and 3. Both are looked up
 * by position after base.ConstructFromXML has created the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_07 : GButton
    {
        public GTextField m_font_lv;
        public GTextField m_font_num;

        public const string URL = "ui://1qrcobkothby3b";

        public static con_common_button_07 CreateInstance()
        {
            return (con_common_button_07)UIPackage.CreateObject("Common", "common_button_07");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_lv = (GTextField)GetChildAt(2);
            m_font_num = (GTextField)GetChildAt(3);
        }
    }
}
