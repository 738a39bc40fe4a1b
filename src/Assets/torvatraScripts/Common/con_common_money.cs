/*
 * Binds six children of a Common component by position: two images, two text fields and two
 * buttons at positions 0 to 5, with no gaps. CreateInstance returns the component already cast to
 * this class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_money : GComponent
	{
		public GImage m_common_tb_13;
		public GImage m_common_tb_13_1;
		public GTextField m_font_num_01;
		public GTextField m_font_num_02;
		public GButton m_common_cion_button;
		public GButton m_common_diamond_button;
		public const string URL = "ui://1qrcobko8idp1r";

		public con_common_money()
		{
		}

		public static con_common_money CreateInstance()
		{
			return (con_common_money) UIPackage.CreateObject("Common", "common_money");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_common_tb_13 = (GImage) base.GetChildAt(0);
			this.m_common_tb_13_1 = (GImage) base.GetChildAt(1);
			this.m_font_num_01 = (GTextField) base.GetChildAt(2);
			this.m_font_num_02 = (GTextField) base.GetChildAt(3);
			// ConstructFromXML only stores the two buttons; it attaches no click handlers.
			this.m_common_cion_button = (GButton) base.GetChildAt(4);
			this.m_common_diamond_button = (GButton) base.GetChildAt(5);
		}
	}
}
