/*
 * Wraps common_help, whose only bound child is the text field at index 0. ConstructFromXML reads
 * it after base construction, and CreateInstance builds the component from the Common package.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_help : GComponent
	{
		public GTextField m_font_zhanghao;

		public const string URL = "ui://1qrcobkoo2oc7n";

		public static con_common_help CreateInstance()
		{
			return (con_common_help)UIPackage.CreateObject("Common","common_help");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_font_zhanghao = (GTextField)GetChildAt(0);
		}
	}
}
