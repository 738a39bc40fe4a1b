/*
 * Binds the Common item "common_back_main1", the panel placed at index 0 of con_common_back_main.
 * It holds one controller, a background image, two custom buttons, several text fields and two
 * transitions, each picked by position after the base class has built the children.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Common
{
    public class con_common_back_main1 : GComponent
	{
		public Controller m_c1;
		public GImage m_common_ban_01;
		public GTextField m_font_newname;
		public con_common_button_01 m_common_button_01;
		public con_common_button_04 m_common_button_04;
		public GTextField m_font_newname_2;
		public GTextField m_font_bt;
		public GTextField m_font_02;
		public GTextField m_font_03;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkofz8g47";
		public static con_common_back_main1 CreateInstance()
		{
			return (con_common_back_main1)UIPackage.CreateObject("Common", "common_back_main1");
		}
		public override void ConstructFromXML(XML xml)

		{
			base.ConstructFromXML(xml);
			m_c1 = GetControllerAt(0);
			m_common_ban_01 = (GImage)GetChildAt(0);
			m_font_newname = (GTextField)GetChildAt(1);
			m_common_button_01 = (con_common_button_01)GetChildAt(2);
			m_common_button_04 = (con_common_button_04)GetChildAt(3);
			m_font_newname_2 = (GTextField)GetChildAt(4);
			// Children 5 and 8 are not bound, so the indices jump from 4 to 6 and from 7 to 9;
			// moving children in the layout would shift these.
			m_font_bt = (GTextField)GetChildAt(6);
			m_font_02 = (GTextField)GetChildAt(7);
			m_font_03 = (GTextField)GetChildAt(9);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
