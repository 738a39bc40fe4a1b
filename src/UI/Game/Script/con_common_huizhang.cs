/*
 * Gives typed access to a Game package component. While CreateInstance's UIPackage call builds it,
 * ConstructFromXML stores its controller, the loader at child 0 and the image at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.Game
{
	public class con_common_huizhang : GComponent
	{
		public Controller m_c1;
		public GLoader m_zzq_huizhang;
		public GImage m_item_kill;
		public const string URL = "ui://5mltw8n2hyh5u5e";

		public static con_common_huizhang CreateInstance()
		{
			return (con_common_huizhang)UIPackage.CreateObject("Game", "common_huizhang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_zzq_huizhang = (GLoader)GetChildAt(0);
			m_item_kill = (GImage)GetChildAt(1);
		}
	}
}
