/*
 * Holds controller 0 and transitions 0 and 1, and binds children 0 to 7 without gaps. Those
 * children are the nested con_common_revisename, con_common_revisetouxiang and
 * con_common_revisecolour components, three button components and two text fields. Each nested
 * component runs its own ConstructFromXML when the package builds it, so its parts are already
 * bound by the time this method stores it.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_revise_main : GComponent
	{
		public Controller m_c1;
		public con_common_revisename m_common_revisename;
		public con_common_revisetouxiang m_common_revisetouxiang;
		public con_common_revisecolour m_common_revisecolour;
		public con_common_button_02 m_common_button_02;
		public con_common_button_03 m_common_button_03;
		public con_common_button_03_1 m_common_button_03_1;
		public GTextField m_font_id;
		public GTextField m_font_num;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkopaj324";

		public con_common_revise_main()
		{
		}

		public static con_common_revise_main CreateInstance()
		{
			return (con_common_revise_main) UIPackage.CreateObject("Common", "common_revise_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_c1 = base.GetControllerAt(0);
			// Every cast here must match the type the package builds at that position. Otherwise
			// it throws InvalidCastException and the rest of the bindings are left unset.
			this.m_common_revisename = (con_common_revisename) base.GetChildAt(0);
			this.m_common_revisetouxiang = (con_common_revisetouxiang) base.GetChildAt(1);
			this.m_common_revisecolour = (con_common_revisecolour) base.GetChildAt(2);
			this.m_common_button_02 = (con_common_button_02) base.GetChildAt(3);
			this.m_common_button_03 = (con_common_button_03) base.GetChildAt(4);
			this.m_common_button_03_1 = (con_common_button_03_1) base.GetChildAt(5);
			this.m_font_id = (GTextField) base.GetChildAt(6);
			this.m_font_num = (GTextField) base.GetChildAt(7);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
