/*
 * Wraps the "kabao_star" item of the "C_kabao" package. ConstructFromXML binds its first
 * controller and the first five children as plain GComponents, so callers get no type beyond
 * GComponent for them.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.C_kabao
{
    public class con_kabao_star : GComponent
    {
        public Controller m_c1;
        public GComponent m_hero_star_01_1;
        public GComponent m_hero_star_01_2;
        public GComponent m_hero_star_01_3;
        public GComponent m_hero_star_01_4;
        public GComponent m_hero_star_01_5;
        public const string URL = "ui://wt4k558jnjw9p";

        public static con_kabao_star CreateInstance()
        {
            return (con_kabao_star)UIPackage.CreateObject("C_kabao", "kabao_star");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            // Each field suffix is one above the child index: m_hero_star_01_1 is child 0 and
            // m_hero_star_01_5 is child 4.
            m_hero_star_01_1 = (GComponent)GetChildAt(0);
            m_hero_star_01_2 = (GComponent)GetChildAt(1);
            m_hero_star_01_3 = (GComponent)GetChildAt(2);
            m_hero_star_01_4 = (GComponent)GetChildAt(3);
            m_hero_star_01_5 = (GComponent)GetChildAt(4);
        }
    }
}
