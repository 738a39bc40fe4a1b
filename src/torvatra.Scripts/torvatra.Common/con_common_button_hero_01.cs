/*
 * Wraps the common_button_hero_01 button, binding a loader at child 2 and three text fields at
 * children 3 to 5. All are taken by position after the base call builds the children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_hero_01 : GButton
    {
        public GLoader m_zzq_tx;
        public GTextField m_font_lv;
        public GTextField m_font_fangzhu;
        public GTextField m_font_name;

        public const string URL = "ui://1qrcobkoqc5r6q";

        public static con_common_button_hero_01 CreateInstance()
        {
            return (con_common_button_hero_01)UIPackage.CreateObject("Common", "common_button_hero_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // A mismatch between these indices and the package layout throws during construction.
            m_zzq_tx = (GLoader)GetChildAt(2);
            m_font_lv = (GTextField)GetChildAt(3);
            m_font_fangzhu = (GTextField)GetChildAt(4);
            m_font_name = (GTextField)GetChildAt(5);
        }
    }
}
