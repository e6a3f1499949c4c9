/*
 * Checks common_object picture swapping and the timed fade and move effects through the game
 * helper.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class common_tests {
	[Fact]
	public void chpic_shows_the_numbered_picture_and_keeps_its_number () {
		game.start ();
		game.level (2);
		Sprite before = game.obj ("g0214it_lever_1").GetComponent<Image> ().sprite;
		game.main.ev2 ("g0214it_lever_1");
		Assert.Equal (2, game.obj ("g0214it_lever_1").GetComponent<common_object> ().g_num);
		Assert.NotSame (before, game.obj ("g0214it_lever_1").GetComponent<Image> ().sprite);
	}

	[Fact]
	public void fade_panel_is_dark_after_fadei_and_hidden_after_fadeo () {
		game.start ();
		Image fade = game.obj ("g0000et_fade").GetComponent<Image> ();
		// The assertions read each first argument as a start time and the second as a length: a
		// third into the fade-in at 1.4 s, full at 1.7 s, gone after the fade-out from 2.2 s.
		game.main.fadei (1.3f, 0.3f);
		game.main.fadeo (2.2f, 0.5f);
		Assert.True (game.shown ("g0000et_fade"));
		Assert.Equal (0f, fade.color.a);
		game.play (1.4f);
		Assert.InRange (fade.color.a, 0.1f, 0.9f);
		game.play (0.3f);
		Assert.Equal (1f, fade.color.a);
		Assert.True (game.shown ("g0000et_fade"));
		game.play (1.1f);
		Assert.False (game.shown ("g0000et_fade"));
	}

	[Fact]
	public void move_arrives_at_its_target_and_with_back_1_returns () {
		game.start ();
		Transform telop = game.obj ("g0000et_key_telop").transform;
		Transform cursor = game.obj ("g0000et_item_cursor").transform;
		// The fields read as x, y, z, seconds and return: half of 3 s puts the telop near -285, it
		// nears -570 at 2.95 s and is back at (0,0,0) just after 3 s.
		telop.GetComponent<common_object> ().move ("-570,60,0,3,1");
		cursor.GetComponent<common_object> ().move ("100,200,0,1,0");
		game.play (1.5f);
		Assert.InRange (telop.position.x, -300f, -270f);
		Assert.Equal (new Vector3 (100, 200, 0), cursor.position);
		game.play (1.45f);
		Assert.InRange (telop.position.x, -570f, -550f);
		game.play (0.1f);
		Assert.Equal (new Vector3 (0, 0, 0), telop.position);
	}
}
