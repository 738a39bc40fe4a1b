/*
 * Binds the huodong_ban_sc_01 component: its first controller and children 0 to 4, which are a
 * loader, two text fields, a con_huodong_button07 and a con_huodong_button08.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_sc_01:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_c1;
		public FairyGUI.GLoader m_zzq_01;
		public con_huodong_button07 m_huodong_button07;
		public FairyGUI.GTextField m_font_04;
		public FairyGUI.GTextField m_font_06;
		public con_huodong_button08 m_huodong_button08;
		public const string URL = "ui://sojrsrsyfvr12b";
	
		public static con_huodong_ban_sc_01 CreateInstance()
		{
			return (con_huodong_ban_sc_01)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_sc_01");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_c1 = this.GetControllerAt(0);
			m_zzq_01 = (FairyGUI.GLoader)this.GetChildAt(0);
			// Each nested button type binds its own text field at child 2 when the package creates
			// it.
			m_huodong_button07 = (con_huodong_button07)this.GetChildAt(1);
			m_font_04 = (FairyGUI.GTextField)this.GetChildAt(2);
			m_font_06 = (FairyGUI.GTextField)this.GetChildAt(3);
			m_huodong_button08 = (con_huodong_button08)this.GetChildAt(4);
		}
	}
}
