/*
 * Wraps common_huizhang, whose single bound child is the GLoader at index 0. con_common_hz holds
 * one of these, so a change to this layout affects it too.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_huizhang : GComponent
	{
		public GLoader m_zzq_huizhang;

		public const string URL = "ui://1qrcobko95ty2w";

		public static con_common_huizhang CreateInstance()
		{
			return (con_common_huizhang)UIPackage.CreateObject("Common","common_huizhang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_zzq_huizhang = (GLoader)GetChildAt(0);
		}
	}
}
