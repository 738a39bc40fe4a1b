/*
 * Typed button for Jx_button_03 whose only bound field is the text field at child index 2.
 * Reordering the button's children breaks that cast.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_Jx_button_03 : GButton
    {
        public GTextField m_font_button_01;
        public const string URL = "ui://hc9sn0w5v312x";

        public static con_Jx_button_03 CreateInstance()
        {
            return (con_Jx_button_03)UIPackage.CreateObject("Z_Jiaoxue", "Jx_button_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_button_01 = (GTextField)GetChildAt(2);
        }
    }
}
