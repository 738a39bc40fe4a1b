/*
 * Binds the wupin_ban component of the B_Wupin package: one controller, an image, a name text
 * field and a nested con_wupin_star, all read by position once FairyGUI builds the component.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class con_wupin_ban : GComponent
    {
        public Controller m_c1;
        public GImage m_wupin_ban_05;
        public GTextField m_font_wupin_name;
        public con_wupin_star m_wupin_star;
        public const string URL = "ui://647fy03znbn8i";

        public static con_wupin_ban CreateInstance()
        {
            return (con_wupin_ban) UIPackage.CreateObject("B_Wupin", "wupin_ban");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            this.m_wupin_ban_05 = (GImage) base.GetChildAt(0);
            this.m_font_wupin_name = (GTextField) base.GetChildAt(1);
            // This cast needs con_wupin_star to be registered by B_WupinBinder before this
            // component is built.
            this.m_wupin_star = (con_wupin_star) base.GetChildAt(2);
        }
    }
}
