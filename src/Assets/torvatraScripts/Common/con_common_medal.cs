/*
 * Exposes the image at child 0 and the text field at child 1 of a Common component;
 * ConstructFromXML binds both by position, and CreateInstance casts the package object to this
 * class.
 */
namespace torvatra.Common
{
	using FairyGUI;
	using FairyGUI.Utils;
	using UnityEngine;

	public class con_common_medal : GComponent
	{
		public GImage m_common_tb_13;
		public GTextField m_font_num_01;
		public const string URL = "ui://1qrcobkoerhmqa1";

		public con_common_medal()
		{
		}

		public static con_common_medal CreateInstance()
		{
			return (con_common_medal) UIPackage.CreateObject("Common", "common_medal");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);
			this.m_common_tb_13 = (GImage) base.GetChildAt(0);
			this.m_font_num_01 = (GTextField) base.GetChildAt(1);
		}
	}
}
