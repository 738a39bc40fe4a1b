/*
 * GButton subclass for huodong_button04. m_c1 takes controller index 1 rather than 0, and
 * m_font_01 and m_font_02 take children 2 and 3.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_button04:FairyGUI.GButton
	{
		public FairyGUI.Controller m_c1;
		public FairyGUI.GTextField m_font_01;
		public FairyGUI.GTextField m_font_02;
		public const string URL = "ui://sojrsrsylbukw";
	
		public static con_huodong_button04 CreateInstance()
		{
			return (con_huodong_button04)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_button04");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_c1 = this.GetControllerAt(1);
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(2);
			m_font_02 = (FairyGUI.GTextField)this.GetChildAt(3);
		}
	}
}
