/*
 * Typed view over huodong_xuyuan_main_02. It binds an image, two text fields, a list and m_save, a
 * con_huodong_ban_xuyuan_03, after the base layout is built.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Huodong
{
    public class con_huodong_xuyuan_main_02 : GComponent
    {
        public GImage m_huodong_bx_02;
        public GTextField m_fount_name_02;
        public GTextField m_fount_name_03;
        public GList m_list_02;
        public con_huodong_ban_xuyuan_03 m_save;
        public const string URL = "ui://sojrsrsygqhw2h";

        public static con_huodong_xuyuan_main_02 CreateInstance()
        {
            return (con_huodong_xuyuan_main_02)UIPackage.CreateObject("Z_Huodong", "huodong_xuyuan_main_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_huodong_bx_02 = (GImage)GetChildAt(0);
            m_fount_name_02 = (GTextField)GetChildAt(1);
            m_fount_name_03 = (GTextField)GetChildAt(2);
            // Children 3 to 5 have no field and the list is read at index 6, so this mapping must
            // stay in step with the layout's child order.
            m_list_02 = (GList)GetChildAt(6);
            m_save = (con_huodong_ban_xuyuan_03)GetChildAt(7);
        }
    }
}
