/*
 * Binds common_home_main: two images, two title text fields, a GList for members, a
 * con_common_money component, a back button and a con_common_button_20, plus open and close
 * transitions. Children 0 to 7 are bound in order with no gap, so adding or moving a child in the
 * layout shifts every later index.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_home_main : GComponent
	{
		public GImage m_main_beijing_00_1;
		public GImage m_common_ban_01;
		public GTextField m_font_bt;
		public GList m_memberList;
		public con_common_money m_common_money;
		public GButton m_common_back_button;
		public GTextField m_font_bt_2;
		public con_common_button_20 m_common_button_20;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkoqc5r6l";

		public static con_common_home_main CreateInstance()
		{
			return (con_common_home_main)UIPackage.CreateObject("Common","common_home_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_main_beijing_00_1 = (GImage)GetChildAt(0);
			m_common_ban_01 = (GImage)GetChildAt(1);
			m_font_bt = (GTextField)GetChildAt(2);
			m_memberList = (GList)GetChildAt(3);
			m_common_money = (con_common_money)GetChildAt(4);
			m_common_back_button = (GButton)GetChildAt(5);
			m_font_bt_2 = (GTextField)GetChildAt(6);
			m_common_button_20 = (con_common_button_20)GetChildAt(7);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
