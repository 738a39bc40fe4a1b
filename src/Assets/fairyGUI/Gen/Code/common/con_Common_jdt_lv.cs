/*
 * A GProgressBar subclass that also exposes its first three children, two images and a text field,
 * by index. The base class keeps the bar state, and this code only binds the parts.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_jdt_lv : GProgressBar
	{
		public GImage m_common_tb_04;
		public GImage m_bar_jy;
		public GTextField m_font_jy;

		public const string URL = "ui://1qrcobko8idp1p";

		public static con_common_jdt_lv CreateInstance()
		{
			return (con_common_jdt_lv)UIPackage.CreateObject("Common","common_jdt_lv");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_common_tb_04 = (GImage)GetChildAt(0);
			m_bar_jy = (GImage)GetChildAt(1);
			m_font_jy = (GTextField)GetChildAt(2);
		}
	}
}
