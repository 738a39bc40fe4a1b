/*
 * Gives typed access to a Game package component. CreateInstance builds it through UIPackage, and
 * ConstructFromXML stores its image, three text fields, four buttons and loader from children 0 to
 * 8 in display order.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Game
{
	public class con_game_ban_dianzan : GComponent
	{
		public GImage m_game_ban_dianzan;
		public GTextField m_font_fwq;
		public GButton m_game_button_zan;
		public GButton m_game_button_low;
		public GTextField m_font_zan;
		public GTextField m_font_low;
		public GButton m_game_button_right;
		public GButton m_game_button_left;
		public GLoader m_zzq_tx;
		public const string URL = "ui://5mltw8n2hxty1v";

		public static con_game_ban_dianzan CreateInstance()
		{
			return (con_game_ban_dianzan)UIPackage.CreateObject("Game", "game_ban_dianzan");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Every child from 0 to 8 is bound with no gaps. Inserting any child into the layout
			// shifts all later lookups, and their casts then throw or bind the wrong object.
			m_game_ban_dianzan = (GImage)GetChildAt(0);
			m_font_fwq = (GTextField)GetChildAt(1);
			m_game_button_zan = (GButton)GetChildAt(2);
			m_game_button_low = (GButton)GetChildAt(3);
			m_font_zan = (GTextField)GetChildAt(4);
			m_font_low = (GTextField)GetChildAt(5);
			m_game_button_right = (GButton)GetChildAt(6);
			m_game_button_left = (GButton)GetChildAt(7);
			m_zzq_tx = (GLoader)GetChildAt(8);
		}
	}
}
