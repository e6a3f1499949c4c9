/*
 * Drives the game from tests through static state, so tests run one at a time: start picks
 * culture, platform and a fresh prefs file, restart resets the main_object statics and the engine
 * and loads the title, level walks from the title into a level, and play advances time.
 */
using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

//テストからゲームを動かす：レベルはホストのlevel_builderで、levels.txtの名前から作る
public static class game {
	public static main_object main { get { return GameObject.Find ("g0000et_script_object").GetComponent<main_object> (); } }
	public static itembox_object box { get { return GameObject.Find ("g0000et_itembox").GetComponent<itembox_object> (); } }

	//保存データの無い初回起動でタイトルを出す
	public static main_object start (string culture = "en-US", RuntimePlatform platform = RuntimePlatform.LinuxPlayer) {
		CultureInfo.CurrentUICulture = new CultureInfo (culture);
		Application.platform = platform;
		// A new file per start keeps saved data from carrying over between tests.
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".json");
		return restart ();
	}

	//アプリの再起動：保存済みのPlayerPrefsを読み直し、staticは起動時の値に戻る
	public static main_object restart () {
		PlayerPrefs.path = PlayerPrefs.path;
		foreach (FieldInfo f in typeof (main_object).GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)) {
			// Resets by type: strings to empty, int arrays to seven zeros, the field lang to 1 and
			// anything else to 0.
			f.SetValue (null, f.FieldType == typeof (string) ? string.Empty : f.FieldType == typeof (int[]) ? new int [7] : f.Name == "lang" ? 1 : 0);
		}
		Engine.Reset ();
		Engine.loadLevel = level_builder.load;
		Application.LoadLevel ("scenes00_01");
		return play (0.1f);
	}

	//タイトルから進行フラグprogressでレベルnへ（ベッド経由）
	public static main_object level (int n, int progress = 0) {
		main.change_s_stage (progress);
		play (1f);
		if (n != 1) {
			// The stage name is 0 plus the number, as 02 for level 2.
			main.change_stage ("0" + n);
			play (1f);
		}
		return main;
	}

	public static main_object play (float seconds) {
		level_builder.play (seconds);
		return main;
	}

	//レベル内のオブジェクト（非表示のものも）
	public static GameObject obj (string name) { return main.go (name); }
	/// <summary>
	/// GameObject.Find skips inactive objects and those under an inactive parent.
	/// </summary>
	public static bool shown (string name) { return GameObject.Find (name); }
	public static string text (string name) { return obj (name).GetComponent<Text> ().text; }
}
