/*
 * GButton subclass for pw_button_01 that exposes its second controller as m_c1.
 */
namespace torvatra.Paiweisai
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_pw_button_01 : GButton
	{
		public Controller m_c1;
		public const string URL = "ui://h46wovvpxfpnp";

		public con_pw_button_01()
		{
		}

		public static con_pw_button_01 CreateInstance()
		{
			return (con_pw_button_01)UIPackage.CreateObject("Paiweisai", "pw_button_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 1 picks the second controller. Controller 0 is not bound.
			m_c1 = GetControllerAt(1);
		}
	}
}
