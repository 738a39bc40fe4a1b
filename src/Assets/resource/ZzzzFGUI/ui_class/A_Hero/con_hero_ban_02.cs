/*
 * Binds the hero_ban_02 component of the A_Hero package: one controller, a loader, two text fields
 * and two images, read by position after FairyGUI builds it. A_HeroBinder registers this class for
 * its URL.
 */
namespace torvatra.A_Hero
{
    using FairyGUI;

    public class con_hero_ban_02 : GComponent
    {
        public Controller m_c1;
        public GLoader m_zzq_touxiang;
        public GTextField m_font_num_02;
        public GImage m_hero_ban_02;
        public GTextField m_font_num_01;
        public GImage m_hero_ban_04;
        public const string URL = "ui://ysknc6txde1kg";

        public static con_hero_ban_02 CreateInstance()
        {
            return (con_hero_ban_02) UIPackage.CreateObject("A_Hero", "hero_ban_02");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            // Controller 0 and child 0 come from separate lists, so both index-0 lookups are
            // valid.
            this.m_zzq_touxiang = (GLoader) base.GetChildAt(0);
            this.m_font_num_02 = (GTextField) base.GetChildAt(1);
            this.m_hero_ban_02 = (GImage) base.GetChildAt(2);
            this.m_font_num_01 = (GTextField) base.GetChildAt(3);
            this.m_hero_ban_04 = (GImage) base.GetChildAt(4);
        }
    }
}
