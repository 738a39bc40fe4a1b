/*
 * Exposes three text fields, taken from the first three children in order. This component binds no
 * controllers or transitions.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_z_jiesuan_main3 : GComponent
    {
        public GTextField m_font_01;
        public GTextField m_font_02;
        public GTextField m_font_03;
        public const string URL = "ui://1qrcobkotw399d";

        public static con_common_z_jiesuan_main3 CreateInstance()
        {
            // The cast throws unless common_z_jiesuan_main3 is mapped to this class in the object
            // factory.
            return (con_common_z_jiesuan_main3)UIPackage.CreateObject("Common", "common_z_jiesuan_main3");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices 0, 1 and 2 must all be text fields in the package, or the matching cast
            // throws.
            this.m_font_01 = (GTextField)this.GetChildAt(0);
            this.m_font_02 = (GTextField)this.GetChildAt(1);
            this.m_font_03 = (GTextField)this.GetChildAt(2);
        }
    }
}
