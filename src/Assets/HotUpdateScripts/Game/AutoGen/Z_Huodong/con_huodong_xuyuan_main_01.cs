/*
 * Typed view over huodong_xuyuan_main_01. It binds two controllers, an image, two text fields, a
 * list and two custom button components by index once the layout is built.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Huodong
{
    public class con_huodong_xuyuan_main_01 : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GImage m_huodong_bx_01;
        public con_huodong_button11 m_get;
        public GTextField m_fount_name_01;
        public GList m_list_01;
        public GTextField m_fount_name_04;
        public con_huodong_button16 m_huodong_button16;
        public const string URL = "ui://sojrsrsygqhw2g";

        public static con_huodong_xuyuan_main_01 CreateInstance()
        {
            return (con_huodong_xuyuan_main_01)UIPackage.CreateObject("Z_Huodong", "huodong_xuyuan_main_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_c2 = GetControllerAt(1);
            // Child 0 has no field, so bound children start at index 1. Inserting or removing a
            // child before them shifts every index below.
            m_huodong_bx_01 = (GImage)GetChildAt(1);
            // m_get and m_huodong_button16 use custom button classes, so their casts need those
            // classes registered for the matching package items.
            m_get = (con_huodong_button11)GetChildAt(2);
            m_fount_name_01 = (GTextField)GetChildAt(3);
            m_list_01 = (GList)GetChildAt(4);
            m_fount_name_04 = (GTextField)GetChildAt(5);
            m_huodong_button16 = (con_huodong_button16)GetChildAt(6);
        }
    }
}
