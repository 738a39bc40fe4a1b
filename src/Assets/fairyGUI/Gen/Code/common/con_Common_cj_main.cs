/*
 * Binds the children of common_cj_main: a close button, two text inputs, several custom button
 * components and text fields, plus one controller and two transitions. CreateInstance builds it
 * from the Common package. ConstructFromXML lets the base class build the children and then picks
 * each one by position, so every field depends on the layout order in the package.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_cj_main : GComponent
	{
		public Controller m_c1;
		public GImage m_common_ban_01;
		public GButton m_common_close_button;
		public GTextField m_font_bt;
		public GImage m_common_tb_03;
		public GTextInput m_font_zhanghao2;
		public GImage m_common_tb_04;
		public GTextInput m_font_mima2;
		public GImage m_common_cj_ban_04;
		public con_common_button_jt_3 m_common_button_jt_3;
		public con_common_button_jt_2 m_common_button_jt_2;
		public con_common_button_jt_2 m_common_button_jt_2_1;
		public con_common_button_24 m_common_button_24;
		public GTextField m_font_jiami;
		public GLoader m_zzq_city;
		public GTextField m_font_01;
		public GTextField m_font_02;
		public GTextField m_font_03;
		public GTextField m_font_04;
		public GTextField m_font_ts;
		public GTextField m_font_ts_2;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;

		public const string URL = "ui://1qrcobkoqc5r6g";

		public static con_common_cj_main CreateInstance()
		{
			return (con_common_cj_main)UIPackage.CreateObject("Common","common_cj_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_common_ban_01 = (GImage)GetChildAt(0);
			m_common_close_button = (GButton)GetChildAt(1);
			// Child 2 is skipped and stays unbound. Each index below must track the layout, or the
			// cast fails or binds the wrong child.
			m_font_bt = (GTextField)GetChildAt(3);
			m_common_tb_03 = (GImage)GetChildAt(4);
			m_font_zhanghao2 = (GTextInput)GetChildAt(5);
			m_common_tb_04 = (GImage)GetChildAt(6);
			m_font_mima2 = (GTextInput)GetChildAt(7);
			m_common_cj_ban_04 = (GImage)GetChildAt(8);
			m_common_button_jt_3 = (con_common_button_jt_3)GetChildAt(9);
			m_common_button_jt_2 = (con_common_button_jt_2)GetChildAt(10);
			// Children 10 and 11 share the type con_common_button_jt_2 and differ only by index.
			m_common_button_jt_2_1 = (con_common_button_jt_2)GetChildAt(11);
			m_common_button_24 = (con_common_button_24)GetChildAt(12);
			m_font_jiami = (GTextField)GetChildAt(13);
			m_zzq_city = (GLoader)GetChildAt(14);
			m_font_01 = (GTextField)GetChildAt(15);
			m_font_02 = (GTextField)GetChildAt(16);
			m_font_03 = (GTextField)GetChildAt(17);
			m_font_04 = (GTextField)GetChildAt(18);
			// Index 19 is skipped between the fourth text field and the two tip fields.
			m_font_ts = (GTextField)GetChildAt(20);
			m_font_ts_2 = (GTextField)GetChildAt(21);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}
