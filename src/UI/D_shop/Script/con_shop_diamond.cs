/*
 * Gives typed access to a D_shop component built by CreateInstance through UIPackage.
 * ConstructFromXML runs during that build, after the base call creates the children, and stores
 * its controller, images, text fields, button, loader and transition by position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.D_shop
{
	public class con_shop_diamond : GComponent
	{
		public Controller m_c1;
		public GImage m_shop_ban_01;
		public GImage m_shop_diban;
		public GTextField m_font_num_01;
		public GTextField m_font_num_02;
		public GImage m_shop_line;
		public GButton m_common_button_06;
		public GLoader m_zzq_diamond;
		public GImage m_shop_cx;
		public Transition m_t0;
		public const string URL = "ui://zebwmy9ruqstu";

		public static con_shop_diamond CreateInstance()
		{
			return (con_shop_diamond)UIPackage.CreateObject("D_shop", "shop_diamond");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_shop_ban_01 = (GImage)GetChildAt(0);
			m_shop_diban = (GImage)GetChildAt(2);
			m_font_num_01 = (GTextField)GetChildAt(3);
			m_font_num_02 = (GTextField)GetChildAt(4);
			m_shop_line = (GImage)GetChildAt(5);
			m_common_button_06 = (GButton)GetChildAt(6);
			// The loader is child 7 here, while con_shop_cion keeps its loader at 2. Child 1 is
			// not bound.
			m_zzq_diamond = (GLoader)GetChildAt(7);
			m_shop_cx = (GImage)GetChildAt(8);
			m_t0 = GetTransitionAt(0);
		}
	}
}
