/*
 * Binds the many children of common_goumai_main1 to typed fields so callers can fill its text,
 * progress bars, loaders and star icons and play its six transitions. CreateInstance builds the
 * object from the Common package. ConstructFromXML then runs base construction first, because the
 * children and transitions exist only after it, and fetches each one by its position.
 */
namespace torvatra.Common {
    using FairyGUI;
    using FairyGUI.Utils;
    using DG.Tweening;
	using ActionEvents;

	public class con_common_goumai_main1 : GComponent
	{
		public Controller m_c1;
		public GImage m_main_beijing_01;
		public GImage m_common_tb_15_1;
		public GImage m_common_tb_15_2;
		public GGraph m_effect;
		public GImage m_common_gxhd;
		public GGraph m_touchmodel;
		public GLoader m_zzq_hb;
		public GTextField m_font_num;
		public GLoader m_zzq_bx;
		public GTextField m_font_bxname;
		public GProgressBar m_hero_jdt_01;
		public GProgressBar m_hero_jdt_02;
		public GProgressBar m_hero_jdt_03;
		public GTextField m_font_tili;
		public GTextField m_font_sudu;
		public GTextField m_font_tiaoyue;
		public GTextField m_font_tili_num;
		public GTextField m_font_sudu_num;
		public GTextField m_font_tiaoyue_num;
		public GLoader m_zzq_star_01;
		public GLoader m_zzq_star_02;
		public GLoader m_zzq_star_03;
		public GLoader m_zzq_star_04;
		public GLoader m_zzq_star_05;
		public GTextField m_font_heroname;
		public GTextField m_font_dianji;
		public GTextField m_font_bqname;
		public GGraph m_effect_box;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public Transition m_t2;
		public Transition m_t3;
		public Transition m_t4;
		public Transition m_t5;

		public const string URL = "ui://1qrcobkofz8g4b";

		/// <summary>
		/// The cast throws if the package item under this name is of another type, so the class and
		/// the item must stay paired.
		/// </summary>
		public static con_common_goumai_main1 CreateInstance()
		{
			return (con_common_goumai_main1)UIPackage.CreateObject("Common","common_goumai_main1");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Index 0 is the first controller; nothing here reads or sets its pages.
			m_c1 = GetControllerAt(0);
			m_main_beijing_01 = (GImage)GetChildAt(0);
			// Indices 1 and 3 are skipped, so those children are reachable only through
			// GetChildAt. Every index here must follow the child order in the package layout, or a
			// cast throws or the wrong child is bound.
			m_common_tb_15_1 = (GImage)GetChildAt(2);
			m_common_tb_15_2 = (GImage)GetChildAt(4);
			m_effect = (GGraph)GetChildAt(5);
			m_common_gxhd = (GImage)GetChildAt(6);
			m_touchmodel = (GGraph)GetChildAt(7);
			m_zzq_hb = (GLoader)GetChildAt(8);
			m_font_num = (GTextField)GetChildAt(9);
			m_zzq_bx = (GLoader)GetChildAt(10);
			m_font_bxname = (GTextField)GetChildAt(11);
			m_hero_jdt_01 = (GProgressBar)GetChildAt(12);
			m_hero_jdt_02 = (GProgressBar)GetChildAt(13);
			m_hero_jdt_03 = (GProgressBar)GetChildAt(14);
			m_font_tili = (GTextField)GetChildAt(15);
			m_font_sudu = (GTextField)GetChildAt(16);
			m_font_tiaoyue = (GTextField)GetChildAt(17);
			m_font_tili_num = (GTextField)GetChildAt(18);
			m_font_sudu_num = (GTextField)GetChildAt(19);
			m_font_tiaoyue_num = (GTextField)GetChildAt(20);
			m_zzq_star_01 = (GLoader)GetChildAt(21);
			m_zzq_star_02 = (GLoader)GetChildAt(22);
			m_zzq_star_03 = (GLoader)GetChildAt(23);
			m_zzq_star_04 = (GLoader)GetChildAt(24);
			m_zzq_star_05 = (GLoader)GetChildAt(25);
			m_font_heroname = (GTextField)GetChildAt(26);
			// Indices 27 and 28 are left unbound, as are 31 and 32 below.
			m_font_dianji = (GTextField)GetChildAt(29);
			m_font_bqname = (GTextField)GetChildAt(30);
			m_effect_box = (GGraph)GetChildAt(33);
			// Transitions are also read by position: 0 and 1 are the open and close ones, and 2 to
			// 5 are named only by number.
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
			m_t2 = GetTransitionAt(2);
			m_t3 = GetTransitionAt(3);
			m_t4 = GetTransitionAt(4);
			m_t5 = GetTransitionAt(5);
		}
	}
}
