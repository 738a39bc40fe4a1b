/*
 * Binds a Z_Friend component to typed fields, so callers can reach its icon component, text
 * fields, two loaders and apply button without looking children up by index each time.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_ban_03 : GComponent
	{
		public GComponent m_icon;
		public GTextField m_font_name;
		public GTextField m_font_lv;
		public GTextField m_font_dangqian;
		public GLoader m_zzq_tb;
		public GLoader m_zzq_star_06;
		public GTextField m_font_yidacheng;
		public con_Friend_button_05 m_apply;
		public const string URL = "ui://wjguj464vqbq1g";

		public con_Friend_ban_03()
		{
		}

		public static con_Friend_ban_03 CreateInstance()
		{
			return (con_Friend_ban_03)UIPackage.CreateObject("Z_Friend", "Friend_ban_03");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// This runs once the children already exist. Child 0 is skipped and stays unbound, and
			// indices 1 to 8 must match the layout order or a cast below throws.
			m_icon = (GComponent)GetChildAt(1);
			m_font_name = (GTextField)GetChildAt(2);
			m_font_lv = (GTextField)GetChildAt(3);
			m_font_dangqian = (GTextField)GetChildAt(4);
			m_zzq_tb = (GLoader)GetChildAt(5);
			m_zzq_star_06 = (GLoader)GetChildAt(6);
			m_font_yidacheng = (GTextField)GetChildAt(7);
			m_apply = (con_Friend_button_05)GetChildAt(8);
		}
	}
}
