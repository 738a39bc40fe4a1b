/*
 * Binds the huodong_ban_qd_01 component: three controllers, children 1 through 11 and its first
 * transition. Child 0 gets no field.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_qd_01:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_c1;
		public FairyGUI.Controller m_c2;
		public FairyGUI.Controller m_c3;
		public FairyGUI.GImage m_huodong_ban_11;
		public FairyGUI.GTextField m_font_01;
		public FairyGUI.GLoader m_zzq_bq;
		public FairyGUI.GLoader m_zzq_wp;
		public FairyGUI.GLoader m_zzq_dj;
		public FairyGUI.GTextField m_fount_num;
		public FairyGUI.GImage m_huodong_ban_12;
		public FairyGUI.GImage m_huodong_ban_13;
		public FairyGUI.GImage m_huodong_ban_15;
		public FairyGUI.GList m_list_star;
		public FairyGUI.GImage m_huodong_tb_bu;
		public FairyGUI.Transition m_t0;
		public const string URL = "ui://sojrsrsyqon91h";
	
		public static con_huodong_ban_qd_01 CreateInstance()
		{
			return (con_huodong_ban_qd_01)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_qd_01");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers are taken by index 0 to 2, so their order in the package decides which
			// field holds which controller.
			m_c1 = this.GetControllerAt(0);
			m_c2 = this.GetControllerAt(1);
			m_c3 = this.GetControllerAt(2);
			// Binding starts at child 1. Inserting or removing a child before index 11 in the
			// package shifts every field after it, which makes a cast throw or binds the wrong
			// element.
			m_huodong_ban_11 = (FairyGUI.GImage)this.GetChildAt(1);
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(2);
			m_zzq_bq = (FairyGUI.GLoader)this.GetChildAt(3);
			m_zzq_wp = (FairyGUI.GLoader)this.GetChildAt(4);
			m_zzq_dj = (FairyGUI.GLoader)this.GetChildAt(5);
			m_fount_num = (FairyGUI.GTextField)this.GetChildAt(6);
			m_huodong_ban_12 = (FairyGUI.GImage)this.GetChildAt(7);
			m_huodong_ban_13 = (FairyGUI.GImage)this.GetChildAt(8);
			m_huodong_ban_15 = (FairyGUI.GImage)this.GetChildAt(9);
			m_list_star = (FairyGUI.GList)this.GetChildAt(10);
			m_huodong_tb_bu = (FairyGUI.GImage)this.GetChildAt(11);
			// m_t0 holds the transition at index 0. Nothing here plays it, so starting it is up to
			// callers.
			m_t0 = this.GetTransitionAt(0);
		}
	}
}
