/*
 * Binds common_found_main1: a text input with its background, a close button, a
 * con_common_button_01 and several text fields, plus open and close transitions. Each one is
 * fetched by position once the base class has built the children.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_found_main1 : GComponent
	{
		public GImage m_common_ban_01;
		public GTextField m_font_newname;
		public GButton m_common_close_button;
		public GImage m_common_tb_03;
		public GTextInput m_font_name;
		public con_common_button_01 m_common_button_01;
		public GTextField m_font_bt;
		public GTextField m_font_newname1;
		public GTextField m_font_tishi_01;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkofz8g4a";

		public static con_common_found_main1 CreateInstance()
		{
			return (con_common_found_main1)UIPackage.CreateObject("Common","common_found_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_common_ban_01 = (GImage)GetChildAt(0);
			m_font_newname = (GTextField)GetChildAt(1);
			m_common_close_button = (GButton)GetChildAt(2);
			m_common_tb_03 = (GImage)GetChildAt(3);
			// m_font_name is a GTextInput, so it is the one field here whose text the user can
			// edit.
			m_font_name = (GTextInput)GetChildAt(4);
			m_common_button_01 = (con_common_button_01)GetChildAt(5);
			// Child 6 is skipped and left unbound.
			m_font_bt = (GTextField)GetChildAt(7);
			m_font_newname1 = (GTextField)GetChildAt(8);
			m_font_tishi_01 = (GTextField)GetChildAt(9);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
