/*
 * Typed button for libao_button_02, held by con_libao_main_02. Its only bound field is the text
 * field read from child index 2 after the base button is built.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Libao
{
    public class con_libao_button_02 : GButton
    {
        public GTextField m_font_button_01;
        public const string URL = "ui://shexrb40sdnqc";

        public static con_libao_button_02 CreateInstance()
        {
            return (con_libao_button_02)UIPackage.CreateObject("Z_Libao", "libao_button_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
