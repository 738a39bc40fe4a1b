/*
 * Wraps the kabao component of the C_kabao package, exposing its first child as a loader once
 * FairyGUI builds it.
 */
namespace torvatra.C_kabao
{
    using FairyGUI;

    public class con_kabao : GComponent
    {
        public GLoader m_loader;
        public const string URL = "ui://wt4k558jk8fuj";

        public static con_kabao CreateInstance()
        {
            return (con_kabao) UIPackage.CreateObject("C_kabao", "kabao");
        }

        public override void ConstructFromXML(FairyGUI.Utils.XML xml)
        {
            base.ConstructFromXML(xml);
            this.m_loader = (GLoader) base.GetChildAt(0);
        }
    }
}
