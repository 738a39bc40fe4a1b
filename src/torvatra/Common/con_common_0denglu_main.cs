/*
 * Outer component of the Common item "common_0denglu_main". Its only bound child, at index 0, is a
 * con_common_0denglu_main1, and it holds two transitions, m_OpenPanel at index 0 and m_ClosePanel
 * at index 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Common
{
    public class con_common_0denglu_main : GComponent
    {
        public con_common_0denglu_main1 m_common_0denglu_main1;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkobwcp3t";
        public static con_common_0denglu_main CreateInstance()
        {
            return (con_common_0denglu_main)UIPackage.CreateObject("Common", "common_0denglu_main");
        }
        public override void ConstructFromXML(XML xml)

        {
            base.ConstructFromXML(xml);
            // Throws unless child 0 was created as con_common_0denglu_main1, the panel class
            // defined next.
            m_common_0denglu_main1 = (con_common_0denglu_main1)GetChildAt(0);
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);

        }
    }
}
