/*
 * Typed wrapper for main_ban_time_01. It exposes two text fields after FairyGUI builds the
 * component from the package XML.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_ban_time_01 : GComponent
	{
		public GTextField m_font_time_01;
		public GTextField m_font_time_02;
		public const string URL = "ui://a3dspugobei024";

		public con_main_ban_time_01()
		{
		}

		public static con_main_ban_time_01 CreateInstance()
		{
			return (con_main_ban_time_01)UIPackage.CreateObject("Main", "main_ban_time_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Children 1 and 2 must be text fields in the component's child order; child 0 gets no
			// field. A different kind of object at either index makes the cast throw.
			m_font_time_01 = (GTextField)GetChildAt(1);
			m_font_time_02 = (GTextField)GetChildAt(2);
		}
	}
}
