/*
 * Typed view over Jx_main_01 that binds two controllers, an image, two text fields, a button and a
 * loader by index. con_Teach_main reads this class at its child index 0.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_Jx_main_01 : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GImage m_jx_ban_02;
        public GTextField m_font_talk;
        public GButton m_Jx_button_01;
        public GLoader m_zzq_tx;
        public GTextField m_font_name;
        public const string URL = "ui://hc9sn0w5gt434";

        public static con_Jx_main_01 CreateInstance()
        {
            return (con_Jx_main_01)UIPackage.CreateObject("Z_Jiaoxue", "Jx_main_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_c2 = GetControllerAt(1);
            m_jx_ban_02 = (GImage)GetChildAt(0);
            // Children 1 and 4 have no field, so the talk text is read at index 2, the loader at
            // index 5 and the name text at index 6.
            m_font_talk = (GTextField)GetChildAt(2);
            m_Jx_button_01 = (GButton)GetChildAt(3);
            m_zzq_tx = (GLoader)GetChildAt(5);
            m_font_name = (GTextField)GetChildAt(6);
        }
    }
}
