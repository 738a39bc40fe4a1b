/*
 * Gives typed access to parts of a FairyGUI component from the Common package. CreateInstance
 * builds the item by package and item name and casts it to this class. ConstructFromXML then
 * stores one controller, five children and two transitions, each looked up by its position.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_lcb_main1 : GComponent
	{
		public Controller m_c1;
		public GImage m_common_ban_01;
		public GButton m_common_close_button;
		public GTextField m_font_bt;
		public GList m_list_achieve;
		public GTextField m_font_ns;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkosdnq7j";

		public con_common_lcb_main1()
		{
		}

		public static con_common_lcb_main1 CreateInstance()
		{
			return (con_common_lcb_main1) UIPackage.CreateObject("Common", "common_lcb_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_c1 = base.GetControllerAt(0);
			this.m_common_ban_01 = (GImage) base.GetChildAt(0);
			this.m_common_close_button = (GButton) base.GetChildAt(1);
			// Child 2 is never bound. Positions are fixed numbers, so reordering children in the
			// layout shifts every later lookup, and a child of the wrong type makes its cast throw
			// InvalidCastException.
			this.m_font_bt = (GTextField) base.GetChildAt(3);
			this.m_list_achieve = (GList) base.GetChildAt(4);
			this.m_font_ns = (GTextField) base.GetChildAt(5);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
