/*
 * Extends GButton, so each row has button behaviour. It binds a controller, a loader, three text
 * fields, a progress bar and two button components. Children 0 to 2 are not bound, and the rest
 * follow from index 3 to 9.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_jdt_task01 : GButton
	{
		public Controller m_c1;
		public GLoader m_zzq_dj;
		public GTextField m_fount_task;
		public GTextField m_fount_num;
		public GProgressBar m_common_jdt_site;
		public GTextField m_fount_num_2;
		public con_common_button_27 m_common_button_27;
		public con_common_button_25 m_get;

		public const string URL = "ui://1qrcobkojig21w";

		public static con_common_jdt_task01 CreateInstance()
		{
			return (con_common_jdt_task01)UIPackage.CreateObject("Common","common_jdt_task01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_zzq_dj = (GLoader)GetChildAt(3);
			m_fount_task = (GTextField)GetChildAt(4);
			m_fount_num = (GTextField)GetChildAt(5);
			m_common_jdt_site = (GProgressBar)GetChildAt(6);
			m_fount_num_2 = (GTextField)GetChildAt(7);
			m_common_button_27 = (con_common_button_27)GetChildAt(8);
			// m_get is the con_common_button_25 at index 9; con_common_lcb_01 uses the same type
			// for its own button.
			m_get = (con_common_button_25)GetChildAt(9);
		}
	}
}
