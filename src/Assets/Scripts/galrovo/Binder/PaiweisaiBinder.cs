/*
 * Registers the Paiweisai package's component classes with UIObjectFactory so items created from
 * that package come out as the typed subclasses. Their ConstructFromXML then binds the fields.
 * Like the other binders, BindAll must run before any of these items are created.
 */
namespace torvatra.Paiweisai
{
	using FairyGUI;
	using FairyGUI.Utils;

	public class PaiweisaiBinder
	{
		public PaiweisaiBinder()
		{
		}

		public static void BindAll()
		{
			// Some entries pass a URL string directly instead of a URL constant. The factory looks
			// the type up by the exact string, so the literal must match the item's URL in the
			// published package character for character, or that item is built untyped.
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpuk8y26", typeof(con_pw_jl_01));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpuk8y27", typeof(con_pw_jl_02));
			UIObjectFactory.SetPackageItemExtension(con_pw_button_new02.URL, typeof(con_pw_button_new02));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpuk8y2a", typeof(con_pw_jiangli_new_main));
			UIObjectFactory.SetPackageItemExtension(con_pw_ban_03.URL, typeof(con_pw_ban_03));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpn19", typeof(con_pw_duanwei_main));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpnk", typeof(con_pw_main));
			UIObjectFactory.SetPackageItemExtension(con_pw_ban_01.URL, typeof(con_pw_ban_01));
			UIObjectFactory.SetPackageItemExtension(con_pw_ban_02.URL, typeof(con_pw_ban_02));
			UIObjectFactory.SetPackageItemExtension(con_pw_button_01.URL, typeof(con_pw_button_01));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpnr", typeof(con_pw_phb_main));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpns", typeof(con_pw_phb_ban_01));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpnt", typeof(con_pw_phb_ban_02));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpnv", typeof(con_pw_jiangli_main));
			UIObjectFactory.SetPackageItemExtension("ui://h46wovvpxfpnx", typeof(con_pw_jiesuan_main));
		}
	}
}
