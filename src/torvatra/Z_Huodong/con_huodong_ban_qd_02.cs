/*
 * Binds the huodong_ban_qd_02 component: two controllers, a graph, a name field, five
 * con_huodong_star children, three further children and its first transition.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_qd_02:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_c1;
		public FairyGUI.Controller m_c2;
		public FairyGUI.GGraph m_graph_model;
		public FairyGUI.GTextField m_font_heroname;
		public con_huodong_star m_huodong_star_01;
		public con_huodong_star m_huodong_star_02;
		public con_huodong_star m_huodong_star_03;
		public con_huodong_star m_huodong_star_04;
		public con_huodong_star m_huodong_star_05;
		public FairyGUI.GTextField m_font_jy9;
		public FairyGUI.GImage m_huodong_tb_bu;
		public FairyGUI.GTextField m_font_01;
		public FairyGUI.Transition m_t0;
		public const string URL = "ui://sojrsrsyqon91j";
	
		public static con_huodong_ban_qd_02 CreateInstance()
		{
			return (con_huodong_ban_qd_02)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_qd_02");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_c1 = this.GetControllerAt(0);
			m_c2 = this.GetControllerAt(1);
			// Children 0 and 1 have no field, so binding starts at index 2.
			m_graph_model = (FairyGUI.GGraph)this.GetChildAt(2);
			m_font_heroname = (FairyGUI.GTextField)this.GetChildAt(3);
			// The five star fields take consecutive children 4 to 8, in order.
			m_huodong_star_01 = (con_huodong_star)this.GetChildAt(4);
			m_huodong_star_02 = (con_huodong_star)this.GetChildAt(5);
			m_huodong_star_03 = (con_huodong_star)this.GetChildAt(6);
			m_huodong_star_04 = (con_huodong_star)this.GetChildAt(7);
			m_huodong_star_05 = (con_huodong_star)this.GetChildAt(8);
			// Children 9 to 12 are unbound, so m_font_jy9 jumps to index 13. Adding or removing
			// any earlier child moves these last three bindings.
			m_font_jy9 = (FairyGUI.GTextField)this.GetChildAt(13);
			m_huodong_tb_bu = (FairyGUI.GImage)this.GetChildAt(14);
			m_font_01 = (FairyGUI.GTextField)this.GetChildAt(15);
			m_t0 = this.GetTransitionAt(0);
		}
	}
}
