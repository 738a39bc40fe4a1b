/*
 * Registers three component classes with FairyGUI's UIObjectFactory, so that objects later created
 * from those package items are built as these types.
 */
namespace torvatra.A_GongGao
{
    using FairyGUI;

    public class A_GongGaoBinder
    {
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension("ui://ic5hu9hyjm6w0", typeof(con_GongGao_main1));
            UIObjectFactory.SetPackageItemExtension("ui://ic5hu9hyjm6w3", typeof(con_GongGao_help));
            UIObjectFactory.SetPackageItemExtension("ui://ic5hu9hyjm6w5", typeof(con_huodong_button00));
        }
    }
}
