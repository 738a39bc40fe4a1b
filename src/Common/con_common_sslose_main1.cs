/*
 * Binds two graphs, an image, a nested con_common_jingyan, eleven text fields and a
 * con_common_button_21, each by a fixed child position, and stores transitions 0 and 1. Positions
 * 4 to 7 and 19 are skipped. A wrong type at any bound position makes its cast throw
 * InvalidCastException.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_sslose_main1 : GComponent
	{
		/// <summary>
		/// GGraph placeholders, at positions 0 and 3, can have other display content set into them
		/// through their API.
		/// </summary>
		public GGraph m_effect_bg;
		public GImage m_common_ban_01;
		public con_common_jingyan m_common_jingyan1;
		public GGraph m_effect;
		public GTextField m_font_jy0;
		public GTextField m_font_jy1;
		public GTextField m_font_jy2;
		public GTextField m_font_jy3;
		public GTextField m_font_jy4;
		public GTextField m_font_jy5;
		public GTextField m_font_jy6;
		public GTextField m_font_jy7;
		public GTextField m_font_jy8;
		public GTextField m_font_jy9;
		public GTextField m_font_jy2_2;
		public con_common_button_21 m_common_button_21;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkofz8g4i";

		public con_common_sslose_main1()
		{
		}

		public static con_common_sslose_main1 CreateInstance()
		{
			return (con_common_sslose_main1) UIPackage.CreateObject("Common", "common_sslose_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_effect_bg = (GGraph) base.GetChildAt(0);
			this.m_common_ban_01 = (GImage) base.GetChildAt(1);
			this.m_common_jingyan1 = (con_common_jingyan) base.GetChildAt(2);
			this.m_effect = (GGraph) base.GetChildAt(3);
			// Positions 4 through 7 have no fields; the text fields run on from 8.
			this.m_font_jy0 = (GTextField) base.GetChildAt(8);
			this.m_font_jy1 = (GTextField) base.GetChildAt(9);
			this.m_font_jy2 = (GTextField) base.GetChildAt(10);
			this.m_font_jy3 = (GTextField) base.GetChildAt(11);
			this.m_font_jy4 = (GTextField) base.GetChildAt(12);
			this.m_font_jy5 = (GTextField) base.GetChildAt(13);
			this.m_font_jy6 = (GTextField) base.GetChildAt(14);
			this.m_font_jy7 = (GTextField) base.GetChildAt(15);
			// The hex values are decimal positions: 0x10 is 16, 0x11 is 17 and 0x12 is 18.
			this.m_font_jy8 = (GTextField) base.GetChildAt(0x10);
			this.m_font_jy9 = (GTextField) base.GetChildAt(0x11);
			this.m_font_jy2_2 = (GTextField) base.GetChildAt(0x12);
			// Position 19 is skipped, and the nested button comes last at 20.
			this.m_common_button_21 = (con_common_button_21) base.GetChildAt(20);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
