/*
 * Registers the six B_Wupin package items with their subclasses so FairyGUI builds them as these
 * types. This includes the con_hero_star, con_hero_qizi and con_wupin_star children nested in
 * con_wupin_main and con_wupin_ban. BindAll must run before those parents are created, or their
 * casts fail.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class B_WupinBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://647fy03zffkv7", typeof(con_wupin_main));
            UIObjectFactory.SetPackageItemExtension("ui://647fy03zffkvb", typeof(con_hero_star));
            UIObjectFactory.SetPackageItemExtension("ui://647fy03zgzj0u", typeof(con_hero_qizi));
            UIObjectFactory.SetPackageItemExtension("ui://647fy03zgzj0x", typeof(con_wupin_button_01));
            UIObjectFactory.SetPackageItemExtension("ui://647fy03znbn8i", typeof(con_wupin_ban));
            UIObjectFactory.SetPackageItemExtension("ui://647fy03znbn8j", typeof(con_wupin_star));
        }
    }
}
