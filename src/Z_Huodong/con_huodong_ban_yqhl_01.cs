/*
 * Binds the huodong_ban_yqhl_01 component to typed fields: its first controller and children 3
 * through 9, which include two lists and three nested button types.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_yqhl_01:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_c1;
		public FairyGUI.GTextField m_fount_yq;
		public FairyGUI.GTextField m_fount_num;
		public FairyGUI.GList m_list_01;
		public FairyGUI.GList m_list_02;
		public con_huodong_button11 m_huodong_button11;
		public con_huodong_button14 m_huodong_button14;
		public con_huodong_button16 m_huodong_button16;
		public const string URL = "ui://sojrsrsyenzk21";
	
		public static con_huodong_ban_yqhl_01 CreateInstance()
		{
			return (con_huodong_ban_yqhl_01)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_yqhl_01");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Controllers and children are looked up by index after the base call has built them.
			// Children 0 to 2 are left unbound, so inserting a child before index 3 in the package
			// shifts every later binding.
			m_c1 = this.GetControllerAt(0);
			m_fount_yq = (FairyGUI.GTextField)this.GetChildAt(3);
			m_fount_num = (FairyGUI.GTextField)this.GetChildAt(4);
			m_list_01 = (FairyGUI.GList)this.GetChildAt(5);
			m_list_02 = (FairyGUI.GList)this.GetChildAt(6);
			m_huodong_button11 = (con_huodong_button11)this.GetChildAt(7);
			m_huodong_button14 = (con_huodong_button14)this.GetChildAt(8);
			m_huodong_button16 = (con_huodong_button16)this.GetChildAt(9);
		}
	}
}
