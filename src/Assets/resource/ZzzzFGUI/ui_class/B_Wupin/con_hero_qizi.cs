/*
 * Binds the hero_qizi component of the B_Wupin package: one controller and two images, read by
 * position after the base call builds them. con_wupin_main casts its child 0x21 (33) to this type,
 * which depends on B_WupinBinder.BindAll.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class con_hero_qizi : GComponent
    {
        public Controller m_c1;
        public GImage m_wupin_ban_09;
        public GImage m_wupin_ban_08;
        public const string URL = "ui://647fy03zgzj0u";

        public static con_hero_qizi CreateInstance()
        {
            return (con_hero_qizi) UIPackage.CreateObject("B_Wupin", "hero_qizi");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            this.m_wupin_ban_09 = (GImage) base.GetChildAt(0);
            this.m_wupin_ban_08 = (GImage) base.GetChildAt(1);
        }
    }
}
