/*
 * GButton subclass for huodong_button16. It binds the text field at child index 2 to m_font_01
 * once base.ConstructFromXML has run.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_button16:FairyGUI.GButton
	{
		public FairyGUI.GTextField m_font_01;
		public const string URL = "ui://sojrsrsyljzd2d";
	
		public static con_huodong_button16 CreateInstance()
		{
			return (con_huodong_button16)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_button16");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(2);
		}
	}
}
