/*
 * Binds sixteen children, at positions 0 to 15 with no gaps, together with controller 0 and
 * transitions 0 and 1. The children are images, a loader, text fields, a list and several nested
 * button components. CreateInstance builds the item from the Common package and casts it to this
 * class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_revisecolour : GComponent
	{
		public Controller m_c1;
		public GImage m_common_ban_01;
		public GButton m_common_close_button;
		public con_common_button_01 m_common_button_01;
		public GImage m_common_tb_17;
		public GTextField m_common_shaizi_button;
		public GImage m_common_tb_18;
		public GLoader m_zzq_gold;
		public GTextField m_font_newname;
		public con_common_button_15 m_common_button_15;
		public GTextField m_font_tishi;
		public con_common_button_22 m_common_button_22;
		public GList m_list_colour;
		public GTextField m_font_tishi_4;
		public GTextField m_font_tishi_5;
		public con_common_button_35 m_common_button_35;
		public con_common_button_01_1 m_common_button_01_1;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkopaj323";

		public con_common_revisecolour()
		{
		}

		public static con_common_revisecolour CreateInstance()
		{
			return (con_common_revisecolour) UIPackage.CreateObject("Common", "common_revisecolour");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_c1 = base.GetControllerAt(0);
			this.m_common_ban_01 = (GImage) base.GetChildAt(0);
			this.m_common_close_button = (GButton) base.GetChildAt(1);
			this.m_common_button_01 = (con_common_button_01) base.GetChildAt(2);
			this.m_common_tb_17 = (GImage) base.GetChildAt(3);
			// This field is typed GTextField, so child 4 must be a text field in the layout or the
			// cast throws InvalidCastException.
			this.m_common_shaizi_button = (GTextField) base.GetChildAt(4);
			this.m_common_tb_18 = (GImage) base.GetChildAt(5);
			// A GLoader shows whatever its url points at, so the picture in this slot can be set
			// at run time.
			this.m_zzq_gold = (GLoader) base.GetChildAt(6);
			this.m_font_newname = (GTextField) base.GetChildAt(7);
			this.m_common_button_15 = (con_common_button_15) base.GetChildAt(8);
			this.m_font_tishi = (GTextField) base.GetChildAt(9);
			this.m_common_button_22 = (con_common_button_22) base.GetChildAt(10);
			// Nothing here fills the list; its items come from settings such as numItems with
			// itemRenderer, or from adding items directly.
			this.m_list_colour = (GList) base.GetChildAt(11);
			this.m_font_tishi_4 = (GTextField) base.GetChildAt(12);
			this.m_font_tishi_5 = (GTextField) base.GetChildAt(13);
			this.m_common_button_35 = (con_common_button_35) base.GetChildAt(14);
			// Position 15 is the last child bound. Adding children before it in the layout shifts
			// every lookup after the insertion point.
			this.m_common_button_01_1 = (con_common_button_01_1) base.GetChildAt(15);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
