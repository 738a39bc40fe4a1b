/*
 * Binds the huodong_ban_xuyuan_03 component: children 2 to 5, which include a
 * con_huodong_button12, and four transitions held as m_one, m_two, m_three and m_restart.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_xuyuan_03:FairyGUI.GComponent
	{
		public FairyGUI.GLoader m_zzq_dj;
		public FairyGUI.GTextField m_fount_num;
		public FairyGUI.GTextField m_fount_ms;
		public con_huodong_button12 m_huodong_button12;
		public FairyGUI.Transition m_one;
		public FairyGUI.Transition m_two;
		public FairyGUI.Transition m_three;
		public FairyGUI.Transition m_restart;
		public const string URL = "ui://sojrsrsyenzk1o";
	
		public static con_huodong_ban_xuyuan_03 CreateInstance()
		{
			return (con_huodong_ban_xuyuan_03)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_xuyuan_03");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children 0 and 1 have no field.
			m_zzq_dj = (FairyGUI.GLoader)this.GetChildAt(2);
			m_fount_num = (FairyGUI.GTextField)this.GetChildAt(3);
			m_fount_ms = (FairyGUI.GTextField)this.GetChildAt(4);
			m_huodong_button12 = (con_huodong_button12)this.GetChildAt(5);
			// Transitions are fetched by index 0 to 3, so the package must define them in that
			// order for each field to hold the matching one. None of them is played here.
			m_one = this.GetTransitionAt(0);
			m_two = this.GetTransitionAt(1);
			m_three = this.GetTransitionAt(2);
			m_restart = this.GetTransitionAt(3);
		}
	}
}
