/*
 * Binds Friend_ban_05 from the Z_Friend package: a controller, two background images, two parallel
 * sets of an emblem component with name and talk text, and a text field named m_test.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_ban_05 : GComponent
	{
		public Controller m_c1;
		public GImage m_bg;
		public GImage m_bg_1;
		public GComponent m_common_huizhang;
		public GTextField m_font_name;
		public GTextField m_font_talk;
		public GComponent m_common_huizhang_1;
		public GTextField m_font_name_1;
		public GTextField m_font_talk_1;
		public GTextField m_test;
		public const string URL = "ui://wjguj464vqbq1l";

		public con_Friend_ban_05()
		{
		}

		public static con_Friend_ban_05 CreateInstance()
		{
			return (con_Friend_ban_05)UIPackage.CreateObject("Z_Friend", "Friend_ban_05");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers are indexed apart from children, so controller 0 and child 0 are
			// different objects.
			m_c1 = GetControllerAt(0);
			m_bg = (GImage)GetChildAt(0);
			m_bg_1 = (GImage)GetChildAt(1);
			m_common_huizhang = (GComponent)GetChildAt(2);
			m_font_name = (GTextField)GetChildAt(3);
			m_font_talk = (GTextField)GetChildAt(4);
			// The _1 fields form the second set and come from children 5 to 7.
			m_common_huizhang_1 = (GComponent)GetChildAt(5);
			m_font_name_1 = (GTextField)GetChildAt(6);
			m_font_talk_1 = (GTextField)GetChildAt(7);
			m_test = (GTextField)GetChildAt(8);
		}
	}
}
