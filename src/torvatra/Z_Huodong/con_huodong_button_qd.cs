/*
 * Binds the huodong_button_qd component, a GComponent. It stores its first controller, a
 * con_huodong_button09 and a con_huodong_button10 at children 0 and 1, and text fields at children
 * 2 and 3.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_button_qd:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_c1;
		public con_huodong_button09 m_huodong_button09;
		public con_huodong_button10 m_huodong_button10;
		public FairyGUI.GTextField m_fount_qd_01;
		public FairyGUI.GTextField m_fount_qd_02;
		public const string URL = "ui://sojrsrsyenzk1m";
	
		public static con_huodong_button_qd CreateInstance()
		{
			return (con_huodong_button_qd)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_button_qd");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_c1 = this.GetControllerAt(0);
			// The nested buttons have already bound their own text fields by the time these casts
			// run, because the base call creates them.
			m_huodong_button09 = (con_huodong_button09)this.GetChildAt(0);
			m_huodong_button10 = (con_huodong_button10)this.GetChildAt(1);
			m_fount_qd_01 = (FairyGUI.GTextField)this.GetChildAt(2);
			m_fount_qd_02 = (FairyGUI.GTextField)this.GetChildAt(3);
		}
	}
}
