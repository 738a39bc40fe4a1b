/*
 * Binds a Common-package panel with one controller, five text fields, two GList children and two
 * transitions. Callers fill the lists and text through these fields after creating the object.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_z_jiesuan_main2 : GComponent
    {
        public Controller m_c1;
        public GTextField m_font_xq;
        public GTextField m_font_name;
        public GTextField m_font_kill;
        public GTextField m_font_jl;
        public GTextField m_font_time;
        public GList m_list_01;
        public GList m_list_02;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkotw399b";

        public static con_common_z_jiesuan_main2 CreateInstance()
        {
            return (con_common_z_jiesuan_main2)UIPackage.CreateObject("Common", "common_z_jiesuan_main2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The controller is fetched by its own index, so it does not shift the child indices
            // below.
            this.m_c1 = this.GetControllerAt(0);
            // Child 0 is not bound. The five text fields take indices 1 to 5 and the two lists
            // take 6 and 7, so inserting a child before them shifts every lookup.
            this.m_font_xq = (GTextField)this.GetChildAt(1);
            this.m_font_name = (GTextField)this.GetChildAt(2);
            this.m_font_kill = (GTextField)this.GetChildAt(3);
            this.m_font_jl = (GTextField)this.GetChildAt(4);
            this.m_font_time = (GTextField)this.GetChildAt(5);
            this.m_list_01 = (GList)this.GetChildAt(6);
            this.m_list_02 = (GList)this.GetChildAt(7);
            // The first transition is m_OpenPanel and the second is m_ClosePanel.
            this.m_OpenPanel = this.GetTransitionAt(0);
            this.m_ClosePanel = this.GetTransitionAt(1);
        }
    }
}
