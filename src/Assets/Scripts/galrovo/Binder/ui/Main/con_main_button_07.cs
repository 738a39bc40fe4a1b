/*
 * GButton subclass for main_button_07 that exposes its second controller as m_c1.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_button_07 : GButton
	{
		public Controller m_c1;
		public const string URL = "ui://a3dspugoly0p1s";

		public con_main_button_07()
		{
		}

		public static con_main_button_07 CreateInstance()
		{
			return (con_main_button_07)UIPackage.CreateObject("Main", "main_button_07");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 1 picks the second controller. Controller 0 is not bound.
			m_c1 = GetControllerAt(1);
		}
	}
}
