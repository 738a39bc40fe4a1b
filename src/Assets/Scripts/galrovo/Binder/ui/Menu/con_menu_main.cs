/*
 * Typed wrapper for the Menu package's menu_main. It binds an image, two text fields and one
 * transition by position.
 */
namespace torvatra.Menu
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_menu_main : GComponent
	{
		public GImage m_menu;
		public GTextField m_font_loading;
		public GTextField m_version;
		public Transition m_OpenPanel;
		public const string URL = "ui://1jotbm61nmdk1";

		public con_menu_main()
		{
		}

		public static con_menu_main CreateInstance()
		{
			return (con_menu_main)UIPackage.CreateObject("Menu", "menu_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_menu = (GImage)GetChildAt(0);
			m_font_loading = (GTextField)GetChildAt(1);
			// The version text field is child 4. Children 2 and 3 are not bound.
			m_version = (GTextField)GetChildAt(4);
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}
