/*
 * Binds the huodong_ban_lb_01 component, mapping children 0 to 7 in order to a loader, several
 * text fields and a con_huodong_button15. Every child up to index 7 is bound.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_lb_01:FairyGUI.GComponent
	{
		public FairyGUI.GLoader m_zzq_02;
		public FairyGUI.GTextField m_font_01;
		public FairyGUI.GTextField m_font_03;
		public con_huodong_button15 m_huodong_button15;
		public FairyGUI.GTextField m_font_05;
		public FairyGUI.GTextField m_font_06;
		public FairyGUI.GTextField m_font_07;
		public FairyGUI.GTextField m_font_08;
		public const string URL = "ui://sojrsrsyfvr12c";
	
		public static con_huodong_ban_lb_01 CreateInstance()
		{
			return (con_huodong_ban_lb_01)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_lb_01");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_zzq_02 = (FairyGUI.GLoader)this.GetChildAt(0);
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(1);
			m_font_03 = (FairyGUI.GTextField)this.GetChildAt(2);
			// Child 3 must be created by the package as a con_huodong_button15, otherwise the cast
			// throws. That button binds its own text field when it is built.
			m_huodong_button15 = (con_huodong_button15)this.GetChildAt(3);
			m_font_05 = (FairyGUI.GTextField)this.GetChildAt(4);
			m_font_06 = (FairyGUI.GTextField)this.GetChildAt(5);
			m_font_07 = (FairyGUI.GTextField)this.GetChildAt(6);
			m_font_08 = (FairyGUI.GTextField)this.GetChildAt(7);
		}
	}
}
