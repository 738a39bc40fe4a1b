/*
 * Registers the seven C_kabao package items with their subclasses, pairing each URL with the type
 * whose URL constant matches it. BindAll must run before any of these items is created. Otherwise
 * FairyGUI builds plain components and the casts in their CreateInstance methods fail.
 */
namespace torvatra.C_kabao
{
    using FairyGUI;

    public class C_kabaoBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jjsmsk", typeof(con_kabao_main2));
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jk8fui", typeof(con_kabao_button_bgxkq));
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jk8fuj", typeof(con_kabao));
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jnjw9p", typeof(con_kabao_star));
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jp4uea", typeof(con_kabao_main));
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jp4ueb", typeof(con_kabao_box));
            UIObjectFactory.SetPackageItemExtension("ui://wt4k558jp4uec", typeof(con_kabao_boxtb));
        }
    }
}
