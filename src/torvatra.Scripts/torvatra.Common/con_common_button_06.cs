/*
 * Wraps common_button_06, binding child 2 as a text field and child 3 as a loader. If the package
 * reorders those children, the casts in ConstructFromXML throw.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_06 : GButton
    {
        public GTextField m_font_xuanze;
        public GLoader m_zzq_;

        public const string URL = "ui://1qrcobkothby3a";

        public static con_common_button_06 CreateInstance()
        {
            return (con_common_button_06)UIPackage.CreateObject("Common", "common_button_06");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_xuanze = (GTextField)GetChildAt(2);
            m_zzq_ = (GLoader)GetChildAt(3);
        }
    }
}
