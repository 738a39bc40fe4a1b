/*
 * Registers the Z_Jiaoxue component classes with FairyGUI's object factory, pairing each class's
 * URL constant with its type. After BindAll runs, creating any of these package items yields the
 * typed subclass, whose ConstructFromXML then fills its fields. The CreateInstance casts and
 * parent field casts in those classes depend on this.
 */
using FairyGUI;

namespace torvatra.Z_Jiaoxue
{
    public class Z_JiaoxueBinder
    {
        /// <summary>
        /// Must run before any of these items is created, including ones nested inside others, such
        /// as the children that con_Teach_main casts to con_Jx_main_01 and con_jx_wadong.
        /// </summary>
        public static void BindAll()
        {
            // Each call is keyed by a URL constant. If a class's URL does not match its package
            // item, that class is not used for the item and casts to it fail.
            UIObjectFactory.SetPackageItemExtension(con_Teach_main.URL, typeof(con_Teach_main));
            UIObjectFactory.SetPackageItemExtension(con_Jx_Button.URL, typeof(con_Jx_Button));
            UIObjectFactory.SetPackageItemExtension(con_Jx_main_01.URL, typeof(con_Jx_main_01));
            UIObjectFactory.SetPackageItemExtension(con_jx_hand.URL, typeof(con_jx_hand));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong_01.URL, typeof(con_jx_wadong_01));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong_02.URL, typeof(con_jx_wadong_02));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong_03.URL, typeof(con_jx_wadong_03));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong.URL, typeof(con_jx_wadong));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong_04.URL, typeof(con_jx_wadong_04));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong_05.URL, typeof(con_jx_wadong_05));
            UIObjectFactory.SetPackageItemExtension(con_Jx_font.URL, typeof(con_Jx_font));
            UIObjectFactory.SetPackageItemExtension(con_jx_wadong_06.URL, typeof(con_jx_wadong_06));
            UIObjectFactory.SetPackageItemExtension(con_Jx_back_main1.URL, typeof(con_Jx_back_main1));
            UIObjectFactory.SetPackageItemExtension(con_Jx_button_02.URL, typeof(con_Jx_button_02));
            UIObjectFactory.SetPackageItemExtension(con_Jx_button_03.URL, typeof(con_Jx_button_03));
            UIObjectFactory.SetPackageItemExtension(con_Jx_button_04.URL, typeof(con_Jx_button_04));
        }
    }
}
