/*
 * Typed view over jx_wadong_02, read by con_jx_wadong at child index 1. It binds children 0 and 1
 * as GImage fields, so both must be images for construction to succeed.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class con_jx_wadong_02 : GComponent
    {
        public GImage m_jx_ban_01;
        public GImage m_jx_ban_02;
        public const string URL = "ui://hc9sn0w5gt43c";

        public static con_jx_wadong_02 CreateInstance()
        {
            return (con_jx_wadong_02)UIPackage.CreateObject("Z_Jiaoxue", "jx_wadong_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_jx_ban_01 = (GImage)GetChildAt(0);
            m_jx_ban_02 = (GImage)GetChildAt(1);
        }
    }
}
