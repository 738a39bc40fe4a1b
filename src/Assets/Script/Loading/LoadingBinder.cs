/*
 * Registers con_loading_main for its package item. BindAll must run before the item is built for
 * the cast in CreateInstance to hold.
 */
using FairyGUI;

namespace torvatra.Loading
{
    public class LoadingBinder
    {
        public LoadingBinder()
        {
        }

        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(con_loading_main.URL, typeof(con_loading_main));
        }
    }
}
