/*
 * Typed button for the Jx_Button item. It exposes its first child, a graph, as m_JxButton once the
 * base button has been built from XML.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_Jx_Button : GButton
    {
        public GGraph m_JxButton;
        public const string URL = "ui://hc9sn0w592sqn";

        public static con_Jx_Button CreateInstance()
        {
            return (con_Jx_Button)UIPackage.CreateObject("Z_Jiaoxue", "Jx_Button");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_JxButton = (GGraph)GetChildAt(0);
        }
    }
}
