/*
 * Typed wrapper for pw_ban_01. It binds one controller and children 0 to 6 in order: two images, a
 * loader and four text fields. If the package reorders these children, the casts throw.
 */
namespace torvatra.Paiweisai
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_pw_ban_01 : GComponent
	{
		public Controller m_c1;
		public GImage m_pw_ban_01_1;
		public GImage m_pw_ban_01;
		public GLoader m_zzq_tb;
		public GTextField m_font_dw_name;
		public GTextField m_font_dangqian;
		public GTextField m_font_yidacheng;
		public GTextField m_font_weidacheng;
		public const string URL = "ui://h46wovvpxfpnl";

		public con_pw_ban_01()
		{
		}

		public static con_pw_ban_01 CreateInstance()
		{
			return (con_pw_ban_01)UIPackage.CreateObject("Paiweisai", "pw_ban_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This component has no gaps: child index n goes to the n-th field declared after
			// m_c1.
			m_c1 = GetControllerAt(0);
			m_pw_ban_01_1 = (GImage)GetChildAt(0);
			m_pw_ban_01 = (GImage)GetChildAt(1);
			m_zzq_tb = (GLoader)GetChildAt(2);
			m_font_dw_name = (GTextField)GetChildAt(3);
			m_font_dangqian = (GTextField)GetChildAt(4);
			m_font_yidacheng = (GTextField)GetChildAt(5);
			m_font_weidacheng = (GTextField)GetChildAt(6);
		}
	}
}
