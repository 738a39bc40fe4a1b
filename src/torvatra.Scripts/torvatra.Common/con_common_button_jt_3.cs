/*
 * Exposes a component's first controller and two images at children 0 and 1, so callers can reach
 * them without looking them up by name.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_jt_3 : GComponent
    {
        public Controller m_c1;
        public GImage m_common_cj_ban_02;
        public GImage m_common_cj_ban_03;

        public const string URL = "ui://1qrcobkoqc5r6j";

        public static con_common_button_jt_3 CreateInstance()
        {
            return (con_common_button_jt_3)UIPackage.CreateObject("Common", "common_button_jt_3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Both images are cast by position, so their order in the package must stay fixed.
            m_c1 = GetControllerAt(0);
            m_common_cj_ban_02 = (GImage)GetChildAt(0);
            m_common_cj_ban_03 = (GImage)GetChildAt(1);
        }
    }
}
