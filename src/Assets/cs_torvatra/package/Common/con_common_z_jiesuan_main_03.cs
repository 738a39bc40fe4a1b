/*
 * Binds a result section with fourteen text fields, a GButton and two transitions. Indices 1 to 16
 * match con_common_z_jiesuan_main_02. After that the layout diverges: m_font_num_04 reads 18 here
 * instead of 20, and m_font_zj and m_font_jia_04 occupy 19 and 20. Code written for one section
 * class cannot assume the same fields sit at the same positions in another.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_z_jiesuan_main_03 : GComponent
    {
        public GTextField m_font_jia_01;
        public GTextField m_font_jisha_1;
        public GTextField m_font_num_01;
        public GButton m_common_button_29;
        public GTextField m_font_canyu;
        public GTextField m_font_canyu_2;
        public GTextField m_font_jia_02;
        public GTextField m_font_num_02;
        public GTextField m_font_jia_03;
        public GTextField m_font_num_03;
        public GTextField m_font_jisha_2;
        public GTextField m_font_num_04;
        public GTextField m_font_zj;
        public GTextField m_font_jia_04;
        public GTextField m_font_num_04_2;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkotw3995";

        public static con_common_z_jiesuan_main_03 CreateInstance()
        {
            // The cast throws unless common_z_jiesuan_main_03 is mapped to this class.
            return (con_common_z_jiesuan_main_03)UIPackage.CreateObject("Common", "common_z_jiesuan_main_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call has to run first so the children and transitions exist.
            base.ConstructFromXML(xml);

            // Child 0 is left unbound; 6, 7 and 13 to 15 are skipped as in the sibling sections.
            this.m_font_jia_01 = (GTextField)this.GetChildAt(1);
            this.m_font_jisha_1 = (GTextField)this.GetChildAt(2);
            this.m_font_num_01 = (GTextField)this.GetChildAt(3);
            this.m_common_button_29 = (GButton)this.GetChildAt(4);
            this.m_font_canyu = (GTextField)this.GetChildAt(5);
            this.m_font_canyu_2 = (GTextField)this.GetChildAt(8);
            this.m_font_jia_02 = (GTextField)this.GetChildAt(9);
            this.m_font_num_02 = (GTextField)this.GetChildAt(10);
            this.m_font_jia_03 = (GTextField)this.GetChildAt(11);
            this.m_font_num_03 = (GTextField)this.GetChildAt(12);
            this.m_font_jisha_2 = (GTextField)this.GetChildAt(16);
            // Index 17 is skipped here, unlike con_common_z_jiesuan_main_02, where 17 holds
            // m_font_jisha_3.
            this.m_font_num_04 = (GTextField)this.GetChildAt(18);
            this.m_font_zj = (GTextField)this.GetChildAt(19);
            this.m_font_jia_04 = (GTextField)this.GetChildAt(20);
            this.m_font_num_04_2 = (GTextField)this.GetChildAt(21);
            // The first transition is m_OpenPanel and the second is m_ClosePanel.
            this.m_OpenPanel = this.GetTransitionAt(0);
            this.m_ClosePanel = this.GetTransitionAt(1);
        }
    }
}
