/*
 * Typed wrapper for Name_colour. It binds two controllers and a loader at child index 0.
 */
namespace torvatra.Name
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_Name_colour : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GLoader m_zzq_colour;
		public const string URL = "ui://s3c9qiedpe6r2s";

		public con_Name_colour()
		{
		}

		public static con_Name_colour CreateInstance()
		{
			return (con_Name_colour)UIPackage.CreateObject("Name", "Name_colour");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers 0 and 1 map to m_c1 and m_c2 in order.
			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			m_zzq_colour = (GLoader)GetChildAt(0);
		}
	}
}
