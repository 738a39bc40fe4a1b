/*
 * GButton subclass for huodong_button10 that binds two text fields, one at child 2 and one at
 * child 4, leaving child 3 unbound, after the base button setup.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_button10:FairyGUI.GButton
	{
		public FairyGUI.GTextField m_font_01;
		public FairyGUI.GTextField m_font_02;
		public const string URL = "ui://sojrsrsylbuk13";
	
		public static con_huodong_button10 CreateInstance()
		{
			return (con_huodong_button10)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_button10");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(2);
			m_font_02 = (FairyGUI.GTextField)this.GetChildAt(4);
		}
	}
}
