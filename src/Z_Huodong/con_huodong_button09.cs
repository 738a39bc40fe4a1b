/*
 * GButton subclass for huodong_button09. Its ConstructFromXML binds the text field at child index
 * 2 to m_font_01 after the base button setup.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_button09:FairyGUI.GButton
	{
		public FairyGUI.GTextField m_font_01;
		public const string URL = "ui://sojrsrsylbuk11";
	
		public static con_huodong_button09 CreateInstance()
		{
			return (con_huodong_button09)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_button09");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(2);
		}
	}
}
