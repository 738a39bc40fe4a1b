/*
 * Wraps common_button_16 with a text field at child 2 and a loader at child 3. Both are cast by
 * index after the base class has built the button's children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_16 : GButton
    {
        public GTextField m_font_xuanze;
        public GLoader m_zzq_money;

        public const string URL = "ui://1qrcobkosdun4k";

        public static con_common_button_16 CreateInstance()
        {
            return (con_common_button_16)UIPackage.CreateObject("Common", "common_button_16");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_xuanze = (GTextField)GetChildAt(2);
            m_zzq_money = (GLoader)GetChildAt(3);
        }
    }
}
