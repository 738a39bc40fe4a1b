/*
 * Registers con_Name_colour under its URL so FairyGUI builds Name_colour as that subclass.
 */
namespace torvatra.Name
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class NameBinder
	{
		public NameBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(con_Name_colour.URL, typeof(con_Name_colour));
		}
	}
}
