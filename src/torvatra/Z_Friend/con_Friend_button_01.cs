/*
 * Extends a Z_Friend button with two text fields and one controller, taken from the button's
 * children after its XML has been applied.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_button_01 : GButton
	{
		public Controller m_c1;
		public GTextField m_font_hylb;
		public GTextField m_font_hylb_1;
		public const string URL = "ui://wjguj464tzwtj";

		public con_Friend_button_01()
		{
		}

		public static con_Friend_button_01 CreateInstance()
		{
			return (con_Friend_button_01)UIPackage.CreateObject("Z_Friend", "Friend_button_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller 1, not 0, is kept, and children 0 and 1 are not bound here.
			m_c1 = GetControllerAt(1);
			m_font_hylb = (GTextField)GetChildAt(2);
			m_font_hylb_1 = (GTextField)GetChildAt(3);
		}
	}
}
