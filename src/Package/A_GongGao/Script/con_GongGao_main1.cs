/*
 * Registers the Z_Loading_02 package's main component with FairyGUI and binds its named children.
 * ConstructFromXML selects children by position, so the casts hold only while the package layout
 * keeps a movie clip at index 2 and a text field at index 4.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Z_Loading_02
{
    public class Z_Loading_02Binder
    {
        public Z_Loading_02Binder()
        {
        }

        public static void BindAll()
        {
            UIObjectFactory.SetPackageItemExtension(con_Loading_02_main_1.URL, typeof(con_Loading_02_main_1));
        }
    }

    public class con_Loading_02_main_1 : GComponent
    {
        public GMovieClip m_Loading_02;
        public GTextField m_font_loading;
        public const string URL = "ui://f6axssx1hify8";

        public static con_Loading_02_main_1 CreateInstance()
        {
            return (con_Loading_02_main_1)UIPackage.CreateObject("Z_Loading_02", "Loading_02_main_1");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_Loading_02 = (GMovieClip)GetChildAt(2);
            m_font_loading = (GTextField)GetChildAt(4);
        }
    }
}
