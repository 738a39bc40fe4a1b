/*
 * Typed wrapper for main_mode. It binds three controllers and thirteen children by index. Child 3
 * must be a con_main_mode_02, which requires MainBinder.BindAll to have registered that type
 * before creation.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_mode : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public Controller m_c3;
		public GButton m_main_mode_01;
		public GButton m_main_mode_02;
		public GButton m_main_mode_03;
		public con_main_mode_02 m_main_mode_04;
		public GButton m_main_mode_05;
		public GButton m_main_mode_06;
		public GTextField m_font_name_1;
		public GTextField m_font_name_2;
		public GTextField m_font_name_3;
		public GTextField m_font_name_4;
		public GImage m_main_beijing_00_3;
		public GTextField m_font_jqqd;
		public GTextField m_font_num;
		public const string URL = "ui://a3dspugof3y91n";

		public con_main_mode()
		{
		}

		public static con_main_mode CreateInstance()
		{
			return (con_main_mode)UIPackage.CreateObject("Main", "main_mode");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers 0, 1 and 2 map to m_c1, m_c2 and m_c3 in order.
			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			m_c3 = GetControllerAt(2);
			m_main_mode_01 = (GButton)GetChildAt(0);
			m_main_mode_02 = (GButton)GetChildAt(1);
			m_main_mode_03 = (GButton)GetChildAt(2);
			// This child is typed as con_main_mode_02 even though the field's number is 04. The
			// field name and the child's type differ here, and only the index ties them together.
			m_main_mode_04 = (con_main_mode_02)GetChildAt(3);
			m_main_mode_05 = (GButton)GetChildAt(4);
			m_main_mode_06 = (GButton)GetChildAt(5);
			// Children 6 and 7 are skipped, so the four name fields sit at indices 8 to 11.
			m_font_name_1 = (GTextField)GetChildAt(8);
			m_font_name_2 = (GTextField)GetChildAt(9);
			m_font_name_3 = (GTextField)GetChildAt(10);
			m_font_name_4 = (GTextField)GetChildAt(11);
			m_main_beijing_00_3 = (GImage)GetChildAt(12);
			m_font_jqqd = (GTextField)GetChildAt(13);
			// Index 14 is skipped. m_font_num is child 15, so inserting a child anywhere before it
			// moves this binding.
			m_font_num = (GTextField)GetChildAt(15);
		}
	}
}
