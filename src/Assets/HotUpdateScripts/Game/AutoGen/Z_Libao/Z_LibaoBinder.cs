/*
 * Registers the six Z_Libao component classes with FairyGUI's object factory by their URL
 * constants. Creating these package items, directly or as nested children, then yields the typed
 * subclasses that the CreateInstance and parent field casts require.
 */
using FairyGUI;

namespace torvatra.Z_Libao
{
    public class Z_LibaoBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(con_libao_main_02.URL, typeof(con_libao_main_02));
            UIObjectFactory.SetPackageItemExtension(con_libao_main_01.URL, typeof(con_libao_main_01));
            UIObjectFactory.SetPackageItemExtension(con_libao_tanchu.URL, typeof(con_libao_tanchu));
            UIObjectFactory.SetPackageItemExtension(con_libao_button_01.URL, typeof(con_libao_button_01));
            UIObjectFactory.SetPackageItemExtension(con_libao_button_02.URL, typeof(con_libao_button_02));
            UIObjectFactory.SetPackageItemExtension(con_libao_main.URL, typeof(con_libao_main));
        }
    }
}
