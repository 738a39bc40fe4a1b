/*
 * Typed view over jx_hand that binds no children, only its first two transitions, as m_yidong and
 * m_dianji; playing them is left to callers.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_jx_hand : GComponent
    {
        public Transition m_yidong;
        public Transition m_dianji;
        public const string URL = "ui://hc9sn0w5gt436";

        public static con_jx_hand CreateInstance()
        {
            return (con_jx_hand)UIPackage.CreateObject("Z_Jiaoxue", "jx_hand");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_yidong = GetTransitionAt(0);
            m_dianji = GetTransitionAt(1);
        }
    }
}
