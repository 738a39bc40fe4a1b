/*
 * Typed view over Jx_font that binds one child, the text field at index 0, as m_font_talk.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_Jx_font : GComponent
    {
        public GTextField m_font_talk;
        public const string URL = "ui://hc9sn0w5qwplp";

        public static con_Jx_font CreateInstance()
        {
            return (con_Jx_font)UIPackage.CreateObject("Z_Jiaoxue", "Jx_font");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_talk = (GTextField)GetChildAt(0);
        }
    }
}
