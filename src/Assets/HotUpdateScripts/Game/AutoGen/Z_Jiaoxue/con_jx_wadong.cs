/*
 * Typed view over jx_wadong, which con_Teach_main expects at its child index 1. It gathers six
 * con_jx_wadong_0N panels, three con_jx_hand instances and a title text field by child index, plus
 * the m_hp controller.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_jx_wadong : GComponent
    {
        public Controller m_hp;
        public con_jx_wadong_01 m_wadong_01;
        public con_jx_wadong_02 m_wadong_02;
        public con_jx_wadong_03 m_wadong_03;
        public con_jx_wadong_04 m_wadong_04;
        public con_jx_wadong_05 m_wadong_05;
        public con_jx_wadong_06 m_wadong_06;
        public con_jx_hand m_hand_01;
        public con_jx_hand m_hand_02;
        public con_jx_hand m_hand_03;
        public GTextField m_font_bt;
        public const string URL = "ui://hc9sn0w5gt43e";

        public static con_jx_wadong CreateInstance()
        {
            return (con_jx_wadong)UIPackage.CreateObject("Z_Jiaoxue", "jx_wadong");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_hp = GetControllerAt(0);
            // Indices 0 to 5 must hold the six panels in numeric order. Each cast names a
            // different class, even though all six classes bind the same two images.
            m_wadong_01 = (con_jx_wadong_01)GetChildAt(0);
            m_wadong_02 = (con_jx_wadong_02)GetChildAt(1);
            m_wadong_03 = (con_jx_wadong_03)GetChildAt(2);
            m_wadong_04 = (con_jx_wadong_04)GetChildAt(3);
            m_wadong_05 = (con_jx_wadong_05)GetChildAt(4);
            m_wadong_06 = (con_jx_wadong_06)GetChildAt(5);
            // The three hands at indices 6 to 8 share one class, and each carries its own pair of
            // transitions.
            m_hand_01 = (con_jx_hand)GetChildAt(6);
            m_hand_02 = (con_jx_hand)GetChildAt(7);
            m_hand_03 = (con_jx_hand)GetChildAt(8);
            m_font_bt = (GTextField)GetChildAt(9);
        }
    }
}
