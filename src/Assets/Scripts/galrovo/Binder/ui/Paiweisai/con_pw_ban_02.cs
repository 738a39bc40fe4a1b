namespace torvatra.Paiweisai
{
	using FairyGUI;
	using FairyGUI.Utils;

	/// <summary>
	/// Typed wrapper for pw_ban_02. It binds one controller, four text fields and seven loaders by
	/// child position. Child 0 is not bound.
	/// </summary>
	public class con_pw_ban_02 : GComponent
	{
		public Controller m_c1;
		public GTextField m_font_dangqian;
		public GLoader m_zzq_star_01;
		public GLoader m_zzq_star_02;
		public GLoader m_zzq_star_03;
		public GLoader m_zzq_star_04;
		public GLoader m_zzq_star_05;
		public GLoader m_zzq_star_06;
		public GTextField m_font_yidacheng;
		public GTextField m_font_tishi;
		public GTextField m_font_num;
		public GLoader m_zzq_tb;
		public const string URL = "ui://h46wovvpxfpnm";

		public con_pw_ban_02()
		{
		}

		public static con_pw_ban_02 CreateInstance()
		{
			return (con_pw_ban_02)UIPackage.CreateObject("Paiweisai", "pw_ban_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_font_dangqian = (GTextField)GetChildAt(1);
			// The six star loaders must be children 2 through 7, consecutive and in that order.
			// m_zzq_star_01 is index 2, so star k is index k+1.
			m_zzq_star_01 = (GLoader)GetChildAt(2);
			m_zzq_star_02 = (GLoader)GetChildAt(3);
			m_zzq_star_03 = (GLoader)GetChildAt(4);
			m_zzq_star_04 = (GLoader)GetChildAt(5);
			m_zzq_star_05 = (GLoader)GetChildAt(6);
			m_zzq_star_06 = (GLoader)GetChildAt(7);
			m_font_yidacheng = (GTextField)GetChildAt(8);
			m_font_tishi = (GTextField)GetChildAt(9);
			m_font_num = (GTextField)GetChildAt(10);
			// The second icon loader is the last bound child, at index 11.
			m_zzq_tb = (GLoader)GetChildAt(11);
		}
	}
}
