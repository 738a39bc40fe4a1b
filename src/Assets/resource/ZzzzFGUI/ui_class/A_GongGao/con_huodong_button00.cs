/*
 * Binds a FairyGUI component from the A_GongGao package to typed fields: two controllers and two
 * text fields, looked up by position once the component is built from package data.
 */
namespace torvatra.A_GongGao
{
    using FairyGUI;

    public class con_huodong_button00 : GComponent
    {
        public Controller m_c1;
        public Controller m_c2;
        public GTextField m_font_01;
        public GTextField m_font_02;
        public const string URL = "ui://ic5hu9hyjm6w5";

        public static con_huodong_button00 CreateInstance()
        {
            return (con_huodong_button00) UIPackage.CreateObject("A_GongGao", "huodong_button00");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_c1 = base.GetControllerAt(0);
            this.m_c2 = base.GetControllerAt(1);
            // Children 0 and 1 get no field, so text lookup starts at child 2. Child indices are
            // separate from the controller indices above.
            this.m_font_01 = (GTextField) base.GetChildAt(2);
            this.m_font_02 = (GTextField) base.GetChildAt(3);
        }
    }
}
