/*
 * Binds the hero_ban_03 component of the A_Hero package: an image, a list, two buttons and one
 * transition. con_hero_main casts its child 6 to this type, which works only when
 * A_HeroBinder.BindAll ran first.
 */
namespace torvatra.A_Hero
{
    using FairyGUI;

    public class con_hero_ban_03 : GComponent
    {
        public GImage m_hero_ban_05;
        public GList m_list_hero;
        public GButton m_hero_button_jt_01;
        public GButton m_hero_button_jt_02;
        public Transition m_t0;
        public const string URL = "ui://ysknc6txde1kh";

        public static con_hero_ban_03 CreateInstance()
        {
            return (con_hero_ban_03) UIPackage.CreateObject("A_Hero", "hero_ban_03");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_hero_ban_05 = (GImage) base.GetChildAt(0);
            this.m_list_hero = (GList) base.GetChildAt(1);
            this.m_hero_button_jt_01 = (GButton) base.GetChildAt(2);
            this.m_hero_button_jt_02 = (GButton) base.GetChildAt(3);
            // Transitions are indexed separately from children; index 0 is the component's first
            // transition.
            this.m_t0 = base.GetTransitionAt(0);
        }
    }
}
