/*
 * Button subclass for the Common item "common_button_01" that keeps a typed reference to one text
 * field inside the button.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Common
{
    public class con_common_button_01 : GButton
	{
		public GTextField m_font_button_01;
		public const string URL = "ui://1qrcobkojig21s";
		public static con_common_button_01 CreateInstance()
		{
			return (con_common_button_01)UIPackage.CreateObject("Common", "common_button_01");
		}
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 and 1 stay unbound; the text field must be the third child or this cast
			// throws.
			m_font_button_01 = (GTextField)GetChildAt(2);
		}
	}
}
