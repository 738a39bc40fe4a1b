/*
 * Binds huodong_ban_dhm_00: a text field and a nested con_huodong_ban_dhm_01, whose own fields are
 * set when that child is constructed.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_dhm_00 : GComponent
	{
		public GTextField m_fount_ms;
		public con_huodong_ban_dhm_01 m_huodong_ban_dhm_01;
		public const string URL = "ui://sojrsrsyrsq62n";

		public con_huodong_ban_dhm_00()
		{
		}

		public static con_huodong_ban_dhm_00 CreateInstance()
		{
			return (con_huodong_ban_dhm_00)UIPackage.CreateObject("Z_Huodong", "huodong_ban_dhm_00");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_fount_ms = (GTextField)GetChildAt(0);
			// Casting child 1 succeeds only if con_huodong_ban_dhm_01 was registered before this
			// component was created.
			m_huodong_ban_dhm_01 = (con_huodong_ban_dhm_01)GetChildAt(1);
		}
	}
}
