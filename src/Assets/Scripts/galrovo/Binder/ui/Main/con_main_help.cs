/*
 * Typed wrapper for main_help that exposes its first child as a text field.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_help : GComponent
	{
		public GTextField m_font_zhanghao;
		public const string URL = "ui://a3dspugogyn01t";

		public con_main_help()
		{
		}

		public static con_main_help CreateInstance()
		{
			return (con_main_help)UIPackage.CreateObject("Main", "main_help");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Binds child index 0, so the text field must stay first in the component's child
			// order.
			m_font_zhanghao = (GTextField)GetChildAt(0);
		}
	}
}
