/*
 * Typed wrapper for pw_ban_03. It binds two controllers and children 1 to 10, mixing text fields
 * and loaders.
 */
namespace torvatra.Paiweisai
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_pw_ban_03 : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GTextField m_font_num_01;
		public GTextField m_font_newname_01;
		public GTextField m_font_newname_02;
		public GLoader m_font_hb_01;
		public GTextField m_font_num_02;
		public GLoader m_font_hb_02;
		public GTextField m_font_num_03;
		public GLoader m_font_hb_03;
		public GTextField m_font_newname_03;
		public GTextField m_font_newname_04;
		public const string URL = "ui://h46wovvpuk8y2b";

		public con_pw_ban_03()
		{
		}

		public static con_pw_ban_03 CreateInstance()
		{
			return (con_pw_ban_03)UIPackage.CreateObject("Paiweisai", "pw_ban_03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			// The field types follow the child order, not the names. For example, m_font_hb_01 at
			// index 4 is a GLoader between text fields. A child of the wrong kind at any of these
			// indices makes its cast throw.
			m_font_num_01 = (GTextField)GetChildAt(1);
			m_font_newname_01 = (GTextField)GetChildAt(2);
			m_font_newname_02 = (GTextField)GetChildAt(3);
			m_font_hb_01 = (GLoader)GetChildAt(4);
			m_font_num_02 = (GTextField)GetChildAt(5);
			m_font_hb_02 = (GLoader)GetChildAt(6);
			m_font_num_03 = (GTextField)GetChildAt(7);
			m_font_hb_03 = (GLoader)GetChildAt(8);
			m_font_newname_03 = (GTextField)GetChildAt(9);
			m_font_newname_04 = (GTextField)GetChildAt(10);
		}
	}
}
