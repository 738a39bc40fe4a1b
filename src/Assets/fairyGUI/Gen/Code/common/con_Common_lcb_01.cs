/*
 * Binds common_lcb_01: a controller, two images, a task text field, a progress bar, two button
 * components, a GList and a number field, children 0 to 7 in order. It is a plain GComponent, so
 * the progress bar is a child here, not the object itself as in con_common_jdt_lv.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_lcb_01 : GComponent
	{
		public Controller m_c1;
		public GImage m_common_lcb_02;
		public GImage m_common_lcb_01;
		public GTextField m_fount_task;
		public GProgressBar m_common_jdt_site;
		public con_common_button_25 m_common_button_25;
		public con_common_button_26 m_common_button_26;
		public GList m_list_jl;
		public GTextField m_font_num;

		public const string URL = "ui://1qrcobkosdnq7a";

		public static con_common_lcb_01 CreateInstance()
		{
			return (con_common_lcb_01)UIPackage.CreateObject("Common","common_lcb_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_common_lcb_02 = (GImage)GetChildAt(0);
			m_common_lcb_01 = (GImage)GetChildAt(1);
			m_fount_task = (GTextField)GetChildAt(2);
			m_common_jdt_site = (GProgressBar)GetChildAt(3);
			m_common_button_25 = (con_common_button_25)GetChildAt(4);
			m_common_button_26 = (con_common_button_26)GetChildAt(5);
			m_list_jl = (GList)GetChildAt(6);
			m_font_num = (GTextField)GetChildAt(7);
		}
	}
}
