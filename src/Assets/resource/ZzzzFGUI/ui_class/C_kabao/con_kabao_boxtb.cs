/*
 * Wraps the kabao_boxtb component of the C_kabao package and binds child 0 as a loader. The cast
 * in CreateInstance depends on C_kabaoBinder having registered this class.
 */
namespace torvatra.C_kabao
{
    using FairyGUI;

    public class con_kabao_boxtb : GComponent
    {
        public GLoader m_kabao_boxtb;
        public const string URL = "ui://wt4k558jp4uec";

        public static con_kabao_boxtb CreateInstance()
        {
            return (con_kabao_boxtb) UIPackage.CreateObject("C_kabao", "kabao_boxtb");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_kabao_boxtb = (GLoader) base.GetChildAt(0);
        }
    }
}
