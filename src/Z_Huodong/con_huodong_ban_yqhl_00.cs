/*
 * Binds the huodong_ban_yqhl_00 component from the Z_Huodong package to a typed class.
 * CreateInstance builds it through the package, and ConstructFromXML stores its first eight
 * children in typed fields, including a nested con_huodong_ban_yqhl_04. The fields stay null until
 * construction finishes.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_yqhl_00:FairyGUI.GComponent
	{
		public con_huodong_ban_yqhl_04 m_huodong_ban_yqhl_04;
		public FairyGUI.GImage m_huodong_ban_02;
		public FairyGUI.GTextField m_fount_name_01;
		public FairyGUI.GList m_list_01;
		public FairyGUI.GTextField m_fount_ms;
		public FairyGUI.GTextField m_fount_yqm;
		public FairyGUI.GList m_list_02;
		public FairyGUI.GTextField m_fount_ms1;
		public const string URL = "ui://sojrsrsyenzk25";
	
		public static con_huodong_ban_yqhl_00 CreateInstance()
		{
			return (con_huodong_ban_yqhl_00)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_yqhl_00");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			// Children are read by position, so indices 0 to 7 must match the package layout. If a
			// child is reordered, the cast throws or the wrong element gets bound.
			m_huodong_ban_yqhl_04 = (con_huodong_ban_yqhl_04)this.GetChildAt(0);
			m_huodong_ban_02 = (FairyGUI.GImage)this.GetChildAt(1);
			m_fount_name_01 = (FairyGUI.GTextField)this.GetChildAt(2);
			m_list_01 = (FairyGUI.GList)this.GetChildAt(3);
			m_fount_ms = (FairyGUI.GTextField)this.GetChildAt(4);
			m_fount_yqm = (FairyGUI.GTextField)this.GetChildAt(5);
			m_list_02 = (FairyGUI.GList)this.GetChildAt(6);
			m_fount_ms1 = (FairyGUI.GTextField)this.GetChildAt(7);
		}
	}
}
