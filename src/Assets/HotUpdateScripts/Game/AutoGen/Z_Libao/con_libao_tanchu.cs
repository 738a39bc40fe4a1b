/*
 * Typed view for libao_tanchu, a GButton subclass that adds controller 0 and the text field at
 * child index 2. Both libao panels hold one of these.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Libao
{
    public class con_libao_tanchu : GButton
    {
        public Controller m_c1;
        public GTextField m_font_tc;
        public const string URL = "ui://shexrb40sdnq8";

        public static con_libao_tanchu CreateInstance()
        {
            return (con_libao_tanchu)UIPackage.CreateObject("Z_Libao", "libao_tanchu");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_font_tc = (GTextField)GetChildAt(2);
        }
    }
}
