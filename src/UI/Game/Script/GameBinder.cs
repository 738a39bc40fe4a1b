/*
 * Registers forty-six classes with UIObjectFactory, each under the URL constant it declares, so
 * that building the matching package item yields the typed class. BindAll has to run before any of
 * these items is created, including items nested inside others. An item built before registration
 * stays a plain GComponent, so the cast in its CreateInstance throws InvalidCastException and its
 * ConstructFromXML never fills the typed fields.
 */
using FairyGUI;

namespace torvatra.Game
{
	/// <summary>
	/// Holds no state. BindAll is static, so no instance is needed to call it.
	/// </summary>
	public class GameBinder
	{
		public GameBinder()
		{
		}

		/// <summary>
		/// Run it before the Game package's objects are built. Objects created earlier keep the
		/// class they were created with, because registration only affects later construction.
		/// </summary>
		public static void BindAll()
		{
			// Each class's URL and the package and resource names in its CreateInstance must point
			// to the same item. If they diverge, CreateObject builds an item with no mapping and
			// the cast throws.
			UIObjectFactory.SetPackageItemExtension(con_game_zt_01.URL, typeof(con_game_zt_01));
			UIObjectFactory.SetPackageItemExtension(con_game_zt_02.URL, typeof(con_game_zt_02));
			UIObjectFactory.SetPackageItemExtension(con_game_kuang_dj.URL, typeof(con_game_kuang_dj));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_talk.URL, typeof(con_game_ban_talk));
			UIObjectFactory.SetPackageItemExtension(con_game_time.URL, typeof(con_game_time));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_hp_2.URL, typeof(con_game_boss_hp_2));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_hp_1.URL, typeof(con_game_boss_hp_1));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_hp.URL, typeof(con_game_boss_hp));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_hp_main.URL, typeof(con_game_boss_hp_main));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_vs_1.URL, typeof(con_game_boss_vs_1));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_vs_main.URL, typeof(con_game_boss_vs_main));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_fuhuo_1.URL, typeof(con_game_boss_fuhuo_1));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_fuhuo_main.URL, typeof(con_game_boss_fuhuo_main));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_jiesuan.URL, typeof(con_game_boss_jiesuan));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_jiesuan_main.URL, typeof(con_game_boss_jiesuan_main));
			UIObjectFactory.SetPackageItemExtension(con_game_boss_main.URL, typeof(con_game_boss_main));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_pingbi_01.URL, typeof(con_game_ban_pingbi_01));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_yonghu.URL, typeof(con_game_ban_yonghu));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_yonghu_01.URL, typeof(con_game_ban_yonghu_01));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_dianzan.URL, typeof(con_game_ban_dianzan));
			UIObjectFactory.SetPackageItemExtension(con_game_main_02.URL, typeof(con_game_main_02));
			UIObjectFactory.SetPackageItemExtension(con_game_main_03.URL, typeof(con_game_main_03));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_lbj.URL, typeof(con_game_ban_lbj));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_tx.URL, typeof(con_game_ban_tx));
			// con_common_huizhang is declared in torvatra.Game and its CreateInstance builds it
			// from the Game package, so its mapping belongs in this list.
			UIObjectFactory.SetPackageItemExtension(con_common_huizhang.URL, typeof(con_common_huizhang));
			UIObjectFactory.SetPackageItemExtension(con_game_team_1.URL, typeof(con_game_team_1));
			UIObjectFactory.SetPackageItemExtension(con_game_team_2.URL, typeof(con_game_team_2));
			UIObjectFactory.SetPackageItemExtension(con_game_main_left02.URL, typeof(con_game_main_left02));
			UIObjectFactory.SetPackageItemExtension(con_game_main_right02.URL, typeof(con_game_main_right02));
			UIObjectFactory.SetPackageItemExtension(con_game_kuang_biaoqing.URL, typeof(con_game_kuang_biaoqing));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_lbj_1.URL, typeof(con_game_ban_lbj_1));
			UIObjectFactory.SetPackageItemExtension(con_game_tishi.URL, typeof(con_game_tishi));
			UIObjectFactory.SetPackageItemExtension(con_game_hp_new.URL, typeof(con_game_hp_new));
			UIObjectFactory.SetPackageItemExtension(con_game_main_bq.URL, typeof(con_game_main_bq));
			// Without this line, a chatItem built by the package would be a plain GComponent, and
			// m_c1 and the message fields would never be set.
			UIObjectFactory.SetPackageItemExtension(con_chatItem.URL, typeof(con_chatItem));
			UIObjectFactory.SetPackageItemExtension(con_game_tishi1_main.URL, typeof(con_game_tishi1_main));
			UIObjectFactory.SetPackageItemExtension(con_game_name_ban.URL, typeof(con_game_name_ban));
			UIObjectFactory.SetPackageItemExtension(con_game_01.URL, typeof(con_game_01));
			UIObjectFactory.SetPackageItemExtension(con_game_main_danmu.URL, typeof(con_game_main_danmu));
			UIObjectFactory.SetPackageItemExtension(con_game_main_qiehuan.URL, typeof(con_game_main_qiehuan));
			UIObjectFactory.SetPackageItemExtension(con_game_ban_tx_1.URL, typeof(con_game_ban_tx_1));
			UIObjectFactory.SetPackageItemExtension(con_game_button_news.URL, typeof(con_game_button_news));
			UIObjectFactory.SetPackageItemExtension(con_game_main_01.URL, typeof(con_game_main_01));
			UIObjectFactory.SetPackageItemExtension(con_game_button_06_1.URL, typeof(con_game_button_06_1));
			UIObjectFactory.SetPackageItemExtension(con_game_button_06_2.URL, typeof(con_game_button_06_2));
			UIObjectFactory.SetPackageItemExtension(con_game_button_06.URL, typeof(con_game_button_06));
		}
	}
}
