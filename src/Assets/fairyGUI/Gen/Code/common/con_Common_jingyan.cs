/*
 * A GProgressBar subclass that binds a text field at child 2 and a GGraph at child 3 after base
 * construction. Children 0 and 1 stay unbound here.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_jingyan : GProgressBar
	{
		public GTextField m_font_jy;
		public GGraph m_fire;

		public const string URL = "ui://1qrcobkohxty2i";

		public static con_common_jingyan CreateInstance()
		{
			return (con_common_jingyan)UIPackage.CreateObject("Common","common_jingyan");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_font_jy = (GTextField)GetChildAt(2);
			m_fire = (GGraph)GetChildAt(3);
		}
	}
}
