/*
 * Typed wrappers for the A_Hero UI package. A_HeroBinder.BindAll maps each component's package URL
 * to its class, so UIPackage.CreateObject and nested construction build these types. Each
 * ConstructFromXML lets the base build the children first, then stores chosen children,
 * controllers and transitions by index. CreateInstance casts the created object, so it depends on
 * BindAll having run. ViewHero uses con_hero_main as its root and con_hero_ban_02 for list items,
 * and reaches con_hero_ban_01 and con_hero_ban_03 through fields on the root.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.A_Hero
{
    public class A_HeroBinder
    {
        public A_HeroBinder()
        {
        }

        /// <summary>
        /// This must run before any A_Hero object is created; an object built without registration
        /// is a plain GComponent, and the casts in CreateInstance and ConstructFromXML then throw.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(hero_click_01.URL, typeof(hero_click_01));
            UIObjectFactory.SetPackageItemExtension(con_hero_ban_02.URL, typeof(con_hero_ban_02));
            UIObjectFactory.SetPackageItemExtension(con_hero_ban_01.URL, typeof(con_hero_ban_01));
            UIObjectFactory.SetPackageItemExtension(con_hero_ban_03.URL, typeof(con_hero_ban_03));
            UIObjectFactory.SetPackageItemExtension(con_hero_main.URL, typeof(con_hero_main));
            UIObjectFactory.SetPackageItemExtension(con_hero_drag.URL, typeof(con_hero_drag));
        }
    }

    public class hero_click_01 : GComponent
    {
        public GTextField m_font_01;
        public const string URL = "ui://489231okj6nx0";

        public static hero_click_01 CreateInstance()
        {
            return (hero_click_01)UIPackage.CreateObject("A_Hero", "hero_click_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child index 2 must be a text field in the package layout.
            m_font_01 = (GTextField)GetChildAt(2);
        }
    }

    public class con_hero_ban_02 : GComponent
    {
        public GRichTextField m_font_name;
        public GLoader m_icon_q;
        public GLoader m_font_heroicon;
        public GLoader m_star_q;
        public const string URL = "ui://489231okf8dq35";

        public static con_hero_ban_02 CreateInstance()
        {
            return (con_hero_ban_02)UIPackage.CreateObject("A_Hero", "hero_ban_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Indices follow the package layout, so reordering children there breaks these casts.
            m_font_name = (GRichTextField)GetChildAt(0);
            m_icon_q = (GLoader)GetChildAt(1);
            m_font_heroicon = (GLoader)GetChildAt(2);
            m_star_q = (GLoader)GetChildAt(3);
        }
    }

    public class con_hero_ban_01 : GComponent
    {
        public Controller m_c1;
        public Transition m_init;
        public GLoader m_zzq_star_01;
        public GLoader m_zzq_star_02;
        public GLoader m_zzq_star_03;
        public GLoader m_zzq_star_04;
        public GLoader m_zzq_star_05;
        public GTextField m_font_heroname;
        public GProgressBar m_hero_jdt_02;
        public GProgressBar m_hero_jdt_01;
        public GTextField m_font_sudu_num;
        public GProgressBar m_hero_jdt_03;
        public GTextField m_font_tiaoyue_num;
        public GTextField m_font_tili_num;
        public GTextField m_font_miaoshu;
        public GButton m_common_button_18;
        public GButton m_common_button_05;
        public GTextField m_font_num_02;
        public GLoader m_font_iocn;
        public GTextField m_font_tishi_5;
        public GButton m_common_button_33;
        public GButton m_common_button_17;
        public GTextField m_font_lvv;
        public Transition m_action1;
        public Transition m_action2;
        public const string URL = "ui://489231okf8dq36";

        public static con_hero_ban_01 CreateInstance()
        {
            return (con_hero_ban_01)UIPackage.CreateObject("A_Hero", "hero_ban_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // ViewHero.RefreshState sets this controller to one of 0, 1, 2 or 4 to 8, depending on
            // ownership and unlock type.
            m_c1 = GetControllerAt(0);
            m_init = GetTransitionAt(0);
            // Children 0, 7, 11, 14, 15, 20 and 26 are not bound.
            m_zzq_star_01 = (GLoader)GetChildAt(1);
            m_zzq_star_02 = (GLoader)GetChildAt(2);
            m_zzq_star_03 = (GLoader)GetChildAt(3);
            m_zzq_star_04 = (GLoader)GetChildAt(4);
            m_zzq_star_05 = (GLoader)GetChildAt(5);
            m_font_heroname = (GTextField)GetChildAt(6);
            // m_hero_jdt_02 comes before m_hero_jdt_01 in the layout; ViewHero feeds speed to 02,
            // hp to 01 and attack to 03.
            m_hero_jdt_02 = (GProgressBar)GetChildAt(8);
            m_hero_jdt_01 = (GProgressBar)GetChildAt(9);
            m_font_sudu_num = (GTextField)GetChildAt(10);
            m_hero_jdt_03 = (GProgressBar)GetChildAt(12);
            m_font_tiaoyue_num = (GTextField)GetChildAt(13);
            m_font_tili_num = (GTextField)GetChildAt(16);
            m_font_miaoshu = (GTextField)GetChildAt(17);
            m_common_button_18 = (GButton)GetChildAt(18);
            m_common_button_05 = (GButton)GetChildAt(19);
            // ViewHero writes the unlock price and its icon into these two children for unlock
            // types 2, 3 and 7, and the required level into m_font_tishi_5 for type 6.
            m_font_num_02 = (GTextField)GetChildAt(21);
            m_font_iocn = (GLoader)GetChildAt(22);
            m_font_tishi_5 = (GTextField)GetChildAt(23);
            m_common_button_33 = (GButton)GetChildAt(24);
            m_common_button_17 = (GButton)GetChildAt(25);
            m_font_lvv = (GTextField)GetChildAt(27);
            // Transitions 1 and 2 follow m_init at index 0.
            m_action1 = GetTransitionAt(1);
            m_action2 = GetTransitionAt(2);
        }
    }

    public class con_hero_ban_03 : GComponent
    {
        public GList m_list_hero;
        public GButton m_hero_button_jt_01;
        public GButton m_hero_button_jt_02;
        public const string URL = "ui://489231okf8dq37";

        public static con_hero_ban_03 CreateInstance()
        {
            return (con_hero_ban_03)UIPackage.CreateObject("A_Hero", "hero_ban_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // ViewHero fills m_list_hero with one item per hero and scrolls it with the two arrow
            // buttons.
            m_list_hero = (GList)GetChildAt(1);
            m_hero_button_jt_01 = (GButton)GetChildAt(9);
            m_hero_button_jt_02 = (GButton)GetChildAt(10);
        }
    }

    public class con_hero_main : GComponent
    {
        public Controller m_c1;
        /// <summary>
        /// The coin and diamond fields are bound as untyped GObject, so type-specific members need
        /// a cast first.
        /// </summary>
        public GObject m_font_coinnum;
        public GButton m_button_add;
        public GObject m_font_diamondnum;
        public GButton m_button_add_1;
        /// <summary>
        /// Nested components are cast to their generated classes, which works only when their URLs
        /// are registered in BindAll.
        /// </summary>
        public hero_click_01 m_hero_click_01;
        /// <summary>
        /// ViewHero renders the hero model into m_showModel and watches m_touchmodel for swipes.
        /// </summary>
        public GGraph m_showModel;
        public GGraph m_touchmodel;
        public GText m_font_heroname;
        public GLoader m_zzq_star_01;
        public GLoader m_zzq_star_02;
        public GLoader m_zzq_star_03;
        public GLoader m_zzq_star_04;
        public GLoader m_zzq_star_05;
        public con_hero_ban_01 m_hero_ban_01;
        public con_hero_ban_03 m_hero_ban_03;
        public GObject m_bt_00;
        public GButton m_common_back_button;
        public Transition m_OpenRoleBank;
        public Transition m_CloseRoleBank;
        public const string URL = "ui://489231okf8dq32";

        public static con_hero_main CreateInstance()
        {
            return (con_hero_main)UIPackage.CreateObject("A_Hero", "hero_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_font_coinnum = GetChildAt(3);
            m_button_add = (GButton)GetChildAt(4);
            m_font_diamondnum = GetChildAt(5);
            m_button_add_1 = (GButton)GetChildAt(6);
            m_hero_click_01 = (hero_click_01)GetChildAt(9);
            m_showModel = (GGraph)GetChildAt(10);
            m_touchmodel = (GGraph)GetChildAt(11);
            // The root has its own name and star widgets, separate from those in con_hero_ban_01;
            // ViewHero writes to the root's.
            m_font_heroname = (GText)GetChildAt(12);
            m_zzq_star_01 = (GLoader)GetChildAt(13);
            m_zzq_star_02 = (GLoader)GetChildAt(14);
            m_zzq_star_03 = (GLoader)GetChildAt(15);
            m_zzq_star_04 = (GLoader)GetChildAt(16);
            m_zzq_star_05 = (GLoader)GetChildAt(17);
            m_hero_ban_01 = (con_hero_ban_01)GetChildAt(18);
            m_hero_ban_03 = (con_hero_ban_03)GetChildAt(19);
            // Child 20 is skipped, and m_bt_00 stays an untyped GObject.
            m_bt_00 = GetChildAt(21);
            m_common_back_button = (GButton)GetChildAt(22);
            m_OpenRoleBank = GetTransitionAt(0);
            m_CloseRoleBank = GetTransitionAt(1);
        }
    }

    /// <summary>
    /// Has no bound children; only its URL is registered.
    /// </summary>
    public class con_hero_drag : GComponent
    {
        public const string URL = "ui://489231okf8dq3a";

        public static con_hero_drag CreateInstance()
        {
            return (con_hero_drag)UIPackage.CreateObject("A_Hero", "hero_drag");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

        }
    }
}
