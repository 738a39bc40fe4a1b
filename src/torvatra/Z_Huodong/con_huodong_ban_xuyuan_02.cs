/*
 * Binds the huodong_ban_xuyuan_02 component, keeping a loader from child 1 and a text field from
 * child 2. Child 0 is left unbound.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_xuyuan_02:FairyGUI.GComponent
	{
		public FairyGUI.GLoader m_zzq_dj;
		public FairyGUI.GTextField m_fount_num;
		public const string URL = "ui://sojrsrsyenzk1n";
	
		public static con_huodong_ban_xuyuan_02 CreateInstance()
		{
			return (con_huodong_ban_xuyuan_02)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_xuyuan_02");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Read after the base call, which creates these children.
			m_zzq_dj = (FairyGUI.GLoader)this.GetChildAt(1);
			m_fount_num = (FairyGUI.GTextField)this.GetChildAt(2);
		}
	}
}
