/*
 * Holds one con_common_hz progress bar at child 0 and a GGraph at child 1. Both are bound after
 * base construction, and CreateInstance builds the component from the Common package.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_hz_p : GComponent
	{
		public con_common_hz m_common_hz_p;
		public GGraph m_tt;

		public const string URL = "ui://1qrcobkot9mm5q";

		public static con_common_hz_p CreateInstance()
		{
			return (con_common_hz_p)UIPackage.CreateObject("Common","common_hz_p");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_common_hz_p = (con_common_hz)GetChildAt(0);
			m_tt = (GGraph)GetChildAt(1);
		}
	}
}
