/*
 * Binds huodong_ban_dzp_00: a controller, two custom buttons, two text fields and twelve
 * con_huodong_ban_dzp_01 cells. Each cell carries its own controller, loader, number text and
 * m_max and m_min transitions, so callers drive the cells one by one through these twelve fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_dzp_00 : GComponent
	{
		public Controller m_c1;
		public con_huodong_button13 m_huodong_button13;
		public GTextField m_fount_name_01;
		public GTextField m_fount_time;
		public con_huodong_ban_dzp_01 m_huodong_dzp_01;
		public con_huodong_ban_dzp_01 m_huodong_dzp_02;
		public con_huodong_ban_dzp_01 m_huodong_dzp_03;
		public con_huodong_ban_dzp_01 m_huodong_dzp_04;
		public con_huodong_ban_dzp_01 m_huodong_dzp_12;
		public con_huodong_ban_dzp_01 m_huodong_dzp_05;
		public con_huodong_ban_dzp_01 m_huodong_dzp_11;
		public con_huodong_ban_dzp_01 m_huodong_dzp_06;
		public con_huodong_ban_dzp_01 m_huodong_dzp_10;
		public con_huodong_ban_dzp_01 m_huodong_dzp_09;
		public con_huodong_ban_dzp_01 m_huodong_dzp_08;
		public con_huodong_ban_dzp_01 m_huodong_dzp_07;
		public con_huodong_button17 m_huodong_button17;
		public const string URL = "ui://sojrsrsyenzk20";

		public con_huodong_ban_dzp_00()
		{
		}

		public static con_huodong_ban_dzp_00 CreateInstance()
		{
			return (con_huodong_ban_dzp_00)UIPackage.CreateObject("Z_Huodong", "huodong_ban_dzp_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			// Children 0 and 1 are not bound; the first bound child is the con_huodong_button13 at
			// index 2.
			m_huodong_button13 = (con_huodong_button13)GetChildAt(2);
			m_fount_name_01 = (GTextField)GetChildAt(3);
			m_fount_time = (GTextField)GetChildAt(4);
			// Field numbers do not follow child order. Children 5 to 8 are cells 01 to 04, child 9
			// is cell 12, 10 is 05, 11 is 11, and 12 is 06. Children 13 to 16 are 10, 09, 08 and
			// 07. Code that walks the cells by number must go through these fields, not
			// GetChildAt(4 + n).
			m_huodong_dzp_01 = (con_huodong_ban_dzp_01)GetChildAt(5);
			m_huodong_dzp_02 = (con_huodong_ban_dzp_01)GetChildAt(6);
			m_huodong_dzp_03 = (con_huodong_ban_dzp_01)GetChildAt(7);
			m_huodong_dzp_04 = (con_huodong_ban_dzp_01)GetChildAt(8);
			m_huodong_dzp_12 = (con_huodong_ban_dzp_01)GetChildAt(9);
			m_huodong_dzp_05 = (con_huodong_ban_dzp_01)GetChildAt(10);
			m_huodong_dzp_11 = (con_huodong_ban_dzp_01)GetChildAt(11);
			m_huodong_dzp_06 = (con_huodong_ban_dzp_01)GetChildAt(12);
			m_huodong_dzp_10 = (con_huodong_ban_dzp_01)GetChildAt(13);
			m_huodong_dzp_09 = (con_huodong_ban_dzp_01)GetChildAt(14);
			m_huodong_dzp_08 = (con_huodong_ban_dzp_01)GetChildAt(15);
			m_huodong_dzp_07 = (con_huodong_ban_dzp_01)GetChildAt(16);
			m_huodong_button17 = (con_huodong_button17)GetChildAt(17);
		}
	}
}
