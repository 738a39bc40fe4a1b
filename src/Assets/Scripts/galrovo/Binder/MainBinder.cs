/*
 * Registers every Main-package component class with FairyGUI's UIObjectFactory, keyed by each
 * class's URL constant. After that, UIPackage.CreateObject builds the registered subclass for that
 * item and runs its ConstructFromXML, which fills the typed fields. BindAll has to run before any
 * of these items are created. An item built earlier comes out as a plain GComponent or GButton,
 * and the cast in its CreateInstance then throws.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class MainBinder
	{
		public MainBinder()
		{
		}

		/// <summary>
		/// Each call is a separate URL-to-type registration, so the order of the lines here does
		/// not matter. Every class whose CreateInstance casts its result needs an entry.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(con_main_free_button.URL, typeof(con_main_free_button));
			UIObjectFactory.SetPackageItemExtension(con_main_button_04.URL, typeof(con_main_button_04));
			UIObjectFactory.SetPackageItemExtension(con_ms_button_01.URL, typeof(con_ms_button_01));
			UIObjectFactory.SetPackageItemExtension(con_main_main_1.URL, typeof(con_main_main_1));
			UIObjectFactory.SetPackageItemExtension(con_main_ban_time_01.URL, typeof(con_main_ban_time_01));
			UIObjectFactory.SetPackageItemExtension(con_main_ban_time_02.URL, typeof(con_main_ban_time_02));
			UIObjectFactory.SetPackageItemExtension(con_main_ban_time_03.URL, typeof(con_main_ban_time_03));
			UIObjectFactory.SetPackageItemExtension(con_main_mode_02.URL, typeof(con_main_mode_02));
			UIObjectFactory.SetPackageItemExtension(con_main_button_08.URL, typeof(con_main_button_08));
			UIObjectFactory.SetPackageItemExtension(con_main_button_09.URL, typeof(con_main_button_09));
			UIObjectFactory.SetPackageItemExtension(con_main_main.URL, typeof(con_main_main));
			UIObjectFactory.SetPackageItemExtension(con_main_Dailytasks_button.URL, typeof(con_main_Dailytasks_button));
			UIObjectFactory.SetPackageItemExtension(con_main_mode.URL, typeof(con_main_mode));
			UIObjectFactory.SetPackageItemExtension(con_main_help.URL, typeof(con_main_help));
			UIObjectFactory.SetPackageItemExtension(con_main_button_06.URL, typeof(con_main_button_06));
			UIObjectFactory.SetPackageItemExtension(con_main_button_07.URL, typeof(con_main_button_07));
		}
	}
}
