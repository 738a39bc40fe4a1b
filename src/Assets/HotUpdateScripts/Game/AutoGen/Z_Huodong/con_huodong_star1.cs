/*
 * Typed view over huodong_star1 that exposes only its first controller and binds no children.
 */
using UnityEngine;
using FairyGUI.Utils;
using FairyGUI;

namespace torvatra.Z_Huodong
{
    public class con_huodong_star1 : GComponent
    {
        public Controller m_c1;
        public const string URL = "ui://sojrsrsyqa6n2l";

        public static con_huodong_star1 CreateInstance()
        {
            // The cast works only if this package item is registered to this class.
            return (con_huodong_star1)UIPackage.CreateObject("Z_Huodong", "huodong_star1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
        }
    }
}
