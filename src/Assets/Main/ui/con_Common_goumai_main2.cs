/*
 * Holds the two images of common_goumai_main2, which ConstructFromXML binds to children 0 and 1
 * after base construction. It has no controller or transition.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_goumai_main2 : GComponent
	{
		public GImage m_main_beijing_01;
		public GImage m_black;

		public const string URL = "ui://1qrcobkou28k55";

		public static con_common_goumai_main2 CreateInstance()
		{
			return (con_common_goumai_main2)UIPackage.CreateObject("Common","common_goumai_main2");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_main_beijing_01 = (GImage)GetChildAt(0);
			m_black = (GImage)GetChildAt(1);
		}
	}
}
