/*
 * Exposes the common_button_02 button from the Common package with two text fields. They are bound
 * by position to children 2 and 3 once the base class has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_02 : GButton
    {
        public GTextField m_font_revisename;
        public GTextField m_font_revisename_1;

        public const string URL = "ui://1qrcobkopaj321";

        public static con_common_button_02 CreateInstance()
        {
            return (con_common_button_02)UIPackage.CreateObject("Common", "common_button_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_revisename = (GTextField)GetChildAt(2);
            m_font_revisename_1 = (GTextField)GetChildAt(3);
        }
    }
}
