/*
 * Wraps a single child, a con_common_site_main1 at position 0, with no controller or transitions
 * of its own.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_site_main : GComponent
	{
		public con_common_site_main1 m_common_site_main1;
		public const string URL = "ui://1qrcobkopaj326";

		public con_common_site_main()
		{
		}

		public static con_common_site_main CreateInstance()
		{
			return (con_common_site_main) UIPackage.CreateObject("Common", "common_site_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_common_site_main1 = (con_common_site_main1) base.GetChildAt(0);
		}
	}
}
