/*
 * Typed view over libao_main. It binds controller 0 and the two panel components con_libao_main_01
 * and con_libao_main_02.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Libao
{
    public class con_libao_main : GComponent
    {
        public Controller m_c1;
        public con_libao_main_01 m_libao_main_01;
        public con_libao_main_02 m_libao_main_02;
        public const string URL = "ui://shexrb40sdnqf";

        public static con_libao_main CreateInstance()
        {
            return (con_libao_main)UIPackage.CreateObject("Z_Libao", "libao_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            // Child 0 has no field; the two panels sit at indices 1 and 2.
            m_libao_main_01 = (con_libao_main_01)GetChildAt(1);
            m_libao_main_02 = (con_libao_main_02)GetChildAt(2);
        }
    }
}
