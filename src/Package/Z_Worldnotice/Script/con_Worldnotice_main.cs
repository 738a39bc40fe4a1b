/*
 * Typed wrappers for the Z_Worldnotice UI package: a row component with a rich-text name, two text
 * fields and an icon loader, and a main component holding a list. Z_WorldnoticeBinder.BindAll
 * registers both URLs with FairyGUI's object factory. That has to happen before CreateInstance is
 * called, because CreateInstance casts the created object to the generated class.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Z_Worldnotice
{
    public class Z_WorldnoticeBinder
    {
        public Z_WorldnoticeBinder()
        {
        }

        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(con_Worldnotice_ban_01.URL, typeof(con_Worldnotice_ban_01));
            UIObjectFactory.SetPackageItemExtension(con_Worldnotice_main.URL, typeof(con_Worldnotice_main));
        }
    }

    public class con_Worldnotice_ban_01 : GComponent
    {
        public GRichTextField m_font_newname;
        public GTextField m_font_n1;
        public GTextField m_font_n2;
        public GLoader m_zzq_icon;
        public const string URL = "ui://1jt84tkneimc3";

        public static con_Worldnotice_ban_01 CreateInstance()
        {
            return (con_Worldnotice_ban_01)UIPackage.CreateObject("Z_Worldnotice", "Worldnotice_ban_01");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Children 0 to 3 are bound by position, so the package layout must keep both this
            // order and these types.
            m_font_newname = (GRichTextField)GetChildAt(0);
            m_font_n1 = (GTextField)GetChildAt(1);
            m_font_n2 = (GTextField)GetChildAt(2);
            m_zzq_icon = (GLoader)GetChildAt(3);
        }
    }

    public class con_Worldnotice_main : GComponent
    {
        public GList m_list_01;
        public const string URL = "ui://1jt84tknknhr1";

        public static con_Worldnotice_main CreateInstance()
        {
            return (con_Worldnotice_main)UIPackage.CreateObject("Z_Worldnotice", "Worldnotice_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            // Only child 2 is bound; children 0 and 1 are left unbound.
            m_list_01 = (GList)GetChildAt(2);
        }
    }
}
