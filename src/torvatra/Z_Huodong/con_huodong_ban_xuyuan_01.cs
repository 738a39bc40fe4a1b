/*
 * Binds the huodong_ban_xuyuan_01 component, holding controller m_showCtrl and two nested
 * components at children 0 and 1.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_xuyuan_01:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_showCtrl;
		public con_huodong_xuyuan_main_01 m_huodong_xuyuan_main_01;
		public con_huodong_xuyuan_main_02 m_huodong_xuyuan_main_02;
		public const string URL = "ui://sojrsrsyenzk1l";
	
		public static con_huodong_ban_xuyuan_01 CreateInstance()
		{
			return (con_huodong_ban_xuyuan_01)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_xuyuan_01");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_showCtrl = this.GetControllerAt(0);
			// Each cast throws InvalidCastException if the package creates a different class at
			// that index.
			m_huodong_xuyuan_main_01 = (con_huodong_xuyuan_main_01)this.GetChildAt(0);
			m_huodong_xuyuan_main_02 = (con_huodong_xuyuan_main_02)this.GetChildAt(1);
		}
	}
}
