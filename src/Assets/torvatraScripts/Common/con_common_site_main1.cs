/*
 * Binds controller 0, transitions 0 and 1 and twenty-four children, namely images, text fields,
 * four sliders and three nested button components, each by a fixed position. Positions 16, 18 and
 * 19 are not bound. A cast throws InvalidCastException when the layout places a different type at
 * a position. CreateInstance asks the Common package for the item and casts it to this class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_site_main1 : GComponent
	{
		public Controller m_c1;
		public GImage m_common_ban_01;
		public GTextField m_font_music;
		public GButton m_common_close_button;
		public GTextField m_font_left;
		public GTextField m_font_bgm;
		public GTextField m_font_right;
		public GTextField m_font_language;
		public GTextField m_font_music_mum;
		public GImage m_common_language_01_1;
		public GImage m_common_language_01_2;
		public GImage m_common_language_01_3;
		public GImage m_common_language_01_4;
		public GImage m_common_language_01_5;
		public GTextField m_font_left_num;
		public GTextField m_font_bgm_num;
		public GTextField m_font_right_num;
		public GTextField m_font_bt;
		public GSlider m_common_hdt_01;
		public GSlider m_common_hdt_02;
		public GSlider m_common_hdt_03;
		public GSlider m_common_hdt_03_2;
		public con_common_button_21 m_common_button_21;
		public con_common_button_28 m_common_button_28;
		public con_common_button_32 m_common_button_32;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkofz8g4e";

		public con_common_site_main1()
		{
		}

		public static con_common_site_main1 CreateInstance()
		{
			return (con_common_site_main1) UIPackage.CreateObject("Common", "common_site_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_c1 = base.GetControllerAt(0);
			this.m_common_ban_01 = (GImage) base.GetChildAt(0);
			this.m_font_music = (GTextField) base.GetChildAt(1);
			this.m_common_close_button = (GButton) base.GetChildAt(2);
			this.m_font_left = (GTextField) base.GetChildAt(3);
			this.m_font_bgm = (GTextField) base.GetChildAt(4);
			this.m_font_right = (GTextField) base.GetChildAt(5);
			this.m_font_language = (GTextField) base.GetChildAt(6);
			this.m_font_music_mum = (GTextField) base.GetChildAt(7);
			// Five images occupy positions 8 to 12 in a row, followed by three text fields at 13
			// to 15.
			this.m_common_language_01_1 = (GImage) base.GetChildAt(8);
			this.m_common_language_01_2 = (GImage) base.GetChildAt(9);
			this.m_common_language_01_3 = (GImage) base.GetChildAt(10);
			this.m_common_language_01_4 = (GImage) base.GetChildAt(11);
			this.m_common_language_01_5 = (GImage) base.GetChildAt(12);
			this.m_font_left_num = (GTextField) base.GetChildAt(13);
			this.m_font_bgm_num = (GTextField) base.GetChildAt(14);
			this.m_font_right_num = (GTextField) base.GetChildAt(15);
			// 0x11 is position 17; position 16 is skipped and left unbound.
			this.m_font_bt = (GTextField) base.GetChildAt(0x11);
			// The sliders sit at 20 to 23, written as 20, 0x15, 0x16 and 0x17, so positions 18 and
			// 19 are left unbound. Each GSlider carries its own value and max, which the owner
			// reads or sets.
			this.m_common_hdt_01 = (GSlider) base.GetChildAt(20);
			this.m_common_hdt_02 = (GSlider) base.GetChildAt(0x15);
			this.m_common_hdt_03 = (GSlider) base.GetChildAt(0x16);
			this.m_common_hdt_03_2 = (GSlider) base.GetChildAt(0x17);
			// 0x18, 0x19 and 0x1a are positions 24, 25 and 26, the last children bound.
			this.m_common_button_21 = (con_common_button_21) base.GetChildAt(0x18);
			this.m_common_button_28 = (con_common_button_28) base.GetChildAt(0x19);
			this.m_common_button_32 = (con_common_button_32) base.GetChildAt(0x1a);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
