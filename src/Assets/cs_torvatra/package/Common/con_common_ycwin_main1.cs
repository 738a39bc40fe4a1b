/*
 * Binds a result-style panel from the Common package: two graphs, two images, a
 * con_common_button_01 button, a con_common_jingyan panel, eleven text fields and two transitions.
 * It has the same fields as con_common_sswin_main1 except for the button, and its button sits at
 * index 2. Every later child is therefore one position further on, so code that uses one class
 * cannot be copied to the other index by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_ycwin_main1 : GComponent
    {
        public GGraph m_effect_bg;
        public GImage m_common_ban_01;
        public con_common_button_01 m_common_button_01;
        public GImage m_common_win;
        public con_common_jingyan m_common_jingyan1;
        public GGraph m_effect;
        public GTextField m_font_jy0;
        public GTextField m_font_jy1;
        public GTextField m_font_jy2;
        public GTextField m_font_jy3;
        public GTextField m_font_jy4;
        public GTextField m_font_jy5;
        public GTextField m_font_jy6;
        public GTextField m_font_jy7;
        public GTextField m_font_jy8;
        public GTextField m_font_jy9;
        public GTextField m_font_jy2_2;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkofz8g4h";

        public static con_common_ycwin_main1 CreateInstance()
        {
            // The cast needs the object factory to map common_ycwin_main1 to this class, or it
            // throws InvalidCastException.
            return (con_common_ycwin_main1)UIPackage.CreateObject("Common", "common_ycwin_main1");
        }

        public override void ConstructFromXML(XML xml)
        {
            // The base call has to come first so that the children and transitions exist before
            // they are fetched by index.
            base.ConstructFromXML(xml);

            this.m_effect_bg = (GGraph)this.GetChildAt(0);
            this.m_common_ban_01 = (GImage)this.GetChildAt(1);
            // The button at index 2 pushes the image, the panel and the effect graph to indices 3,
            // 4 and 5.
            this.m_common_button_01 = (con_common_button_01)this.GetChildAt(2);
            this.m_common_win = (GImage)this.GetChildAt(3);
            this.m_common_jingyan1 = (con_common_jingyan)this.GetChildAt(4);
            this.m_effect = (GGraph)this.GetChildAt(5);
            // Children 6 to 9 are left unbound, and the text fields occupy 10 to 20 in field
            // order, ending with m_font_jy2_2.
            this.m_font_jy0 = (GTextField)this.GetChildAt(10);
            this.m_font_jy1 = (GTextField)this.GetChildAt(11);
            this.m_font_jy2 = (GTextField)this.GetChildAt(12);
            this.m_font_jy3 = (GTextField)this.GetChildAt(13);
            this.m_font_jy4 = (GTextField)this.GetChildAt(14);
            this.m_font_jy5 = (GTextField)this.GetChildAt(15);
            this.m_font_jy6 = (GTextField)this.GetChildAt(16);
            this.m_font_jy7 = (GTextField)this.GetChildAt(17);
            this.m_font_jy8 = (GTextField)this.GetChildAt(18);
            this.m_font_jy9 = (GTextField)this.GetChildAt(19);
            this.m_font_jy2_2 = (GTextField)this.GetChildAt(20);
            // The first transition is bound to m_OpenPanel and the second to m_ClosePanel.
            this.m_OpenPanel = this.GetTransitionAt(0);
            this.m_ClosePanel = this.GetTransitionAt(1);
        }
    }
}
