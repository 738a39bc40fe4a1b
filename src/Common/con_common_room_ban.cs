/*
 * Binds controller 0, a con_common_button_sma02 and six text fields, plus a nested con_common_ms
 * whose own ConstructFromXML binds its controller and images. All of these are looked up by child
 * position. Positions 0 and 2 are skipped. This component keeps no transitions.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_room_ban : GComponent
	{
		public Controller m_c1;
		public con_common_button_sma02 m_join;
		public GTextField m_font_cj_name;
		public GTextField m_font_room_name_01;
		public GTextField m_font_room_name_02;
		public GTextField m_font_chuangjian;
		public GTextField m_font_wanjia;
		public GTextField m_font_num;
		public con_common_ms m_common_ms;
		public const string URL = "ui://1qrcobkollzq6a";

		public con_common_room_ban()
		{
		}

		public static con_common_room_ban CreateInstance()
		{
			return (con_common_room_ban) UIPackage.CreateObject("Common", "common_room_ban");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_c1 = base.GetControllerAt(0);
			// The component at position 1 is stored as m_join; it must be built as
			// con_common_button_sma02 or the cast throws.
			this.m_join = (con_common_button_sma02) base.GetChildAt(1);
			this.m_font_cj_name = (GTextField) base.GetChildAt(3);
			this.m_font_room_name_01 = (GTextField) base.GetChildAt(4);
			this.m_font_room_name_02 = (GTextField) base.GetChildAt(5);
			this.m_font_chuangjian = (GTextField) base.GetChildAt(6);
			this.m_font_wanjia = (GTextField) base.GetChildAt(7);
			this.m_font_num = (GTextField) base.GetChildAt(8);
			// Reaching the nested images goes through this field, for example
			// m_common_ms.m_common_tb_bt_01.
			this.m_common_ms = (con_common_ms) base.GetChildAt(9);
		}
	}
}
