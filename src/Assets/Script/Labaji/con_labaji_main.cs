/*
 * Exposes the single loader of a FairyGUI component, bound after the base builds it.
 * CreateInstance needs LabajiBinder.BindAll to have run first.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Labaji
{
    public class con_labaji_main : GComponent
    {
        public GLoader m_zzq_labaji;

        public const string URL = "ui://50gowhr6lo5s25";

        public static con_labaji_main CreateInstance()
        {
            // Without that registration this cast throws InvalidCastException.
            return (con_labaji_main)UIPackage.CreateObject("Labaji", "labaji_main");
        }

        public override void ConstructFromXML(XML xml)
        {
            base.ConstructFromXML(xml);

            m_zzq_labaji = (GLoader)GetChildAt(0);
        }
    }
}
