/*
 * Binds one huodong_ban_dzp_01 cell: a controller, a loader, a number text field and an image,
 * plus two transitions, m_max and m_min.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_dzp_01 : GComponent
	{
		public Controller m_c1;
		public GLoader m_zzq_jl;
		public GTextField m_fount_num;
		public GImage m_huodong_ban_00;
		public Transition m_max;
		public Transition m_min;
		public const string URL = "ui://sojrsrsyenzk1u";

		public con_huodong_ban_dzp_01()
		{
		}

		public static con_huodong_ban_dzp_01 CreateInstance()
		{
			return (con_huodong_ban_dzp_01)UIPackage.CreateObject("Z_Huodong", "huodong_ban_dzp_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_zzq_jl = (GLoader)GetChildAt(0);
			m_fount_num = (GTextField)GetChildAt(1);
			m_huodong_ban_00 = (GImage)GetChildAt(2);
			// Transition 0 is m_max and 1 is m_min, so callers can play either on this cell.
			m_max = GetTransitionAt(0);
			m_min = GetTransitionAt(1);
		}
	}
}
