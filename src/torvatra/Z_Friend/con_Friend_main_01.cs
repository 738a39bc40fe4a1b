/*
 * Binds the Friend_main_01 screen of the Z_Friend package. It holds a background, money and
 * back-button components, header texts, the three con_Friend_button types, a con_Friend_ban_04
 * bar, three lists and an opening transition. Each part is reached through a field set once in
 * ConstructFromXML, so code driving the screen reads these fields instead of calling GetChildAt.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_main_01 : GComponent
	{
		public Controller m_c1;
		public GImage m_main_beijing_00_1;
		public GComponent m_common_money;
		public GButton m_common_back_button;
		public GImage m_Friend_ban_01;
		public GImage m_Friend_ban_00;
		public GTextField m_font_bt;
		public GTextField m_font_tj;
		public GTextField m_font_num_01;
		public con_Friend_button_01 m_Friend_button_01;
		public con_Friend_button_02 m_Friend_button_02;
		public con_Friend_button_03 m_Friend_button_03;
		public con_Friend_ban_04 m_Friend_ban_04;
		public GList m_list_friend_01;
		public GList m_list_friend_02;
		public GList m_list_friend_03;
		public Transition m_OpenPanel;
		public const string URL = "ui://wjguj464vqbq1e";

		public con_Friend_main_01()
		{
		}

		public static con_Friend_main_01 CreateInstance()
		{
			return (con_Friend_main_01)UIPackage.CreateObject("Z_Friend", "Friend_main_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_main_beijing_00_1 = (GImage)GetChildAt(0);
			m_common_money = (GComponent)GetChildAt(1);
			m_common_back_button = (GButton)GetChildAt(2);
			m_Friend_ban_01 = (GImage)GetChildAt(3);
			m_Friend_ban_00 = (GImage)GetChildAt(4);
			// Children 5 and 6 are skipped, so indices jump from 4 to 7. Inserting or removing a
			// child before index 16 in the layout shifts every later binding.
			m_font_bt = (GTextField)GetChildAt(7);
			m_font_tj = (GTextField)GetChildAt(8);
			m_font_num_01 = (GTextField)GetChildAt(9);
			// These casts succeed only when the con_Friend_button types are registered for their
			// URLs before the screen is created; otherwise the child is a plain GButton and the
			// cast throws.
			m_Friend_button_01 = (con_Friend_button_01)GetChildAt(10);
			m_Friend_button_02 = (con_Friend_button_02)GetChildAt(11);
			m_Friend_button_03 = (con_Friend_button_03)GetChildAt(12);
			m_Friend_ban_04 = (con_Friend_ban_04)GetChildAt(13);
			m_list_friend_01 = (GList)GetChildAt(14);
			m_list_friend_02 = (GList)GetChildAt(15);
			m_list_friend_03 = (GList)GetChildAt(16);
			// Only transition 0 is bound.
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}
