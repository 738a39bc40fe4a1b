/*
 * Binds the wupin_star component of the B_Wupin package: one controller and five images at child
 * indices 0 to 4, read once FairyGUI builds it. con_wupin_ban nests one instance as its child 2.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class con_wupin_star : GComponent
    {
        public Controller m_c1;
        public GImage m_wupin_star_01;
        public GImage m_wupin_star_02;
        public GImage m_wupin_star_03;
        public GImage m_wupin_star_04;
        public GImage m_wupin_star_05;
        public const string URL = "ui://647fy03znbn8j";

        public static con_wupin_star CreateInstance()
        {
            return (con_wupin_star) UIPackage.CreateObject("B_Wupin", "wupin_star");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            // The five image fields follow child order directly, so field 01 is child 0 and field
            // 05 is child 4.
            this.m_wupin_star_01 = (GImage) base.GetChildAt(0);
            this.m_wupin_star_02 = (GImage) base.GetChildAt(1);
            this.m_wupin_star_03 = (GImage) base.GetChildAt(2);
            this.m_wupin_star_04 = (GImage) base.GetChildAt(3);
            this.m_wupin_star_05 = (GImage) base.GetChildAt(4);
        }
    }
}
