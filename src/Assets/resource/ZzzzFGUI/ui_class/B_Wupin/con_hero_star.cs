/*
 * Wraps one loader, child 0, of the B_Wupin hero_star component. con_wupin_main holds five
 * instances of this type at child indices 10 to 14.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class con_hero_star : GComponent
    {
        public GLoader m_zzq_star;
        public const string URL = "ui://647fy03zffkvb";

        public static con_hero_star CreateInstance()
        {
            return (con_hero_star) UIPackage.CreateObject("B_Wupin", "hero_star");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_zzq_star = (GLoader) base.GetChildAt(0);
        }
    }
}
