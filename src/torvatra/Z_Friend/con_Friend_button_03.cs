/*
 * Extends the Friend_button_03 button of the Z_Friend package with typed access to its two text
 * fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_button_03 : GButton
	{
		public GTextField m_font_hysq;
		public GTextField m_font_hysq_1;
		public const string URL = "ui://wjguj464tzwtt";

		public con_Friend_button_03()
		{
		}

		public static con_Friend_button_03 CreateInstance()
		{
			return (con_Friend_button_03)UIPackage.CreateObject("Z_Friend", "Friend_button_03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Only children 2 and 3 are bound; a change in layout order breaks these casts.
			m_font_hysq = (GTextField)GetChildAt(2);
			m_font_hysq_1 = (GTextField)GetChildAt(3);
		}
	}
}
