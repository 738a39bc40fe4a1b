/*
 * Binds huodong_ban_dhm_01: a text field, a text input and a con_huodong_button18. The dhm_00
 * component holds this component as its child 1, and callers reach the input and button through
 * these fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_dhm_01 : GComponent
	{
		public GTextField m_fount_yqm;
		public GTextInput m_fount_num;
		public con_huodong_button18 m_huodong_button18;
		public const string URL = "ui://sojrsrsyrsq62o";

		public con_huodong_ban_dhm_01()
		{
		}

		public static con_huodong_ban_dhm_01 CreateInstance()
		{
			return (con_huodong_ban_dhm_01)UIPackage.CreateObject("Z_Huodong", "huodong_ban_dhm_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child 0 is skipped; children 1 to 3 are bound in layout order.
			m_fount_yqm = (GTextField)GetChildAt(1);
			m_fount_num = (GTextInput)GetChildAt(2);
			m_huodong_button18 = (con_huodong_button18)GetChildAt(3);
		}
	}
}
