/*
 * Binds the hero_star_01 component of the A_Hero package: one controller and two images, read by
 * position once FairyGUI builds it. A_HeroBinder maps its URL to this class, so the cast in
 * CreateInstance holds.
 */
namespace torvatra.A_Hero
{
    using FairyGUI;

    public class con_hero_star_01 : GComponent
    {
        public Controller m_c1;
        public GImage m_hero_tb_star_1;
        public GImage m_hero_tb_star;
        public const string URL = "ui://ysknc6txi7eq12";

        public static con_hero_star_01 CreateInstance()
        {
            return (con_hero_star_01) UIPackage.CreateObject("A_Hero", "hero_star_01");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            this.m_hero_tb_star_1 = (GImage) base.GetChildAt(0);
            this.m_hero_tb_star = (GImage) base.GetChildAt(1);
        }
    }
}
