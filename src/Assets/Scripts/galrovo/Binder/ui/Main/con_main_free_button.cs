/*
 * GButton subclass for main_free_button that exposes one text field once FairyGUI has built it
 * from XML.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_free_button : GButton
	{
		public GTextField m_font_freetime;
		public const string URL = "ui://a3dspugo8idpo";

		public con_main_free_button()
		{
		}

		public static con_main_free_button CreateInstance()
		{
			return (con_main_free_button)UIPackage.CreateObject("Main", "main_free_button");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Child index 2 is bound. Children 0 and 1 get no field, and a non-text child at index
			// 2 makes the cast throw.
			m_font_freetime = (GTextField)GetChildAt(2);
		}
	}
}
