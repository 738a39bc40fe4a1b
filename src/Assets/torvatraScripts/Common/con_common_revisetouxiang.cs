/*
 * Binds six children at positions 0 to 5, namely images, a close button, a text field, a list and
 * a nested con_common_button_23, and stores transitions 0 and 1. Everything is looked up by
 * position after the base ConstructFromXML.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_revisetouxiang : GComponent
	{
		public GImage m_common_ban_01;
		public GButton m_common_close_button;
		public GImage m_common_tb_18;
		public GTextField m_font_tishi;
		public GList m_list_tx;
		public con_common_button_23 m_common_button_23;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkothwk5x";

		public con_common_revisetouxiang()
		{
		}

		public static con_common_revisetouxiang CreateInstance()
		{
			return (con_common_revisetouxiang) UIPackage.CreateObject("Common", "common_revisetouxiang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_common_ban_01 = (GImage) base.GetChildAt(0);
			this.m_common_close_button = (GButton) base.GetChildAt(1);
			this.m_common_tb_18 = (GImage) base.GetChildAt(2);
			this.m_font_tishi = (GTextField) base.GetChildAt(3);
			// The list is only stored here; its rows must be supplied through its own item API
			// before it shows anything.
			this.m_list_tx = (GList) base.GetChildAt(4);
			this.m_common_button_23 = (con_common_button_23) base.GetChildAt(5);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
