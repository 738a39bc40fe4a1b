/*
 * Wraps a con_common_ycwin_main1 panel, bound as child 0, together with this outer component's own
 * two transitions. The inner panel binds a separate pair of transitions under the same field
 * names.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_ycwin_main : GComponent
    {
        public con_common_ycwin_main1 m_common_ycwin_main1;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://1qrcobkohxty2k";

        public static con_common_ycwin_main CreateInstance()
        {
            return (con_common_ycwin_main)UIPackage.CreateObject("Common", "common_ycwin_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // This cast works only if the package builds child 0 as con_common_ycwin_main1;
            // otherwise it throws InvalidCastException.
            this.m_common_ycwin_main1 = (con_common_ycwin_main1)this.GetChildAt(0);
            this.m_OpenPanel = this.GetTransitionAt(0);
            this.m_ClosePanel = this.GetTransitionAt(1);
        }
    }
}
