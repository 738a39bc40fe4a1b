/*
 * Binds Friend_font from the Z_Friend package: one controller and three text fields.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Z_Friend
{
	public class con_Friend_font : GComponent
	{
		public Controller m_c1;
		public GTextField m_font_yxz;
		public GTextField m_font_zx;
		public GTextField m_font_lxz;
		public const string URL = "ui://wjguj4648t0c1d";

		public con_Friend_font()
		{
		}

		public static con_Friend_font CreateInstance()
		{
			return (con_Friend_font)UIPackage.CreateObject("Z_Friend", "Friend_font");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Both lists start at index 0: controller 0, then children 0 to 2 in layout order, so
			// none is skipped.
			m_c1 = GetControllerAt(0);
			m_font_yxz = (GTextField)GetChildAt(0);
			m_font_zx = (GTextField)GetChildAt(1);
			m_font_lxz = (GTextField)GetChildAt(2);
		}
	}
}
