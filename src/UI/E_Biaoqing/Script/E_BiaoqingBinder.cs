/*
 * Maps the two E_Biaoqing URLs to their classes. It has to run before either CreateInstance call,
 * or those casts fail.
 */
using FairyGUI;

namespace torvatra.E_Biaoqing
{
	public class E_BiaoqingBinder
	{
		public E_BiaoqingBinder()
		{
		}

		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension(con_biaoqing_main.URL, typeof(con_biaoqing_main));
			UIObjectFactory.SetPackageItemExtension(con_biaoqing_kuang.URL, typeof(con_biaoqing_kuang));
		}
	}
}
