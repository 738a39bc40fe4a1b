/*
 * Exposes two text fields, children 1 and 2, of a small Common component; ConstructFromXML stores
 * them after its base call, and child 0 stays unbound.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_lv : GComponent
	{
		public GTextField m_font_01;
		public GTextField m_font_02;
		public const string URL = "ui://1qrcobkonqajq9l";

		public con_common_lv()
		{
		}

		public static con_common_lv CreateInstance()
		{
			return (con_common_lv) UIPackage.CreateObject("Common", "common_lv");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_font_01 = (GTextField) base.GetChildAt(1);
			this.m_font_02 = (GTextField) base.GetChildAt(2);
		}
	}
}
