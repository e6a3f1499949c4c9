/*
 * Checks behaviour shared by the title and every level: language choice, starting and continuing,
 * the save, home and bridge dialogs, scene switching and the map marker, timed messages and the
 * input lock, the item box, cards and key, store links and the banner, and progress jumps.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

//タイトルと全レベル共通の仕事
public class shared_tests {
	[Fact]
	public void language_buttons_switch_the_titles_and_the_choice_is_used_next_start () {
		main_object main = game.start ("en-US");
		// Japanese hides the English titles and its own arrow and shows the other two arrows;
		// Chinese works the same way.
		main.ev0 ("g0000it_yajirusi_japanese");
		Assert.False (game.shown ("g0000it_title_english") || game.shown ("g0000it_title2_english") || game.shown ("g0000it_yajirusi_japanese"));
		Assert.True (game.shown ("g0000it_title2_japanese") && game.shown ("g0000it_yajirusi_english") && game.shown ("g0000it_yajirusi_chinese"));
		main.ev0 ("g0000it_yajirusi_chinese");
		Assert.True (game.shown ("g0000it_title_chinese") && game.shown ("g0000it_title2_chinese"));
		Assert.False (game.shown ("g0000it_title2_japanese") || game.shown ("g0000it_yajirusi_chinese"));
		// With start_tests, lang_data reads 1 for Japanese, 2 for English and 3 for Chinese; the
		// restart uses it.
		Assert.Equal ("3", PlayerPrefs.GetString ("lang_data"));
		game.restart ();
		Assert.True (game.shown ("g0000it_title_chinese"));
		Assert.False (game.shown ("g0000it_title_english"));
	}

	[Fact]
	public void start_or_continue_without_a_save_begins_level_1_on_the_bed () {
		// With no save, both starting level 1 and continuing after a restart open the bed view
		// without tutorial panels.
		game.start ().change_stage ("01");
		game.play (1f);
		Assert.Equal ("scenes01_01", Application.loadedLevelName);
		Assert.True (game.shown ("g0101sc_bed"));
		Assert.False (game.shown ("g0000et_tutorial1") || game.shown ("g0000et_tutorial2") || game.shown ("g0000et_tutorial3"));
		game.restart ().data_load ();
		game.play (1f);
		Assert.Equal ("scenes01_01", Application.loadedLevelName);
		Assert.True (game.shown ("g0101sc_bed"));
	}

	[Fact]
	public void save_dialog_saves_on_yes_and_nothing_on_no () {
		game.start ();
		main_object main = game.level (1);
		main.ev0 ("g0000et_saveicon");
		Assert.True (game.shown ("g0000et_mess_but") && game.shown ("g0000et_yajirusi_yes_save") && game.shown ("g0000et_yajirusi_no"));
		Assert.Contains ("Data save?", game.text ("g0000et_mess_but"));
		// No closes the dialog and writes nothing; yes closes it and saves.
		main.ev0 ("g0000et_yajirusi_no");
		Assert.False (game.shown ("g0000et_mess_but") || game.shown ("g0000et_yajirusi_yes_save"));
		Assert.False (PlayerPrefs.HasKey ("save_data"));
		main.ev0 ("g0000et_saveicon");
		main.ev0 ("g0000et_yajirusi_yes_save");
		Assert.False (game.shown ("g0000et_mess_but") || game.shown ("g0000et_yajirusi_yes_save"));
		// The save holds the shown view, g0101sc_bed, after two leading fields.
		Assert.StartsWith ("0,1,g0101sc_bed,", PlayerPrefs.GetString ("save_data"));
	}

	[Fact]
	public void continue_restores_the_saved_level_as_it_was () {
		game.start ();
		main_object main = game.level (2, 3);
		main.ev2 ("g0214it_lever_1");
		main.item_get ("g0204it_enpitu");
		game.box.card_get ();
		game.box.card_get ();
		main.ev6 ("g0600it_card_2");
		main.disp_scene ("g0214sc_hikidasi");
		game.play (1f);
		main.data_save ();
		string saved = PlayerPrefs.GetString ("save_data");

		// Loading reproduces the level, view, progress, held items, card 1 shown but not card 2,
		// and the lever count, and saving again gives the identical string; the lever keeps
		// counting from 2.
		game.restart ().data_load ();
		game.play (1f);
		Assert.Equal ("scenes02_01", Application.loadedLevelName);
		Assert.True (game.shown ("g0214sc_hikidasi"));
		Assert.False (game.shown ("g0201sc_tukue") || game.shown ("g0207it_card"));
		Assert.Equal (3, game.main.pr_f);
		Assert.Equal (new [] { "g0000it_keyb", "g0204it_enpitub" }, game.box.i_name);
		Assert.True (game.shown ("g0000et_card_1"));
		Assert.False (game.shown ("g0000et_card_2"));
		Assert.Equal (2, game.obj ("g0214it_lever_1").GetComponent<common_object> ().g_num);
		game.main.data_save ();
		Assert.Equal (saved, PlayerPrefs.GetString ("save_data"));
		game.main.ev2 ("g0214it_lever_1");
		Assert.Equal (3, game.obj ("g0214it_lever_1").GetComponent<common_object> ().g_num);
	}

	[Fact]
	public void delete_removes_the_save_the_language_and_the_review_data () {
		game.start ();
		main_object main = game.level (1);
		main.disp_scene ("g0103sc_memo");
		main.data_save ();
		main.rev_save ("1");
		main.change_stage ("00");
		// data_del removes the save, language and review keys, so continuing starts at the bed
		// instead of the saved memo view.
		game.play (1f).data_del ();
		Assert.False (PlayerPrefs.HasKey ("save_data") || PlayerPrefs.HasKey ("lang_data") || PlayerPrefs.HasKey ("rev_data"));
		game.main.data_load ();
		game.play (1f);
		Assert.True (game.shown ("g0101sc_bed"));
		Assert.False (game.shown ("g0103sc_memo"));
	}

	[Fact]
	public void home_goes_to_the_title_and_the_bridge_to_the_bed_with_the_key () {
		game.start ();
		main_object main = game.level (2, 3);
		main.ev0 ("g0000et_homeicon");
		Assert.Contains ("Go back to title?", game.text ("g0000et_mess_but"));
		// Yes returns to the title and resets progress to 0.
		main.ev0 ("g0000et_yajirusi_yes_home");
		game.play (1f);
		Assert.Equal ("scenes00_01", Application.loadedLevelName);
		Assert.Equal (0, game.main.pr_f);

		main = game.level (2, 3);
		// The bridge offers the bed; yes opens level 1 on the hopebox view, keeping the key.
		main.ev0 ("g0000et_bridge");
		Assert.True (game.shown ("g0000et_yajirusi_yes_bed"));
		main.ev0 ("g0000et_yajirusi_yes_bed");
		game.play (1f);
		Assert.Equal ("scenes01_01", Application.loadedLevelName);
		Assert.True (game.shown ("g0104sc_hopebox"));
		Assert.Equal (new [] { "g0000it_keyb" }, game.box.i_name);
	}

	[Fact]
	public void disp_scene_shows_one_view_and_the_map_marker_follows () {
		game.start ();
		main_object main = game.level (1);
		Transform here = game.obj ("g0000et_map").transform.GetChild (0);
		Assert.Equal (new Vector3 (-25, 20, 1), here.position);
		main.disp_scene ("g0103sc_memo");
		Assert.True (game.shown ("g0103sc_memo"));
		Assert.False (game.shown ("g0101sc_bed"));
		Assert.Equal (new Vector3 (4, 28, 7), here.position);
		// A view with no place on the map hides the previous one but leaves the marker where it
		// was.
		main.disp_scene ("g0600sc_ending_chara");
		Assert.False (game.shown ("g0103sc_memo"));
		Assert.Equal (new Vector3 (4, 28, 7), here.position);
	}

	[Fact]
	public void a_message_shows_after_its_delay_in_the_chosen_language_until_touched () {
		game.start ();
		main_object main = game.level (1);
		// The message appears between 0.2 and 0.4 s after the tap, with input locked until then;
		// touching it hides it.
		main.ev1 ("g0101sc_bed");
		game.play (0.2f);
		Assert.False (game.shown ("g0000et_mess"));
		Assert.True (game.shown ("g0000et_no_operate"));
		game.play (0.2f);
		Assert.Equal (" Woke up and found the body\n became small again.", game.text ("g0000et_mess"));
		Assert.False (game.shown ("g0000et_no_operate"));
		main.mess_touch ();
		Assert.False (game.shown ("g0000et_mess"));
	}

	[Fact]
	public void no_operate_panel_stays_until_the_last_timed_effect_ends () {
		game.start ();
		main_object main = game.level (1);
		// The lock stays until the later effect ends: at 0.5 s the first bag shows and the lock
		// remains, and by 1.1 s both are done.
		main.wait_vis ("g0104ch_bag", 0.3f);
		main.wait_unvis ("g0102ch_bag", 1f);
		game.play (0.5f);
		Assert.True (game.shown ("g0000et_no_operate") && game.shown ("g0104ch_bag"));
		game.play (0.6f);
		Assert.False (game.shown ("g0000et_no_operate") || game.shown ("g0102ch_bag"));
	}

	[Fact]
	public void item_box_takes_selects_enlarges_combines_and_closes_up () {
		game.start ();
		main_object main = game.level (1, 1);
		itembox_object box = game.box;
		main.ev1 ("g0107it_kaban02");
		main.ev1 ("g0110it_driver_a");
		main.ev1 ("g0111it_driver_b");
		Assert.Equal (new [] { "g0000it_keyb", "g0110it_driver_ab", "g0111it_driver_bb" }, box.i_name);
		// Progress 1 gives the key, which holds slot 0, so driver_a sits in item slot 1.
		Vector3 slot1 = game.obj ("g0000et_item_1").transform.position;
		Assert.Equal (slot1, game.obj ("g0110it_driver_ab").transform.position);

		box.icon_push ("g0110it_driver_ab");
		Assert.Equal (slot1, game.obj ("g0000et_item_cursor").transform.position);
		box.icon_w_push ();
		game.play (0.2f);
		// A second push and icon_w_push after the wait show the icon at double scale; icon_reposi
		// puts it back to scale 1 in its slot.
		box.icon_push ("g0110it_driver_ab");
		box.icon_w_push ();
		Assert.Equal (new Vector3 (2, 2, 1), game.obj ("g0110it_driver_ab").transform.localScale);
		box.icon_reposi ();
		Assert.Equal (new Vector3 (1, 1, 1), game.obj ("g0110it_driver_ab").transform.localScale);
		Assert.Equal (slot1, game.obj ("g0110it_driver_ab").transform.position);

		// Removing the key moves later items down one slot; bb then ab combine as ab then bb do.
		main.del_i ("g0000it_keyb");
		Assert.Equal (game.obj ("g0000et_item_0").transform.position, game.obj ("g0110it_driver_ab").transform.position);
		Assert.Equal (slot1, game.obj ("g0111it_driver_bb").transform.position);
		box.icon_push ("g0111it_driver_bb");
		box.icon_push ("g0110it_driver_ab");
		Assert.Equal (new [] { "g0102it_driver_cb" }, box.i_name);
	}

	[Fact]
	public void five_cards_give_the_key_and_the_key_in_the_keyhole_opens_the_bridge () {
		game.start ();
		main_object main = game.level (1);
		for (int a = 0; a < 5; a++) {
			game.box.card_get ();
			Assert.True (game.shown ("g0000et_card_" + a));
		}
		// The fifth card sets progress 1; 2.2 s later the cards are gone, the key is held and
		// g0000et_key_telop is still partway along x.
		Assert.Equal (1, main.pr_f);
		game.play (2.2f);
		Assert.False (game.shown ("g0000et_card_0") || game.shown ("g0000et_card_4"));
		Assert.Equal (new [] { "g0000it_keyb" }, game.box.i_name);
		Assert.InRange (game.obj ("g0000et_key_telop").transform.position.x, -569f, -1f);

		// Without the key selected the keyhole does nothing; with it keys and bridges show,
		// progress becomes 2 and the key is used.
		main.ev1 ("g0110it_key_but");
		Assert.False (game.shown ("g0104it_key_01"));
		game.box.icon_push ("g0000it_keyb");
		main.ev1 ("g0110it_key_but");
		Assert.True (game.shown ("g0104it_key_01") && game.shown ("g0110it_key_01") && game.shown ("g0104it_bridge01") && game.shown ("g0110it_bridge01"));
		Assert.Equal (2, main.pr_f);
		Assert.Empty (game.box.i_name);
	}

	[Fact]
	public void review_link_follows_the_platform_and_the_banner_uses_its_ad_unit () {
		// Debug.Log output is read from Console.Error so the banner stub's lines can be checked;
		// finally restores the writer for later tests.
		StringWriter log = new StringWriter ();
		TextWriter err = Console.Error;
		Console.SetError (log);
		try {
			// Started on Android, the banner is requested at the bottom and the second title stays
			// hidden.
			main_object main = game.start ("en-US", RuntimePlatform.Android);
			Assert.Contains ("ad unit YOUR_ANDROID_AD_UNIT_ID at Bottom", log.ToString ());
			Assert.False (game.shown ("g0000it_title2_english"));
			main.ev6 ("g0604it_review_yes");
			Assert.StartsWith ("https://play.google.com/store/apps/details?id=", Application.openedURL);
			// The platform is read at each tap: the review link opens the Android or iPhone store
			// page, and elsewhere the same site that ev0 opens.
			Application.platform = RuntimePlatform.IPhonePlayer;
			main.ev6 ("g0604it_review_yes");
			Assert.StartsWith ("https://itunes.apple.com/app/", Application.openedURL);
			main.ev0 ("g0000it_lanravan");
			Assert.Equal ("http://www.lanravan.example/", Application.openedURL);
			Application.platform = RuntimePlatform.LinuxPlayer;
			main.ev6 ("g0604it_review_yes");
			Assert.Equal ("http://www.lanravan.example/", Application.openedURL);
			// A restart under Linux destroys the first banner and requests one with a different ad
			// unit.
			game.restart ();
			Assert.Contains ("banner destroyed: ad unit YOUR_ANDROID_AD_UNIT_ID", log.ToString ());
			Assert.Contains ("ad unit ca-app-pub-3940256099942544/6300978111 at Bottom", log.ToString ());
		} finally {
			Console.SetError (err);
		}
	}

	[Fact]
	public void change_s_stage_goes_to_level_1_with_that_progress () {
		game.start ();
		// Progress 5 opens level 1 on the hopebox with key 2, bridge 2 and the key held; progress
		// 4 holds nothing.
		main_object main = game.level (1, 5);
		Assert.Equal (5, main.pr_f);
		Assert.True (game.shown ("g0104sc_hopebox") && game.shown ("g0104it_key_02") && game.shown ("g0104it_bridge02"));
		Assert.False (game.shown ("g0104it_key_03") || game.shown ("g0104it_door") || game.shown ("g0104it_card"));
		Assert.Equal (new [] { "g0000it_keyb" }, game.box.i_name);
		main.change_s_stage (4);
		game.play (1f);
		Assert.Empty (game.box.i_name);
	}
}
