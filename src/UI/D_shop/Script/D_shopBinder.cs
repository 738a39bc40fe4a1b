/*
 * Registers the three D_shop classes with UIObjectFactory. BindAll has to run before any of their
 * CreateInstance calls, or those casts fail.
 */
using FairyGUI;

namespace torvatra.D_shop
{
	public class D_shopBinder
	{
		public D_shopBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(con_shop_cion.URL, typeof(con_shop_cion));
			UIObjectFactory.SetPackageItemExtension(con_shop_main.URL, typeof(con_shop_main));
			UIObjectFactory.SetPackageItemExtension(con_shop_diamond.URL, typeof(con_shop_diamond));
		}
	}
}
