/*
 * Binds common_dailytasks_main1: a background image, a close button, three con_common_jdt_task01
 * rows and three title text fields, with open and close transitions. ConstructFromXML first builds
 * the children through the base class and then takes each by index.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_dailytasks_main1 : GComponent
	{
		public GImage m_common_ban_01;
		public GButton m_common_close_button;
		public con_common_jdt_task01 m_common_jdt_task01_1;
		public con_common_jdt_task01 m_common_jdt_task01_2;
		public con_common_jdt_task01 m_common_jdt_task01_3;
		public GTextField m_font_bt;
		public GTextField m_font_bt1;
		public GTextField m_font_bt2;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkofz8g49";

		public static con_common_dailytasks_main1 CreateInstance()
		{
			return (con_common_dailytasks_main1)UIPackage.CreateObject("Common","common_dailytasks_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_common_ban_01 = (GImage)GetChildAt(0);
			m_common_close_button = (GButton)GetChildAt(1);
			// The three task rows are the same type at children 2, 3 and 4, and callers tell them
			// apart only by field.
			m_common_jdt_task01_1 = (con_common_jdt_task01)GetChildAt(2);
			m_common_jdt_task01_2 = (con_common_jdt_task01)GetChildAt(3);
			m_common_jdt_task01_3 = (con_common_jdt_task01)GetChildAt(4);
			// Child 5 is not bound.
			m_font_bt = (GTextField)GetChildAt(6);
			m_font_bt1 = (GTextField)GetChildAt(7);
			m_font_bt2 = (GTextField)GetChildAt(8);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
