/*
 * Extends GButton and binds one controller from the kabao_button_bgxkq component of the C_kabao
 * package.
 */
namespace torvatra.C_kabao
{
    using FairyGUI;

    public class con_kabao_button_bgxkq : GButton
    {
        public Controller m_c1;
        public const string URL = "ui://wt4k558jk8fui";

        public static con_kabao_button_bgxkq CreateInstance()
        {
            return (con_kabao_button_bgxkq) UIPackage.CreateObject("C_kabao", "kabao_button_bgxkq");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            // The controller is taken from index 1; controller 0 gets no field here.
            this.m_c1 = base.GetControllerAt(1);
        }
    }
}
