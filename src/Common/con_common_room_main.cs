/*
 * Binds two images, a title text field, a con_common_button_sma01, a list and a back button by
 * position, and stores transitions 0 and 1. CreateInstance casts the Common package item to this
 * class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_room_main : GComponent
	{
		public GImage m_main_beijing_00_1;
		public GImage m_common_ban_01;
		public GTextField m_font_bt;
		public con_common_button_sma01 m_common_button_sma01;
		public GList m_roomList;
		public GButton m_common_back_button;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkollzq67";

		public con_common_room_main()
		{
		}

		public static con_common_room_main CreateInstance()
		{
			return (con_common_room_main) UIPackage.CreateObject("Common", "common_room_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_main_beijing_00_1 = (GImage) base.GetChildAt(0);
			this.m_common_ban_01 = (GImage) base.GetChildAt(1);
			// Position 2 is skipped, so that child has no field.
			this.m_font_bt = (GTextField) base.GetChildAt(3);
			this.m_common_button_sma01 = (con_common_button_sma01) base.GetChildAt(4);
			// The room list only holds a reference here; filling it with rows happens through the
			// GList item API.
			this.m_roomList = (GList) base.GetChildAt(5);
			// Position 6 is skipped and 7 holds the button, so the layout must keep that order for
			// the cast to succeed.
			this.m_common_back_button = (GButton) base.GetChildAt(7);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
