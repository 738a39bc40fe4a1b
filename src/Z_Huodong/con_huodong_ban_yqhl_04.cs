/*
 * Binds the huodong_ban_yqhl_04 component: its first controller, plus a text field, a text input
 * and a con_huodong_button11 at children 1 to 3.
 */
namespace torvatra.Z_Huodong
{
	public class con_huodong_ban_yqhl_04:FairyGUI.GComponent
	{
		public FairyGUI.Controller m_c1;
		public FairyGUI.GTextField m_fount_yqm;
		public FairyGUI.GTextInput m_fount_num;
		public con_huodong_button11 m_huodong_button11;
		public const string URL = "ui://sojrsrsyenzk24";
	
		public static con_huodong_ban_yqhl_04 CreateInstance()
		{
			return (con_huodong_ban_yqhl_04)FairyGUI.UIPackage.CreateObject("Z_Huodong","huodong_ban_yqhl_04");
		}
	
		public override void ConstructFromXML(FairyGUI.Utils.XML xml)
		{
			base.ConstructFromXML(xml);
			
			m_c1 = this.GetControllerAt(0);
			m_fount_yqm = (FairyGUI.GTextField)this.GetChildAt(1);
			// m_fount_num is cast to GTextInput, so the child at index 2 must be an input field in
			// the package or the cast throws.
			m_fount_num = (FairyGUI.GTextInput)this.GetChildAt(2);
			m_huodong_button11 = (con_huodong_button11)this.GetChildAt(3);
		}
	}
}
