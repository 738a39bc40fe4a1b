/*
 * Gives typed access to a small Common package component. While CreateInstance's UIPackage call
 * builds the item, ConstructFromXML stores three text fields from children 1 to 3 and the open and
 * close transitions at indexes 0 and 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Common
{
	public class con_common_z_jiesuan_main_08 : GComponent
	{
		public GTextField m_font_jia_01;
		public GTextField m_font_jisha_1;
		public GTextField m_font_num_01;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkoc4rtq9h";

		public static con_common_z_jiesuan_main_08 CreateInstance()
		{
			return (con_common_z_jiesuan_main_08)UIPackage.CreateObject("Common", "common_z_jiesuan_main_08");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_font_jia_01 = (GTextField)GetChildAt(1);
			m_font_jisha_1 = (GTextField)GetChildAt(2);
			m_font_num_01 = (GTextField)GetChildAt(3);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
