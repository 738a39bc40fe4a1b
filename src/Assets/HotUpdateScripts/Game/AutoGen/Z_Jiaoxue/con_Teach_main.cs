/*
 * Top-level typed view over Teach_main. It binds three controllers, the dialog window, the hand
 * layer, two con_Jx_Button children and the skip button. Each child is itself a typed class
 * registered by Z_JiaoxueBinder, so its casts work only after BindAll.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_Teach_main : GComponent
    {
        public Controller m_cb;
        public Controller m_cw;
        public Controller m_skip;
        public con_Jx_main_01 m_Windows;
        public con_jx_wadong m_Hands;
        public con_Jx_Button m_Button;
        public con_Jx_Button m_Button_shield;
        public con_Jx_button_04 m_skipbutton;
        public const string URL = "ui://hc9sn0w592sqm";

        public static con_Teach_main CreateInstance()
        {
            return (con_Teach_main)UIPackage.CreateObject("Z_Jiaoxue", "Teach_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_cb = GetControllerAt(0);
            m_cw = GetControllerAt(1);
            m_skip = GetControllerAt(2);
            m_Windows = (con_Jx_main_01)GetChildAt(0);
            m_Hands = (con_jx_wadong)GetChildAt(1);
            // m_Button and m_Button_shield share one class but are separate children at indices 2
            // and 3.
            m_Button = (con_Jx_Button)GetChildAt(2);
            m_Button_shield = (con_Jx_Button)GetChildAt(3);
            m_skipbutton = (con_Jx_button_04)GetChildAt(4);
        }
    }
}
