/*
 * Extends the Friend_button_07 button of the Z_Friend package with one typed text field read from
 * its children.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_button_07 : GButton
	{
		public GTextField m_font;
		public const string URL = "ui://wjguj4648t0c1a";

		public con_Friend_button_07()
		{
		}

		public static con_Friend_button_07 CreateInstance()
		{
			return (con_Friend_button_07)UIPackage.CreateObject("Z_Friend", "Friend_button_07");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 2 must be a text field, or this cast throws during construction.
			m_font = (GTextField)GetChildAt(2);
		}
	}
}
