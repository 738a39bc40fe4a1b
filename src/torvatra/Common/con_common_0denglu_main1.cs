/*
 * Binds the inner panel of the Common item "common_0denglu_main1", which con_common_0denglu_main
 * holds as its child 0. After the base class builds the children, ConstructFromXML stores images,
 * two text inputs with their labels, two custom buttons and three more text fields by position,
 * then its own open and close transitions. These transitions are separate from the same-named ones
 * on the outer component.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Common
{
    public class con_common_0denglu_main1 : GComponent
	{
		public GImage m_common_ban_01;
		public GImage m_common_tb_03;
		public GTextInput m_font_zhanghao2;
		public GTextField m_font_zhanghao;
		public GImage m_common_tb_04;
		public GTextInput m_font_mima2;
		public GTextField m_font_mima;
		public con_common_button_12 m_common_button_12;
		public con_common_button_13 m_common_button_13;
		public GTextField m_font_bt;
		public GTextField m_font_tishi_01;
		public GTextField m_font_tishi_02;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://1qrcobkofz8g45";
		public static con_common_0denglu_main1 CreateInstance()
		{
			return (con_common_0denglu_main1)UIPackage.CreateObject("Common", "common_0denglu_main1");
		}
		public override void ConstructFromXML(XML xml)

		{
			base.ConstructFromXML(xml);
			m_common_ban_01 = (GImage)GetChildAt(0);
			m_common_tb_03 = (GImage)GetChildAt(1);
			// Typed GTextInput rather than GTextField, so code holding this field can work with
			// the input itself; the label beside it at index 3 is a plain text field.
			m_font_zhanghao2 = (GTextInput)GetChildAt(2);
			m_font_zhanghao = (GTextField)GetChildAt(3);
			m_common_tb_04 = (GImage)GetChildAt(4);
			m_font_mima2 = (GTextInput)GetChildAt(5);
			m_font_mima = (GTextField)GetChildAt(6);
			m_common_button_12 = (con_common_button_12)GetChildAt(7);
			m_common_button_13 = (con_common_button_13)GetChildAt(8);
			// Child 9 is not bound, so the index goes from 8 straight to 10.
			m_font_bt = (GTextField)GetChildAt(10);
			m_font_tishi_01 = (GTextField)GetChildAt(11);
			m_font_tishi_02 = (GTextField)GetChildAt(12);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
