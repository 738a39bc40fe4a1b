/*
 * Gives typed access to a Game package component. While CreateInstance's UIPackage call builds it,
 * ConstructFromXML stores one controller and two sets of three text fields. The sets are children
 * 0 to 2 and 3 to 5, with no gap, so the layout must keep six text fields first and in that order
 * or a cast throws.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Game
{
	public class con_chatItem : GComponent
	{
		public Controller m_c1;
		public GTextField m_mes_lv_01;
		public GTextField m_mes_name_01;
		public GTextField m_mes_talk_01;
		public GTextField m_mes_lv_02;
		public GTextField m_mes_name_02;
		public GTextField m_mes_talk_02;
		public const string URL = "ui://5mltw8n2nuunu56";

		public static con_chatItem CreateInstance()
		{
			return (con_chatItem)UIPackage.CreateObject("Game", "chatItem");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_mes_lv_01 = (GTextField)GetChildAt(0);
			m_mes_name_01 = (GTextField)GetChildAt(1);
			m_mes_talk_01 = (GTextField)GetChildAt(2);
			m_mes_lv_02 = (GTextField)GetChildAt(3);
			m_mes_name_02 = (GTextField)GetChildAt(4);
			m_mes_talk_02 = (GTextField)GetChildAt(5);
		}
	}
}
