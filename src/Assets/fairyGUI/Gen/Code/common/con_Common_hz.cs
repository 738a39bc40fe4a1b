/*
 * Extends GProgressBar rather than GComponent, so the object itself is the bar. ConstructFromXML
 * binds four more children at indices 2 to 5: two text fields, a button and a nested
 * con_common_huizhang. Children 0 and 1 are not bound here.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_hz : GProgressBar
	{
		public GTextField m_font_name;
		public GButton m_common_name_button;
		public con_common_huizhang m_common_huizhang;
		public GTextField m_font_lv;

		public const string URL = "ui://1qrcobkohyh54t";

		public static con_common_hz CreateInstance()
		{
			return (con_common_hz)UIPackage.CreateObject("Common","common_hz");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_font_name = (GTextField)GetChildAt(2);
			m_common_name_button = (GButton)GetChildAt(3);
			m_common_huizhang = (con_common_huizhang)GetChildAt(4);
			m_font_lv = (GTextField)GetChildAt(5);
		}
	}
}
