/*
 * Typed wrapper for main_mode_02. It binds two controllers, two buttons and one text field by
 * position. con_main_mode embeds it as its child 3.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_mode_02 : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GButton m_main_button_paiwei_01;
		public GButton m_main_button_paiwei_02;
		public GTextField m_font_lv;
		public const string URL = "ui://a3dspugodq3x14";

		public con_main_mode_02()
		{
		}

		public static con_main_mode_02 CreateInstance()
		{
			return (con_main_mode_02)UIPackage.CreateObject("Main", "main_mode_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This component binds controllers 0 and 1 and children 0 to 2 with no gaps.
			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			m_main_button_paiwei_01 = (GButton)GetChildAt(0);
			m_main_button_paiwei_02 = (GButton)GetChildAt(1);
			m_font_lv = (GTextField)GetChildAt(2);
		}
	}
}
