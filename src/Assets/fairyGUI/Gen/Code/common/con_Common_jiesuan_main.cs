/*
 * Wraps common_jiesuan_main, which holds both con_common_sslose_main1 and con_common_sswin_main1
 * at children 0 and 1, plus a controller at index 0. The code here binds them but does not choose
 * which one is shown.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_jiesuan_main : GComponent
	{
		public Controller m_c1;
		public con_common_sslose_main1 m_common_sslose_main1;
		public con_common_sswin_main1 m_common_sswin_main1;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkogubg57";

		public static con_common_jiesuan_main CreateInstance()
		{
			return (con_common_jiesuan_main)UIPackage.CreateObject("Common","common_jiesuan_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_common_sslose_main1 = (con_common_sslose_main1)GetChildAt(0);
			m_common_sswin_main1 = (con_common_sswin_main1)GetChildAt(1);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
