// The host's part (what Unity does for the game): builds each level's objects (levels.txt), runs the engine loop,
// and turns lines typed on standard input into the calls that the scene's buttons make, one a line:
// a public method of main_object or itembox_object and its one argument, e.g. "ev0 g0000it_yajirusi_english".
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Stands in for Unity's scenes: load gathers a level's names, build makes one GameObject per name
/// and wires up the item slots, child objects and script components, and play runs the engine in
/// fixed frames.
/// </summary>
public static class level_builder {
	//全レベル共通のUI（アイテムボックス、カード、マップ、メッセージ、フェード、ダイアログ、サウンド）
	public static readonly string[] shared = ("g0000et_itembox g0000et_item_0 g0000et_item_1 g0000et_item_2 g0000et_item_3 g0000et_item_4 " +
		"g0000et_item_5 g0000et_item_6 g0000et_item_7 g0000et_item_8 g0000et_item_9 g0000et_item_cursor g0000et_item_ef01 g0000et_itemscale_but " +
		"g0000et_card_0 g0000et_card_1 g0000et_card_2 g0000et_card_3 g0000et_card_4 g0000et_key_telop g0000it_keyb g0000et_map g0000et_map_here " +
		"g0000et_mess g0000et_mess_but g0000et_fade g0000et_no_operate g0000et_saveicon g0000et_homeicon g0000et_bridge " +
		"g0000et_yajirusi_no g0000et_yajirusi_yes_home g0000et_yajirusi_yes_bed g0000et_yajirusi_yes_save " +
		"g0000so_BGM g0000so_bowling-ball2 g0000so_bowling-pin1 g0000so_card_change g0000so_door g0000so_enpitukezuri g0000so_get1 " +
		"g0000so_get2 g0000so_get3 g0000so_hasami g0000so_hasi g0000so_highspeed-movement1 g0000so_item_use1 g0000so_item_use2 " +
		"g0000so_kagi_get g0000so_kami g0000so_microwave-tin1 g0000so_ochiru g0000so_powan g0000so_robo_dance g0000so_rub03 " +
		"g0000so_shapen g0000so_soujiki_01S g0000so_switch g0000et_script_object").Split (' ');

	//シーンで親の下にある物（親を隠すと一緒に隠れる）
	static readonly string[][] parents = { new [] { "g0000et_map_here", "g0000et_map" }, new [] { "g0000et_yajirusi_no", "g0000et_mess_but" },
		new [] { "g0604it_review_yes", "g0604it_review" }, new [] { "tuto3_Text1", "g0000et_tutorial3" }, new [] { "tuto3_Text2", "g0000et_tutorial3" } };

	//名前からレベルのオブジェクトを作る（so_は音、他は共通部品と、絵があればその名前のスプライトの画像）
	public static void build (string[] names) {
		foreach (string name in names) {
			GameObject obj = new GameObject (name);
			// Sound names carry so_ right after the five-character prefix, e.g. g0000so_BGM has it
			// at index 5, so they get only an AudioSource and none of the visual parts.
			if (name.IndexOf ("so_") == 5) {
				obj.AddComponent<AudioSource> ();
				continue;
			}
			obj.AddComponent<common_object> ();
			obj.AddComponent<Animator> ();
			obj.AddComponent<Text> ();
			// Only names with a file under pict_binary get an Image, and its sprite is an empty
			// one that only carries the object's name.
			if (Resources.Load ("pict_binary/" + name)) {
				obj.AddComponent<Image> ().sprite = new Sprite { name = name };
			}
		}
		// Lays the ten item slots in a row 80 apart at y -440: slot 0 sits at x -360 and slot 9 at
		// x 360.
		for (int a = 0; a < 10; a++) {
			GameObject.Find ("g0000et_item_" + a).transform.position = new Vector3 (a * 80 - 360, -440, 0);
		}
		// Pairs whose child is not part of this level are skipped; for the rest the child goes
		// under its parent.
		foreach (string[] p in parents.Where (p => GameObject.Find (p [0]))) {
			GameObject.Find (p [0]).transform.SetParent (GameObject.Find (p [1]).transform);
		}
		GameObject.Find ("g0000et_itembox").AddComponent<itembox_object> ();
		GameObject.Find ("g0000et_map").AddComponent<map_object> ();
		GameObject.Find ("g0000et_script_object").AddComponent<main_object> ();
	}

	//Unityのシーンの代わり：各レベルのオブジェクト名（一行に「レベル名 名前...」）
	static readonly string[] levels = File.ReadAllLines (Path.Combine (AppContext.BaseDirectory, "levels.txt"));

	//levels.txtのそのレベルの行の名前と共通UIでオブジェクトを作る
	public static void load (string level) {
		// Matching on the name plus a space keeps scenes00_1 from taking the line of scenes00_10;
		// Skip(1) drops that name. A level with no line makes First throw.
		build (shared.Concat (levels.First (l => l.StartsWith (level + " ")).Split (' ').Skip (1)).ToArray ());
	}

	//1/30秒のフレームを指定秒数回す
	public static void play (float seconds) {
		// The 0.001 margin stops rounding in the summed steps from adding a 31st frame to one
		// second.
		for (float t = 0f; t < seconds - 0.001f; t += 1f / 30) {
			Engine.Frame (1f / 30);
		}
	}
}

static class Program {
	static void Main () {
		// Application.LoadLevel only stores the name in Engine.pending, so the first level gets
		// built through this hook once play runs frames.
		Engine.loadLevel = level_builder.load;
		Application.LoadLevel ("scenes00_01");
		play (1f);
		for (string line; (line = Console.ReadLine ()) != null;) {
			if (line.Trim () != string.Empty) {
				// A split count of 2 keeps the argument whole, so "ev0 a b" calls ev0 with "a b".
				tap (line.Trim ().Split (' ', 2));
			}
			play (3f); //空行はタップ無しで時間だけ進める
		}
		PlayerPrefs.Save (); //Unityは終了時に保存する
	}

	//ボタンのOn Clickのように、main_objectかitembox_objectの公開メソッドを引数一つで呼ぶ
	static void tap (string[] w) {
		foreach (MonoBehaviour b in new MonoBehaviour[] { GameObject.Find ("g0000et_script_object").GetComponent<main_object> (), GameObject.Find ("g0000et_itembox").GetComponent<itembox_object> () }) {
			MethodInfo m = b.GetType ().GetMethod (w [0], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m != null) {
				try {
					m.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { Convert.ChangeType (w.Length > 1 ? w [1] : string.Empty, m.GetParameters () [0].ParameterType) });
				} catch (Exception e) {
					Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
				}
				return;
			}
		}
		Console.WriteLine ("no button calls " + w [0]);
	}

	//指定秒数回して画面を出す
	static void play (float seconds) {
		level_builder.play (seconds);
		Console.WriteLine ("---- " + Application.loadedLevelName + " " + Time.timeSinceLevelLoad.ToString ("0.0") + "s");
		GameObject[] shown = GameObject.FindObjectsOfType (typeof (GameObject)).Cast<GameObject> ().Where (o => o.name.IndexOf ("so_") != 5).ToArray ();
		Console.WriteLine ("shown: " + string.Join (" ", shown.Select (o => o.name)));
		//表示中のテキスト（改行と空白は一つの空白に）
		foreach (GameObject o in shown) {
			string text = string.Join (" ", o.GetComponent<Text> ().text.Split ((char[]) null, StringSplitOptions.RemoveEmptyEntries));
			if (text != string.Empty) {
				Console.WriteLine (o.name + ": " + text);
			}
		}
		Console.WriteLine ("items: " + string.Join (" ", GameObject.Find ("g0000et_itembox").GetComponent<itembox_object> ().i_name));
	}
}
