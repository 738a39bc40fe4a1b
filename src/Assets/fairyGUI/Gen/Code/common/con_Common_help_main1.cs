/*
 * Binds common_help_main1: a background, a close button, title text and a GList at child 4, plus
 * open and close transitions. Fields are taken by position after the base class builds the
 * children, and child 2 is skipped.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_help_main1 : GComponent
	{
		public GImage m_common_ban_01;
		public GButton m_common_close_button;
		public GTextField m_font_bt;
		public GList m_list_01;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkoo2oc7m";

		public static con_common_help_main1 CreateInstance()
		{
			return (con_common_help_main1)UIPackage.CreateObject("Common","common_help_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_common_ban_01 = (GImage)GetChildAt(0);
			m_common_close_button = (GButton)GetChildAt(1);
			m_font_bt = (GTextField)GetChildAt(3);
			m_list_01 = (GList)GetChildAt(4);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
