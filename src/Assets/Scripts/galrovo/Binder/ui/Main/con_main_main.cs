/*
 * Typed wrapper for the Main package's main_main screen. ConstructFromXML maps FairyGUI's built
 * children, its first controller and its first transition onto fields by index. Several children
 * are typed as the other Main subclasses, such as the three ban_time panels and the numbered
 * buttons. Those casts hold only if MainBinder.BindAll ran before this component was created. The
 * indices must follow the child order in the package, so adding or moving a child there shifts
 * every later field.
 */
namespace torvatra.Main
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class con_main_main : GComponent
	{
		public Controller m_c1;
		public GImage m_main_beijing_00;
		public GImage m_main_beijing_01;
		public GGraph m_touchmodel;
		public GImage m_main_rotate;
		public GGraph m_showmodel;
		public GButton m_main_site_button;
		public con_main_Dailytasks_button m_main_Dailytasks_button;
		public con_main_free_button m_main_free_button;
		public GComponent m_common_money_main;
		public GButton m_main_button_01;
		public GButton m_main_button_02;
		public GButton m_main_button_03;
		public con_main_button_04 m_main_button_04;
		public GButton m_main_button_05;
		public GComponent m_common_hz_main;
		public con_ms_button_01 m_ms_button_01;
		public GButton m_ms_button_02;
		public GButton m_ms_button_03;
		public con_main_button_06 m_main_button_06;
		public con_main_button_07 m_main_button_07;
		public GComponent m_game_01;
		public con_main_button_08 m_main_button_08;
		public con_main_button_09 m_main_button_09;
		public con_main_ban_time_01 m_main_ban_time_01;
		public con_main_ban_time_02 m_main_ban_time_02;
		public con_main_ban_time_03 m_main_ban_time_03;
		public Transition m_OpenPanel;
		public const string URL = "ui://a3dspugoe8qil";

		public con_main_main()
		{
		}

		public static con_main_main CreateInstance()
		{
			return (con_main_main)UIPackage.CreateObject("Main", "main_main");
		}

		/// <summary>
		/// The base call must come first. It creates the children, controllers and transitions that
		/// every lookup below reads by position.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Unlike the button subclasses, this component binds controller index 0.
			m_c1 = GetControllerAt(0);
			m_main_beijing_00 = (GImage)GetChildAt(0);
			m_main_beijing_01 = (GImage)GetChildAt(1);
			m_touchmodel = (GGraph)GetChildAt(2);
			m_main_rotate = (GImage)GetChildAt(3);
			m_showmodel = (GGraph)GetChildAt(4);
			m_main_site_button = (GButton)GetChildAt(5);
			// Typed child: this cast needs con_main_Dailytasks_button to be registered. Otherwise
			// the child is a plain GButton and the cast throws.
			m_main_Dailytasks_button = (con_main_Dailytasks_button)GetChildAt(6);
			m_main_free_button = (con_main_free_button)GetChildAt(7);
			m_common_money_main = (GComponent)GetChildAt(8);
			m_main_button_01 = (GButton)GetChildAt(9);
			m_main_button_02 = (GButton)GetChildAt(10);
			m_main_button_03 = (GButton)GetChildAt(11);
			m_main_button_04 = (con_main_button_04)GetChildAt(12);
			m_main_button_05 = (GButton)GetChildAt(13);
			m_common_hz_main = (GComponent)GetChildAt(14);
			// Index 15 is skipped: that child has no field, but it still counts in the positions.
			// Every index from 16 on assumes it is present.
			m_ms_button_01 = (con_ms_button_01)GetChildAt(16);
			m_ms_button_02 = (GButton)GetChildAt(17);
			m_ms_button_03 = (GButton)GetChildAt(18);
			m_main_button_06 = (con_main_button_06)GetChildAt(19);
			m_main_button_07 = (con_main_button_07)GetChildAt(20);
			m_game_01 = (GComponent)GetChildAt(21);
			m_main_button_08 = (con_main_button_08)GetChildAt(22);
			m_main_button_09 = (con_main_button_09)GetChildAt(23);
			// Children 24 to 26 are the three ban_time panels in order. Each one exposes its own
			// two text fields.
			m_main_ban_time_01 = (con_main_ban_time_01)GetChildAt(24);
			m_main_ban_time_02 = (con_main_ban_time_02)GetChildAt(25);
			m_main_ban_time_03 = (con_main_ban_time_03)GetChildAt(26);
			// The component's first transition. Nothing here plays it.
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}
