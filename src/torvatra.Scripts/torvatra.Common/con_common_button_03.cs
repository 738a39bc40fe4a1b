/*
 * Gives typed access to the common_button_03 button. After base.ConstructFromXML creates the
 * children, children 2 and 3 are cast to text fields, so their order in the package matters.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_03 : GButton
    {
        public GTextField m_font_revisename;
        public GTextField m_font_revisename_1;

        public const string URL = "ui://1qrcobkopaj322";

        public static con_common_button_03 CreateInstance()
        {
            return (con_common_button_03)UIPackage.CreateObject("Common", "common_button_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_revisename = (GTextField)GetChildAt(2);
            m_font_revisename_1 = (GTextField)GetChildAt(3);
        }
    }
}
