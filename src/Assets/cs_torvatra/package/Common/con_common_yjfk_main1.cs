/*
 * Binds a panel with a background image, a title text field, a close GButton, a
 * con_common_button_31 button and the GList m_list_talk, plus two transitions. Callers fill the
 * list and hook the buttons through these fields.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_yjfk_main1 : GComponent
    {
        public GImage m_common_ban_01;
        public GTextField m_font_bt;
        public GButton m_common_close_button;
        public con_common_button_31 m_common_button_31;
        public GList m_list_talk;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkodxhyq9n";

        public static con_common_yjfk_main1 CreateInstance()
        {
            return (con_common_yjfk_main1)UIPackage.CreateObject("Common", "common_yjfk_main1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            this.m_common_ban_01 = (GImage)this.GetChildAt(0);
            // Children 1 and 3 are not bound, so the bound fields sit at 0, 2, 4, 5 and 6.
            this.m_font_bt = (GTextField)this.GetChildAt(2);
            this.m_common_close_button = (GButton)this.GetChildAt(4);
            this.m_common_button_31 = (con_common_button_31)this.GetChildAt(5);
            // m_list_talk is a plain GList; any item renderer or item count has to be set by the
            // caller through this field.
            this.m_list_talk = (GList)this.GetChildAt(6);
            this.m_OpenPanel = this.GetTransitionAt(0);
            this.m_ClosePanel = this.GetTransitionAt(1);
        }
    }
}
