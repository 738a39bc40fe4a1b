/*
 * Extends the Friend_button_02 button with two text fields and one controller, read by position
 * after the base button has set itself up.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_button_02 : GButton
	{
		public Controller m_c1;
		public GTextField m_font_hytj;
		public GTextField m_font_hytj_1;
		public const string URL = "ui://wjguj464tzwts";

		public con_Friend_button_02()
		{
		}

		public static con_Friend_button_02 CreateInstance()
		{
			return (con_Friend_button_02)UIPackage.CreateObject("Z_Friend", "Friend_button_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Only controller 1 is kept; children 0 and 1 are not bound here.
			m_c1 = GetControllerAt(1);
			m_font_hytj = (GTextField)GetChildAt(2);
			m_font_hytj_1 = (GTextField)GetChildAt(3);
		}
	}
}
