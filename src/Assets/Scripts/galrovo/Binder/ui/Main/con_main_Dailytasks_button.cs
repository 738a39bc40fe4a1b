/*
 * GButton subclass for main_Dailytasks_button. After FairyGUI builds it from XML, it exposes one
 * of the button's controllers as m_c1.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_Dailytasks_button : GButton
	{
		public Controller m_c1;
		public const string URL = "ui://a3dspugoe8qin";

		public con_main_Dailytasks_button()
		{
		}

		public static con_main_Dailytasks_button CreateInstance()
		{
			return (con_main_Dailytasks_button)UIPackage.CreateObject("Main", "main_Dailytasks_button");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controller index 1, not 0: m_c1 is the component's second controller, and the first
			// is left unbound.
			m_c1 = GetControllerAt(1);
		}
	}
}
