/*
 * Binds common_lcb_02: a controller at index 0, a GLoader at child 2 and a text field at child 3,
 * all after base construction. Children 0 and 1 stay unbound.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_lcb_02 : GComponent
	{
		public Controller m_c1;
		public GLoader m_zzq_dj;
		public GTextField m_fount_num;

		public const string URL = "ui://1qrcobkosdnq7i";

		public static con_common_lcb_02 CreateInstance()
		{
			return (con_common_lcb_02)UIPackage.CreateObject("Common","common_lcb_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_zzq_dj = (GLoader)GetChildAt(2);
			m_fount_num = (GTextField)GetChildAt(3);
		}
	}
}
