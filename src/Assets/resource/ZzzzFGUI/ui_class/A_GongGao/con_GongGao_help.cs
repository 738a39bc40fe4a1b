/*
 * A FairyGUI component whose single text field is bound from child index 0 when the component is
 * built from package XML. CreateInstance casts the object made from item GongGao_help of package
 * A_GongGao.
 */
namespace torvatra.A_GongGao
{
    using FairyGUI;

    public class con_GongGao_help : GComponent
    {
        public GTextField m_font_zhanghao;
        public const string URL = "ui://ic5hu9hyjm6w3";

        public static con_GongGao_help CreateInstance()
        {
            return (con_GongGao_help) UIPackage.CreateObject("A_GongGao", "GongGao_help");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_font_zhanghao = (GTextField) base.GetChildAt(0);
        }
    }
}
