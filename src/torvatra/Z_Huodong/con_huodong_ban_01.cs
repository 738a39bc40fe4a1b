/*
 * Binds huodong_ban_01 of the Z_Huodong package to a con_huodong_ban_qd_02 panel, two lists and a
 * con_huodong_button_qd, so callers fill the lists and handle the button through typed fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_01 : GComponent
	{
		public con_huodong_ban_qd_02 m_huodong_ban_qd_02;
		public GList m_list_qd_01;
		public GList m_list_qd_02;
		public con_huodong_button_qd m_huodong_button_qd;
		public const string URL = "ui://sojrsrsyqon91i";

		public con_huodong_ban_01()
		{
		}

		public static con_huodong_ban_01 CreateInstance()
		{
			return (con_huodong_ban_01)UIPackage.CreateObject("Z_Huodong", "huodong_ban_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 0 to 3 are bound in order; both custom casts rely on BindAll having
			// registered those types.
			m_huodong_ban_qd_02 = (con_huodong_ban_qd_02)GetChildAt(0);
			m_list_qd_01 = (GList)GetChildAt(1);
			m_list_qd_02 = (GList)GetChildAt(2);
			m_huodong_button_qd = (con_huodong_button_qd)GetChildAt(3);
		}
	}
}
