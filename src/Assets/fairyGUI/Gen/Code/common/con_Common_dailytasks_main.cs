/*
 * Wraps common_dailytasks_main. After base construction it binds child 0 as a plain GComponent and
 * child 1 as the inner con_common_dailytasks_main1 panel, plus transitions 0 and 1.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_dailytasks_main : GComponent
	{
		public GComponent m_black;
		public con_common_dailytasks_main1 m_common_dailytasks_main1;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkopaj325";

		public static con_common_dailytasks_main CreateInstance()
		{
			return (con_common_dailytasks_main)UIPackage.CreateObject("Common","common_dailytasks_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// m_black is cast only to GComponent, so it exposes no typed fields of its own.
			m_black = (GComponent)GetChildAt(0);
			m_common_dailytasks_main1 = (con_common_dailytasks_main1)GetChildAt(1);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
