/*
 * Registers con_menu_main under its URL so FairyGUI builds the menu_main item as that subclass.
 */
namespace torvatra.Menu
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class MenuBinder
	{
		public MenuBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(con_menu_main.URL, typeof(con_menu_main));
		}
	}
}
