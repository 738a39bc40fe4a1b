/*
 * Gives typed access to a Game package component with four text fields, children 0 to 3.
 * ConstructFromXML stores them after the base call creates them, and the class has no controller
 * or transition lookups.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Game
{
	public class con_game_01 : GComponent
	{
		public GTextField m_font_fwq;
		public GTextField m_font_fjh;
		public GTextField m_font_fwq_num;
		public GTextField m_font_fjh_num;
		public const string URL = "ui://5mltw8n2sje8u6v";

		public static con_game_01 CreateInstance()
		{
			return (con_game_01)UIPackage.CreateObject("Game", "game_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_font_fwq = (GTextField)GetChildAt(0);
			m_font_fjh = (GTextField)GetChildAt(1);
			m_font_fwq_num = (GTextField)GetChildAt(2);
			m_font_fjh_num = (GTextField)GetChildAt(3);
		}
	}
}
