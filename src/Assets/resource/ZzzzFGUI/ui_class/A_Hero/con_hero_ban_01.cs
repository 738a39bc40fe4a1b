/*
 * Gives code typed access to the hero_ban_01 component of the A_Hero package: one controller,
 * three progress bars, text fields, buttons and a loader. Each is bound by child index once
 * FairyGUI builds the component from package data. The fields are public and read by whatever
 * screen owns the panel; con_hero_main reaches this panel through its m_hero_ban_01 field.
 */
namespace torvatra.A_Hero
{
    using FairyGUI;

    public class con_hero_ban_01 : GComponent
    {
        public Controller m_c1;
        public GProgressBar m_hero_jdt_01;
        public GProgressBar m_hero_jdt_02;
        public GProgressBar m_hero_jdt_03;
        public GTextField m_font_tili;
        public GTextField m_font_sudu;
        public GTextField m_font_tiaoyue;
        public GTextField m_font_tili_num;
        public GTextField m_font_sudu_num;
        public GTextField m_font_tiaoyue_num;
        public GButton m_common_button_17;
        public GButton m_common_button_05;
        public GButton m_common_button_18;
        public GTextField m_font_lv;
        public GTextField m_font_lv02;
        public GTextField m_font_ylq;
        public GLoader m_font_iocn;
        public GTextField m_font_num_02;
        public GTextField m_font_tishi;
        public GTextField m_font_miaoshu;
        public GTextField m_font_tishi_2;
        public GTextField m_font_tishi_3;
        public GTextField m_font_tishi_4;
        public GTextField m_font_tishi_5;
        public GButton m_common_button_33;
        public GButton m_common_button_34;
        public const string URL = "ui://ysknc6txfylac";

        public static con_hero_ban_01 CreateInstance()
        {
            // The cast succeeds only if A_HeroBinder.BindAll has registered this class for the
            // item's URL before the call. Otherwise FairyGUI creates a plain GComponent and the
            // cast throws.
            return (con_hero_ban_01) UIPackage.CreateObject("A_Hero", "hero_ban_01");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            // The base call must come first, because it creates the children and controllers that
            // the lookups below read by position.
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            // Child indices follow the component's child order. A reordered or retyped child makes
            // a cast throw or binds the wrong element.
            this.m_hero_jdt_01 = (GProgressBar) base.GetChildAt(1);
            this.m_hero_jdt_02 = (GProgressBar) base.GetChildAt(2);
            this.m_hero_jdt_03 = (GProgressBar) base.GetChildAt(3);
            this.m_font_tili = (GTextField) base.GetChildAt(4);
            this.m_font_sudu = (GTextField) base.GetChildAt(5);
            this.m_font_tiaoyue = (GTextField) base.GetChildAt(6);
            this.m_font_tili_num = (GTextField) base.GetChildAt(7);
            this.m_font_sudu_num = (GTextField) base.GetChildAt(8);
            this.m_font_tiaoyue_num = (GTextField) base.GetChildAt(9);
            this.m_common_button_17 = (GButton) base.GetChildAt(10);
            this.m_common_button_05 = (GButton) base.GetChildAt(11);
            this.m_common_button_18 = (GButton) base.GetChildAt(12);
            this.m_font_lv = (GTextField) base.GetChildAt(13);
            this.m_font_lv02 = (GTextField) base.GetChildAt(14);
            this.m_font_ylq = (GTextField) base.GetChildAt(15);
            // 0x10 is 16, so the indices continue 15, 16, 17 without a gap. Plain 20 and 0x15 (21)
            // below belong to the same run, which ends at 0x19 (25).
            this.m_font_iocn = (GLoader) base.GetChildAt(0x10);
            this.m_font_num_02 = (GTextField) base.GetChildAt(0x11);
            this.m_font_tishi = (GTextField) base.GetChildAt(0x12);
            this.m_font_miaoshu = (GTextField) base.GetChildAt(0x13);
            this.m_font_tishi_2 = (GTextField) base.GetChildAt(20);
            this.m_font_tishi_3 = (GTextField) base.GetChildAt(0x15);
            this.m_font_tishi_4 = (GTextField) base.GetChildAt(0x16);
            this.m_font_tishi_5 = (GTextField) base.GetChildAt(0x17);
            this.m_common_button_33 = (GButton) base.GetChildAt(0x18);
            this.m_common_button_34 = (GButton) base.GetChildAt(0x19);
        }
    }
}
