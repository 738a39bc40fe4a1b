/*
 * Gives typed access to a Common package component. CreateInstance builds it through UIPackage,
 * and ConstructFromXML then stores its text fields, button and two transitions in fields by child
 * position. Unlike con_common_z_jiesuan_main_05, it has no controller lookup.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Common
{
	public class con_common_z_jiesuan_main_06 : GComponent
	{
		public GTextField m_font_jia_01;
		public GTextField m_font_jisha_1;
		public GTextField m_font_num_01;
		public GButton m_common_button_29;
		public GTextField m_font_canyu;
		public GTextField m_font_canyu_2;
		public GTextField m_font_jia_02;
		public GTextField m_font_num_02;
		public GTextField m_font_jia_03;
		public GTextField m_font_num_03;
		public GTextField m_font_jisha_2;
		public GTextField m_font_num_04;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkotw3999";

		public static con_common_z_jiesuan_main_06 CreateInstance()
		{
			return (con_common_z_jiesuan_main_06)UIPackage.CreateObject("Common", "common_z_jiesuan_main_06");
		}

		public override void ConstructFromXML(XML xml)
		{
			// Must come before the lookups, because it creates the children and transitions they
			// index.
			base.ConstructFromXML(xml);

			m_font_jia_01 = (GTextField)GetChildAt(1);
			m_font_jisha_1 = (GTextField)GetChildAt(2);
			m_font_num_01 = (GTextField)GetChildAt(3);
			m_common_button_29 = (GButton)GetChildAt(4);
			m_font_canyu = (GTextField)GetChildAt(5);
			m_font_canyu_2 = (GTextField)GetChildAt(8);
			m_font_jia_02 = (GTextField)GetChildAt(9);
			m_font_num_02 = (GTextField)GetChildAt(10);
			m_font_jia_03 = (GTextField)GetChildAt(11);
			m_font_num_03 = (GTextField)GetChildAt(12);
			m_font_jisha_2 = (GTextField)GetChildAt(16);
			// Children 0, 6, 7, 13 to 15 and 17 are skipped. If the child at an index here is not
			// a text field, the cast throws InvalidCastException.
			m_font_num_04 = (GTextField)GetChildAt(18);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
