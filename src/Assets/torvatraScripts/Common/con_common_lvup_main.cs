/*
 * Acts as an outer shell whose only bound child, at position 0, is a con_common_lvup_main1 body.
 * The shell keeps transitions 0 and 1 of its own, separate from the pair the body holds.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_lvup_main : GComponent
	{
		public con_common_lvup_main1 m_common_lvup_main1;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkopaj328";

		public con_common_lvup_main()
		{
		}

		public static con_common_lvup_main CreateInstance()
		{
			return (con_common_lvup_main) UIPackage.CreateObject("Common", "common_lvup_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			// The cast throws InvalidCastException unless the package builds child 0 as
			// con_common_lvup_main1.
			this.m_common_lvup_main1 = (con_common_lvup_main1) base.GetChildAt(0);
			this.m_OpenPanel = base.GetTransitionAt(0);
			this.m_ClosePanel = base.GetTransitionAt(1);
		}
	}
}
