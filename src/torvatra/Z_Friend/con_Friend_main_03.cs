/*
 * Binds the Friend_main_03 panel of the Z_Friend package. It holds backgrounds, a title text, a
 * custom button, a close button, a text input, a list, and open and close transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_main_03 : GComponent
	{
		public GImage m_Friend_ban_01;
		public GImage m_Friend_ban_00;
		public GTextField m_font_bt;
		public con_Friend_button_06 m_Friend_button_06;
		public GButton m_Friend_button_close0;
		public GImage m_Friend_ban_02;
		public GTextInput m_common_shaizi_button;
		public GList m_list_talk;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://wjguj464vqbq1k";

		public con_Friend_main_03()
		{
		}

		public static con_Friend_main_03 CreateInstance()
		{
			return (con_Friend_main_03)UIPackage.CreateObject("Z_Friend", "Friend_main_03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Friend_ban_01 = (GImage)GetChildAt(0);
			m_Friend_ban_00 = (GImage)GetChildAt(1);
			m_font_bt = (GTextField)GetChildAt(2);
			m_Friend_button_06 = (con_Friend_button_06)GetChildAt(3);
			m_Friend_button_close0 = (GButton)GetChildAt(4);
			m_Friend_ban_02 = (GImage)GetChildAt(5);
			// Child 6 is skipped, so the text input and the list come from children 7 and 8.
			m_common_shaizi_button = (GTextInput)GetChildAt(7);
			m_list_talk = (GList)GetChildAt(8);
			// Index 0 goes to m_OpenPanel and 1 to m_ClosePanel; swapping them in the layout swaps
			// what these fields play.
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
