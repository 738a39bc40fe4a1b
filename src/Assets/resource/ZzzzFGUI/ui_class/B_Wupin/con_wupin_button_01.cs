/*
 * Extends GButton rather than GComponent, so the base call sets up the button before the single
 * text field is bound.
 */
namespace torvatra.B_Wupin
{
    using FairyGUI;

    public class con_wupin_button_01 : GButton
    {
        public GTextField m_font_01;
        public const string URL = "ui://647fy03zgzj0x";

        public static con_wupin_button_01 CreateInstance()
        {
            return (con_wupin_button_01) UIPackage.CreateObject("B_Wupin", "wupin_button_01");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // Children 0 and 1 get no field; the text field is child 2.
            this.m_font_01 = (GTextField) base.GetChildAt(2);
        }
    }
}
