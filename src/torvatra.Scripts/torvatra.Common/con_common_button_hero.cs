/*
 * A component holding three buttons at children 0 to 2, plus its first controller. The first two
 * buttons use the typed hero_01 and hero_02 wrappers, and callers reach all the parts through
 * these fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Common
{
    public class con_common_button_hero : GComponent
    {
        public Controller m_c1;
        public con_common_button_hero_01 m_common_button_hero_01;
        public con_common_button_hero_02 m_common_button_hero_02;
        public GButton m_common_button_hero_03;

        public const string URL = "ui://1qrcobkoqc5r6u";

        public static con_common_button_hero CreateInstance()
        {
            return (con_common_button_hero)UIPackage.CreateObject("Common", "common_button_hero");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            // Casting to the wrapper classes works only if the package creates those classes for
            // these children.
            m_common_button_hero_01 = (con_common_button_hero_01)GetChildAt(0);
            m_common_button_hero_02 = (con_common_button_hero_02)GetChildAt(1);
            m_common_button_hero_03 = (GButton)GetChildAt(2);
        }
    }
}
