/*
 * Binds the kabao_box component of the C_kabao package: an image, a loader and two text fields,
 * read by position after the base call creates them.
 */
namespace torvatra.C_kabao
{
    using FairyGUI;

    public class con_kabao_box : GComponent
    {
        public GImage m_kabao_ban_02;
        public GLoader m_zzq_box;
        public GTextField m_font_heroname;
        public GTextField m_font_bx_01;
        public const string URL = "ui://wt4k558jp4ueb";

        public static con_kabao_box CreateInstance()
        {
            return (con_kabao_box) UIPackage.CreateObject("C_kabao", "kabao_box");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // A reordered child in the package makes these casts throw or bind the wrong element.
            this.m_kabao_ban_02 = (GImage) base.GetChildAt(0);
            this.m_zzq_box = (GLoader) base.GetChildAt(1);
            this.m_font_heroname = (GTextField) base.GetChildAt(2);
            this.m_font_bx_01 = (GTextField) base.GetChildAt(3);
        }
    }
}
