/*
 * Typed wrappers for the Z_mail UI package. Z_mailBinder.BindAll registers eight component URLs
 * with FairyGUI's factory. After that, UIPackage.CreateObject and nested construction build these
 * classes, and each ConstructFromXML binds children, controllers and transitions by index once the
 * base has built them. con_mail_main_1 is the root and nests the button and claim components, so
 * their registrations must be in place before it is constructed. The three Mail_button classes
 * derive from GButton rather than GComponent.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Z_mail
{
    public class Z_mailBinder
    {
        public Z_mailBinder()
        {
        }

        /// <summary>
        /// The order of these calls does not matter, as long as all of them finish before the first
        /// Z_mail object is created.
        /// </summary>
        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(con_mail_main_1.URL, typeof(con_mail_main_1));
            UIObjectFactory.SetPackageItemExtension(con_mail_button_0.URL, typeof(con_mail_button_0));
            UIObjectFactory.SetPackageItemExtension(con_Mail_button_01.URL, typeof(con_Mail_button_01));
            UIObjectFactory.SetPackageItemExtension(con_Mail_button_02.URL, typeof(con_Mail_button_02));
            UIObjectFactory.SetPackageItemExtension(con_Mail_button_03.URL, typeof(con_Mail_button_03));
            UIObjectFactory.SetPackageItemExtension(con_Mail_lingqu.URL, typeof(con_Mail_lingqu));
            UIObjectFactory.SetPackageItemExtension(con_main_talk.URL, typeof(con_main_talk));
            UIObjectFactory.SetPackageItemExtension(con_mail_ban.URL, typeof(con_mail_ban));
        }
    }

    /// <summary>
    /// Extends GButton, so it keeps button behaviour while exposing its label at child 2;
    /// Mail_button_02 and Mail_button_03 have the same shape.
    /// </summary>
    public class con_Mail_button_01 : GButton
    {
        public GTextField m_font_01;
        public const string URL = "ui://jzm9op9hdxhy9";

        public static con_Mail_button_01 CreateInstance()
        {
            return (con_Mail_button_01)UIPackage.CreateObject("Z_mail", "Mail_button_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_01 = (GTextField)GetChildAt(2);
        }
    }

    public class con_Mail_button_02 : GButton
    {
        public GTextField m_font_01;
        public const string URL = "ui://jzm9op9hdxhya";

        public static con_Mail_button_02 CreateInstance()
        {
            return (con_Mail_button_02)UIPackage.CreateObject("Z_mail", "Mail_button_02");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_01 = (GTextField)GetChildAt(2);
        }
    }

    public class con_Mail_button_03 : GButton
    {
        public GTextField m_font_01;
        public const string URL = "ui://jzm9op9hdxhyb";

        public static con_Mail_button_03 CreateInstance()
        {
            return (con_Mail_button_03)UIPackage.CreateObject("Z_mail", "Mail_button_03");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_font_01 = (GTextField)GetChildAt(2);
        }
    }

    /// <summary>
    /// Groups two buttons under controller m_c1; the nested children at 0 and 1 must be built as
    /// the registered button classes for these casts to hold.
    /// </summary>
    public class con_Mail_lingqu : GComponent
    {
        public Controller m_c1;
        public con_Mail_button_01 m_Mail_button_01;
        public con_Mail_button_03 m_Mail_button_03;
        public const string URL = "ui://jzm9op9hdxhyc";

        public static con_Mail_lingqu CreateInstance()
        {
            return (con_Mail_lingqu)UIPackage.CreateObject("Z_mail", "Mail_lingqu");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_c1 = GetControllerAt(0);
            m_Mail_button_01 = (con_Mail_button_01)GetChildAt(0);
            m_Mail_button_03 = (con_Mail_button_03)GetChildAt(1);
        }
    }

    public class con_mail_ban : GComponent
    {
        public Controller m_c1;
        public GLoader m_zzq_bq;
        public GLoader m_zzq_wp;
        public GLoader m_zzq_dj;
        public GTextField m_fount_num;
        public GList m_list_star;
        public const string URL = "ui://jzm9op9hdxhyf";

        public static con_mail_ban CreateInstance()
        {
            return (con_mail_ban)UIPackage.CreateObject("Z_mail", "mail_ban");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Binds controller 0 and children 1 to 5; child 0 stays unbound.
            m_c1 = GetControllerAt(0);
            m_zzq_bq = (GLoader)GetChildAt(1);
            m_zzq_wp = (GLoader)GetChildAt(2);
            m_zzq_dj = (GLoader)GetChildAt(3);
            m_fount_num = (GTextField)GetChildAt(4);
            m_list_star = (GList)GetChildAt(5);
        }
    }

    public class con_mail_button_0 : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GTextField m_font_01;
        public GTextField m_font_02;
        public const string URL = "ui://jzm9op9hdxhy5";

        public static con_mail_button_0 CreateInstance()
        {
            return (con_mail_button_0)UIPackage.CreateObject("Z_mail", "mail_button_0");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The two controllers are bound separately, so callers can set each state on its own.
            m_c1 = GetControllerAt(0);
            m_c2 = GetControllerAt(1);
            // The text fields start at child 2; children 0 and 1 are not bound.
            m_font_01 = (GTextField)GetChildAt(2);
            m_font_02 = (GTextField)GetChildAt(3);
        }
    }

    public class con_mail_main_1 : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GTextField m_font_bt;
        public GList m_list_hd;
        public con_Mail_button_02 m_btn_oneGet;
        public con_Mail_lingqu m_btn_get;
        public GList m_list_talk;
        public GList m_list_jl;
        public GList m_list_talk2;
        public con_Mail_button_03 m_Mail_button_03;
        public GButton m_close;
        public GTextField m_font_02;
        public Transition m_OpenPanel;
        public Transition m_ClosePanel;
        public const string URL = "ui://jzm9op9hdxhy4";

        public static con_mail_main_1 CreateInstance()
        {
            return (con_mail_main_1)UIPackage.CreateObject("Z_mail", "mail_main_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // The child indices skip 0, 4 and 8, and those children are not bound.
            m_c1 = GetControllerAt(0);
            m_c2 = GetControllerAt(1);
            m_font_bt = (GTextField)GetChildAt(1);
            m_list_hd = (GList)GetChildAt(2);
            // m_btn_oneGet and m_Mail_button_03 use the GButton-derived classes, while m_btn_get
            // is the two-button con_Mail_lingqu.
            m_btn_oneGet = (con_Mail_button_02)GetChildAt(3);
            m_btn_get = (con_Mail_lingqu)GetChildAt(5);
            m_list_talk = (GList)GetChildAt(6);
            m_list_jl = (GList)GetChildAt(7);
            m_list_talk2 = (GList)GetChildAt(9);
            m_Mail_button_03 = (con_Mail_button_03)GetChildAt(10);
            m_close = (GButton)GetChildAt(11);
            m_font_02 = (GTextField)GetChildAt(12);
            // Both transitions are only bound here; nothing in this class plays them.
            m_OpenPanel = GetTransitionAt(0);
            m_ClosePanel = GetTransitionAt(1);
        }
    }

    public class con_main_talk : GComponent
    {
        public GTextField m_font_talk;
        public const string URL = "ui://jzm9op9hdxhyd";

        public static con_main_talk CreateInstance()
        {
            return (con_main_talk)UIPackage.CreateObject("Z_mail", "main_talk");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Child 0 is the talk component's only bound child.
            m_font_talk = (GTextField)GetChildAt(0);
        }
    }
}
