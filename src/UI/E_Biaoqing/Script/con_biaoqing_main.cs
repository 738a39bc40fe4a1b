/*
 * Gives typed access to an E_Biaoqing component. CreateInstance builds it through UIPackage, which
 * E_BiaoqingBinder must have mapped to this class. ConstructFromXML then stores a controller,
 * images, buttons, text fields, a list, two loaders, two nested components and the opening
 * transition by child position.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.E_Biaoqing
{
	public class con_biaoqing_main : GComponent
	{
		public Controller m_c1;
		public GImage m_main_beijing_01;
		public GButton m_common_back_button;
		public GComponent m_medal;
		public GComponent m_common_money;
		public GImage m_biaoqing_ban_02;
		public GImage m_biaoqing_ban_05;
		public GTextField m_font_tili;
		public GButton m_common_button_05;
		public GList m_list_tx;
		public GTextField m_font_tishi;
		public GButton m_common_button_17;
		public GLoader m_preview;
		public GLoader m_zzq_money;
		public GTextField m_font_num;
		public GTextField m_font_tishi_2;
		public GTextField m_font_tishi_3;
		public GButton m_common_button_33;
		public GTextField m_font_tishi_4;
		public GTextField m_font_tishi_5;
		public Transition m_OpenPanel;
		public const string URL = "ui://6wcscpivffkvd";

		public static con_biaoqing_main CreateInstance()
		{
			return (con_biaoqing_main)UIPackage.CreateObject("E_Biaoqing", "biaoqing_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			// The base call creates the children, controller and transition that the lookups below
			// read, so it has to stay first.
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_main_beijing_01 = (GImage)GetChildAt(0);
			m_common_back_button = (GButton)GetChildAt(2);
			// These two are cast only to GComponent, so they expose their own children through
			// GetChild calls, not typed fields.
			m_medal = (GComponent)GetChildAt(3);
			m_common_money = (GComponent)GetChildAt(4);
			m_biaoqing_ban_02 = (GImage)GetChildAt(5);
			m_biaoqing_ban_05 = (GImage)GetChildAt(6);
			m_font_tili = (GTextField)GetChildAt(7);
			m_common_button_05 = (GButton)GetChildAt(8);
			m_list_tx = (GList)GetChildAt(9);
			m_font_tishi = (GTextField)GetChildAt(10);
			m_common_button_17 = (GButton)GetChildAt(11);
			m_preview = (GLoader)GetChildAt(12);
			m_zzq_money = (GLoader)GetChildAt(13);
			m_font_num = (GTextField)GetChildAt(14);
			m_font_tishi_2 = (GTextField)GetChildAt(15);
			m_font_tishi_3 = (GTextField)GetChildAt(16);
			m_common_button_33 = (GButton)GetChildAt(17);
			// Children 1 and 18 are skipped. Inserting a child before index 20 shifts these
			// lookups and makes a cast throw or bind the wrong field.
			m_font_tishi_4 = (GTextField)GetChildAt(19);
			m_font_tishi_5 = (GTextField)GetChildAt(20);
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}
