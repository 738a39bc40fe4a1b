/*
 * Binds the "kabao_main2" item of the "C_kabao" package. CreateInstance creates it by package and
 * item name, and ConstructFromXML, after the base has built the children, stores one controller
 * and five children in typed fields by index.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.C_kabao
{
    public class con_kabao_main2 : GComponent
    {
        public Controller m_c1;
        public GImage m_main_beijing_01;
        public GButton m_common_button_11;
        public GButton m_common_button_01;
        public GComponent m_con_layer;
        public GButton m_common_button_01_1;
        public const string URL = "ui://wt4k558jjsmsk";

        public static con_kabao_main2 CreateInstance()
        {
            return (con_kabao_main2)UIPackage.CreateObject("C_kabao", "kabao_main2");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_main_beijing_01 = (GImage)GetChildAt(0);
            // Child 1 is left unbound, so the next field starts at index 2 and every later index
            // is one above its field's place in the list.
            m_common_button_11 = (GButton)GetChildAt(2);
            m_common_button_01 = (GButton)GetChildAt(3);
            m_con_layer = (GComponent)GetChildAt(4);
            m_common_button_01_1 = (GButton)GetChildAt(5);
        }
    }
}
