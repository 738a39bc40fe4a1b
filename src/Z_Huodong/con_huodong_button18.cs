/*
 * GButton subclass for huodong_button18. Its ConstructFromXML binds the text field at child index
 * 2 to m_font_01 after the base setup creates the children.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_button18:FairyGUI.GButton
	{
		public FairyGUI.GTextField m_font_01;
		public const string URL = "ui://sojrsrsyrsq62p";
	
		public static con_huodong_button18 CreateInstance()
		{
			return (con_huodong_button18)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_button18");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(2);
		}
	}
}
