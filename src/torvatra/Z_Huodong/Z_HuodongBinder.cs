/*
 * Registers each class of the Z_Huodong package with FairyGUI's UIObjectFactory, so objects
 * created from a registered package item URL are built as that class instead of a plain component
 * or button. BindAll has to run before any of these items is created, including children built
 * inside a parent. An item created earlier is a plain base object, and the casts in CreateInstance
 * and ConstructFromXML then throw. The binder keeps no state of its own; the mappings live in the
 * factory.
 */
using FairyGUI;

namespace torvatra.Z_Huodong
{
	/// <summary>
	/// Holds only a static entry point; the public constructor does nothing.
	/// </summary>
	public class Z_HuodongBinder
	{
		public Z_HuodongBinder()
		{
		}

		/// <summary>
		/// Each call maps one URL to one type. Every URL here is distinct, so the order of calls
		/// does not change the outcome.
		/// </summary>
		public static void BindAll()
		{
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk1l", typeof(con_huodong_ban_xuyuan_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk1m", typeof(con_huodong_button_qd));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk1n", typeof(con_huodong_ban_xuyuan_02));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk1o", typeof(con_huodong_ban_xuyuan_03));
			// Classes with a URL constant are registered through it, so the key always equals the
			// class's own URL; the literal strings must be kept in step with their classes by
			// hand.
			UIObjectFactory.SetPackageItemExtension(con_huodong_ban_dzp_01.URL, typeof(con_huodong_ban_dzp_01));
			UIObjectFactory.SetPackageItemExtension(con_huodong_ban_dzp_00.URL, typeof(con_huodong_ban_dzp_00));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk21", typeof(con_huodong_ban_yqhl_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk22", typeof(con_huodong_ban_yqhl_02));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk23", typeof(con_huodong_ban_yqhl_03));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk24", typeof(con_huodong_ban_yqhl_04));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk25", typeof(con_huodong_ban_yqhl_00));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyenzk26", typeof(con_huodong_main));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyfvr12a", typeof(con_huodong_button00));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyfvr12b", typeof(con_huodong_ban_sc_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyfvr12c", typeof(con_huodong_ban_lb_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsygqhw2g", typeof(con_huodong_xuyuan_main_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsygqhw2h", typeof(con_huodong_xuyuan_main_02));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk10", typeof(con_huodong_button08));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk11", typeof(con_huodong_button09));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk13", typeof(con_huodong_button10));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk14", typeof(con_huodong_button11));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk15", typeof(con_huodong_button12));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk16", typeof(con_huodong_button13));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk17", typeof(con_huodong_button14));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuk18", typeof(con_huodong_main_1));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbukt", typeof(con_huodong_button01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuku", typeof(con_huodong_button02));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbukv", typeof(con_huodong_button03));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbukw", typeof(con_huodong_button04));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbukx", typeof(con_huodong_button05));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbuky", typeof(con_huodong_button06));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsylbukz", typeof(con_huodong_button07));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyljzd2d", typeof(con_huodong_button16));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsynuvn2i", typeof(con_huodong_button17));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyqa6n2l", typeof(con_huodong_star1));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyqon91h", typeof(con_huodong_ban_qd_01));
			// con_huodong_ban_01 casts its children to con_huodong_ban_qd_02 and
			// con_huodong_button_qd, so all three registrations must be in place before it is
			// created.
			UIObjectFactory.SetPackageItemExtension(con_huodong_ban_01.URL, typeof(con_huodong_ban_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyqon91j", typeof(con_huodong_ban_qd_02));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyqon91k", typeof(con_huodong_star));
			// con_huodong_ban_dhm_00 holds a con_huodong_ban_dhm_01, which holds a
			// con_huodong_button18 registered further down; all three are needed for that chain of
			// casts to succeed.
			UIObjectFactory.SetPackageItemExtension(con_huodong_ban_dhm_00.URL, typeof(con_huodong_ban_dhm_00));
			UIObjectFactory.SetPackageItemExtension(con_huodong_ban_dhm_01.URL, typeof(con_huodong_ban_dhm_01));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyrsq62p", typeof(con_huodong_button18));
			UIObjectFactory.SetPackageItemExtension("ui://sojrsrsyuebg29", typeof(con_huodong_button15));
		}
	}
}
