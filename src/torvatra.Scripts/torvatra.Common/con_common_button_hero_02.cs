/*
 * Wraps common_button_hero_02 and exposes its second controller, a loader, two text fields and a
 * nested close button. These come from controller index 1 and children 2 to 5.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_hero_02 : GButton
    {
        public Controller m_c1;
        public GLoader m_zzq_tx;
        public GTextField m_font_lv;
        public GTextField m_font_name;
        public GButton m_common_ban_hero_close;

        public const string URL = "ui://1qrcobkoqc5r6r";

        public static con_common_button_hero_02 CreateInstance()
        {
            return (con_common_button_hero_02)UIPackage.CreateObject("Common", "common_button_hero_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Because index 1 is used, the button must define at least two controllers, and child
            // 5 must be a button.
            m_c1 = GetControllerAt(1);
            m_zzq_tx = (GLoader)GetChildAt(2);
            m_font_lv = (GTextField)GetChildAt(3);
            m_font_name = (GTextField)GetChildAt(4);
            m_common_ban_hero_close = (GButton)GetChildAt(5);
        }
    }
}
