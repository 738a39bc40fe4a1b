/*
 * Registers each A_Hero package item URL with its subclass, so FairyGUI builds those items,
 * including nested ones, as the typed classes. BindAll must run before any of them is created, or
 * the casts in their CreateInstance and ConstructFromXML methods fail.
 */
namespace torvatra.A_Hero
{
    using FairyGUI;

    public class A_HeroBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://ysknc6txde1kg", typeof(con_hero_ban_02));
            UIObjectFactory.SetPackageItemExtension("ui://ysknc6txde1kh", typeof(con_hero_ban_03));
            UIObjectFactory.SetPackageItemExtension("ui://ysknc6txfylaa", typeof(con_hero_main));
            UIObjectFactory.SetPackageItemExtension("ui://ysknc6txfylac", typeof(con_hero_ban_01));
            UIObjectFactory.SetPackageItemExtension("ui://ysknc6txi7eq12", typeof(con_hero_star_01));
        }
    }
}
