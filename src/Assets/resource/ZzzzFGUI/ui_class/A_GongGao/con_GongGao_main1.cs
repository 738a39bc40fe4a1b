/*
 * Binds one controller and five children of a FairyGUI component by index when it is built from
 * package XML. The child order in the package must therefore be close button, list, loader, list,
 * text field. CreateInstance casts the object made from item GongGao_main1 of package A_GongGao,
 * and that cast works only after A_GongGaoBinder.BindAll has registered this class for the item.
 */
namespace torvatra.A_GongGao
{
    using FairyGUI;

    public class con_GongGao_main1 : GComponent
    {
        public Controller m_c1;
        public GButton m_common_close_button;
        public GList m_list_hd;
        public GLoader m_zzq_banner;
        public GList m_list_01;
        public GTextField m_font_01;
        public const string URL = "ui://ic5hu9hyjm6w0";

        public static con_GongGao_main1 CreateInstance()
        {
            return (con_GongGao_main1) UIPackage.CreateObject("A_GongGao", "GongGao_main1");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            this.m_common_close_button = (GButton) base.GetChildAt(0);
            this.m_list_hd = (GList) base.GetChildAt(1);
            this.m_zzq_banner = (GLoader) base.GetChildAt(2);
            this.m_list_01 = (GList) base.GetChildAt(3);
            this.m_font_01 = (GTextField) base.GetChildAt(4);
        }
    }
}
