/*
 * Extends the Friend_button_say button of the Z_Friend package, keeping only a reference to its
 * second controller.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_button_say : GButton
	{
		public Controller m_c1;
		public const string URL = "ui://wjguj464tzwtz";

		public con_Friend_button_say()
		{
		}

		public static con_Friend_button_say CreateInstance()
		{
			return (con_Friend_button_say)UIPackage.CreateObject("Z_Friend", "Friend_button_say");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// No child is bound here; GetControllerAt(1) needs at least two controllers.
			m_c1 = GetControllerAt(1);
		}
	}
}
