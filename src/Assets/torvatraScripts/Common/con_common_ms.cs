/*
 * Stores controller 0 and four images at children 0 to 3 of a Common component, all looked up by
 * position once the base ConstructFromXML returns; nothing here changes them afterwards.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_ms : GComponent
	{
		public Controller m_c1;
		public GImage m_common_tb_bt_01;
		public GImage m_common_tb_bt_02;
		public GImage m_common_tb_bt_03;
		public GImage m_common_tb_bt_04;
		public const string URL = "ui://1qrcobkox2ye81";

		public con_common_ms()
		{
		}

		public static con_common_ms CreateInstance()
		{
			return (con_common_ms) UIPackage.CreateObject("Common", "common_ms");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// Only a reference is kept here; the controller's selected page is never set in this
			// class.
			this.m_c1 = base.GetControllerAt(0);
			this.m_common_tb_bt_01 = (GImage) base.GetChildAt(0);
			this.m_common_tb_bt_02 = (GImage) base.GetChildAt(1);
			this.m_common_tb_bt_03 = (GImage) base.GetChildAt(2);
			this.m_common_tb_bt_04 = (GImage) base.GetChildAt(3);
		}
	}
}
