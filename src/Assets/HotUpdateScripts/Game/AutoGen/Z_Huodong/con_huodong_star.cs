/*
 * Typed view over huodong_star that binds controller 0 and the first two image children.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Huodong
{
    public class con_huodong_star : GComponent
    {
        public Controller m_c1;
        public GImage m_huodong_star_01;
        public GImage m_huodong_star_02;
        public const string URL = "ui://sojrsrsyqon91k";

        public static con_huodong_star CreateInstance()
        {
            return (con_huodong_star)UIPackage.CreateObject("Z_Huodong", "huodong_star");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The base ConstructFromXML call must come first, because the controller and children
            // exist only after it returns.
            m_c1 = GetControllerAt(0);
            m_huodong_star_01 = (GImage)GetChildAt(0);
            m_huodong_star_02 = (GImage)GetChildAt(1);
        }
    }
}
