/*
 * Gives typed access to a small E_Biaoqing component. While CreateInstance's UIPackage call builds
 * it, ConstructFromXML stores its controller, the image at child 0 and the loader at child 1.
 */
using FairyGUI;
using FairyGUI.Utils;
using UnityEngine;

namespace torvatra.E_Biaoqing
{
	public class con_biaoqing_kuang : GComponent
	{
		public Controller m_c1;
		public GImage m_biaoqing_ban_04;
		public GLoader m_zzq_biaoqing;
		public const string URL = "ui://6wcscpivffkve";

		public static con_biaoqing_kuang CreateInstance()
		{
			return (con_biaoqing_kuang)UIPackage.CreateObject("E_Biaoqing", "biaoqing_kuang");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_biaoqing_ban_04 = (GImage)GetChildAt(0);
			m_zzq_biaoqing = (GLoader)GetChildAt(1);
		}
	}
}
