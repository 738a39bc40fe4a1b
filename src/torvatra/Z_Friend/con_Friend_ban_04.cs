/*
 * Wraps Friend_ban_04 from the Z_Friend package, binding two images, a button and a text input by
 * child position. CreateInstance's cast only succeeds if this type is registered for its URL
 * first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_ban_04 : GComponent
	{
		public GImage m_Friend_ban_04;
		public GImage m_Friend_ban_02;
		public GButton m_Friend_button_fdj;
		public GTextInput m_common_shaizi_button;
		public const string URL = "ui://wjguj464vqbq1h";

		public con_Friend_ban_04()
		{
		}

		public static con_Friend_ban_04 CreateInstance()
		{
			return (con_Friend_ban_04)UIPackage.CreateObject("Z_Friend", "Friend_ban_04");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Indices 0 to 3 follow the layout order; a reordered child makes its cast throw.
			m_Friend_ban_04 = (GImage)GetChildAt(0);
			m_Friend_ban_02 = (GImage)GetChildAt(1);
			m_Friend_button_fdj = (GButton)GetChildAt(2);
			m_common_shaizi_button = (GTextInput)GetChildAt(3);
		}
	}
}
