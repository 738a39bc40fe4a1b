/*
 * Binds the Friend_main_02 panel of the Z_Friend package. It holds two background images, two text
 * fields, two custom buttons, a close button, and open and close transitions.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_main_02 : GComponent
	{
		public GImage m_Friend_ban_01;
		public GImage m_Friend_ban_00;
		public GTextField m_font_newname;
		public GTextField m_font_bt;
		public con_Friend_button_08 m_Friend_button_08;
		public con_Friend_button_07 m_Friend_button_07;
		public GButton m_Friend_button_close0;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://wjguj464vqbq1j";

		public con_Friend_main_02()
		{
		}

		public static con_Friend_main_02 CreateInstance()
		{
			return (con_Friend_main_02)UIPackage.CreateObject("Z_Friend", "Friend_main_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_Friend_ban_01 = (GImage)GetChildAt(0);
			m_Friend_ban_00 = (GImage)GetChildAt(1);
			m_font_newname = (GTextField)GetChildAt(2);
			m_font_bt = (GTextField)GetChildAt(3);
			// Child 4 holds button 08 and child 5 holds button 07, so field order does not follow
			// the number in the type name.
			m_Friend_button_08 = (con_Friend_button_08)GetChildAt(4);
			m_Friend_button_07 = (con_Friend_button_07)GetChildAt(5);
			m_Friend_button_close0 = (GButton)GetChildAt(6);
			// Transitions are indexed on their own: 0 goes to m_OpenPanel and 1 to m_ClosePanel.
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
