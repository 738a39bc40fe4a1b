/*
 * Typed wrapper for main_ban_time_02 with two text fields, laid out like the other ban_time
 * components.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_ban_time_02 : GComponent
	{
		public GTextField m_font_time_01;
		public GTextField m_font_time_02;
		public const string URL = "ui://a3dspugobei025";

		public con_main_ban_time_02()
		{
		}

		public static con_main_ban_time_02 CreateInstance()
		{
			return (con_main_ban_time_02)UIPackage.CreateObject("Main", "main_ban_time_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binds children 1 and 2 by index, skipping child 0. Reordering children in the
			// package shifts these indices.
			m_font_time_01 = (GTextField)GetChildAt(1);
			m_font_time_02 = (GTextField)GetChildAt(2);
		}
	}
}
