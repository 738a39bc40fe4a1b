/*
 * Binds images, buttons, a text input, a nested con_common_button_01 and text fields to fields by
 * fixed child positions, and also stores transitions 0 and 1. CreateInstance asks the Common
 * package for the item and casts it to this class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_name_main1 : GComponent
	{
		public GImage m_common_ban_01;
		public GTextField m_font_newname;
		public GButton m_common_close_button;
		public GImage m_common_tb_03;
		public GButton m_common_shaizi_button;
		public GTextInput m_font_name;
		public con_common_button_01 m_common_button_01;
		public GTextField m_font_bt;
		public GTextField m_font_tishi_01;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkofz8g4d";

		public con_common_name_main1()
		{
		}

		public static con_common_name_main1 CreateInstance()
		{
			return (con_common_name_main1) UIPackage.CreateObject("Common", "common_name_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_common_ban_01 = (GImage) base.GetChildAt(0);
			this.m_font_newname = (GTextField) base.GetChildAt(1);
			this.m_common_close_button = (GButton) base.GetChildAt(2);
			this.m_common_tb_03 = (GImage) base.GetChildAt(3);
			this.m_common_shaizi_button = (GButton) base.GetChildAt(4);
			// Child 5 is a GTextInput, so text entered into it can be read back through this
			// field.
			this.m_font_name = (GTextInput) base.GetChildAt(5);
			this.m_common_button_01 = (con_common_button_01) base.GetChildAt(6);
			// Position 7 is skipped and stays unbound; positions 0 to 6 and then 8 to 9 are bound.
			this.m_font_bt = (GTextField) base.GetChildAt(8);
			this.m_font_tishi_01 = (GTextField) base.GetChildAt(9);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
