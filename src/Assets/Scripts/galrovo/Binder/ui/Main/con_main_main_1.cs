/*
 * Typed wrapper for main_main_1. It binds a list, a title text field, three buttons and a graph by
 * child position, plus two transitions.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_main_1 : GComponent
	{
		public GList m_list_duizhan;
		public GTextField m_font_bt;
		public GButton m_hero_button_jt02;
		public GButton m_hero_button_jt01;
		public GButton m_common_back_button;
		public GGraph m_teach;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://a3dspugo9bs91j";

		public con_main_main_1()
		{
		}

		public static con_main_main_1 CreateInstance()
		{
			return (con_main_main_1)UIPackage.CreateObject("Main", "main_main_1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 2 have no fields. Binding starts at index 3 and runs consecutively to
			// 8.
			m_list_duizhan = (GList)GetChildAt(3);
			m_font_bt = (GTextField)GetChildAt(4);
			m_hero_button_jt02 = (GButton)GetChildAt(5);
			m_hero_button_jt01 = (GButton)GetChildAt(6);
			m_common_back_button = (GButton)GetChildAt(7);
			m_teach = (GGraph)GetChildAt(8);
			// Transitions are bound by position: index 0 is m_OpenPanel and index 1 is
			// m_ClosePanel. Swapping them in the package swaps these fields.
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
