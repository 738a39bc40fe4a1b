/*
 * Exposes the single GTextInput child of a Common-package component so callers can read or set the
 * text typed into it.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;
namespace torvatra.Common
{
    public class con_common_yjfk_font : GComponent
    {
        public GTextInput m_font_newname_01;
        public const string URL = "ui://1qrcobko6sgbq9w";

        public static con_common_yjfk_font CreateInstance()
        {
            return (con_common_yjfk_font)UIPackage.CreateObject("Common", "common_yjfk_font");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 must be an input field in the package; a plain text field there makes this
            // cast throw.
            this.m_font_newname_01 = (GTextInput)this.GetChildAt(0);
        }
    }
}
