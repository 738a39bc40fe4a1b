/*
 * Typed wrapper for the huodong_main item of the Z_Huodong package. It exposes the first child as
 * a con_huodong_main_1 and the first two transitions as m_OpenPanel and m_ClosePanel once the
 * layout is built.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Huodong
{
    public class con_huodong_main : GComponent
    {
        public con_huodong_main_1 m_huodong_main_1;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://sojrsrsyenzk26";

        public static con_huodong_main CreateInstance()
        {
            return (con_huodong_main)UIPackage.CreateObject("Z_Huodong", "huodong_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children and transitions are bound by position. Moving either in the layout changes
            // what each index returns, and a cast to the wrong type throws InvalidCastException.
            m_huodong_main_1 = (con_huodong_main_1)GetChildAt(0);
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);
        }
    }
}
