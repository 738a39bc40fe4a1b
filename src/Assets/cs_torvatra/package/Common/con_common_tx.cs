/*
 * Binds a small Common-package component that has two controllers and one GLoader child, taking
 * each by position after the base class has built them.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_tx : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GLoader m_zzq_tx;
        public const string URL = "ui://1qrcobkothwk5z";

        public static con_common_tx CreateInstance()
        {
            return (con_common_tx)UIPackage.CreateObject("Common", "common_tx");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Controller indices are counted separately from child indices, so the loader is still
            // child 0.
            this.m_c1 = this.GetControllerAt(0);
            this.m_c2 = this.GetControllerAt(1);
            this.m_zzq_tx = (GLoader)this.GetChildAt(0);
        }
    }
}
