/*
 * Binds a controller, one image, seven text fields, two movie clips, two graphs and three nested
 * con_common_lv components to fields, each by a fixed child position. It also stores transitions 0
 * and 1. CreateInstance asks the Common package for the item and casts the result to this class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_lvup_main1 : GComponent
	{
		public Controller m_c1;
		public GImage m_common_tb_16;
		public GTextField m_font_jy6;
		public GTextField m_font_jy7;
		public GTextField m_font_jy8;
		public GTextField m_font_jy1;
		public GTextField m_font_jy2;
		public GTextField m_font_jy3;
		public GTextField m_font_jy2_2;
		public GMovieClip m_lv_up_01;
		public GMovieClip m_lv_up_02;
		public GGraph m_effect;
		public GGraph m_effect1;
		public con_common_lv m_common_lv_01;
		public con_common_lv m_common_lv_02;
		public con_common_lv m_common_lv_03;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkofz8g4c";

		public con_common_lvup_main1()
		{
		}

		public static con_common_lvup_main1 CreateInstance()
		{
			return (con_common_lvup_main1) UIPackage.CreateObject("Common", "common_lvup_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_c1 = base.GetControllerAt(0);
			this.m_common_tb_16 = (GImage) base.GetChildAt(0);
			// Children 1 and 2 have no field. From position 3 up to 16 the lookups run without
			// gaps, so inserting a child anywhere before 16 shifts every later cast.
			this.m_font_jy6 = (GTextField) base.GetChildAt(3);
			this.m_font_jy7 = (GTextField) base.GetChildAt(4);
			this.m_font_jy8 = (GTextField) base.GetChildAt(5);
			this.m_font_jy1 = (GTextField) base.GetChildAt(6);
			this.m_font_jy2 = (GTextField) base.GetChildAt(7);
			this.m_font_jy3 = (GTextField) base.GetChildAt(8);
			this.m_font_jy2_2 = (GTextField) base.GetChildAt(9);
			this.m_lv_up_01 = (GMovieClip) base.GetChildAt(10);
			this.m_lv_up_02 = (GMovieClip) base.GetChildAt(11);
			this.m_effect = (GGraph) base.GetChildAt(12);
			this.m_effect1 = (GGraph) base.GetChildAt(13);
			// Each con_common_lv binds its own text fields in its ConstructFromXML, so callers
			// reach them through paths such as m_common_lv_01.m_font_01.
			this.m_common_lv_01 = (con_common_lv) base.GetChildAt(14);
			this.m_common_lv_02 = (con_common_lv) base.GetChildAt(15);
			// 0x10 is position 16, the last child bound here.
			this.m_common_lv_03 = (con_common_lv) base.GetChildAt(0x10);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
