/*
 * Plays each level's puzzles through the ev handlers and the item box, then the ending, asserting
 * what shows, what is held and what counters read. An object taken with item_get is held under its
 * name plus b, the name icon_push selects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

//各レベルの謎解きとエンディング
public class level_tests {
	/// <summary>
	/// Calls one object's handler the given number of times; counters advance one step per tap.
	/// </summary>
	static void tap (Action<string> ev, string name, int times) {
		for (int a = 0; a < times; a++) {
			ev (name);
		}
	}

	/// <summary>
	/// Selects a held item first, so the tap on the target uses it.
	/// </summary>
	static void use (string item, Action<string> ev, string target) {
		game.box.icon_push (item);
		ev (target);
	}

	static int g_num (string name) { return game.obj (name).GetComponent<common_object> ().g_num; }

	[Fact]
	public void level_1_bag_lets_the_drivers_be_taken_and_together_they_open_the_box () {
		game.start ();
		main_object main = game.level (1);
		// Before the bag is taken the driver stays put: only the message text is set and nothing
		// is held.
		main.ev1 ("g0111it_driver_b");
		game.play (0.1f);
		Assert.Equal (" This item is too big to move.", game.text ("g0000et_mess"));
		Assert.Empty (game.box.i_name);
		main.ev1 ("g0107it_kaban02");
		main.ev1 ("g0111it_driver_b");
		main.ev1 ("g0110it_driver_a");
		Assert.False (game.shown ("g0111it_driver_b") || game.shown ("g0110it_driver_a"));
		// Selecting one driver then the other gives driver_cb, which opening the box uses up.
		game.box.icon_push ("g0110it_driver_ab");
		game.box.icon_push ("g0111it_driver_bb");
		use ("g0102it_driver_cb", main.ev1, "g0109it_box");
		Assert.False (game.shown ("g0109it_box") || game.shown ("g0108it_box"));
		Assert.Empty (game.box.i_name);
	}

	[Fact]
	public void level_2_calculator_levers_and_objects_open_their_lids () {
		game.start ();
		main_object main = game.level (2);
		// A wrong entry then E resets the display to 0; 2783 then E removes the lid.
		main.ev2 ("g0207it_1");
		main.ev2 ("g0207it_E");
		Assert.Equal ("0", game.text ("g0207_keisanki_txt"));
		foreach (string k in new [] { "2", "7", "8", "3" }) {
			main.ev2 ("g0207it_" + k);
		}
		Assert.Equal ("2783", game.text ("g0207_keisanki_txt"));
		main.ev2 ("g0207it_E");
		Assert.False (game.shown ("g0207it_futa"));

		// Lever counts 2, 5 and 2 show the drawer; one more tap on lever 3 hides it.
		tap (main.ev2, "g0214it_lever_1", 2);
		tap (main.ev2, "g0214it_lever_2", 5);
		tap (main.ev2, "g0214it_lever_3", 2);
		Assert.True (game.shown ("g0214it_hikidasi"));
		main.ev2 ("g0214it_lever_3");
		Assert.False (game.shown ("g0214it_hikidasi"));

		// Object 2 is fitted into its slot; tapping objects 1, 2 and 3 then shows the lid, and
		// object 2 again hides it.
		main.item_get ("g0210it_obj_2");
		use ("g0210it_obj_2b", main.ev2, "g0208it_obje_2d");
		Assert.False (game.shown ("g0208it_obje_2d"));
		main.ev2 ("g0208it_obje_1");
		main.ev2 ("g0208it_obje_2");
		main.ev2 ("g0208it_obje_3");
		Assert.True (game.shown ("g0208it_obje_futa"));
		main.ev2 ("g0208it_obje_2");
		Assert.False (game.shown ("g0208it_obje_futa"));
	}

	[Fact]
	public void level_3_scale_reads_20_10_5_30_and_the_oven_bakes_the_mouse_cheese () {
		game.start ();
		main_object main = game.level (3);
		// The reading depends on the weights held and on the pan: with weight 3 held it is 10 and
		// the first mark shows, with 1 and 3 held it is 20.
		main.item_get ("g0314it_omori_3");
		main.ev3 ("g0314it_hakari_but");
		Assert.Equal ("10", game.text ("g0314it_futa"));
		Assert.True (game.shown ("g0314it_suji1"));
		main.item_get ("g0314it_omori_1");
		main.ev3 ("g0314it_hakari_but");
		Assert.Equal ("20", game.text ("g0314it_futa"));
		// Weights 1 and 3 go on the pan in turn; with weight 1 held again the reading is 5 and
		// marks one to three go.
		use ("g0314it_omori_1b", main.ev3, "g0314it_omorisara_but");
		main.ev3 ("g0314it_hakari_but");
		use ("g0314it_omori_3b", main.ev3, "g0314it_omorisara_but");
		main.item_get ("g0314it_omori_1");
		main.ev3 ("g0314it_hakari_but");
		Assert.Equal ("5", game.text ("g0314it_futa"));
		Assert.False (game.shown ("g0314it_suji1") || game.shown ("g0314it_suji2") || game.shown ("g0314it_suji3"));
		// With all three held, the last press removes the readout and the fourth mark and leaves
		// nothing held.
		main.item_get ("g0314it_omori_2");
		main.item_get ("g0314it_omori_3");
		main.ev3 ("g0314it_hakari_but");
		Assert.False (game.shown ("g0314it_futa") || game.shown ("g0314it_suji4"));
		Assert.Empty (game.box.i_name);

		main.item_get ("g0315it_dial");
		use ("g0315it_dialb", main.ev3, "g0316it_dial1");
		main.ev3 ("g0316it_futa");
		main.item_get ("g0309it_nezu_kata");
		use ("g0309it_nezu_katab", main.ev3, "g0316it_opl_cheese1");
		main.item_get ("g0312it_cheese");
		use ("g0312it_cheeseb", main.ev3, "g0316it_opl_cheese1");
		// Turning the dial alone sets it to 1; after the door button a second turn bakes, the
		// cheese reading 2 at 2.9 s and 3 by 3.1 s.
		main.ev3 ("g0316it_dial1");
		Assert.Equal (1, g_num ("g0316it_dial1"));
		main.ev3 ("g0316it_futa_but");
		main.ev3 ("g0316it_dial1");
		game.play (2.9f);
		Assert.Equal (2, g_num ("g0316it_opl_cheese1"));
		game.play (0.2f);
		Assert.Equal (3, g_num ("g0316it_opl_cheese1"));
		main.ev3 ("g0316it_futa");
		main.ev3 ("g0316it_opl_cheese1");
		Assert.Equal (new [] { "g0316it_nezu_cheeseb" }, game.box.i_name);

		main.item_get ("g0315it_panel0");
		use ("g0315it_panel0b", main.ev3, "g0315it_panels0");
		main.ev3 ("g0315it_panels0");
		Assert.Equal (new [] { "g0316it_nezu_cheeseb", "g0315it_panel0b" }, game.box.i_name);
	}

	[Fact]
	public void level_4_code_dial_lock_and_figures_open_their_lids () {
		game.start ();
		main_object main = game.level (4);
		// A locked lid ignores taps; button counts 4, 7, 9 and 3 show PUSH and unlock it.
		main.ev4 ("g0416it_futa1");
		Assert.True (game.shown ("g0416it_futa1"));
		tap (main.ev4, "g0416it_button1", 4);
		tap (main.ev4, "g0416it_button2", 7);
		tap (main.ev4, "g0416it_button3", 9);
		tap (main.ev4, "g0416it_button4", 3);
		Assert.Equal ("PUSH", game.text ("g0416it_futa1"));
		main.ev4 ("g0416it_futa1");
		Assert.False (game.shown ("g0416it_futa1"));

		// Each dial button is tapped its count from this array; the lid stays until the fifth.
		int[] dial = { 1, 6, 5, 2, 4 };
		for (int i = 0; i < 5; i++) {
			Assert.True (game.shown ("g0407it_futa"));
			tap (main.ev4, "g0407it_button" + (i + 1), dial [i]);
		}
		Assert.False (game.shown ("g0407it_futa"));

		for (int g = 1; g < 5; g++) {
			main.item_get ("g0412it_figur_g" + g);
		}
		// Figure 1 on slot 1, once tapped, leaves the slot reading 5 and must be held again, as
		// the loop places it on slot 2; the order 3, 1, 2, 4 removes the lid.
		use ("g0412it_figur_g1b", main.ev4, "g0412it_figur1");
		main.ev4 ("g0412it_figur1");
		Assert.Equal (5, g_num ("g0412it_figur1"));
		int[] figures = { 3, 1, 2, 4 };
		for (int i = 0; i < 4; i++) {
			Assert.True (game.shown ("g0412it_futa"));
			use ("g0412it_figur_g" + figures [i] + "b", main.ev4, "g0412it_figur" + (i + 1));
		}
		Assert.False (game.shown ("g0412it_futa"));
		Assert.Empty (game.box.i_name);
	}

	[Fact]
	public void level_5_buttons_xylophone_and_paper_cranes () {
		game.start ();
		main_object main = game.level (5);
		// Counts 5, 10 and 6 show the lid; one more tap on button 3 hides it.
		tap (main.ev5, "g0510it_button1_but", 5);
		tap (main.ev5, "g0510it_button2_but", 10);
		tap (main.ev5, "g0510it_button3_but", 6);
		Assert.True (game.shown ("g0510it_futa"));
		main.ev5 ("g0510it_button3_but");
		Assert.False (game.shown ("g0510it_futa"));

		main.item_get ("g0506it_batch");
		// With the stick selected, notes 1, 4, 7, 3, 5, 7, 2 are struck 0.4 s apart; the lid stays
		// until the last and the stick is used up.
		game.box.icon_push ("g0506it_batchb");
		foreach (int n in new [] { 1, 4, 7, 3, 5, 7, 2 }) {
			Assert.True (game.shown ("g0506it_futa"));
			main.ev5 ("g0506it_" + n);
			game.play (0.4f);
		}
		Assert.False (game.shown ("g0506it_futa"));
		Assert.Empty (game.box.i_name);

		// Crane 6 tapped first stays; tapping 1 to 10 in order removes them and gives the ori10
		// item.
		main.ev5 ("g0509it_ori6");
		Assert.True (game.shown ("g0509it_ori6"));
		for (int i = 1; i < 11; i++) {
			main.ev5 ("g0509it_ori" + i);
		}
		Assert.False (game.shown ("g0509it_ori6") || game.shown ("g0509it_ori10"));
		Assert.Equal (new [] { "g0509it_ori10b" }, game.box.i_name);
	}

	[Fact]
	public void level_6_bottles_shrink_and_restore_the_player () {
		game.start ();
		main_object main = game.level (6);
		// The first bottle hides both bridges; after 4 s the g0000et_no_operate panel and
		// g0603it_bridge are gone, and the player is still too big for the hole.
		main.ev6 ("g0603it_bin1");
		Assert.False (game.shown ("g0602it_bridge") || game.shown ("g0605it_bridge"));
		game.play (4f);
		Assert.False (game.shown ("g0000et_no_operate") || game.shown ("g0603it_bridge"));
		main.ev6 ("g0605sc_naibu");
		game.play (0.1f);
		Assert.Equal (" The hole is too small to get into.", game.text ("g0000et_mess"));

		// The second bottle swaps in the small character, numbered 2, who fits the hole and
		// reaches the switch view.
		main.ev6 ("g0603it_bin2");
		Assert.True (game.shown ("g0603ch_chara_s"));
		Assert.False (game.shown ("g0603ch_chara"));
		Assert.Equal (2, g_num ("g0603ch_chara_s"));
		main.ev6 ("g0605sc_naibu");
		Assert.True (game.shown ("g0606sc_switch"));
		// Returning shows bottle 3; after the four cards, returning hides it.
		main.ev6 ("g0606it_return");
		Assert.True (game.shown ("g0603it_bin3"));
		for (int i = 1; i < 5; i++) {
			main.ev6 ("g0600it_card_" + i);
		}
		main.ev6 ("g0606it_return");
		Assert.False (game.shown ("g0603it_bin3"));

		main.ev6 ("g0603it_bin4");
		Assert.True (game.shown ("g0602it_bridge") && game.shown ("g0605it_bridge") && game.shown ("g0603ch_chara"));
		Assert.False (game.shown ("g0603ch_chara_s"));
	}

	[Fact]
	public void ending_shows_the_story_and_credits_in_turn_then_the_title_asks_for_a_review () {
		game.start ("ja-JP");
		main_object main = game.level (1);
		// The bottle is handled by ev6 even on level 1; it stops the BGM at once and the message
		// panel is mid-fade 0.3 s later.
		main.ev6 ("g0110it_bin");
		Assert.False (game.obj ("g0000so_BGM").GetComponent<AudioSource> ().isPlaying);
		game.play (0.3f);
		Assert.InRange (game.obj ("g0100et_ending_mess").GetComponent<Image> ().color.a, 0.1f, 0.9f);
		game.play (1.5f);
		Assert.True (game.obj ("g0601so_ending").GetComponent<AudioSource> ().isPlaying);
		Assert.Equal ("元の大きさに戻り\nこの不思議な状況から脱出した。", game.text ("g0600sc_ending_chara"));
		Text mess = game.obj ("g0100et_ending_mess").GetComponent<Text> ();
		Assert.Equal ("ビンの中のクスリを飲んだ！", mess.text);
		// After canc_end, stepping at 30 frames a second until the level changes and keeping each
		// text unlike the one before gives ten messages, credits included.
		main.canc_end ();
		List<string> lines = new List<string> { mess.text };
		while (Application.loadedLevelName == "scenes01_01") {
			game.play (1f / 30);
			if (lines.Last () != mess.text) {
				lines.Add (mess.text);
			}
		}
		Assert.Equal (10, lines.Count);
		Assert.Equal ("とてもまぶしい光に包まれる。", lines [1]);
		Assert.Equal ("Programming: Lanravan", lines [4]);
		Assert.Equal ("Produced by Lanravan", lines [9]);

		// On the title the review prompt appears and rev_data is 2; after a restart it stays
		// hidden.
		game.play (1f);
		Assert.True (game.shown ("g0604it_review") && game.shown ("g0604it_review_yes"));
		Assert.Equal ("2", PlayerPrefs.GetString ("rev_data"));
		game.restart ();
		Assert.False (game.shown ("g0604it_review"));
	}

	[Fact]
	public void items_combine_in_either_order_and_other_pairs_stay_apart () {
		game.start ();
		main_object main = game.level (3);
		// hasami and gom don't combine, so three stay held; strow and hasami give strow2 in
		// strow's place, and strow2 with gom gives blunko, left selected.
		main.item_get ("g0308it_gom");
		main.item_get ("g0302it_strow");
		main.item_get ("g0308it_hasami");
		game.box.icon_push ("g0308it_hasamib");
		game.box.icon_push ("g0308it_gomb");
		Assert.Equal (3, game.box.i_name.Count);
		game.box.icon_push ("g0302it_strowb");
		game.box.icon_push ("g0308it_hasamib");
		Assert.Equal (new [] { "g0308it_gomb", "g0302it_strow2b" }, game.box.i_name);
		game.box.icon_push ("g0302it_strow2b");
		game.box.icon_push ("g0308it_gomb");
		Assert.Equal (new [] { "g0303it_blunkob" }, game.box.i_name);
		Assert.Equal ("g0303it_blunkob", main.select_i ());
	}

	[Fact]
	public void counters_wrap_around () {
		game.start ();
		main_object main = game.level (2);
		// Six taps bring lever 1 back to 1; on level 4 ten taps bring a digit back to 0 and eight
		// taps bring g0407 button 1 back to 1.
		tap (main.ev2, "g0214it_lever_1", 6);
		Assert.Equal (1, g_num ("g0214it_lever_1"));
		main.change_stage ("04");
		game.play (1f);
		tap (game.main.ev4, "g0416it_button1", 10);
		Assert.Equal ("0000", game.text ("g0416it_futa1"));
		tap (game.main.ev4, "g0407it_button1", 8);
		Assert.Equal (1, g_num ("g0407it_button1"));
	}
}
