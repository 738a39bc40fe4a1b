/*
 * Binds FairyGUI components from the Paiweisai and Z_Friend packages to typed C# classes, so game
 * code reaches a component's children, controllers and transitions through named fields instead of
 * index lookups. Each class pairs a package item URL with a CreateInstance factory and a
 * ConstructFromXML override. The URL is the key UIObjectFactory.SetPackageItemExtension uses, as
 * Z_FriendBinder.BindAll shows for the Z_Friend types. Registration has to happen before an item
 * is instantiated, because FairyGUI picks the extension class at creation time; otherwise
 * CreateInstance, and any field cast to one of these classes, gets a plain GComponent and throws
 * InvalidCastException. Every field lookup is by position in the item's child, controller or
 * transition list, so the indices must stay in step with the package layout.
 */
using FairyGUI;
using FairyGUI.Utils;

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Typed view of pw_duanwei_main with two controllers, six star loaders with matching effect
	/// graphs, two movie clips and five transitions; its fields stay null until FairyGUI calls
	/// ConstructFromXML during creation.
	/// </summary>
	public class con_pw_duanwei_main : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GTextField m_font_dianji;
		public GLoader m_zzq_tb;
		public GTextField m_font_yidacheng;
		public GLoader m_zzq_star_01;
		public GLoader m_zzq_star_02;
		public GLoader m_zzq_star_03;
		public GLoader m_zzq_star_04;
		public GLoader m_zzq_star_05;
		public GLoader m_zzq_star_06;
		public GTextField m_font_dangqian;
		public GMovieClip m_lv_up;
		public GMovieClip m_lv_up_1;
		public GGraph m_effect;
		public GGraph m_effect_star;
		public GGraph m_effect_icon;
		public GGraph m_effect_star_1;
		public GGraph m_effect_star_2;
		public GGraph m_effect_star_3;
		public GGraph m_effect_star_4;
		public GGraph m_effect_star_5;
		public GGraph m_effect_star_6;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public Transition m_t2;
		public Transition m_t3;
		public Transition m_t4;
		/// <summary>
		/// Item URL this class must be registered under; the package and item names in
		/// CreateInstance must resolve to the same item for its cast to succeed.
		/// </summary>
		public const string URL = "ui://h46wovvpxfpn19";

		/// <summary>
		/// Builds a fresh instance through the package; the cast is direct, so if no extension is
		/// registered for this URL, the plain GComponent returned fails it with
		/// InvalidCastException.
		/// </summary>
		public static con_pw_duanwei_main CreateInstance()
		{
			return (con_pw_duanwei_main)UIPackage.CreateObject("Paiweisai", "pw_duanwei_main");
		}

		/// <summary>
		/// FairyGUI invokes this after the component's children, controllers and transitions exist,
		/// so positional lookups here are valid; the base call stays first so any base setup runs
		/// before fields are read.
		/// </summary>
		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			// Controllers are fetched by their order in the item: index 0 becomes m_c1 and index 1
			// m_c2, and swapping them in the layout swaps these fields silently since both share
			// the Controller type.
			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			// Children 0, 10 to 12, 14 and 15 have no field and are skipped; an inserted or
			// reordered child shifts every later index, so a GLoader landing where a GTextField is
			// expected throws on the cast.
			m_font_dianji = (GTextField)GetChildAt(1);
			m_zzq_tb = (GLoader)GetChildAt(2);
			m_font_yidacheng = (GTextField)GetChildAt(3);
			m_zzq_star_01 = (GLoader)GetChildAt(4);
			m_zzq_star_02 = (GLoader)GetChildAt(5);
			m_zzq_star_03 = (GLoader)GetChildAt(6);
			m_zzq_star_04 = (GLoader)GetChildAt(7);
			m_zzq_star_05 = (GLoader)GetChildAt(8);
			m_zzq_star_06 = (GLoader)GetChildAt(9);
			m_font_dangqian = (GTextField)GetChildAt(13);
			m_lv_up = (GMovieClip)GetChildAt(16);
			m_lv_up_1 = (GMovieClip)GetChildAt(17);
			m_effect = (GGraph)GetChildAt(18);
			m_effect_star = (GGraph)GetChildAt(19);
			m_effect_icon = (GGraph)GetChildAt(20);
			m_effect_star_1 = (GGraph)GetChildAt(21);
			m_effect_star_2 = (GGraph)GetChildAt(22);
			m_effect_star_3 = (GGraph)GetChildAt(23);
			m_effect_star_4 = (GGraph)GetChildAt(24);
			m_effect_star_5 = (GGraph)GetChildAt(25);
			m_effect_star_6 = (GGraph)GetChildAt(26);
			// Transitions are positional too: m_OpenPanel and m_ClosePanel read slots 0 and 1, and
			// the three numbered ones follow at 2 to 4.
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
			m_t2 = GetTransitionAt(2);
			m_t3 = GetTransitionAt(3);
			m_t4 = GetTransitionAt(4);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Typed view of pw_jiangli_main: six text fields read from children 3 to 8, three buttons and
	/// an open and close transition pair; children 0 to 2 and 11 stay unbound.
	/// </summary>
	public class con_pw_jiangli_main : GComponent
	{
		public Controller m_c1;
		public GTextField m_font_jy6;
		public GTextField m_font_jy7;
		public GTextField m_font_jy8;
		public GTextField m_font_jy1;
		public GTextField m_font_jy2;
		public GTextField m_font_jy3;
		public GButton m_common_button_01;
		public GButton m_common_button_01_1;
		public GTextField m_font_bt;
		public GTextField m_font_newname_01;
		public GButton m_common_close_button;
		public GTextField m_font_duanwei;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://h46wovvpxfpnv";

		/// <summary>
		/// The Paiweisai package has to be added to UIPackage before this call, or CreateObject
		/// cannot find pw_jiangli_main.
		/// </summary>
		public static con_pw_jiangli_main CreateInstance()
		{
			return (con_pw_jiangli_main)UIPackage.CreateObject("Paiweisai", "pw_jiangli_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			// Field order does not follow the numbers in the names: m_font_jy6 to jy8 come from
			// children 3 to 5 and m_font_jy1 to jy3 from 6 to 8, so which text lands where depends
			// on the layout alone.
			m_font_jy6 = (GTextField)GetChildAt(3);
			m_font_jy7 = (GTextField)GetChildAt(4);
			m_font_jy8 = (GTextField)GetChildAt(5);
			m_font_jy1 = (GTextField)GetChildAt(6);
			m_font_jy2 = (GTextField)GetChildAt(7);
			m_font_jy3 = (GTextField)GetChildAt(8);
			// m_common_button_01_1 at child 10 sits beside m_common_button_01 at child 9; both are
			// GButton, so a swap in the layout goes unnoticed by the casts.
			m_common_button_01 = (GButton)GetChildAt(9);
			m_common_button_01_1 = (GButton)GetChildAt(10);
			m_font_bt = (GTextField)GetChildAt(12);
			m_font_newname_01 = (GTextField)GetChildAt(13);
			m_common_close_button = (GButton)GetChildAt(14);
			m_font_duanwei = (GTextField)GetChildAt(15);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Typed view of pw_jiangli_new_main with no controllers; children 0 and 1 are unbound and the
	/// bound ones run without gaps from 2 to 6.
	/// </summary>
	public class con_pw_jiangli_new_main : GComponent
	{
		public GTextField m_font_bt;
		public GButton m_common_close_button;
		public GList m_liat_jl;
		public GTextField m_font_dianji;
		public GTextField m_font_dianji_1;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public const string URL = "ui://h46wovvpuk8y2a";

		public static con_pw_jiangli_new_main CreateInstance()
		{
			return (con_pw_jiangli_new_main)UIPackage.CreateObject("Paiweisai", "pw_jiangli_new_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_font_bt = (GTextField)GetChildAt(2);
			m_common_close_button = (GButton)GetChildAt(3);
			// Only the GList itself is bound, read from child 4; the items it later holds are not
			// covered by this class.
			m_liat_jl = (GList)GetChildAt(4);
			m_font_dianji = (GTextField)GetChildAt(5);
			m_font_dianji_1 = (GTextField)GetChildAt(6);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Typed view of pw_jiesuan_main: two controllers, three transitions, six star loaders at
	/// children 17 to 22 and five effect graphs at 27 to 31.
	/// </summary>
	public class con_pw_jiesuan_main : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GTextField m_font_jy6;
		public GTextField m_font_jy7;
		public GTextField m_font_jy8;
		public GTextField m_font_jy1;
		public GTextField m_font_jy2;
		public GTextField m_font_jy3;
		public GTextField m_font_dangqian;
		public GTextField m_font_dianji;
		public GLoader m_zzq_tb;
		public GTextField m_font_num_01;
		public GTextField m_font_num_02;
		public GTextField m_font_yidacheng;
		public GLoader m_zzq_star_01;
		public GLoader m_zzq_star_02;
		public GLoader m_zzq_star_03;
		public GLoader m_zzq_star_04;
		public GLoader m_zzq_star_05;
		public GLoader m_zzq_star_06;
		public GTextField m_font_say_01;
		public GTextField m_font_say_02;
		public GGraph m_effect_star_01;
		public GGraph m_effect_star_02;
		public GGraph m_effect_star_03;
		public GGraph m_effect_star_04;
		public GGraph m_effect_star_05;
		public Transition m_OpenPanel;
		public Transition m_ClosePanel;
		public Transition m_t2;
		public const string URL = "ui://h46wovvpxfpnx";

		public static con_pw_jiesuan_main CreateInstance()
		{
			return (con_pw_jiesuan_main)UIPackage.CreateObject("Paiweisai", "pw_jiesuan_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			// Same split as in con_pw_jiangli_main, jy6 to jy8 at children 3 to 5 and jy1 to jy3
			// at 6 to 8; children 0 to 2, 10, 11, 25 and 26 stay unbound, so those gaps must be
			// preserved when editing the item.
			m_font_jy6 = (GTextField)GetChildAt(3);
			m_font_jy7 = (GTextField)GetChildAt(4);
			m_font_jy8 = (GTextField)GetChildAt(5);
			m_font_jy1 = (GTextField)GetChildAt(6);
			m_font_jy2 = (GTextField)GetChildAt(7);
			m_font_jy3 = (GTextField)GetChildAt(8);
			m_font_dangqian = (GTextField)GetChildAt(9);
			m_font_dianji = (GTextField)GetChildAt(12);
			m_zzq_tb = (GLoader)GetChildAt(13);
			m_font_num_01 = (GTextField)GetChildAt(14);
			m_font_num_02 = (GTextField)GetChildAt(15);
			m_font_yidacheng = (GTextField)GetChildAt(16);
			m_zzq_star_01 = (GLoader)GetChildAt(17);
			m_zzq_star_02 = (GLoader)GetChildAt(18);
			m_zzq_star_03 = (GLoader)GetChildAt(19);
			m_zzq_star_04 = (GLoader)GetChildAt(20);
			m_zzq_star_05 = (GLoader)GetChildAt(21);
			m_zzq_star_06 = (GLoader)GetChildAt(22);
			m_font_say_01 = (GTextField)GetChildAt(23);
			m_font_say_02 = (GTextField)GetChildAt(24);
			// The effect graphs start at child 27, after the unbound children 25 and 26, so adding
			// a child anywhere before them moves all five.
			m_effect_star_01 = (GGraph)GetChildAt(27);
			m_effect_star_02 = (GGraph)GetChildAt(28);
			m_effect_star_03 = (GGraph)GetChildAt(29);
			m_effect_star_04 = (GGraph)GetChildAt(30);
			m_effect_star_05 = (GGraph)GetChildAt(31);
			m_OpenPanel = GetTransitionAt(0);
			m_ClosePanel = GetTransitionAt(1);
			m_t2 = GetTransitionAt(2);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Small item with a loader at child 1 and a text field at child 2, child 0 unbound;
	/// con_pw_phb_ban_01 and con_pw_phb_ban_02 cast three of their children to this type, so it
	/// must be registered before those panels are created.
	/// </summary>
	public class con_pw_jl_01 : GComponent
	{
		public GLoader m_zzq_dj;
		public GTextField m_fount_num;
		public const string URL = "ui://h46wovvpuk8y26";

		public static con_pw_jl_01 CreateInstance()
		{
			return (con_pw_jl_01)UIPackage.CreateObject("Paiweisai", "pw_jl_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_zzq_dj = (GLoader)GetChildAt(1);
			m_fount_num = (GTextField)GetChildAt(2);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Same child layout as con_pw_jl_01 but tied to a different package item, so the two are not
	/// interchangeable in casts even though their fields match.
	/// </summary>
	public class con_pw_jl_02 : GComponent
	{
		public GLoader m_zzq_dj;
		public GTextField m_fount_num;
		public const string URL = "ui://h46wovvpuk8y27";

		public static con_pw_jl_02 CreateInstance()
		{
			return (con_pw_jl_02)UIPackage.CreateObject("Paiweisai", "pw_jl_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_zzq_dj = (GLoader)GetChildAt(1);
			m_fount_num = (GTextField)GetChildAt(2);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Typed view of pw_main; it nests con_pw_button_01 at child 2 and con_pw_ban_02 at child 5,
	/// whose casts only succeed if those item types were registered before this panel was created.
	/// </summary>
	public class con_pw_main : GComponent
	{
		public Controller m_c1;
		public GImage m_main_beijing_01;
		public GList m_rist_duanwei;
		public con_pw_button_01 m_pw_button_01;
		public con_pw_ban_02 m_pw_ban_02;
		public GButton m_rank;
		public GButton m_common_button_20;
		public GButton m_common_back_button;
		public GTextField m_font_name_1;
		public GTextField m_font_name_2;
		public GButton m_common_button_30;
		public GTextField m_font_name_3;
		public GTextField m_font_name_4;
		public Transition m_OpenPanel;
		public const string URL = "ui://h46wovvpxfpnk";

		public static con_pw_main CreateInstance()
		{
			return (con_pw_main)UIPackage.CreateObject("Paiweisai", "pw_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			// As in con_pw_phb_main, child 0 is bound here as a background image; children 3 and 4
			// form the only gap.
			m_main_beijing_01 = (GImage)GetChildAt(0);
			m_rist_duanwei = (GList)GetChildAt(1);
			m_pw_button_01 = (con_pw_button_01)GetChildAt(2);
			m_pw_ban_02 = (con_pw_ban_02)GetChildAt(5);
			m_rank = (GButton)GetChildAt(6);
			m_common_button_20 = (GButton)GetChildAt(7);
			m_common_back_button = (GButton)GetChildAt(8);
			m_font_name_1 = (GTextField)GetChildAt(9);
			m_font_name_2 = (GTextField)GetChildAt(10);
			m_common_button_30 = (GButton)GetChildAt(11);
			m_font_name_3 = (GTextField)GetChildAt(12);
			m_font_name_4 = (GTextField)GetChildAt(13);
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Row panel for pw_phb_ban_01 with two controllers, a generic GComponent at child 1 and three
	/// con_pw_jl_01 children at 11 to 13.
	/// </summary>
	public class con_pw_phb_ban_01 : GComponent
	{
		public Controller m_c1;
		public Controller m_c2;
		public GComponent m_common_huizhang;
		public GTextField m_font_name;
		public GTextField m_font_lv;
		public GTextField m_font_dangqian;
		public GLoader m_zzq_tb;
		public GLoader m_zzq_star_06;
		public GTextField m_font_yidacheng;
		public GTextField m_font_num_01;
		public GTextField m_font_num_02;
		public GList m_list_jl;
		public con_pw_jl_01 m_m_font_hb_01;
		public con_pw_jl_01 m_m_font_hb_02;
		public con_pw_jl_01 m_m_font_hb_03;
		public const string URL = "ui://h46wovvpxfpns";

		public static con_pw_phb_ban_01 CreateInstance()
		{
			return (con_pw_phb_ban_01)UIPackage.CreateObject("Paiweisai", "pw_phb_ban_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_c2 = GetControllerAt(1);
			// Cast only to GComponent, so any component at child 1 is accepted, registered
			// extension or not.
			m_common_huizhang = (GComponent)GetChildAt(1);
			m_font_name = (GTextField)GetChildAt(2);
			m_font_lv = (GTextField)GetChildAt(3);
			m_font_dangqian = (GTextField)GetChildAt(4);
			m_zzq_tb = (GLoader)GetChildAt(5);
			m_zzq_star_06 = (GLoader)GetChildAt(6);
			m_font_yidacheng = (GTextField)GetChildAt(7);
			m_font_num_01 = (GTextField)GetChildAt(8);
			m_font_num_02 = (GTextField)GetChildAt(9);
			// m_list_jl sits at child 10 here but at child 9 in con_pw_phb_ban_02, which lacks
			// m_font_num_02; logic shared between the two panels must go through fields, not
			// indices.
			m_list_jl = (GList)GetChildAt(10);
			m_m_font_hb_01 = (con_pw_jl_01)GetChildAt(11);
			m_m_font_hb_02 = (con_pw_jl_01)GetChildAt(12);
			m_m_font_hb_03 = (con_pw_jl_01)GetChildAt(13);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Variant of con_pw_phb_ban_01 with one controller and one number field; from child 9 on its
	/// indices run one lower, for example the three con_pw_jl_01 children at 10 to 12 instead of 11
	/// to 13.
	/// </summary>
	public class con_pw_phb_ban_02 : GComponent
	{
		public Controller m_c1;
		public GComponent m_common_huizhang;
		public GTextField m_font_name;
		public GTextField m_font_lv;
		public GTextField m_font_dangqian;
		public GLoader m_zzq_tb;
		public GLoader m_zzq_star_06;
		public GTextField m_font_yidacheng;
		public GTextField m_font_num_01;
		public GList m_list_jl;
		public con_pw_jl_01 m_m_font_hb_01;
		public con_pw_jl_01 m_m_font_hb_02;
		public con_pw_jl_01 m_m_font_hb_03;
		public const string URL = "ui://h46wovvpxfpnt";

		public static con_pw_phb_ban_02 CreateInstance()
		{
			return (con_pw_phb_ban_02)UIPackage.CreateObject("Paiweisai", "pw_phb_ban_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_common_huizhang = (GComponent)GetChildAt(1);
			m_font_name = (GTextField)GetChildAt(2);
			m_font_lv = (GTextField)GetChildAt(3);
			m_font_dangqian = (GTextField)GetChildAt(4);
			m_zzq_tb = (GLoader)GetChildAt(5);
			m_zzq_star_06 = (GLoader)GetChildAt(6);
			m_font_yidacheng = (GTextField)GetChildAt(7);
			m_font_num_01 = (GTextField)GetChildAt(8);
			m_list_jl = (GList)GetChildAt(9);
			m_m_font_hb_01 = (con_pw_jl_01)GetChildAt(10);
			m_m_font_hb_02 = (con_pw_jl_01)GetChildAt(11);
			m_m_font_hb_03 = (con_pw_jl_01)GetChildAt(12);
		}
	}
}

namespace torvatra.Paiweisai
{
	using FairyGUI;

	/// <summary>
	/// Typed view of pw_phb_main; child 6 is a nested con_pw_phb_ban_02 and child 9 a
	/// con_pw_button_new02, while child 8, with a similar name, is only a plain GButton.
	/// </summary>
	public class con_pw_phb_main : GComponent
	{
		public GImage m_main_beijing_01;
		public GButton m_common_back_button;
		public GComponent m_common_money;
		public GImage m_common_ban_01;
		public GImage m_common_ban_00;
		public GTextField m_font_bt;
		public con_pw_phb_ban_02 m_pw_phb_ban_02;
		public GList m_list_phb;
		public GButton m_pw_button_new01;
		public con_pw_button_new02 m_pw_button_new02;
		public GTextField m_font_ts;
		public GTextField m_font_ts_1;
		public Transition m_OpenPanel;
		public const string URL = "ui://h46wovvpxfpnr";

		public static con_pw_phb_main CreateInstance()
		{
			return (con_pw_phb_main)UIPackage.CreateObject("Paiweisai", "pw_phb_main");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_main_beijing_01 = (GImage)GetChildAt(0);
			m_common_back_button = (GButton)GetChildAt(1);
			m_common_money = (GComponent)GetChildAt(2);
			m_common_ban_01 = (GImage)GetChildAt(3);
			m_common_ban_00 = (GImage)GetChildAt(4);
			m_font_bt = (GTextField)GetChildAt(5);
			// The nested panel is built as a child before this method runs, with its own
			// ConstructFromXML, so its fields are already set once this cast succeeds.
			m_pw_phb_ban_02 = (con_pw_phb_ban_02)GetChildAt(6);
			m_list_phb = (GList)GetChildAt(7);
			m_pw_button_new01 = (GButton)GetChildAt(8);
			m_pw_button_new02 = (con_pw_button_new02)GetChildAt(9);
			m_font_ts = (GTextField)GetChildAt(10);
			m_font_ts_1 = (GTextField)GetChildAt(11);
			m_OpenPanel = GetTransitionAt(0);
		}
	}
}
namespace torvatra.Z_Friend
{
	using FairyGUI;

	/// <summary>
	/// Holds the Z_Friend package's registrations; the constructor does nothing and all the work is
	/// in the static BindAll.
	/// </summary>
	public class Z_FriendBinder
	{
		public Z_FriendBinder()
		{
		}

		/// <summary>
		/// Maps eighteen Z_Friend item URLs to their extension classes through UIObjectFactory. It
		/// must run before any of these items is created, directly or as a child of another item,
		/// since objects already built keep their plain type.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://wjguj4648t0c16", typeof(con_Friend_button_04));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj4648t0c18", typeof(con_Friend_button_05));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj4648t0c19", typeof(con_Friend_button_06));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj4648t0c1a", typeof(con_Friend_button_07));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj4648t0c1b", typeof(con_Friend_button_08));
			// Two registrations read the class's own URL constant; the other sixteen pass literal
			// strings, so a changed item URL has to be edited in those lines by hand.
			UIObjectFactory.SetPackageItemExtension(con_Friend_ban_01.URL, typeof(con_Friend_ban_01));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj4648t0c1d", typeof(con_Friend_font));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464tzwtj", typeof(con_Friend_button_01));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464tzwts", typeof(con_Friend_button_02));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464tzwtt", typeof(con_Friend_button_03));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464tzwtz", typeof(con_Friend_button_say));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464vqbq1e", typeof(con_Friend_main_01));
			UIObjectFactory.SetPackageItemExtension(con_Friend_ban_02.URL, typeof(con_Friend_ban_02));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464vqbq1g", typeof(con_Friend_ban_03));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464vqbq1h", typeof(con_Friend_ban_04));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464vqbq1j", typeof(con_Friend_main_02));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464vqbq1k", typeof(con_Friend_main_03));
			UIObjectFactory.SetPackageItemExtension("ui://wjguj464vqbq1l", typeof(con_Friend_ban_05));
		}
	}
}

namespace torvatra.Z_Friend
{
	using FairyGUI;

	/// <summary>
	/// Typed view of Friend_ban_01 with one controller, a GComponent at child 1 and two typed
	/// buttons at children 13 and 14; those casts need con_Friend_button_04 and
	/// con_Friend_button_say registered, which BindAll does alongside this class.
	/// </summary>
	public class con_Friend_ban_01 : GComponent
	{
		public Controller m_c1;
		public GComponent m_icon;
		public GTextField m_font_name;
		public GTextField m_font_lv;
		public GTextField m_font_dangqian;
		public GLoader m_zzq_tb;
		public GLoader m_zzq_star_06;
		public GTextField m_font_yidacheng;
		public GButton m_Friend_button_del;
		public GTextField m_font_yxz;
		public GTextField m_font_zx;
		public GTextField m_font_lxz;
		public GTextField m_font_ms;
		public con_Friend_button_04 m_Friend_button_04;
		public con_Friend_button_say m_Friend_button_say;
		/// <summary>
		/// BindAll reads this constant, so changing it here also changes the registration.
		/// </summary>
		public const string URL = "ui://wjguj4648t0c1c";

		public static con_Friend_ban_01 CreateInstance()
		{
			return (con_Friend_ban_01)UIPackage.CreateObject("Z_Friend", "Friend_ban_01");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_c1 = GetControllerAt(0);
			m_icon = (GComponent)GetChildAt(1);
			m_font_name = (GTextField)GetChildAt(2);
			m_font_lv = (GTextField)GetChildAt(3);
			m_font_dangqian = (GTextField)GetChildAt(4);
			m_zzq_tb = (GLoader)GetChildAt(5);
			m_zzq_star_06 = (GLoader)GetChildAt(6);
			m_font_yidacheng = (GTextField)GetChildAt(7);
			m_Friend_button_del = (GButton)GetChildAt(8);
			m_font_yxz = (GTextField)GetChildAt(9);
			m_font_zx = (GTextField)GetChildAt(10);
			m_font_lxz = (GTextField)GetChildAt(11);
			m_font_ms = (GTextField)GetChildAt(12);
			m_Friend_button_04 = (con_Friend_button_04)GetChildAt(13);
			m_Friend_button_say = (con_Friend_button_say)GetChildAt(14);
		}
	}
}

namespace torvatra.Z_Friend
{
	using FairyGUI;

	/// <summary>
	/// Controller-free sibling of con_Friend_ban_01 that matches its layout through child 7; after
	/// that m_Friend_button_ takes child 8 and the delete button moves to child 9, where
	/// con_Friend_ban_01 has it at 8.
	/// </summary>
	public class con_Friend_ban_02 : GComponent
	{
		public GComponent m_icon;
		public GTextField m_font_name;
		public GTextField m_font_lv;
		public GTextField m_font_dangqian;
		public GLoader m_zzq_tb;
		public GLoader m_zzq_star_06;
		public GTextField m_font_yidacheng;
		public GButton m_Friend_button_;
		public GButton m_Friend_button_del;
		/// <summary>
		/// Also read by BindAll, like con_Friend_ban_01.URL, so the registration follows any change
		/// here.
		/// </summary>
		public const string URL = "ui://wjguj464vqbq1f";

		public static con_Friend_ban_02 CreateInstance()
		{
			return (con_Friend_ban_02)UIPackage.CreateObject("Z_Friend", "Friend_ban_02");
		}

		public override void ConstructFromXML(XML xml)
		{
			base.ConstructFromXML(xml);

			m_icon = (GComponent)GetChildAt(1);
			m_font_name = (GTextField)GetChildAt(2);
			m_font_lv = (GTextField)GetChildAt(3);
			m_font_dangqian = (GTextField)GetChildAt(4);
			m_zzq_tb = (GLoader)GetChildAt(5);
			m_zzq_star_06 = (GLoader)GetChildAt(6);
			m_font_yidacheng = (GTextField)GetChildAt(7);
			m_Friend_button_ = (GButton)GetChildAt(8);
			m_Friend_button_del = (GButton)GetChildAt(9);
		}
	}
}
