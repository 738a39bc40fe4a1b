/*
 * Binds the hero_main screen of the A_Hero package. It nests other typed panels: among its child
 * fields are a con_hero_ban_03 and a con_hero_ban_01, alongside images, graphs, loaders and
 * buttons. Building it relies on A_HeroBinder.BindAll having registered those nested types first.
 */
namespace torvatra.A_Hero
{
    using FairyGUI;

    public class con_hero_main : GComponent
    {
        public GImage m_main_beijing_01;
        public GGraph m_showModel;
        public GComponent m_medal;
        public GComponent m_common_money;
        public GButton m_common_back_button;
        public GImage m_main_rotate;
        public con_hero_ban_03 m_hero_ban_03;
        public con_hero_ban_01 m_hero_ban_01;
        public GLoader m_zzq_star_01;
        public GLoader m_zzq_star_02;
        public GLoader m_zzq_star_03;
        public GLoader m_zzq_star_04;
        public GLoader m_zzq_star_05;
        public GTextField m_font_heroname;
        public GGraph m_touchmodel;
        public Transition m_OpenPanel;
        public const string URL = "ui://ysknc6txfylaa";

        public static con_hero_main CreateInstance()
        {
            return (con_hero_main) UIPackage.CreateObject("A_Hero", "hero_main");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_main_beijing_01 = (GImage) base.GetChildAt(0);
            this.m_showModel = (GGraph) base.GetChildAt(1);
            this.m_medal = (GComponent) base.GetChildAt(2);
            this.m_common_money = (GComponent) base.GetChildAt(3);
            this.m_common_back_button = (GButton) base.GetChildAt(4);
            this.m_main_rotate = (GImage) base.GetChildAt(5);
            // These two casts succeed only if the nested items were built as their registered
            // subclasses. That happens only when BindAll ran before this component was created.
            this.m_hero_ban_03 = (con_hero_ban_03) base.GetChildAt(6);
            this.m_hero_ban_01 = (con_hero_ban_01) base.GetChildAt(7);
            // No field refers to child 8, so the star loaders start at index 9 and run to 13.
            this.m_zzq_star_01 = (GLoader) base.GetChildAt(9);
            this.m_zzq_star_02 = (GLoader) base.GetChildAt(10);
            this.m_zzq_star_03 = (GLoader) base.GetChildAt(11);
            this.m_zzq_star_04 = (GLoader) base.GetChildAt(12);
            this.m_zzq_star_05 = (GLoader) base.GetChildAt(13);
            this.m_font_heroname = (GTextField) base.GetChildAt(14);
            this.m_touchmodel = (GGraph) base.GetChildAt(15);
            this.m_OpenPanel = base.GetTransitionAt(0);
        }
    }
}
