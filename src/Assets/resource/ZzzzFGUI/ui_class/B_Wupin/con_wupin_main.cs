/*
 * Binds the wupin_main screen of the B_Wupin package, the largest component here. It binds one
 * controller, two transitions and 42 children (indices 0 to 0x29): images, buttons, progress bars,
 * text fields, two lists, a graph and nested custom types. The nested con_hero_star and
 * con_hero_qizi children are cast to their subclasses, so B_WupinBinder.BindAll must run before
 * this screen is created. The screen's owner then reads the public fields.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class con_wupin_main : GComponent
    {
        public Controller m_c1;
        public GImage m_main_beijing_01;
        public GButton m_common_back_button;
        public GComponent m_medal;
        public GComponent m_common_money;
        public GButton m_wupin_jt_01;
        public GButton m_wupin_jt_02;
        public GImage m_wupin_ban_02;
        public GImage m_wupin_ban_03;
        public GImage m_wupin_ban_04;
        public GImage m_wupin_ban_01;
        public con_hero_star m_hero_star_01;
        public con_hero_star m_hero_star_02;
        public con_hero_star m_hero_star_03;
        public con_hero_star m_hero_star_04;
        public con_hero_star m_hero_star_05;
        public GProgressBar m_hero_jdt_01_01;
        public GProgressBar m_hero_jdt_01_02;
        public GTextField m_font_tili;
        public GTextField m_font_sudu;
        public GTextField m_font_tili_num;
        public GTextField m_font_sudu_num;
        public GTextField m_font_heroname;
        public GButton m_common_button_05;
        public GTextField m_font_tishi;
        public GButton m_common_button_17;
        public GGraph m_showModel;
        public GImage m_wupin_ban_01_1;
        public GLoader m_font_iocn;
        public GTextField m_font_num_02;
        public GList m_list_wupin;
        public GList m_list_01;
        public GTextField m_font_talk;
        public GProgressBar m_hero_jdt_02;
        public con_hero_qizi m_hero_qizi;
        public GTextField m_font_shouji;
        public GTextField m_font_shouji_num;
        public GTextField m_font_tishi_2;
        public GTextField m_font_tishi_3;
        public GButton m_common_button_33;
        public GTextField m_font_tishi_4;
        public GTextField m_font_tishi_5;
        public GButton m_common_button_34;
        public Transition m_OpenPanel;
        public Transition m_t1;
        public const string URL = "ui://647fy03zffkv7";

        public static con_wupin_main CreateInstance()
        {
            // Returns the package object cast to this type. The cast holds only when this class is
            // registered for the item's URL.
            return (con_wupin_main) UIPackage.CreateObject("B_Wupin", "wupin_main");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // This call must run first, because it creates the controllers, children and
            // transitions indexed below.
            base.ConstructFromXML(xml);
            // Controllers, children and transitions each have their own index list, so m_c1 at
            // controller 0 and the image at child 0 do not collide.
            this.m_c1 = base.GetControllerAt(0);
            this.m_main_beijing_01 = (GImage) base.GetChildAt(0);
            this.m_common_back_button = (GButton) base.GetChildAt(1);
            this.m_medal = (GComponent) base.GetChildAt(2);
            this.m_common_money = (GComponent) base.GetChildAt(3);
            this.m_wupin_jt_01 = (GButton) base.GetChildAt(4);
            this.m_wupin_jt_02 = (GButton) base.GetChildAt(5);
            this.m_wupin_ban_02 = (GImage) base.GetChildAt(6);
            this.m_wupin_ban_03 = (GImage) base.GetChildAt(7);
            this.m_wupin_ban_04 = (GImage) base.GetChildAt(8);
            this.m_wupin_ban_01 = (GImage) base.GetChildAt(9);
            // Five con_hero_star children sit at indices 10 to 14. Each cast fails unless
            // B_WupinBinder registered con_hero_star.
            this.m_hero_star_01 = (con_hero_star) base.GetChildAt(10);
            this.m_hero_star_02 = (con_hero_star) base.GetChildAt(11);
            this.m_hero_star_03 = (con_hero_star) base.GetChildAt(12);
            this.m_hero_star_04 = (con_hero_star) base.GetChildAt(13);
            this.m_hero_star_05 = (con_hero_star) base.GetChildAt(14);
            this.m_hero_jdt_01_01 = (GProgressBar) base.GetChildAt(15);
            // Indices switch to hex here: 0x10 is 16, following 15 above. The run continues one by
            // one to 0x29 (41) with no gaps, and the plain 20, 30 and 40 below are part of the
            // same sequence.
            this.m_hero_jdt_01_02 = (GProgressBar) base.GetChildAt(0x10);
            this.m_font_tili = (GTextField) base.GetChildAt(0x11);
            this.m_font_sudu = (GTextField) base.GetChildAt(0x12);
            this.m_font_tili_num = (GTextField) base.GetChildAt(0x13);
            this.m_font_sudu_num = (GTextField) base.GetChildAt(20);
            this.m_font_heroname = (GTextField) base.GetChildAt(0x15);
            this.m_common_button_05 = (GButton) base.GetChildAt(0x16);
            this.m_font_tishi = (GTextField) base.GetChildAt(0x17);
            this.m_common_button_17 = (GButton) base.GetChildAt(0x18);
            this.m_showModel = (GGraph) base.GetChildAt(0x19);
            this.m_wupin_ban_01_1 = (GImage) base.GetChildAt(0x1a);
            this.m_font_iocn = (GLoader) base.GetChildAt(0x1b);
            this.m_font_num_02 = (GTextField) base.GetChildAt(0x1c);
            // The two lists sit at 0x1d (29) and 30. If they swapped places in the package, each
            // field would bind the other list without any error, since both are GList.
            this.m_list_wupin = (GList) base.GetChildAt(0x1d);
            this.m_list_01 = (GList) base.GetChildAt(30);
            this.m_font_talk = (GTextField) base.GetChildAt(0x1f);
            this.m_hero_jdt_02 = (GProgressBar) base.GetChildAt(0x20);
            // 0x21 is 33. The cast to con_hero_qizi needs that type registered before this screen
            // is built.
            this.m_hero_qizi = (con_hero_qizi) base.GetChildAt(0x21);
            this.m_font_shouji = (GTextField) base.GetChildAt(0x22);
            this.m_font_shouji_num = (GTextField) base.GetChildAt(0x23);
            this.m_font_tishi_2 = (GTextField) base.GetChildAt(0x24);
            this.m_font_tishi_3 = (GTextField) base.GetChildAt(0x25);
            this.m_common_button_33 = (GButton) base.GetChildAt(0x26);
            this.m_font_tishi_4 = (GTextField) base.GetChildAt(0x27);
            this.m_font_tishi_5 = (GTextField) base.GetChildAt(40);
            this.m_common_button_34 = (GButton) base.GetChildAt(0x29);
            // Two transitions are bound, at positions 0 and 1; any third transition in the package
            // would have no field.
            this.m_OpenPanel = base.GetTransitionAt(0);
            this.m_t1 = base.GetTransitionAt(1);
        }
    }
}
