/*
 * Checks the title on first start: the language follows the system culture and is saved, the
 * loading message clears within 0.5 s and the BGM plays.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class start_tests {
	[Fact]
	public void title_first_start_follows_the_system_language () {
		game.start ("en-US");
		Assert.True (game.shown ("g0000it_title_english") && game.shown ("g0000it_title2_english"));
		Assert.False (game.shown ("g0000it_title_chinese") || game.shown ("g0000it_title2_chinese") || game.shown ("g0000it_title2_japanese"));
		Assert.Equal ("2", PlayerPrefs.GetString ("lang_data"));
		Assert.True (game.shown ("g0000sc_opening"));
		Assert.Contains ("Loading......", game.text ("g0000et_mess"));
		Assert.True (game.shown ("g0000et_mess"));
		game.play (0.5f);
		Assert.False (game.shown ("g0000et_mess"));
		Assert.True (game.obj ("g0000so_BGM").GetComponent<AudioSource> ().isPlaying);

		// A new start under Japanese saves 1 and hides the other titles.
		game.start ("ja-JP");
		Assert.False (game.shown ("g0000it_title_english") || game.shown ("g0000it_title_chinese"));
		Assert.Equal ("1", PlayerPrefs.GetString ("lang_data"));

		//既定のスプライト（UISprite）の画像は差し替えない
		Engine.loadLevel = level => {
			level_builder.load (level);
			new GameObject ("g0000et_frame").AddComponent<Image> ().sprite = new Sprite { name = "UISprite" };
		};
		// The title is loaded again with the extra frame image in it, and the loading message
		// still appears.
		Application.LoadLevel ("scenes00_01");
		game.play (0.1f);
		Assert.Contains ("Loading......", game.text ("g0000et_mess"));
	}
}
