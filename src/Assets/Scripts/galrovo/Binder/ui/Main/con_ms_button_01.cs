/*
 * GButton subclass for ms_button_01. It binds two controllers, two images and a text field by
 * position. main_main uses it as its child 16.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_ms_button_01 : GButton
	{
		public Controller m_c1;
		public Controller m_c2;
		public GImage m_main_js;
		public GImage m_main_hd;
		public GTextField m_font_num;
		public const string URL = "ui://a3dspugo9bs91f";

		public con_ms_button_01()
		{
		}

		public static con_ms_button_01 CreateInstance()
		{
			return (con_ms_button_01)UIPackage.CreateObject("Main", "ms_button_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers 1 and 2 are bound and controller 0 is left out. Children start at index
			// 2, so children 0 and 1 get no field.
			m_c1 = GetControllerAt(1);
			m_c2 = GetControllerAt(2);
			m_main_js = (GImage)GetChildAt(2);
			m_main_hd = (GImage)GetChildAt(3);
			m_font_num = (GTextField)GetChildAt(4);
		}
	}
}
