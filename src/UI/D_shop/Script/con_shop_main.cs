/*
 * Gives typed access to a D_shop component. CreateInstance builds it through UIPackage, and once
 * the base call has created the parts, ConstructFromXML stores its controller, background image,
 * buttons, two lists and opening transition by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.D_shop
{
	public class con_shop_main : GComponent
	{
		public Controller m_c1;
		public GImage m_main_beijing_01;
		public GButton m_common_back_button;
		public GComponent m_common_money;
		public GList m_list_cion;
		public GList m_list_diamond;
		public GButton m_shop_button_01;
		public GButton m_shop_button_02;
		public Transition m_OpenPanel;
		public const string URL = "ui://zebwmy9rjsmsn";

		public static con_shop_main CreateInstance()
		{
			return (con_shop_main)UIPackage.CreateObject("D_shop", "shop_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_main_beijing_01 = (GImage)GetChildAt(0);
			m_common_back_button = (GButton)GetChildAt(2);
			// This child is cast only to GComponent, so its own children are reached through
			// GetChild calls, not typed fields. Child 1 is not bound.
			m_common_money = (GComponent)GetChildAt(3);
			m_list_cion = (GList)GetChildAt(4);
			m_list_diamond = (GList)GetChildAt(5);
			m_shop_button_01 = (GButton)GetChildAt(6);
			m_shop_button_02 = (GButton)GetChildAt(7);
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}
