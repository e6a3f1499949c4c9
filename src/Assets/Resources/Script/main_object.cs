/*
 * Drives the stage scenes of a point-and-click escape game. On Start it takes a snapshot of the
 * scene's GameObjects and registers the stage's panels and their map positions. It then either
 * rebuilds state from a saved comma-separated string or lays out the stage from the progress value
 * pr_f and the final-stage counters in s6_c. The public ev0–ev6 handlers take the name of a
 * touched object and advance puzzle flags in ev_f. They drive visibility, sprite swaps, sounds and
 * inventory through name-based helpers such as vis1, unvis1, chpic and item_get. Static fields
 * pr_fs, sc_f, ld, s6_c and lang survive Application.LoadLevel, so change_stage and data_load must
 * set them before the next scene's Start reads them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using GoogleMobileAds.Api;

/// <summary>
/// Non-static fields start fresh whenever a scene load creates a new instance. Only the static
/// fields and the save string carry state from one scene to the next.
/// </summary>
public class main_object : MonoBehaviour {
	
	/// <summary>
	/// Static copy of pr_f that survives scene loads. change_stage writes it just before
	/// Application.LoadLevel, and Start copies it back into pr_f.
	/// </summary>
	public static int pr_fs = 0; //進行フラグ（シーン移動時保持）
	/// <summary>
	/// Story progress counter. Stage layouts test thresholds on it: placed keys and bridges appear
	/// at 2, 4, 6, 8 and 10, and each stage hides its cards from 3, 5, 7 or 9. An odd value puts
	/// the key item back on entry, and ending_co reuses it as the ending step index.
	/// </summary>
	public int pr_f; //進行フラグ
	/// <summary>
	/// Number of the stage to build. It comes from the two-digit argument of change_stage or from
	/// field 1 of a save. The value 0 selects the title layout and also triggers the full reset in
	/// Start.
	/// </summary>
	private static int sc_f = 0; //シーン移動フラグ（0：起動　1：アリス　2：ゆず　3：マエカワ　4：オオカワ　5：エデン　6：エデン鍵閉_フク）
	/// <summary>
	/// Raw save string set by data_load before the scene loads. A non-empty value makes Start take
	/// the restore path, which clears it once parsed so that the following scene load starts
	/// normally.
	/// </summary>
	private static string ld = string.Empty; //保存データのロードデータ保存用

	/// <summary>
	/// Snapshot of scene objects, taken once in Start. go and gn search it by name, so objects
	/// created afterwards are never found by those helpers.
	/// </summary>
	private List<GameObject> g_object = new List<GameObject>(); //ゲームオブジェクト名保持用リスト
	/// <summary>
	/// Panel names registered by get_g_scene, in the same order as the positions pushed into the
	/// map's c_pos. Index i in one list matches index i in the other, and num_scene relies on that
	/// pairing.
	/// </summary>
	private List<string> s_name = new List<string>(); //シーン名保持用リスト（g_object名とオブジェクト名が異なるものが存在する為）

	/// <summary>
	/// Count of pending timed actions. no_operate_vis raises it and no_operate_unvis lowers it. The
	/// tap blocker is hidden only when the count returns to zero, so overlapping delays keep input
	/// locked until the last one ends.
	/// </summary>
	private int wait_f; //マップ上を歩いている時のオブジェクトクリック無効化フラグ用
	/// <summary>
	/// Time.timeSinceLevelLoad at which the current ending step began. ending_task measures each
	/// step's elapsed time from here.
	/// </summary>
	private float en_s_time; //エンディング基準時間
	/// <summary>
	/// Set to 1 by canc_end. The next ending_task call consumes it.
	/// </summary>
	private int on_c; //エンディング途中でのキャンセル（画面タップ時に次の処理に移行させる）用

	private int bi_f = 1; //画像差し替えフラグ（0：差し替え済　1：差し替え必要）
	/// <summary>
	/// Name of the panel currently shown. disp_scene hides it when another panel is shown, and
	/// data_save writes it as field 2 of the save.
	/// </summary>
	public string disp_s_name = string.Empty; //表示中のシーンオブジェクト名

	/// <summary>
	/// Puzzle flags indexed by number. The field belongs to the instance, so it resets on every
	/// scene load unless a save is restored. Each stage handler reuses the same indexes for its own
	/// puzzles; for example, 70 is the bag flag in ev1 but the calculator entry in ev2. All 200
	/// values are saved and restored in order.
	/// </summary>
	private int[] ev_f = new int[200]; //イベントフラグ送受

	/// <summary>
	/// Final-stage state kept across scene loads. Indexes 0 to 5 mark cards taken at the card
	/// slots. Index 6 tracks the bottle sequence: 1 after the first bottle, 2 after shrinking, 3
	/// after the cards are returned and 4 after the last bottle.
	/// </summary>
	private static int[] s6_c = new int[7]; //ビンを使用した回数
	/// <summary>
	/// Display language shared by all scenes. Messages pick their text with lang - 1 as an index,
	/// so the value has to stay within 1 to 3.
	/// </summary>
	private static int lang = 1; //使用言語 1=日本語 2=英語 3=中国語
	/// <summary>
	/// Each Start creates a new banner, and OnDestroy destroys it, so the banner lives as long as
	/// this scene's instance.
	/// </summary>
	private BannerView bannerView; //表示中のバナー（シーン移動で破棄）
	// Use this for initialization
	void Start () {

		Debug.Log("****************main start "); 
		// Frees assets that are no longer referenced, including textures built by obj_put_pic in
		// the previous scene.
		Resources.UnloadUnusedAssets();
		Admob_Banner();
		
		// Restores progress carried across the load. The restore branch below may overwrite it
		// from the save string.
		pr_f = pr_fs; //進行フラグをシーン移動用変数から取得

		// FindObjectsOfType returns only active objects. Anything inactive when the scene starts
		// never enters g_object and cannot be found by go later.
		foreach (GameObject obj in GameObject.FindObjectsOfType(typeof(GameObject))) 
		{
			g_object.Add(obj);		
		} 
		
		// Must run before any disp_scene or num_scene call, because it fills s_name and the map
		// positions those methods depend on.
		get_g_scene ();//表示シーンの分岐
		
		#region //画像差し替え（ビルドの必要性から）
		// Every snapshotted Image whose sprite is not named UISprite or None gets its sprite
		// rebuilt from a binary asset of the same name. Each such sprite name therefore needs a
		// matching file under Resources/pict_binary.
		if (bi_f == 1 ) {
			string pi_no= string.Empty;
			for(int i = 0;i<g_object.Count;i++)
			{
				Debug.Log("割り当て　"+  bi_f);
				if(g_object[i].GetComponent<Image>()){
					pi_no = g_object[i].GetComponent<Image>().sprite.name;
					if( pi_no != "UISprite" && pi_no != "None"){
						obj_put_pic(g_object[i] , pi_no);
					}else{
						Debug.Log("ななし　"+ g_object [i].name);
					}
				}
			}
		}
		#endregion

		// Restore path. The save is a flat comma list: pr_f, sc_f and the shown panel come first.
		// Marker-delimited sections follow for the ev_f values, swapped sprites as name/number
		// pairs, inactive object names, item names, the card count and the seven s6_c values.
		// Parsing walks rw_c forward, and each marker word ends the section before it.
		if (ld != string.Empty) { //LOAD直後のシーン展開処理

			// Index 3 holds the marker that opens the ev_f section, so the flag values start at
			// index 4.
			int rw_c = 3 ; //引数番号カウント（3番目がイベントフラグと（ld,n）で識別してた要素）

			string[] loa_c = ld.Split (',');

			pr_fs = int.Parse (loa_c [0]);
			pr_f = pr_fs;
			disp_s_name = loa_c [2];

			//イベントフラグに値を挿入
			Debug.Log ("切れ目1 " + loa_c [rw_c]);
			rw_c++; //アイテムフラグオブジェクト行スルーカウントプラス

			int  c_c = 0;
			// Copies flags into ev_f from index 0 until the sprite-swap marker. A string written
			// by data_save holds 200 values here.
			while (loa_c[rw_c] != "画像差替") { //イベントフラグに数値挿入
				ev_f [c_c] = int.Parse (loa_c [rw_c]);
				c_c++;
				rw_c++;
			}

			rw_c++; //画像差替オブジェクト行スルーカウントプラス

			//画像差し替え
			GameObject obj;
			// Reads pairs: an object name, then the sprite number for its chpic. Example: the
			// entries g0203it_kezuri_futa_a,2 call chpic(2) on that object, and rw_c advances by
			// 2.
			while (loa_c[rw_c] != "アクティブ") { //画像番号１Ｐ分を使用　（差し替えた画像名,画像番号）
				obj = go(loa_c[rw_c]);
				obj.GetComponent<common_object> ().chpic (int.Parse (loa_c [rw_c+1]));
				rw_c += 2;
			}

			rw_c++; //アクティブオブジェクト行スルーカウントプラス

			//アクティブの整理（一度全ておき、非アクティブのものを非アクティブに）
			for (int i = 0; i < g_object.Count; i++) {
				// Every snapshotted object is activated first, so that only the names listed in
				// the save end up inactive.
				g_object [i].SetActive (true);
			}
			// Each name until the item-box marker is deactivated. go returns null for names
			// outside the snapshot, so the saved names have to match objects in this scene's
			// snapshot.
			while (loa_c[rw_c] != "アイテムボックス") { //非アクティブに
				Debug.Log ("アイテムぼっくす？"+loa_c[rw_c]);
				obj = go (loa_c [rw_c]);
				obj.SetActive (false);
				rw_c++;
			}

			rw_c++; //アイテムボックスオブジェクト行スルーカウントプラス

			//所持アイテム挿入（文字列）
			Debug.Log (ld);
			// Items are appended by name to the item box list, then redrawn once with item_disp.
			obj = GameObject.Find ("g0000et_itembox"); 
			while (loa_c[rw_c] != "カード枚数") { 
				obj.GetComponent<itembox_object> ().i_name.Add (loa_c [rw_c]);

				rw_c++;
			}
			obj.GetComponent<itembox_object> ().item_disp ();
					
			rw_c++; //カード枚数オブジェクト行スルーカウントプラス

			//所持アイテム挿入（画像？)
			int cc_wa = int.Parse (loa_c [rw_c]);
			Debug.Log ("カードロード数 " + cc_wa);
			for (int cca1 = 0; cca1 < cc_wa + 1; cca1++) {//カードロード
				obj.GetComponent<itembox_object> ().card_add (); 
			}
			// Skips the card count value and the final-card marker after it, landing on the first
			// of the seven s6_c values.
			rw_c += 2; //カード枚数オブジェクト最終行スルーカウントプラス

			//終盤カードビン使用フラグ
			Debug.Log ("カードロード数次 " + cc_wa);
			// Reads seven values, matching the seven that data_save writes from s6_c.
			for (int oc = 0; oc < s6_c.Length; oc++) {
				s6_c [oc] = int.Parse (loa_c [rw_c]);
				rw_c ++;
			}

			// Cleared so the next scene load takes the new-game path unless data_load sets the
			// string again.
			ld = string.Empty;

			//表示シーンをアクティブに
			for (int i = 0; i < s_name.Count; i++) {
				// Hides every registered panel, then shows only the saved one. disp_scene hides
				// just the previous panel, so the other panels would otherwise stay visible.
				unvis1 (s_name[i]);
			}
			disp_scene(disp_s_name);
			
		} else { //NEW GAME直後のシーン展開処理

			#region 起動からの1回目[START]時のみ特殊処理
			Debug.Log("新規開始前処理 " + sc_f +" " +  pr_f);
			// sc_f 0 means the title stage, reached at launch or when returning to the title.
			// Progress, the save buffer and the bottle counters are all reset here.
			if (sc_f == 0) {
				pr_f = 0;
				pr_fs = 0;
				sc_f = 0;
				ld = string.Empty;
				for (int i = 0; i < s6_c.Length; i++) {
					s6_c [i] = 0;
				}
			} else {
				// When pr_f is odd, the key item is put back into the inventory through
				// item_get_ne, which skips the pickup sound that item_get plays. Placing a key in
				// ev1 then raises pr_f to the next even value.
				if (pr_f % 2 == 1) { //奇数フラグなら
					Debug.Log ("フラグ" + pr_f);
					item_get_ne("g0000it_key");
				}
				// Applies when bottles were already used in the final stage and progress is below
				// 11. One card goes back to the item box for each slot from 0 to 5 that s6_c marks
				// as 1.
				if (s6_c [6] >= 1 && pr_f < 11) { //起動中にカード・ビンを使った場合
					for (int i = 0; i < 6; i++) {
						if (s6_c [i] == 1) {
							g_object [gn ("g0000et_itembox")].GetComponent<itembox_object> ().card_add (); //カード復帰1
						}
					}
				}
			}
				
			// All registered panels start hidden. Each case below then shows its starting panel
			// with disp_scene.
			for (int i = 0; i < s_name.Count; i++) {
				unvis1 (s_name[i]);
			}
			#endregion

			switch(sc_f) {
				case 0: //起動直後
					// The language has to be known before the title images below are chosen.
					lang_load();
					Debug.Log("プラットフォーム "+ Application.platform);
					if(lang == 1){
						unvis1("g0000it_title_english");
						unvis1("g0000it_title_chinese");
						unvis1("g0000it_title2_english");
						unvis1("g0000it_title2_chinese");
						// The review prompt appears only in Japanese, and only once: the ending
						// moves the flag from 0 to 1, and showing the prompt here moves it to 2.
						if(rev_load() == "1"){
							rev_save("2");
							vis1("g0604it_review");
							vis1("g0604it_review_yes");
						}
					}else if(lang == 2){
						unvis1("g0000it_title_chinese");
						unvis1("g0000it_lanravan_bunner");
						unvis1("g0000it_title2_japanese");
						unvis1("g0000it_title2_chinese");
					}else if(lang == 3){
						unvis1("g0000it_title_english");
						unvis1("g0000it_lanravan_bunner");
						unvis1("g0000it_title2_english");
						unvis1("g0000it_title2_japanese");
					}
					// On Android every secondary title image is hidden, whatever the language. ev0
					// likewise leaves them alone on that platform.
					if(Application.platform == RuntimePlatform.Android){
						unvis1("g0000it_title2_english");
						unvis1("g0000it_title2_japanese");
						unvis1("g0000it_title2_chinese");
					}
					// Starts the title music once the splash screen has finished.
					spend_play();//BGMループ間隔調節用

					disp_scene("g0000sc_opening");
				break;
				case 1: //洋平よしの部屋
					// Keys 1 to 6 and bridges 1 to 5 start hidden in both views. They are shown
					// again below according to pr_f.
					for (int i = 1; i < 7; i++) {
						unvis1("g0104it_key_0" + i);
						unvis1("g0110it_key_0" + i);
					}
					for (int i = 1; i < 6; i++) {
						unvis1("g0104it_bridge0" + i);
						unvis1("g0110it_bridge0" + i);
						unvis1 ("g0104it_bridge05_but");
					}
					unvis1 ("g0104ch_bag");
					unvis1 ("g0111ch_bag");
					unvis1 ("g0102ch_bag");
					unvis1 ("g0100et_ending_mess");
					unvis1 ("g0600sc_ending_chara");

					unvis1 ("g0102ch_tachi_s");
					unvis1 ("g0110ch_tachi_s");
					unvis1 ("g0108ch_box_s");
					unvis1 ("g0104ch_hopebox_s");
					unvis1 ("g0111ch_futon_s");

					unvis1("g0000et_tutorial1");
					unvis1("g0000et_tutorial2");
					unvis1("g0000et_tutorial3");
					if(lang == 1){
						unvis1("g0103it_memo_e");
						unvis1("g0103it_memo_c");
					}else if(lang == 2){
						unvis1("g0103it_memo_c");
					}else if(lang == 3){
						unvis1("g0103it_memo_e");
					}

					// Each even step of pr_f reveals one more placed key and bridge. Example: pr_f
					// = 5 shows keys and bridges 1 and 2 and removes the door (reached at 4), but
					// not key 3, which needs 6.
					if(pr_f >= 2){
						vis1("g0104it_key_01");
						vis1("g0110it_key_01");
						vis1("g0104it_bridge01");
						vis1("g0110it_bridge01");
						vis1 ("g0102ch_bag");
						vis1 ("g0104ch_bag");
						vis1 ("g0111ch_bag");
					}
					if(pr_f >= 4){
						vis1("g0104it_key_02");
						vis1("g0110it_key_02");
						vis1("g0104it_bridge02");
						vis1("g0110it_bridge02");
						unvis1("g0104it_door");
					}
					if(pr_f >= 6){
						vis1("g0104it_key_03");
						vis1("g0110it_key_03");
						vis1("g0104it_bridge03");
						vis1("g0110it_bridge03");
					}
					if(pr_f >= 8){
						vis1("g0104it_key_04");
						vis1("g0110it_key_04");
						vis1("g0104it_bridge04");
						vis1("g0110it_bridge04");
					}
					if(pr_f >= 10){
						vis1("g0104it_key_05");
						vis1("g0110it_key_05");
						vis1("g0104it_bridge05");
						vis1("g0104it_bridge05_but");
						vis1("g0110it_bridge05");
					}
					// pr_f 0 is the first visit and starts in bed. Later visits start at the key
					// box, with the stage's cards, bags, drivers and boxes removed.
					if(pr_f == 0){//起動初回のみ
						disp_scene("g0101sc_bed");
					}else{
						unvis1("g0102it_card");
						unvis1("g0104it_card");
						unvis1("g0106it_card");
						unvis1("g0109it_card");
						unvis1("g0111it_card");
						unvis1("g0106it_kaban");
						unvis1("g0110it_driver_a");
						unvis1("g0111it_driver_b");
						unvis1("g0108it_box");
						unvis1("g0109it_box");

						unvis1("g0107it_kaban01");
						unvis1("g0107it_kaban02");
						disp_scene("g0104sc_hopebox");
					}
					// Bottle stages 1 to 3 of the final area remove bridges 1 to 4 here. Stages 2
					// and 3 also swap the room objects for their _s variants.
					if(s6_c[6] >= 1 && s6_c[6] <= 3 ){
						unvis1("g0104it_bridge01");
						unvis1("g0110it_bridge01");
						unvis1("g0104it_bridge02");
						unvis1("g0110it_bridge02");
						unvis1("g0104it_bridge03");
						unvis1("g0110it_bridge03");
						unvis1("g0104it_bridge04");
						unvis1("g0110it_bridge04");
						if(s6_c[6] >= 2 && s6_c[6] <= 3 ){
							
							vis1 ("g0102ch_tachi_s");
							vis1 ("g0110ch_tachi_s");
							vis1 ("g0108ch_box_s");
							vis1 ("g0104ch_hopebox_s");
							vis1 ("g0111ch_futon_s");

							unvis1 ("g0102ch_tachi");
							unvis1 ("g0110ch_tachi");
							unvis1 ("g0108ch_box");
							unvis1 ("g0104ch_hopebox");
							unvis1 ("g0111ch_futon");
						}
					}
				break;

				case 2://机
					unvis1 ("g0212ch_danbol1");
					unvis1 ("g0212ch_danbol2");
					for (int i = 1; i < 4; i++) {
						for (int j = 1; j < 4; j++) {
							// The nine star-connection lines of the pencil puzzle start off. They
							// are switched directly through SetActive instead of through
							// common_object.
							go ("g0205it_line_" + i + "_" + j).SetActive (false);
						}
					}
					// Each later stage hides its cards once pr_f passes that stage's threshold: 3
					// here, 5 in stage 3, 7 in stage 4 and 9 in stage 5.
					if(pr_f >= 3){
						unvis1("g0207it_card");
						unvis1("g0208it_card");
						unvis1("g0210it_card");
						unvis1("g0213it_card");
						unvis1("g0214it_card");
					}
					disp_scene("g0201sc_tukue");
				break;
				case 3://台所
					if(pr_f >= 5){
						unvis1("g0309it_card");
						unvis1("g0313it_card");
						unvis1("g0308it_card");
						unvis1("g0304it_card");
						unvis1("g0314it_card");
					}
					disp_scene("g0301sc_kitchin");
				break;
				case 4:
					// This memo image is removed for Japanese and Chinese, so it stays only for
					// English.
					if(lang == 1 || lang == 3){
						unvis1("g0415it_houi");
					}
					if(pr_f >= 7){
						unvis1("g0413it_card");
						unvis1("g0407it_card");
						unvis1("g0403it_card");
						unvis1("g0412it_card");
						unvis1("g0414it_card");
					}
					disp_scene("g0401sc_yuka");
				break;
				case 5:
					unvis1("g0517sc_housekey_af");
					unvis1("g0517ch_switch");
					unvis1("g0517sc_miorosi1");	unvis1("g0517sc_miorosi2");
					if(pr_f >= 9){
						unvis1("g0506it_card");
						unvis1("g0510it_card");
						unvis1("g0512it_card");
						unvis1("g0517it_card");
						unvis1("g0515it_card");
						unvis1("g0318it_card");
					}
					disp_scene("g0501sc_miorosi");
					break;
				case 6:
					unvis1("g0603sc_start");	unvis1("g0603sc_hopebox");
					unvis1("g0606sc_bin");

					unvis1("g0603ch_chara_s");
					unvis1("g0604ch_obje_s");
					unvis1("g0602ch_start_s");
					// Rebuilds the final area from s6_c[6]. Each bottle already drunk is removed.
					// At 2 or 3 the shrunken object variants are shown, and at 4 the normal
					// versions and the bridges return. Cards already placed (s6_c[i] == 1) stay
					// hidden.
					if(s6_c[6] >= 1 ){
						unvis1("g0603it_bin1");		unvis1("g0604it_bin1");
						unvis1("g0602it_bridge");	unvis1("g0605it_bridge");
					}
					if(s6_c[6] >= 2 ){
						unvis1("g0603it_bin2");		unvis1("g0604it_bin2");

						unvis1 ("g0603ch_chara");
						unvis1("g0604ch_obje");
						unvis1 ("g0602ch_start");
						vis1 ("g0603ch_chara_s");
						vis1("g0604ch_obje_s");
						vis1 ("g0602ch_start_s");
					}
					if(s6_c[6] >= 3 ){
						unvis1("g0603it_bin3");		unvis1("g0604it_bin3");
					}
					if(s6_c[6] >= 4 ){
						unvis1("g0603it_bin4");		unvis1("g0604it_bin4");

						vis1 ("g0603ch_chara");
						vis1 ("g0604ch_obje");
						vis1 ("g0602ch_start");
						unvis1 ("g0603ch_chara_s");
						unvis1("g0604ch_obje_s");
						unvis1 ("g0602ch_start_s");

						vis1("g0602it_bridge");		vis1("g0605it_bridge");
					}
					for (int i = 0; i < 6; i++) {
						if(s6_c[i] == 1)
							unvis1 ("g0600it_card_" + i);
					}
					disp_scene("g0601sc_miorosi");
				break;
			}
		}
		
		{ //メッセージボックス、黒画面フェード、マップ上移動ボタンの非表示化
			// The confirmation buttons and the fade are hidden at once. The loading message and
			// the input blocker stay for 0.5 s, and wait_f keeps the blocker up during that time.
			unvis1("g0000et_yajirusi_yes_home");
			unvis1("g0000et_yajirusi_yes_bed");
			unvis1 ("g0000et_yajirusi_yes_save");
			unvis1("g0000et_mess_but");
			unvis1("g0000et_fade");
			go("g0000et_mess").GetComponentInChildren<Text>().text = "                Loading......";
			wait_unvis("g0000et_mess",0.5f);
			wait_unvis ("g0000et_no_operate", 0.5f);
		}
	}//start
	
	public void spend_play(){
		IEnumerator coro = spend_play_co ();
		StartCoroutine (coro);
	}
	/// <summary>
	/// Polls every frame until Application.isShowingSplashScreen is false. It then waits 0.3 s,
	/// plays the title music once and leaves the loop.
	/// </summary>
	IEnumerator spend_play_co(){
		int sp_f = 0;
		while (sp_f == 0) {
			if (Application.isShowingSplashScreen == false) {
				yield return new WaitForSeconds (0.3f);
				play ("g0000so_BGM");
				sp_f = 1;
			}
			yield return null;
		}
		yield return new WaitForSeconds (1f);
	}



	// Update is called once per frame
	void Update () {
	}
	
	
	/// <summary>
	/// Chooses an ad unit by platform, creates a standard banner at the bottom of the screen and
	/// requests an ad. Start calls it in every scene.
	/// </summary>
	void Admob_Banner()
	{
		//プラットフォーム毎の広告ユニットID
		string adUnitID;
		if (Application.platform == RuntimePlatform.Android) {
			//android admob
			adUnitID = "YOUR_ANDROID_AD_UNIT_ID";
		} else if(Application.platform == RuntimePlatform.IPhonePlayer){
			//ios admob
			adUnitID = "YOUR_IOS_AD_UNIT_ID";
		} else {
			Debug.Log ("プラットフォーム不明 ");
			adUnitID = "ca-app-pub-3940256099942544/6300978111";
		}

		//Create a banner view at the bottom of the screen
		bannerView = new BannerView (adUnitID, AdSize.Banner, AdPosition .Bottom);
		
		//Create an empty ad request
		AdRequest request = new AdRequest.Builder () .Build ();
		
		//Load the banner with the request
		bannerView.LoadAd (request);
	}

	/// <summary>
	/// Releases the banner together with this scene's instance, so banners do not pile up across
	/// loads.
	/// </summary>
	void OnDestroy () {
		bannerView.Destroy ();
	}

	//シーン移動とオブジェクトの描画
	//引数disp_g_name(表示したシーンオブジェクト名)
	public void disp_scene(string disp_g_name){	

		Debug.Log ("シーン移動 " + disp_g_name);

		Resources.UnloadUnusedAssets ();//メモリ圧迫回避の為、画像の開放（ロード用にしか使わないから）
		
		vis1(disp_g_name);
		
		//非表示に出来るシーンは一つだけ。表示シーンが重なってるとどつぼにはまる可能性あり。
		if ((disp_s_name != string.Empty) && (disp_s_name != disp_g_name)) {
			unvis1(disp_s_name);
		}
		
		//ダルいけど、ココ最終シーン(動線記録用)
		disp_s_name = disp_g_name;
					
		// Runs after disp_s_name is updated, so the map sees the new panel.
		go("g0000et_map").GetComponent<map_object>().ch_move();
	} //sc_s

	//画像をロードして差し替える（フォルダに入れられたもののみ...主に背景と、貼ってある画像を想定）
	public void obj_put_pic(GameObject obj, string g_name){
		//TextAssetファイルをロードする
		TextAsset textAsset = Resources.Load("pict_binary/" + g_name) as TextAsset;
		// バイナリデータを取得する
		byte[] bytes = textAsset.bytes;
		// LoadImage resizes this empty texture to the size of the decoded image.
		Texture2D texture = new Texture2D(0, 0);
		// バイナリーからテクスチャーを作成
		texture.LoadImage(bytes);
		
		// Cuts a two-pixel border off every side. Example: a 256×256 image yields a 252×252 sprite
		// starting at (2,2), with its pivot at the bottom-left corner.
		Sprite spr = Sprite.Create (texture, new Rect (2, 2, texture.width-4, texture.height-4), Vector2.zero);
		obj.GetComponent<Image> ().sprite = spr; 
		
	}
	
	//シーン座標と、それを保持するオブジェクトの名前のリスト作成
	private void get_g_scene(){
		// Positions are collected next to the names in the same order and appended to the map's
		// c_pos afterwards, which keeps both lists index-aligned.
		List<Vector3> c_pos = new List<Vector3> ();
		// Each stage lists its own panels; stage 0 has only the opening and the review prompt.
		// Stage 6 registers several panels from other stages, all with the same coordinates.
		switch(sc_f){
		case 0:
			s_name.Add("g0000sc_opening");				c_pos.Add (new Vector3 (0f, 0f, 1f));
			s_name.Add("g0604it_review");				c_pos.Add (new Vector3 (0f, 0f, 1f));
		break;
		
		case 1:
			
			s_name.Add("g0101sc_bed");					c_pos.Add (new Vector3 (-25f, 20f, 1f));
			s_name.Add("g0102sc_makura");				c_pos.Add (new Vector3 (-25f, 20f, 1f));

			s_name.Add("g0103sc_memo");					c_pos.Add (new Vector3 (4f, 28f, 7f));

			s_name.Add("g0104sc_hopebox");				c_pos.Add (new Vector3 (60f, 27f, 2f));
			s_name.Add("g0105sc_bin");					c_pos.Add (new Vector3 (121f, 25f, 6f));
			s_name.Add("g0106sc_kaban");				c_pos.Add (new Vector3 (-125f, -40f, 5f));
			s_name.Add("g0107sc_kaban");				c_pos.Add (new Vector3 (-96f, 4f, 6f));
			s_name.Add("g0108sc_box");					c_pos.Add (new Vector3 (-69f, -27f, 5f));
			s_name.Add("g0109sc_box");					c_pos.Add (new Vector3 (-70f, -15f, 2f));
			s_name.Add("g0110sc_hopebox");				c_pos.Add (new Vector3 (110f, 43f, 4f));
			s_name.Add("g0111sc_futon");				c_pos.Add (new Vector3 (68f, -71f, 3f));

		break;
		case 2:
			s_name.Add("g0201sc_tukue");				c_pos.Add (new Vector3 (-40f, -110f, 1f));
			s_name.Add("g0202sc_tukue");				c_pos.Add (new Vector3 (-40f, -110f, 1f));
			s_name.Add("g0203sc_enpitukezuri");			c_pos.Add (new Vector3 (-60f, -14f, 8f));
			s_name.Add("g0212sc_damboll");				c_pos.Add (new Vector3 (130f, 56f, 6f));
			s_name.Add("g0205sc_usagi_memo");			c_pos.Add (new Vector3 (84f, -32f, 6f));
			s_name.Add("g0216sc_stand");				c_pos.Add (new Vector3 (110f, 102f, 8f));
			s_name.Add("g0208sc_obje");					c_pos.Add (new Vector3 (75f, 6f, 6f));
			s_name.Add("g0206sc_color_memo");			c_pos.Add (new Vector3 (4f, -91f, 6f));
			s_name.Add("g0207sc_keisanki");				c_pos.Add (new Vector3 (-35f, -28f, 7f));

			s_name.Add("g0209sc_tanasita");				c_pos.Add (new Vector3 (-11f, 21f, 6f));
			s_name.Add("g0213sc_damboll_naka");			c_pos.Add (new Vector3 (101f, 90f, 8f));
			s_name.Add("g0215sc_gomibako");				c_pos.Add (new Vector3 (128f, 109f, 2f));
			s_name.Add("g0210sc_tanaue");				c_pos.Add (new Vector3 (-123f, 23f, 4f));
			s_name.Add("g0211sc_tutu_naka");			c_pos.Add (new Vector3 (-8f, 90f, 2f));
			s_name.Add("g0214sc_hikidasi");				c_pos.Add (new Vector3 (64f, 90f, 6f));
			s_name.Add("g0217sc_book");					c_pos.Add (new Vector3 (105f, -7f, 8f));

			break;
		case 3:
			s_name.Add("g0301sc_kitchin");				c_pos.Add (new Vector3 (73f, -26f, 6f));
			s_name.Add("g0302sc_start");				c_pos.Add (new Vector3 (73f, -26f, 6f));
			s_name.Add("g0303sc_bin");					c_pos.Add (new Vector3 (38f, -22f, 7f));
			s_name.Add("g0305sc_nezumibox");			c_pos.Add (new Vector3 (-121f, 23f, 5f));
			s_name.Add("g0306sc_colorbox");				c_pos.Add (new Vector3 (130f, 0f, 3f));
			s_name.Add("g0307sc_nabe");					c_pos.Add (new Vector3 (117f, -40f, 1f));
			s_name.Add("g0308sc_nabenaibu");			c_pos.Add (new Vector3 (118f, -19f, 5f));

			s_name.Add("g0304sc_hiroba");				c_pos.Add (new Vector3 (56f, 0f, 3f));
			s_name.Add("g0310sc_nagasi");				c_pos.Add (new Vector3 (39f, -7f, 7f));
			s_name.Add("g0316sc_oven");					c_pos.Add (new Vector3 (125f, 9f, 5f));


			s_name.Add("g0309sc_hikidasi");				c_pos.Add (new Vector3 (50f, -93f, 1f));
			s_name.Add("g0311sc_watari");				c_pos.Add (new Vector3 (-75f, 24f, 6f));
			s_name.Add("g0313sc_taimen2");				c_pos.Add (new Vector3 (-75f, 24f, 2f));
			s_name.Add("g0312sc_cheese");				c_pos.Add (new Vector3 (-72f, 32f, 4f));
			s_name.Add("g0314sc_hakari");				c_pos.Add (new Vector3 (-110f, 32f, 5f));
			s_name.Add("g0315sc_obje");					c_pos.Add (new Vector3 (0f, 0f, 0f));

		break;
		case 4:
			s_name.Add("g0401sc_yuka");					c_pos.Add (new Vector3 (-118f, -88f, 4f));
			s_name.Add("g0402sc_start");				c_pos.Add (new Vector3 (-118f, -88f, 4f));
			s_name.Add("g0403sc_konsento");				c_pos.Add (new Vector3 (-83f, -22f, 4f));
			s_name.Add("g0405sc_baketu");				c_pos.Add (new Vector3 (-98f, -125f, 4f));
			s_name.Add("g0406sc_lumba");				c_pos.Add (new Vector3 (-40f, -122f, 2f));
			s_name.Add("g0407sc_colorbox");				c_pos.Add (new Vector3 (-5f, -109f, 8f));
			s_name.Add("g0408sc_kaiga");				c_pos.Add (new Vector3 (-36f, 33f, 6f));
			s_name.Add("g0410sc_soujikinaibu");			c_pos.Add (new Vector3 (-42f, 0f, 7f));
			s_name.Add("g0409sc_soujiki");				c_pos.Add (new Vector3 (-6f, -53f, 6f));
			s_name.Add("g0411sc_soujikisoto");			c_pos.Add (new Vector3 (-42f, 0f, 1f));
			s_name.Add("g0412sc_chiritori");			c_pos.Add (new Vector3 (37f, -52f, 6f));
			s_name.Add("g0413sc_nagagutu");				c_pos.Add (new Vector3 (62f, -117f, 2f));
			s_name.Add("g0414sc_isuasi");				c_pos.Add (new Vector3 (87f, -5f, 5f));
			s_name.Add("g0415sc_memo");					c_pos.Add (new Vector3 (81f, 14f, 5f));
			s_name.Add("g0416sc_lumbakakudai");			c_pos.Add (new Vector3 (-18f, -117f, 2f));
			s_name.Add("g0417sc_hiroba");				c_pos.Add (new Vector3 (41f, -96f, 6f));
			s_name.Add("g0418sc_lumbaido");				c_pos.Add (new Vector3 (87f, -5f, 5f));
		break;
		case 5:
			s_name.Add("g0501sc_miorosi");				c_pos.Add (new Vector3 (-5f, -111f, 5f));
			s_name.Add("g0502sc_start");				c_pos.Add (new Vector3 (-5f, -111f, 5f));
			
			s_name.Add("g0503sc_ori");					c_pos.Add (new Vector3 (-68f, -149f, 5f));
			s_name.Add("g0504sc_harigane");				c_pos.Add (new Vector3 (15f, -27f, 4f));
			s_name.Add("g0510sc_bowlingpin");			c_pos.Add (new Vector3 (10f, -112f, 4f));
			s_name.Add("g0506sc_mokkin");				c_pos.Add (new Vector3 (-129f, -44f, 3f));
			s_name.Add("g0507sc_skechi");				c_pos.Add (new Vector3 (-14f, -56f, 5f));
			s_name.Add("g0508sc_usagi");				c_pos.Add (new Vector3 (-25f, 39f, 6f));
			s_name.Add("g0509sc_hikouki");				c_pos.Add (new Vector3 (8f, 32f, 5f));
			s_name.Add("g0511sc_bowling");				c_pos.Add (new Vector3 (132f, 55f, 7f));
			s_name.Add("g0512sc_house");				c_pos.Add (new Vector3 (11f, 75f, 6f));
			s_name.Add("g0505sc_light");				c_pos.Add (new Vector3 (91f, -37f, 4f));
			s_name.Add("g0513sc_housekey");				c_pos.Add (new Vector3 (-58f, 90f, 4f));
			s_name.Add("g0514sc_room2");				c_pos.Add (new Vector3 (-21f, 102f, 5f));
			s_name.Add("g0515sc_kitchin");				c_pos.Add (new Vector3 (-20f, 123f, 4f));
			s_name.Add("g0516sc_danro");				c_pos.Add (new Vector3 (-3f, 113f, 4f));
			s_name.Add("g0517sc_house_af");				c_pos.Add (new Vector3 (-16f, 149f, 6f));
			s_name.Add("g0318sc_kitchin");				c_pos.Add (new Vector3 (-16f, 149f, 6f));
			s_name.Add("g0519sc_kitchin");				c_pos.Add (new Vector3 (-16f, 149f, 6f));
			s_name.Add("g0520sc_memori");				c_pos.Add (new Vector3 (-16f, 149f, 6f));
		break;
		case 6:
			s_name.Add("g0601sc_miorosi");				c_pos.Add (new Vector3 (72f, -98f, 6f));
			s_name.Add("g0602sc_start");				c_pos.Add (new Vector3 (72f, -98f, 6f));
			s_name.Add("g0603sc_bin");					c_pos.Add (new Vector3 (-70f, -53f, 6f));
			s_name.Add("g0604sc_obje");					c_pos.Add (new Vector3 (-6f, -75f, 6f));
			s_name.Add("g0605sc_naibu");				c_pos.Add (new Vector3 (-11f, -65f, 4f));
			s_name.Add("g0606sc_switch");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0209sc_tanasita");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0607sc_fue");					c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0310sc_nagasi");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0608sc_mejya");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0417sc_hiroba");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0412sc_chiritori");			c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0609sc_car1");					c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0610sc_car2");					c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0512sc_house");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0514sc_room2");				c_pos.Add (new Vector3 (0f, -57f, 1f));
			s_name.Add("g0611sc_table");				c_pos.Add (new Vector3 (0f, -57f, 1f));
		break;
		}
		// Appends to the map's list without clearing it first.
		for (int i = 0; i < c_pos.Count; i++) {
			go ("g0000et_map").GetComponent<map_object> ().c_pos.Add (c_pos [i]);
		}
	}//get_g_scene


	//オブジェクト名からオブジェクトを返したい
	public GameObject go(string obj_name){
		// Linear search by exact name over the Start snapshot. When names repeat, the first match
		// wins. Unknown names and objects that were inactive at Start give null.
		for (int i = 0; i < g_object.Count; i++) {
			if (g_object[i].name == obj_name) {
				return g_object[i];
			}
		}
		return null;
	}//go

	//オブジェクト名からg_objectリスト番号を返したい
	public int gn(string obj_name){
		// Same search as go, but it returns the list index, or -1 when the name is absent.
		for (int i = 0; i < g_object.Count; i++) {
			if (g_object[i].name == obj_name) {
				return i;
			}
		}
		return -1;
	} //gn

	//君が今選んでるアイテムの文字列(i_name)を返したい
	public string select_i(){
		// Reads the name of the currently selected item from the item box. The ev handlers compare
		// it against item names that end in b.
		string i_select = go("g0000et_itembox").GetComponent<itembox_object> ().i_select;

		return i_select;
	} //select_i

	//渡されたアイテム文字列(アイテム名)を削除したいんだ
	//引数name（削除するアイテム名　文字列）
	public void del_i(string i_name){
		go("g0000et_itembox").GetComponent<itembox_object> ().del_i (i_name);
	} //del_i

	//アイテムを取得したいの
	//引数name（アイテム名　文字列）
	public void item_get(string name){

		// Plays the pickup sound before handing the item to the item box.
		play("g0000so_get3");

		go("g0000et_itembox").GetComponent<itembox_object> ().item_get (name);
	} //item_get

	//ロード特化アイテム取得処理
	public void item_get_ne(string name){
		go("g0000et_itembox").GetComponent<itembox_object> ().item_get_ne (name);
	} //item_get_ne

	//非表示にしたいな
	//引数name（非表示にしたいオブジェクト名
	public void unvis1(string name){
		Debug.Log("非表示実行 " + name);
		// Visibility goes through common_object.unvis1 on the named object instead of SetActive,
		// so the object has to carry that component.
		go(name).GetComponent<common_object> ().unvis1 ();
	} //unvis1

	//表示させたいな
	//引数name（表示したいオブジェクト  名）
	public void vis1(string name){
		Debug.Log("表示実行 " + name);
		go(name).GetComponent<common_object> ().vis1 ();
	} //vis1

	//画像差し替え
	//引数name（画像を差し替えたいオブジェクト名） 引数num（差し替えたい画像番号）
	public void chpic(string name, int num){
		Debug.Log("差し替え " + name + " " + num);
		go(name).GetComponent<common_object> ().chpic (num);
	}//chpic;

	//アイテムを他のアイテムと入れ替えたい
	//引数name1（消したいアイテム文字列　アイテム名）　引数name2（入れ替えたいアイテム文字列　アイテム名）
	public void chit(string name1, string name2){
		// Replaces name1 with name2 in the inventory, then applies item_eff to the new item.
		go("g0000et_itembox").GetComponent<itembox_object> ().item_cha (name1, name2);
		go("g0000et_itembox").GetComponent<itembox_object> ().item_eff (name2);
	}//chit

	//指定したアイテムを持っているか念のため確認したい
	//引数ね「g0102it_driver_ca」 戻り値「有（番号）」「無（-1）」
	public int  item_exit(string name){
		Debug.Log ("所持アイテム " + name);
		// Returns the item's inventory index, or -1 when the item is not held.
		int it_no = go ("g0000et_itembox").GetComponent<itembox_object> ().item_exit (name);
		return it_no;
	} //item_exit

	//指定した音名を鳴らしたい
	public void play(string name){
		Debug.Log ("音名　" + name);
		// Rewinds to the start before playing, so a repeated call restarts the sound.
		go (name).GetComponent<AudioSource> ().time = 0f;
		go(name).GetComponent<AudioSource>().Play();
	} //play

	//音名を止めたい
	public void stop(string name){
		go (name).GetComponent<AudioSource> ().Stop ();
	} //stop

	//ループさせたい
	public void loop_play(string name,float t1,float t2){
		IEnumerator coro = loop_play_co (name,t1,t2);
		StartCoroutine (coro);
	}
	IEnumerator loop_play_co(string name,float t1,float t2){
		play (name);
		// While the source keeps playing, any frame that finds the play position at or past t2
		// jumps back to t1. Example: t1 = 4.1 and t2 = 6.1 repeat the 4.1–6.1 s section until the
		// sound is stopped.
		while (go(name).GetComponent<AudioSource> ().isPlaying) {
			Debug.Log("再生位置は？？？　" + t1 + " " + t2 + " " +go(name).GetComponent<AudioSource>().time);
			if(go(name).GetComponent<AudioSource>().time >= t2){
				go(name).GetComponent<AudioSource>().time = t1;
			}
			yield return null;
		}
	}

	//インデックスを変更したい。（シーン移動用） 引数sc（数値^02d形式）
	public void change_stage(string sc){
		// Shows the blocker and the loading text before the load. Start in the next scene hides
		// its own copies after 0.5 s.
		vis1("g0000et_no_operate");
		vis1("g0000et_mess");
		go("g0000et_mess").GetComponentInChildren<Text>().text = "                Loading......";

		// Stages 00 and 01 load without the transition sound.
		if(sc.Equals("00") == false && sc.Equals("01") == false){
			play("g0000so_hasi");
		}
		// sc is parsed into sc_f for the next Start and is also pasted into the scene name.
		// Example: "03" sets sc_f = 3 and loads scenes03_01.
		sc_f = int.Parse (sc);
		pr_fs = pr_f;//進行フラグを次シーンまで保持
		Debug.Log ("pr_fフラグ " + pr_fs + " " + pr_f + " " + sc);
		Application.LoadLevel("scenes" + sc + "_01");
	}

	//フラグでシーン移動（ゆるし処理
	public void change_s_stage(int f){
		// Sets the progress value and reloads stage 01, whose layout is rebuilt from it.
		pr_f = f;
		change_stage ("01");
	} //ch_s_st

	//現在表示しているシーン番号を返す（シーン移動時に呼ばれる
	public int num_scene(){
		// Index of the shown panel within s_name, which matches its position in the map's c_pos.
		// Returns -1 when the shown panel is not registered.
		for (int i = 0; i < s_name.Count; i++) {
			if(s_name[i] == disp_s_name){
				return i;
			}
		}
		return -1;
	} //num_s

	//一定時間の間だけ、画面タップ出来なくしちゃうぞ☆彡
	public void no_operate_vis(){
		// Each call needs one matching no_operate_unvis. The blocker is shown on every raise but
		// hidden only when the counter returns to zero.
		wait_f++;
		vis1 ("g0000et_no_operate");
		Debug.Log("一定時間待機フラグA " + wait_f);
	} //no_op_vis

	//画面タップ復活しちゃうぞ☆彡
	public void no_operate_unvis(){
		// A call without a matching earlier raise takes the counter below zero, and the blocker
		// then stays until enough raises bring it back to zero.
		wait_f--;
		if (wait_f == 0) {
			unvis1 ("g0000et_no_operate");
			Debug.Log("一定時間待機フラグB " + wait_f);
		}

	}//no_op_unvis

	public void test(){
		Debug.Log("一定時間待機フラグC " + wait_f);
	}

	//wait_f管理コルーチン専用
	public void wait_wait(float t){
		IEnumerator coro = wait_wait_co (t);
		StartCoroutine (coro);
	}
	/// <summary>
	/// Blocks taps for t seconds with no other action.
	/// </summary>
	IEnumerator wait_wait_co(float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		no_operate_unvis ();
	}

	public void fadei(float w_tim,float d_tim){
		go ("g0000et_fade").GetComponent<common_object> ().fadei (w_tim, d_tim);
	}

	public void fadeo(float w_tim, float d_tim){
		go ("g0000et_fade").GetComponent<common_object> ().fadeo (w_tim, d_tim);
	}

	public void wait_vis(string name,float t){
		IEnumerator coro = wait_vis_co (name,t);
		StartCoroutine (coro);
	}
	/// <summary>
	/// Each wait_ coroutine wraps its delay in no_operate_vis and no_operate_unvis, so taps stay
	/// blocked until the delayed action has run. Delays count from the call. Several wait_ calls
	/// made together run side by side with absolute times, not one after another.
	/// </summary>
	IEnumerator wait_vis_co(string name,float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		vis1 (name);
		no_operate_unvis ();
	}
	public void wait_unvis(string name,float t){
		IEnumerator coro = wait_unvis_co (name, t);
		StartCoroutine (coro);
	}
	IEnumerator wait_unvis_co(string name,float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		unvis1 (name);
		no_operate_unvis ();
	}

	public void wait_pic(string name , int no , float t){
		IEnumerator coro = wait_pic_co (name , no , t);
		StartCoroutine (coro);
	}
	IEnumerator wait_pic_co(string name , int no , float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		chpic (name , no);
		no_operate_unvis ();
	}
	public void wait_get(string name,float t){
		IEnumerator coro = wait_get_co (name,t);
		StartCoroutine (coro);
	}
	IEnumerator wait_get_co(string name,float t){
		no_operate_vis ();
		Debug.Log ("コルーチン " + name + " " + t);
		yield return new WaitForSeconds (t);
		item_get (name);
		no_operate_unvis ();
	}
	public void wait_del(string name,float t){
		IEnumerator coro = wait_del_co (name,t);
		StartCoroutine (coro);
	}
	IEnumerator wait_del_co(string name,float t){
		no_operate_vis ();
		Debug.Log ("コルーチン " + name + " " + t);
		yield return new WaitForSeconds (t);
		del_i (name);
		no_operate_unvis ();
	}
	public void wait_disp_scene(string name,float t){
		IEnumerator coro = wait_disp_scene_co (name,t);
		StartCoroutine (coro);
	}
	IEnumerator wait_disp_scene_co(string name,float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		disp_scene (name);
		no_operate_unvis ();
	}
	public void wait_anm(string name1,string name2,float t){
		IEnumerator coro = wait_anm_co (name1 ,name2 , t);
		StartCoroutine (coro);
	}
	IEnumerator wait_anm_co(string name1,string name2 , float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		// Restarts state name2 on layer 0 from normalized time 0.
		go (name1).GetComponent<Animator> ().Play (name2, 0, 0);
		no_operate_unvis ();
	}
	public void wait_play(string name,float t){
		IEnumerator coro = wait_play_co (name, t);
		StartCoroutine (coro);
	}
	IEnumerator wait_play_co(string name , float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		play (name);
		no_operate_unvis ();
	}
	public void wait_stop(string name,float t){
		IEnumerator coro = wait_stop_co (name,t);
		StartCoroutine (coro);
	}
	IEnumerator wait_stop_co(string name , float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		stop (name);
		no_operate_unvis ();
	}
	public void wait_change_play(string name1,string name2,float t){
		IEnumerator coro = wait_change_play_co (name1 ,name2 , t);
		StartCoroutine (coro);
	}
	IEnumerator wait_change_play_co(string name1,string name2 , float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		stop (name1);
		play (name2);
		no_operate_unvis ();
	}
	public void wait_flag(int num1 , int num2 , float t){
		IEnumerator coro = wait_flag_co (num1, num2, t);
		StartCoroutine (coro);
	}
	IEnumerator wait_flag_co(int num1, int num2 , float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		// Writes ev_f[num1] = num2 after the delay. ev5 uses it to release the xylophone lock 0.3
		// s after each note.
		ev_f [num1] = num2;
		no_operate_unvis ();
	}
	public void wait_mess(float t,string tex){
		IEnumerator coro = wait_mess_co (t, tex);
		StartCoroutine (coro);
	}
	IEnumerator wait_mess_co(float t, string tex){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		// tex holds the three translations separated by commas, in Japanese, English, Chinese
		// order, so no translation may contain a comma. Example: lang 2 picks element 1.
		string[] tlist = tex.Split (',');
		vis1 ("g0000et_mess");
		go ("g0000et_mess").GetComponentInChildren<Text>().text = tlist[lang - 1];
		no_operate_unvis ();
	}

	
	public void mess_touch(){
		unvis1 ("g0000et_mess");
	}
	
	//保存
	public void data_save(){
		
		// Builds the save in the order the restore path in Start reads it, and each section begins
		// with a marker word. Changing a marker or the order here needs the same change in Start.
		string data = pr_f.ToString ()+ "," + sc_f.ToString () +"," + disp_s_name;

		data = data + ",アイテムフラグ";
		// Writes all 200 flags, including those the current stage does not use.
		for(int i = 0; i < ev_f.Length; i++){
			data = data + "," + ev_f[i].ToString();
		}
		
		int gn = 0;
		data = data + ",画像差替";
		// Records only objects with a common_object whose g_num is non-zero, as name,number pairs.
		for(int i = 0;i < g_object.Count; i++){
			if(g_object[i].GetComponent<common_object>() != null){
				gn = g_object[i].GetComponent<common_object> ().g_num;
				if (gn != 0) {
					data = data + "," + g_object [i].name + "," + g_object[i].GetComponent<common_object> ().g_num.ToString ();
				}
			}	
		}
		
		data = data + ",アクティブ";
		// Lists every snapshotted object that is inactive now. Restoring activates everything and
		// then deactivates these.
		for(int i = 0; i < g_object.Count; i++){
			if(g_object[i].activeSelf == false){
				data = data + "," + g_object[i].name;
			}
		}

		data = data + ",アイテムボックス";
		// Item names are written unescaped, so an item name containing a comma would shift every
		// field after it when the string is split.
		int i_num = GameObject.Find ("g0000et_itembox").GetComponent<itembox_object>().i_name.Count;
		for (int i = 0; i < i_num; i++) {
			data = data + "," + GameObject.Find ("g0000et_itembox").GetComponent<itembox_object>().i_name [i];
		}
		
		data = data + ",カード枚数";
		data = data + "," + GameObject.Find ("g0000et_itembox").GetComponent<itembox_object>().c_num.ToString();

		// The seven s6_c values close the string; nothing follows them.
		data = data + ",カード枚数(最終)";
		for (int i = 0; i < s6_c.Length; i++) {
			data = data + "," + s6_c[i].ToString ();
		}
		

		// A single PlayerPrefs string holds the whole save, so each save overwrites the one
		// before.
		PlayerPrefs.SetString("save_data", data);
		PlayerPrefs.Save ();
		Debug.Log ("保存 " + data);
	}//data_save
	
	//ロード
	public void data_load(){

		// With no save present, loading starts a new game at stage 01.
		if (PlayerPrefs.HasKey ("save_data") == false) {
			change_stage("01");
			return;
		}

		vis1("g0000et_mess");
		go("g0000et_mess").GetComponentInChildren<Text>().text = "                Loading......";

		// ld is static, so the string survives the scene load and the next Start parses it.
		ld = PlayerPrefs.GetString ("save_data");
		string[] loa_c = ld.Split (',');

		sc_f = int.Parse (loa_c [1]);

		// Only the stage number is read here, and its single digit forms the scene name. Example:
		// sc_f = 4 loads scenes04_01.
		Application.LoadLevel ("scenes0" + sc_f.ToString () + "_01");
	}

	//データを削除したい...情けない...
	public void data_del(){
		// Removes the save, the language and the review flag. The next lang_load falls back to the
		// system language.
		PlayerPrefs.DeleteKey ("save_data");
		PlayerPrefs.DeleteKey ("lang_data");
		PlayerPrefs.DeleteKey ("rev_data");
		Debug.Log ("データ削除した ");
	} //data_del

	//言語データの保存
	//lang 1＝日本語　2＝英語　3＝中国語
	public void lang_save(){
		PlayerPrefs.SetString ("lang_data", lang.ToString ());
		PlayerPrefs.Save ();
	}

	//言語データの参照
	public void lang_load(){
		if (PlayerPrefs.HasKey ("lang_data") == false) {
			//言語データが無い場合は、端末データを見る。
			string syslang = Application.systemLanguage.ToString();
			Debug.Log ("言語 " + syslang);
			go("lang_Text").GetComponentInChildren<Text>().text = " 言語種別　" + syslang;
			// Japanese maps to 1, any Chinese variant to 3 and every other system language to 2.
			// The result is saved, so this check runs only while no language is stored.
			if (syslang == "Japanese") {
				lang = 1;
			} else if (syslang == "ChineseSimplified" || syslang == "ChineseTraditional" || syslang == "Chinese" ) {
				lang = 3;
			} else {
				lang = 2;
			}
			lang_save ();
		} else {
			lang = int.Parse (PlayerPrefs.GetString ("lang_data"));
		}
	}

	public void rev_save(string rev){
		Debug.Log ("レビューフラグ保存 " + rev);
		PlayerPrefs.SetString ("rev_data", rev);
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Review flag: "0" when missing, "1" after the first ending, "2" once the prompt has been
	/// shown.
	/// </summary>
	public string rev_load(){
		if (PlayerPrefs.HasKey ("rev_data")) {
			return PlayerPrefs.GetString ("rev_data") ;
		} else {
			return "0";
		}
	}
	#region //EVENT0 言語指定 starｔボタンイベント セーブボタンイベント

	/// <summary>
	/// Title and common UI handler. Language buttons switch lang, save it and swap the title
	/// images. Dialog answers close the dialog, go to the title, return to bed or save. The save,
	/// home and bridge icons open the dialog with the matching question.
	/// </summary>
	public void ev0(string en){ //言語指定
		Debug.Log ("イベント0呼ばれた1 " + en);
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）
		if (en.Equals ("g0000it_yajirusi_japanese")) {
			play ("g0000so_item_use2");
			//言語変更用ボタン
			lang = 1;
			lang_save();
			unvis1 ("g0000it_yajirusi_japanese");
			vis1 ("g0000it_yajirusi_english");
			vis1 ("g0000it_yajirusi_chinese");

			unvis1 ("g0000it_title_english");
			unvis1 ("g0000it_title_chinese");
			// The secondary title images are toggled only off Android, matching Start, which hides
			// all of them there.
			if(Application.platform != RuntimePlatform.Android){
				unvis1 ("g0000it_title2_english");
				vis1 ("g0000it_title2_japanese");
				unvis1 ("g0000it_title2_chinese");
			}
		}
		if (en.Equals ("g0000it_yajirusi_english")) {
			play ("g0000so_item_use2");
			//言語変更用ボタン
			lang = 2;
			lang_save ();
			unvis1 ("g0000it_yajirusi_english");
			vis1 ("g0000it_yajirusi_japanese");
			vis1 ("g0000it_yajirusi_chinese");

			vis1 ("g0000it_title_english");
			unvis1 ("g0000it_title_chinese");
			if(Application.platform != RuntimePlatform.Android){
				vis1 ("g0000it_title2_english");
				unvis1 ("g0000it_title2_japanese");
				unvis1 ("g0000it_title2_chinese");
			}
		}

		if (en.Equals ("g0000it_yajirusi_chinese")) {
			play ("g0000so_item_use2");
			//言語変更用ボタン
			lang = 3;
			lang_save ();
			unvis1 ("g0000it_yajirusi_chinese");
			vis1 ("g0000it_yajirusi_english");
			vis1 ("g0000it_yajirusi_japanese");

			vis1 ("g0000it_title_chinese");
			unvis1 ("g0000it_title_english");
			if(Application.platform != RuntimePlatform.Android){
				unvis1 ("g0000it_title2_english");
				unvis1 ("g0000it_title2_japanese");
				vis1 ("g0000it_title2_chinese");
			}
		}
		if (en.Equals ("g0000it_lanravan")) {
			play ("g0000so_get2");
			Application.OpenURL("http://www.lanravan.example/");
		}
		// Every dialog answer hides all three yes buttons, because the dialog shows just one of
		// them per question.
		if (en.Equals ("g0000et_yajirusi_no")) {
			play ("g0000so_robo_dance");
			unvis1 ("g0000et_mess_but");
			unvis1 ("g0000et_yajirusi_no");
			unvis1 ("g0000et_yajirusi_yes_home");
			unvis1 ("g0000et_yajirusi_yes_bed");
			unvis1 ("g0000et_yajirusi_yes_save");
		}
		if (en.Equals ("g0000et_yajirusi_yes_home")) {
			play ("g0000so_get2");
			unvis1 ("g0000et_mess_but");
			unvis1 ("g0000et_yajirusi_no");
			unvis1 ("g0000et_yajirusi_yes_home");
			unvis1 ("g0000et_yajirusi_yes_bed");
			unvis1 ("g0000et_yajirusi_yes_save");
			change_stage ("00");
		}
		
		if (en.Equals ("g0000et_yajirusi_yes_bed")) {
			unvis1 ("g0000et_mess_but");
			unvis1 ("g0000et_yajirusi_no");
			unvis1 ("g0000et_yajirusi_yes_home");
			unvis1 ("g0000et_yajirusi_yes_bed");
			unvis1 ("g0000et_yajirusi_yes_save");
			// Reloads stage 01 through change_stage, which plays no transition sound for 01.
			change_stage("01");
		}
		if (en.Equals ("g0000et_yajirusi_yes_save")) {
			play ("g0000so_get2");
			unvis1 ("g0000et_mess_but");
			unvis1 ("g0000et_yajirusi_no");
			unvis1 ("g0000et_yajirusi_yes_home");
			unvis1 ("g0000et_yajirusi_yes_bed");
			unvis1 ("g0000et_yajirusi_yes_save");
			data_save();
		}
		// Languages 2 and 3 share the same English question text.
		if (en.Equals ("g0000et_saveicon")) {
			vis1 ("g0000et_mess_but");
			vis1 ("g0000et_yajirusi_no");
			vis1 ("g0000et_yajirusi_yes_save");
			if(lang == 1){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "　　　データを保存しますか？";
			}else if(lang == 2){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "                     Data save?";
			}else if(lang == 3){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "                     Data save?";
			}
		}
		if (en.Equals ("g0000et_homeicon")) {
			vis1 ("g0000et_mess_but");
			vis1 ("g0000et_yajirusi_no");
			vis1 ("g0000et_yajirusi_yes_home");
			if(lang == 1){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "　  タイトル画面に戻りますか？";
			}else if(lang == 2){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "                 Go back to title?";
			}else if(lang == 3){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "                 Go back to title?";
			}
		}
		if (en.Equals ("g0000et_bridge")) {
			vis1 ("g0000et_mess_but");
			vis1 ("g0000et_yajirusi_no");
			vis1 ("g0000et_yajirusi_yes_bed");
			if(lang == 1){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "　　　ベッド上へ戻りますか？\n　鍵以外の所持品は無くなります\n";
			}else if(lang == 2){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "                 Go back to bed?\n            Besides key all items\n            are disappeared.\n\n";
			}else if(lang == 3){
				go("g0000et_mess_but").GetComponentInChildren<Text>().text = "                  要回到床上嗎?\n         鑰匙以外的道具全部消失。\n";
			}
		}
	}

	#endregion

	#region //EVENT1 洋平よしの部屋 （アリス）
	/// <summary>
	/// Stage 1 handler.
	/// </summary>
	public void ev1(string en){
		Debug.Log ("イベント1呼ばれた1 " + en);
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）

		if (en.Equals ("g0101sc_bed")) {
			wait_mess(0.3f,
			          " 朝起きたら\n また体が小さくなっていた" +
			          ", Woke up and found the body\n became small again." +
			          ", 早上起床發現身體又變小了。");
		}

		// The third tutorial appears once, on the first visit (pr_f 0), guarded by ev_f[60].
		if (en.Equals ("g0000et_tutorial3")) {
			if(ev_f[60] == 0 && pr_f == 0){
				ev_f[60] = 1;
				wait_vis ("g0000et_tutorial3", 0.3f);
			if(lang == 1){
				go ("tuto3_Text1").GetComponentInChildren<Text>().text = " マップ表示で自分の居場所が\n 確認出来ます。";
				go ("tuto3_Text2").GetComponentInChildren<Text>().text = " 素早く2回タップで\n 小さくなります。";
			}else if(lang == 2){
				go ("tuto3_Text1").GetComponentInChildren<Text>().text = " Tap on the map to see\n where you are.";
				go ("tuto3_Text2").GetComponentInChildren<Text>().text = " Double tap to minimize.";
			}else if(lang == 3){
				go ("tuto3_Text1").GetComponentInChildren<Text>().text = " 按下地圖可以確認自己的所在地。";
				go ("tuto3_Text2").GetComponentInChildren<Text>().text = " 快速點擊兩下可以縮小。";
			}
			}
		}

		// Drivers can be picked up only after the bag has been used (ev_f[70] == 1). ev_f[1] and
		// ev_f[2] record each driver: whichever is taken second shows the merge tutorial, and the
		// first shows the zoom tutorial.
		if (en.Equals ("g0111it_driver_b")) {
			if(ev_f[70] == 1){
				unvis1 ("g0111it_driver_b");
				item_get ("g0111it_driver_b");
				ev_f[1]=1;
				if(ev_f[2] == 1){
					wait_vis ("g0000et_tutorial2", 0.3f);
					if(lang == 1){
						go ("g0000et_tutorial2").GetComponentInChildren<Text>().text = " アイテムには、他のアイテムと\n 合体出来る物があります。";
					}else if(lang == 2){
						go ("g0000et_tutorial2").GetComponentInChildren<Text>().text = " There are some items can\n merge with others.";
					}else if(lang == 3){
						go ("g0000et_tutorial2").GetComponentInChildren<Text>().text = " 道具之中，\n 有可以和其他道具合體的東西。";
					}
				}else{
					wait_vis("g0000et_tutorial1",0.3f);
					if(lang == 1){
						go ("g0000et_tutorial1").GetComponentInChildren<Text>().text = " アイテムは素早く2回タップで\n 大きく表示されます。";
					}else if(lang == 2){
						go ("g0000et_tutorial1").GetComponentInChildren<Text>().text = " Double tap to see large image.";
					}else if(lang == 3){
						go ("g0000et_tutorial1").GetComponentInChildren<Text>().text = " 快速按兩下物品會放大顯示。";
					}
				}
			}else{
				wait_mess (0f, " このアイテムは\n 大きすぎて持ち運べない。" +
				          ", This item is too big to move." + 
				          ", 這個道具太大了無法搬運。");
			}
		}

		// The room-change message appears once, from either arrow, and only on the first visit.
		if (en.Equals ("g0102et_yajirusi_r")) {
			if(ev_f[0] == 0 && pr_f == 0 ){
				wait_mess(0.3f, " 部屋が様変わりしている。\n 目の前に不思議な物がある。" +
				          ", The look of room is changing.\n There is a mysterious thing\n in front." +
				          ", 房間的樣子正在改變。");
				ev_f[0] = 1;
			}
		}
		if (en.Equals ("g0108et_yajirusi_l")) {
			if(ev_f[0] == 0 && pr_f == 0 ){
				wait_mess(0.3f, " 部屋が様変わりしている。\n 目の前に不思議な物がある。" +
				          ", The look of room is changing.\n There is a mysterious thing\n in front." +
				          ", 房間的樣子正在改變。");
				ev_f[0] = 1;
			}
			
			
		}
		
		if (en.Equals ("g0110it_driver_a")) {
			if(ev_f[70] == 1){
				unvis1 ("g0110it_driver_a");
				item_get ("g0110it_driver_a");
				ev_f[2] = 1;
				if(ev_f[1] == 1){
					wait_vis ("g0000et_tutorial2", 0.3f);
					if(lang == 1){
						go ("g0000et_tutorial2").GetComponentInChildren<Text>().text = " アイテムには、他のアイテムと\n 合体出来る物があります。";
					}else if(lang == 2){
						go ("g0000et_tutorial2").GetComponentInChildren<Text>().text = " There are some items can\n merge with others.";
					}else if(lang == 3){
						go ("g0000et_tutorial2").GetComponentInChildren<Text>().text = " 道具之中，\n 有可以和其他道具合體的東西。";
					}
				}else{
					wait_vis("g0000et_tutorial1",0.3f);
					if(lang == 1){
						go ("g0000et_tutorial1").GetComponentInChildren<Text>().text = " アイテムは素早く2回タップで\n 大きく表示されます。";
					}else if(lang == 2){
						go ("g0000et_tutorial1").GetComponentInChildren<Text>().text = " Double tap to see large image.";
					}else if(lang == 3){
						go ("g0000et_tutorial1").GetComponentInChildren<Text>().text = " 快速按兩下物品會放大顯示。";
					}
				}
			}else{
				wait_mess (0f, " このアイテムは\n 大きすぎて持ち運べない。" +
				          ", This item is too big to move." + 
				          ", 這個道具太大了無法搬運。");
			}
		}
				
		if (en.Equals ("g0110it_key_but")) {
			if(select_i()  == "g0000it_keyb"){//g0104it_key_01
				Debug.Log("キー設置 g0104it_key_0"+ (pr_f / 2 + 1)); 
				// Key slot number from progress. Example: pr_f 0 gives slot 1, pr_f 3 gives slot 2
				// and pr_f 8 gives slot 5. Placing the key then increments pr_f.
				int k_f = pr_f / 2 + 1;
				Debug.Log ("キー設置 " + k_f);
				vis1 ("g0104it_key_0" + k_f);
				vis1 ("g0110it_key_0" + k_f);
				// From pr_f 11 on, the key opens the final cover and removes the save icon instead
				// of adding a bridge.
				if(pr_f >= 11){//エンディングの扉を開けるスイッチ
					unvis1("g0110it_futa");
					unvis1 ("g0110it_futa");
					unvis1 ("g0110et_yajirusi_d");
					unvis1 ("g0000et_saveicon");
				}else{
					vis1 ("g0104it_bridge0" + k_f);
					vis1 ("g0110it_bridge0" + k_f);
					if(k_f == 2){
						unvis1 ("g0104it_door");
					}
				}
				play ("g0000so_item_use2");
				del_i ("g0000it_keyb");
				pr_f++;
			}
		}
		// Using the bag sets ev_f[70], which lets both drivers be carried.
		if (en.Equals ("g0107it_kaban02")) {
			play ("g0000so_item_use1");
			ev_f[70] = 1;
			unvis1 ("g0107it_kaban02");
			unvis1 ("g0106it_kaban");
			vis1 ("g0102ch_bag");
			vis1 ("g0104ch_bag");
			vis1 ("g0111ch_bag");
		}
		if (en.Equals ("g0107it_kaban01")) {
			play ("g0000so_item_use1");
			wait_mess(0.3f, " 不思議なカバンだ\n どんな大きな物も入りそうだ" +
			          ", It`s a magical bag. Seems can\n put quite a big object in it." + 
			          ", 是個不可思議的包包。\n 看起來可以放蠻大的東西。");
		}
		// Needs the combined driver item and removes both views of the box.
		if (en.Equals ("g0109it_box")) {
			if(select_i()  == "g0102it_driver_cb"){
						play("g0000so_item_use1");
						unvis1("g0108it_box");
						unvis1 ("g0109it_box");
						del_i ("g0102it_driver_cb");
				}
			}
		}
	#endregion

	#region EVENT2 机 ゆず
	/// <summary>
	/// Stage 2 handler.
	/// </summary>
	public void ev2(string en){
		Debug.Log ("イベント2呼ばれた " + en);
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）
		
		// ev_f[90] records what sits on the shelf: 0 nothing, 1 the half whistle, 2 the full
		// whistle. With a whistle placed, tapping the shelf opens its close-up.
		if (en.Equals("g0210it_tanaue_but")) {
			if(select_i()  == "g0209it_fue_halfb"){
				play("g0000so_item_use1");
				ev_f[90] = 1;
				chpic("g0209it_nobo_fue_kakus_a", 2);
				del_i("g0209it_fue_halfb");
				unvis1 ("g0209it_tobira");
				unvis1("g0202it_nobo_fue_kakusi_a");
			}else if(select_i()  == "g0216it_fue_fullb"){
				play("g0000so_item_use1");
				ev_f[90] = 2;
				unvis1("g0209it_nobo_fue_kakus_a");
				del_i("g0216it_fue_fullb");
				unvis1("g0202it_nobo_fue_kakusi_a");
				unvis1("g0202it_nobo_fue_kakusi_b");
				unvis1("g0210it_fue");
			}else if(ev_f[90] == 1 || ev_f[90] == 2){
				disp_scene("g0210sc_tanaue");
			}
		}
		// Without a whistle selected, tapping the placed one takes it back, restores the hiding
		// images and resets ev_f[90] to 0.
		if (en.Equals ("g0210it_fue_but")) {
			if(select_i()  == "g0209it_fue_halfb"){
				play("g0000so_item_use1");
				ev_f[90] = 1;
				chpic("g0209it_nobo_fue_kakus_a", 2);
				del_i("g0209it_fue_halfb");
				unvis1 ("g0209it_tobira");
				unvis1("g0202it_nobo_fue_kakusi_a");
			}else if(select_i()  == "g0216it_fue_fullb"){
				play("g0000so_item_use1");
				ev_f[90] = 2;
				unvis1("g0209it_nobo_fue_kakus_a");
				del_i("g0216it_fue_fullb");
				unvis1("g0202it_nobo_fue_kakusi_a");
				unvis1("g0202it_nobo_fue_kakusi_b");
				unvis1("g0210it_fue");
			}else if(ev_f[90] == 1){
				ev_f[90] = 0;
				chpic("g0209it_nobo_fue_kakus_a", 1);
				item_get ("g0209it_fue_half");
				vis1("g0202it_nobo_fue_kakusi_a");
				vis1("g0202it_nobo_fue_kakusi_b");
				vis1("g0210it_fue");
			}else if(ev_f[90] == 2){
				ev_f[90] = 0;
				vis1("g0209it_nobo_fue_kakus_a");
				item_get ("g0216it_fue_full");
				vis1("g0202it_nobo_fue_kakusi_a");
				vis1("g0202it_nobo_fue_kakusi_b");
				vis1("g0210it_fue");
			}
		}
		// The same placement pattern for the stand, tracked in ev_f[160]. Only the full whistle
		// (2) lets the switch below work.
		if (en.Equals ("g0216it_nobo_fue_kakusi_a")) {
			if(select_i()  == "g0209it_fue_halfb"){
				play ("g0000so_item_use1");
				ev_f[160] = 1;
				chpic ("g0216it_nobo_fue_kakusi_a", 3);
				del_i ("g0209it_fue_halfb");
				wait_mess (0.3f, " あともう少しで手が届きそうだ。" +
				          ", Just a little bit more to reach it!" +
				          ", 只差一點點手就能碰到了！");
				unvis1 ("g0212it_nobo_fue_kakusi_a");
			}else if(select_i()  == "g0216it_fue_fullb"){
				play ("g0000so_item_use1");
				ev_f[160] = 2;
				chpic ("g0216it_nobo_fue_kakusi_a", 1);
				del_i ("g0216it_fue_fullb");
				unvis1 ("g0212it_nobo_fue_kakusi_a");
				unvis1 ("g0212it_nobo_fue_kakusi_b");
			}else if(ev_f[160] == 1){
				ev_f[160] = 0;
				chpic ("g0216it_nobo_fue_kakusi_a", 2);
				item_get ("g0209it_fue_half");
				vis1 ("g0212it_nobo_fue_kakusi_a");
				vis1 ("g0212it_nobo_fue_kakusi_b");
			}else if(ev_f[160] == 2){
				ev_f[160] = 0;
				chpic ("g0216it_nobo_fue_kakusi_a", 2);
				item_get ("g0216it_fue_full");
				vis1 ("g0212it_nobo_fue_kakusi_a");
				vis1 ("g0212it_nobo_fue_kakusi_b");
			}
		}
		if (en.Equals ("g0216it_switch")) {//ゆず
			if(ev_f[160] == 2){
				play ("g0000so_switch");
				unvis1 ("g0216it_switch");
				unvis1 ("g0216it_hikari");
				unvis1 ("g0202it_stand");
				unvis1 ("g0210it_hikari");
				unvis1 ("g0211it_tutu_naka");
			}
		}

		// Pencil sharpener steps in ev_f[30]: 1 switch fitted, 2 switch pressed, 3 lid taken, 4
		// other lid fitted, 5 pencil sharpened.
		if (en.Equals ("g0203it_kezuri_switch_but")) {
			if(select_i()  == "g0210it_kezuri_switchb"){
				ev_f[30] = 1;
				play ("g0000so_item_use2");
				unvis1("g0203it_kezuri_switch");
				unvis1("g0202it_kezuri_switch");
				del_i("g0210it_kezuri_switchb");
			}else if(ev_f[30] == 1){
				ev_f[30] = 2;
				play ("g0000so_item_use2");
				chpic ("g0203it_kezuri_futa_a", 1);	
			}	
		}
		
		if (en.Equals ("g0203it_kezuri_futa_a")) {
			if(ev_f[30] == 2){
				ev_f[30] = 3;
				chpic ("g0203it_kezuri_futa_a", 2);
				unvis1 ("g0202it_kezuri_switch");
				unvis1 ("g0202it_kezuri_futa_a");
				item_get ("g0203it_kezuri_futa_a");
			}
			if(select_i()  == "g0203it_kezuri_futa_db"){
				ev_f[30] = 4;
				play ("g0000so_item_use1");
				del_i("g0203it_kezuri_futa_db");
				unvis1 ("g0203it_kezuri_futa_a");
				unvis1 ("g0203it_kezuri_lump");
				unvis1 ("g0202it_kezuri_lump");
				unvis1("g0202it_kezuri_futa_c");	
			}
		}
		if (en.Equals ("g0203it_kezuri_enpitu_but")) {
			if(select_i()  == "g0204it_enpitub"){
				if(ev_f[30] == 4){
					ev_f[30] = 5;
					play ("g0000so_enpitukezuri");
					del_i("g0204it_enpitub");
					unvis1 ("g0203it_kezuri_enpitu");
					
					// The pencil reappears, and the sharpened pencil is given 2 s later, while the
					// blocker holds input.
					wait_vis ("g0203it_kezuri_enpitu", 2f);
					unvis1 ("g0203it_chara_kakusi");
					wait_vis ("g0203it_chara_kakusi", 2f);
					
					wait_get ("g0204it_enpitu2", 2f);
				}
			}
		}
		// ev_f[150] is 1 once the lid is placed on the bin and 2 once the other lid has been taken
		// from it.
		if (en.Equals ("g0215it_gomibuta_but")) {
			if(select_i()  == "g0203it_kezuri_futa_ab"){
				ev_f[150] = 1;
				play ("g0000so_item_use2");
				chpic("g0215it_kezuri1" , 1);
				del_i("g0203it_kezuri_futa_ab");
			}else{
				if(ev_f[150] == 1){
					ev_f[150] = 2;
					chpic("g0215it_kezuri1" , 2);
					item_get ("g0203it_kezuri_futa_d");
				}
			}
		}
		
		if (en.Equals ("g0215et_yajirusi_d")) {
			if(ev_f[150] == 2){
				unvis1("g0215it_kezuri1");	
			}
		}

		//星の色を調べる。指定したキーワードで判定する。
		for (int num = 1; num < 7; num++) {
			// Star linking with the sharpened pencil. Dots 1–3 set ev_f[50], and dots 4–6 set
			// ev_f[51] = num - 3. When the other side is already set, the line between the two
			// appears and that side is cleared. Example: dot 2 then dot 5 shows g0205it_line_2_2.
			// Only the last tapped dot keeps its highlight.
			if (select_i() == "g0204it_enpitu2b" && en.Equals("g0205it_pset_0" + num)) { //3點線結び
				Debug.Log("点結び番号 g0205ch_enpitu" + num);
				for(int i = 1; i < 7 ; i ++){
					go("g0205ch_enpitu" + i).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
				}
				go("g0205ch_enpitu" + num).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				if(num < 4){
					ev_f[50] = num;
					if(ev_f[51] > 0){
						play ("g0000so_shapen");
						Debug.Log("点結び g0205it_line_" + ev_f[50] + "_" + ev_f[51]);
						vis1("g0205it_line_" + ev_f[50] + "_" + ev_f[51]);
						ev_f[51] = 0;
					}
				}else if(num > 3){
					ev_f[51] = num - 3;
					if(ev_f[50] > 0){
						play ("g0000so_shapen");
						Debug.Log("点結び g0205it_line_" + ev_f[50] + "_" + ev_f[51]);
						vis1("g0205it_line_" + ev_f[50] + "_" + ev_f[51]);
						ev_f[50] = 0;
					}
				}
				break;
			}
		} //3つ点結びif終わり
		// Leaving clears both pending dots and all highlights.
		if (en.Equals ("g0205et_yajirusi_d")) {
			for(int i = 1; i < 7 ; i ++){
				ev_f[50] = 0;
				ev_f[51] = 0;
				go("g0205ch_enpitu" + i).GetComponent<Image> ().color = new Color (1f, 1f, 1f, 0f);
			}
		} 
		// ev_f[120]: the pencil starts cutting (1), the next tap opens the box (2), and later taps
		// enter the box view.
		if (en.Equals ("g0212it_damboll")) {
			if(ev_f[120] == 2){
				disp_scene("g0213sc_damboll_naka");
			}else if(ev_f[120] == 1){
				play ("g0000so_hasami");
				ev_f[120] = 2;
				unvis1 ("g0212ch_danbol1");
				vis1 ("g0212ch_danbol2");
				chpic("g0212it_damboll" , 1);
			}else if(select_i()  == "g0204it_enpitu2b"){
				ev_f[120] = 1;
				vis1 ("g0212ch_danbol1");
			}else{
				wait_mess (0f, " 尖った物があれば\n 箱のテープを破れそうだ。" +
				          ", If there is something sharp then\n I can cut the tape on the box." +
				          ", 如果有尖銳的東西好像就\n 可以把箱子上的膠帶割破。");
			}

		}
		if (en.Equals ("g0206it_jyogi_but")) {
			if(select_i()  == "g0213it_jyogib"){
				play ("g0000so_item_use2");
				unvis1 ("g0206it_jyogi");
				del_i("g0213it_jyogib");
			}
		}
		// ev_f[80..84] hold the object puzzle's pattern, and the cover opens at 1,1,0,1,0. This
		// fitting sets slot 80, the only slot not toggled below.
		if (en.Equals ("g0208it_obje_2d")) {
			if(select_i()  == "g0210it_obj_2b"){
				ev_f[80] = 1;
				play ("g0000so_item_use2");
				unvis1 ("g0208it_obje_2d");
				del_i("g0210it_obj_2b");
				if(ev_f[80]==1 && ev_f[81]==1 && ev_f[82]==0 && ev_f[83]==1 && ev_f[84]==0){
					unvis1 ("g0208it_obje_futa");
				}
			}
		}
		//オブジェA
		for(int i = 1; i < 5; i ++){
			// Tapping part i toggles ev_f[80 + i] between 0 and 1 and shows sprite value + 1.
			if (en.Equals ("g0208it_obje_" + i)) {
				if(ev_f[80 + i] == 0){
					ev_f[80 + i] = 1;
				}else{
					ev_f[80 + i] = 0;
				}
				play ("g0000so_robo_dance");
				chpic ("g0208it_obje_" + i , ev_f[80 + i] + 1);
				if(ev_f[80]==1 && ev_f[81]==1 && ev_f[82]==0 && ev_f[83]==1 && ev_f[84]==0){
					play ("g0000so_item_use1");
					unvis1 ("g0208it_obje_futa");
				}
			}
		}

		//レバーイベント
		if (en.Equals ("g0214it_lever_2_but")) {
			if(select_i()  == "g0213it_lever_bb"){
				play ("g0000so_item_use2");
				unvis1 ("g0214it_lever_2_but");
				del_i("g0213it_lever_bb");
				chpic ("g0214it_lever_2", 1);
				unvis1 ("g0216it_lever_ao");
			}
		} //レバーを上げる
		// Each lever cycles 0 to 5 and shows sprite value + 1. The drawer opens when the levers
		// read 2, 5 and 3.
		for(int i = 1; i < 4; i ++){
			if (en.Equals ("g0214it_lever_" + i)) {
				ev_f[140 + i] = ev_f[140 + i] + 1;
				if(ev_f[140 + i] > 5){
					ev_f[140 + i] = 0;
				}
				play ("g0000so_item_use2");
				chpic ("g0214it_lever_" + i , ev_f[140 + i] + 1);

				if(ev_f[141] == 2 && ev_f[142] == 5 && ev_f[143] == 3){
					play("g0000so_item_use1");
					unvis1 ("g0214it_hikidasi");
					unvis1 ("g0214it_lever_1");
					unvis1 ("g0214it_lever_2");
					unvis1 ("g0214it_lever_3");
				}
			}
		}//各レバーイベント

		//番号キー
		for(int i = 0; i < 10 ; i ++){
			// Calculator entry in ev_f[70]: each digit is added and the total multiplied by 10, so
			// the stored value is the shown one with a trailing zero. Example: 2, 7, 8, 3 shows
			// 2783 and stores 27830, which E accepts.
			if (en.Equals ("g0207it_" + i)) {
				play ("g0000so_switch");
				unvis1 ("g0207it_" + i);
				wait_vis ("g0207it_" + i, 0.2f);
				// The cap keeps the stored value at most 999999990, below the int maximum.
				if(ev_f[70] < 100000000){
					ev_f[70] = ev_f[70] + i;
					go ("g0207_keisanki_txt").GetComponentInChildren<Text>().text = ev_f[70].ToString();
					ev_f[70] = ev_f[70] * 10;
				}
			}
		}
		if (en.Equals ("g0207it_E")) {
			play ("g0000so_switch");
			unvis1 ("g0207it_E");
			wait_vis ("g0207it_E", 0.2f);
			if(ev_f[70] == 27830){
				play("g0000so_item_use2");
				go ("g0207_keisanki_txt").GetComponentInChildren<Text>().text = string.Empty;
				unvis1 ("g0207it_futa");
			}else{
				ev_f[70] = 0;
				go ("g0207_keisanki_txt").GetComponentInChildren<Text>().text = ev_f[70].ToString();
			}
		}
	}

	#endregion

	#region //EVENT3 台所 マエカワ
	/// <summary>
	/// Stage 3 handler.
	/// </summary>
	public void ev3(string en){
		string wa_s = string.Empty; //gのキー文字列抜き出し用一時変数
		
		Debug.Log ("イベント3呼ばれた " + en);
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）
		
		// Four colour buttons cycle 1 to 4 in ev_f[61..64]. The push button appears when they read
		// 3, then 4 or still untouched (0), then 2 and 1.
		for (int i = 1; i < 5; i++) {
			if (en.Equals ("g0306it_button" + i + "1")) {
				ev_f[60 + i] = ev_f[60 + i] + 1;
				if(ev_f[60 + i] > 4 ){
					ev_f[60 + i] = 1;
				}
				play ("g0000so_item_use2");
				chpic ("g0306it_button" + i + "1", ev_f[60 + i]);
				if(ev_f[61] == 3 && ev_f[63] == 2 && ev_f[64] == 1){
					if(ev_f[62] == 4 || ev_f[62] == 0){
						unvis1 ("g0306it_push");
					}
				}
			}
		}//ボタン
		// Cork, spoon and swing have to be placed in that order. ev_f[30] becomes 1 after the cork
		// and 2 after the spoon, and each later step checks the value before it.
		if (en.Equals ("g0303it_koruku_but")) {
			if(select_i()  == "g0306it_korukub"){
					play ("g0000so_item_use2");
					unvis1 ("g0303it_koruku_but");
					unvis1 ("g0303it_koruku");
					del_i("g0306it_korukub");
					ev_f [30] = 1;
			} //コルク
		}
		if (en.Equals ("g0303it_spoon")) {
			if(select_i()  == "g0304it_spoonb"){
				if(ev_f[30] == 1){
					unvis1 ("g0303it_spoon");
					del_i("g0304it_spoonb");
					ev_f[30] = 2;
				}
				play ("g0000so_item_use2");
			} //スプーン
		}
		
		if (en.Equals("g0303it_branko")) {
			if(select_i()  == "g0303it_blunkob"){
				if(ev_f[30] == 2){
					unvis1 ("g0303it_branko");	
					del_i("g0303it_blunkob");
				}
				play ("g0000so_item_use2");
			}//ブランコ
		}
		
		if (en.Equals ("g0310it_jyaguti_but")) {
			if(select_i()  == "g0310it_mejya2b"){
				play ("g0000so_item_use1");
				unvis1 ("g0310it_jyaguti_but");
				unvis1("g0310it_hasi");	unvis1("g0302it_hasi");
				del_i("g0310it_mejya2b");
			}
		}//蛇口
		
		if (en.Equals ("g0310sc_nagasi") && ev_f[1] == 0) {
			ev_f[1] = 1;
			wait_mess(0.3f, " どうやって向こうへ渡ろうか。\n 何か蛇口まで届く物がないか。" +
			          ", How to go across?\n Are there anything to reach\n out that tap over there?" +
			          ", 要到對面去該怎麼做才好呢，\n 有沒有東西可以伸到那個水\n 龍頭那邊呢？");
		}

		// The crossing plays its animation, fades out at 1.3 s, switches to the far panel at 2 s
		// and fades back in at 2.2 s.
		if (en.Equals ("g0310it_hasi_but")) {
			unvis1 ("g0310it_hasi2");
			disp_scene("g0311sc_watari");
			play ("g0000so_ochiru");
			go("g0311it_mejya_piv").GetComponent<Animator> ().Play ("g0311an_mejya_01", 0, 0);
			fadei (1.3f, 0.3f);
			wait_disp_scene("g0313sc_taimen2",2f);
			fadeo (2.2f, 0.5f);
		}
		//おもり
		if (en.Equals ("g0314it_omori_get")) {
			chpic ("g0314ch_chara" , 2);
			if(ev_f[140] != -1){
				vis1 ("g0314ch_hakari_mae");
			}
			for(int i = 1; i < 4; i ++){
				chpic ("g0314ch_omori_" + i , 2);
			}
			go ("g0314it_futa").GetComponentInChildren<Text>().text = "-205";
		}//おもり取得
		
		if (en.Equals ("g0314it_omorisara_but")) {
			for(int i = 1; i < 4; i ++){
				//おもりを受け皿に戻す
				if(select_i()  == "g0314it_omori_" + i + "b"){
					chpic ("g0314ch_chara" , 2);
					vis1 ("g0314ch_hakari_mae");
					for(int j = 1; j < 4; j ++){
						chpic ("g0314ch_omori_" + j , 2);
					}
					play ("g0000so_item_use2");
					vis1 ("g0314it_omori_" + i);
					del_i ("g0314it_omori_" + i + "b");
					go ("g0314it_futa").GetComponentInChildren<Text>().text = "-205";
				}
			}
		}
		//測り
		if (en.Equals ("g0314it_hakari_but")) {
			// The scale reading starts at -5. Weights 1 and 2 add 10 each and weight 3 adds 15
			// while held. Example: holding weights 1 and 3 reads 20, and holding all three reads
			// 30.
			int hakari = -5;
			play ("g0000so_item_use2");
			chpic ("g0314ch_chara" , 1);
			unvis1 ("g0314ch_hakari_mae");
			for(int i = 1; i < 4; i ++){//おもり検証ループ
				if(item_exit ("g0314it_omori_" + i + "b") != -1){//おもりを持ってる
					if(ev_f[141] == 0){
						ev_f[141] = 1;
						wait_mess(0.3f, " おもりはお皿に戻す事も出来る。測りの重さを調整しよう。" +
						          ", You can remove the weight\n carried with you and return to\n the plate. Let's adjust the weight!" +
						          ", 已經帶在身上的法碼可以放\n 回盤子上，調整一下重量吧！");
						ev_f[0] = 1;
					}
					chpic ("g0314ch_omori_" + i , 1);//おもりを戻す
					if(i != 3){ //重さの計算
						hakari = hakari + 10;
					}else{
						hakari = hakari + 15;
					}
				}
			}
			//重さの判定おもり（重み）
			go ("g0314it_futa").GetComponentInChildren<Text>().text = hakari.ToString();
			// ev_f[140] tracks the required readings 20, 10, 5 and 30, in that order. Each match
			// removes one bar, and the last consumes all weights and sets the flag to -1.
			if(hakari == 20 && ev_f[140] == 0){
				play ("g0000so_get2");
				ev_f[140] = 20;
				unvis1 ("g0314it_suji1");
			}else if(hakari == 10 && ev_f[140] == 20){
				play ("g0000so_get2");
				ev_f[140] = 10;
				unvis1 ("g0314it_suji2");
			}else if(hakari == 5 && ev_f[140] == 10){
				play ("g0000so_get2");
				ev_f[140] = 5;
				unvis1 ("g0314it_suji3");
			}else if(hakari == 30 && ev_f[140] == 5){
				play ("g0000so_item_use1");
				ev_f[140] = -1;//おもり終了
				unvis1 ("g0314it_suji4");
				unvis1 ("g0314it_futa");
				for(int i = 1; i < 4; i ++){
					del_i ("g0314it_omori_" + i + "b");
				}
			}
		}
		//パネル大宝箱状態
		for(int i = 0; i < 4; i ++){
			// ev_f[150 + i] holds j + 1 for panel j placed in slot i, or 0 when the slot is empty.
			// Tapping a filled slot returns panel value - 1.
			wa_s = i.ToString ();//式番号抜き出し
			if (en.Equals ("g0315it_panels" + wa_s)) {//string
				if(ev_f[150 + i] == 0){
					for(int j = 0; j < 4; j ++){//for
						if(select_i() == "g0315it_panel" + j + "b"){
							del_i("g0315it_panel" + j + "b");
							chpic ("g0315it_panels" + wa_s, j+2);
							ev_f[150 + i] = j + 1;
						}
					}
				}else{//if
					item_get("g0315it_panel" + (ev_f[150 + i] - 1));
					chpic ("g0315it_panels" + wa_s, 1);
					ev_f[150 + i] = 0;
				}
			}
		}
		//オーブンダイヤル
		if (en.Equals ("g0316it_dial1")){
			// Oven state in ev_f[160]: 0 no dial, 1 dial fitted, 2 running. Starting needs the
			// door closed (ev_f[161] 0), and wait_oven ends the run after 3 s.
			if(ev_f[160] == 0){//ダイヤル状態１
				if(select_i()  == "g0315it_dialb"){
					ev_f[160]= 1;
					play ("g0000so_item_use2");
					del_i("g0315it_dialb");
					chpic ("g0316it_dial1", 1);
				}
			}else if(ev_f[160] == 1 && ev_f[161] == 0){
				ev_f[160]= 2;
					play ("g0000so_item_use2");
					chpic ("g0316it_dial1", 2);
					chpic ("g0316it_futa", 2);
				//オーブンループ開始
				wait_oven(3f);
			}
		} //ダイヤル
		
		// Opening the door during a run stops it and sets ev_f[161].
		if (en.Equals ("g0316it_futa")){
			play ("g0000so_item_use1");
			if(ev_f[160]==2){//ループ終了
				ev_f[160] = 1;
				chpic ("g0316it_dial1", 1);
				vis1("g0000et_yajirusi_d");
			}
			ev_f[161] = 1;
			chpic ("g0316it_futa" , 1);
			unvis1 ("g0316it_futa");
		}
		
		//中身ありダイヤル「あり」をなしに
		if (en.Equals ("g0316it_futa_but")){
			ev_f[161] = 0;
			play ("g0000so_item_use2");
			vis1 ("g0316it_futa");
		}
		
		// Tray contents in ev_f[162]: 1 mould, 2 mould with cheese, 3 cheese alone, 4 baked mould,
		// 5 melted cheese. States 4 and 5 come from oven_stop and are emptied by a tap.
		if (en.Equals ("g0316it_opl_cheese1")){
			if(ev_f[162] == 0){
				if(select_i()  == "g0309it_nezu_katab"){
					ev_f[162]= 1;
					play ("g0000so_item_use2");
					del_i("g0309it_nezu_katab");
					chpic ("g0316it_opl_cheese1", 1);
				}
				if(select_i()  == "g0312it_cheeseb"){
					ev_f[162]= 3;
					play ("g0000so_item_use2");
					del_i("g0312it_cheeseb");
					chpic ("g0316it_opl_cheese1", 4);
				}
			}else if(ev_f[162] == 1){
				if(select_i()  == "g0312it_cheeseb"){
					ev_f[162]= 2;
					play ("g0000so_item_use2");
					del_i("g0312it_cheeseb");
					chpic ("g0316it_opl_cheese1", 2);
				}
			}else if(ev_f[162] == 4){
				ev_f[162] = 0;
				chpic ("g0316it_opl_cheese1", 6);
				item_get("g0316it_nezu_cheese");
			}else if(ev_f[162] == 5){
				ev_f[162] = 0;
				play ("g0000so_item_use2");
				chpic ("g0316it_opl_cheese1", 6);
				vis1("g0312it_cheese");
			}
		}
		
		// Sent by wait_oven_co and ignored unless the oven is still running, so opening the door
		// first cancels the bake.
		if (en.Equals ("oven_stop") && ev_f[160]== 2){
			ev_f[160] = 1;
			chpic ("g0316it_dial1", 1);
			chpic ("g0316it_futa" , 1);
			if(ev_f[162] == 2){
				ev_f[162] = 4;
				chpic ("g0316it_opl_cheese1", 3);
			}else if(ev_f[162] == 3){
				ev_f[162] = 5;
				chpic ("g0316it_opl_cheese1", 5);
			}
		}
			
		if (en.Equals ("g0304it_cheesebox")) {
			if(select_i()  == "g0316it_nezu_cheeseb"){
				play ("g0000so_item_use2");
				unvis1 ("g0304it_cheesebox");
				unvis1 ("g0304it_card_but");
				del_i ("g0316it_nezu_cheeseb");
			}
		}
	} //ev3
	
	//オーブン一定時間経過書式
	public void wait_oven(float t){
		
		IEnumerator coro = wait_oven_co (t);
		StartCoroutine (coro);
	} //wait_oven
	IEnumerator wait_oven_co(float t){
		no_operate_vis ();
		yield return new WaitForSeconds (t);
		play ("g0000so_microwave-tin1");
		ev3 ("oven_stop");
		no_operate_unvis ();
	} //wait_oven_co
	#endregion

	#region //EVENT4 大型 大川
	/// <summary>
	/// Stage 4 handler.
	/// </summary>
	public void ev4(string en){
		
		Debug.Log ("イベント4呼ばれた " + en);
		
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）
		
		// Four buttons cycle 1 to 3. The pattern 1, 2, 3, 1 opens the fruit cover and sets
		// ev_f[40], which lets the card be taken.
		for(int i = 1; i < 5; i ++){
			if (en.Equals ("g0404it_button" + i)) {
				ev_f[40 + i] = ev_f[40 + i] + 1;
				if(ev_f[40 + i] > 3){
					ev_f[40 + i] = 1;
				}
				chpic ("g0404it_button" + i, ev_f[40 + i]);
				if(ev_f[41] == 1 && ev_f[42] == 2 && ev_f[43] == 3 && ev_f[44] == 1){
					ev_f[40] = 1;
					unvis1 ("g0403it_fruitsfuta");
					unvis1 ("g0404it_fruitsfuta");
					go ("g0404it_card").GetComponent<Image> ().color = new Color (1f, 1f, 1f, 1f);
				}
			}
		}
		// Taking the card removes it from the inventory list, then calls card_get on the item box.
		if(en.Equals("g0404it_card") && ev_f[40] == 1){
			del_i("g0404it_card");
			go("g0000et_itembox").GetComponent<itembox_object> ().card_get();
		}
		//染める
		if (en.Equals ("g0405it_pomp")){
			play ("g0000so_item_use2");
			unvis1("g0405it_pomp");
			wait_vis ("g0405it_pomp" , 0.5f);
			
			// With the dry brush selected, the pump swaps it for the wet brush through chit.
			if(select_i()  == "g0405it_brushabb"){
				chit ("g0405it_brushabb", "g0405it_brushawab");
			}
		}
		
		if (en.Equals ("g0405it_totte")) {
			if(select_i()  == "g0413it_totteb"){
				play("g0000so_item_use2");
				del_i("g0413it_totteb");
				unvis1("g0405it_totte");
				unvis1("g0405ch_tachi");
				ev_f[50] = 1;
			}
		}
		
		// Bucket steps in ev_f[50]: handle fitted (1), water (2), scrubbing with the wet brush
		// (3), after which the brush is used up.
		if (en.Equals ("g0405it_baketu")) {
			if(ev_f[50] == 1){
				play ("g0000so_item_use1");
				chpic ("g0405it_baketu", 1);
				chpic ("g0405ch_taosi", 1);//水と筆未浸漬
				ev_f[50] = 2;
			}else if(ev_f[50] == 2){
				if(select_i() == "g0405it_brushawab"){
					play("g0000so_rub03");
					unvis1 ("g0405ch_taosi");
					chpic ("g0405ch_souji", 1);
					ev_f[50]=3;
				}
			}else if(ev_f[50] == 3){
				if(select_i() == "g0405it_brushawab"){
					del_i("g0405it_brushawab");
					unvis1 ("g0405it_baketu");
					unvis1 ("g0405ch_souji");
					vis1 ("g0405ch_tachi");
				}
			}
		}
		//コード
		for(int i = 1; i < 5; i ++){
			// Four digits cycle 0 to 9 in ev_f[161..164] and are shown side by side. 4793 sets
			// ev_f[160] and makes the cover removable.
			if (en.Equals ("g0416it_button" + i)) {
				play ("g0000so_switch");
				unvis1("g0416it_button" + i);
				wait_vis ("g0416it_button" + i , 0.1f); 
				ev_f[160 + i] = ev_f[160 + i] + 1;
				if(ev_f[160 + i] > 9){
					ev_f[160 + i] = 0;
				}
				
				go ("g0416it_futa1").GetComponentInChildren<Text>().text = ev_f[161].ToString() + ev_f[162].ToString() + ev_f[163].ToString() + ev_f[164].ToString();
				
				if(ev_f[161] == 4 && ev_f[162] == 7 && ev_f[163] == 9 && ev_f[164] == 3){
					ev_f[160] = 1;
					go ("g0416it_futa1").GetComponentInChildren<Text>().text = "PUSH";
				}
			}
		}
		
		
		if (en.Equals ("g0416it_futa1")) {
			if(ev_f[160] == 1){
				play("g0000so_item_use2");
				unvis1 ("g0416it_futa1");
			}
		}
		
		//電池関連
		if (en.Equals ("g0416it_battery")) {
			// Without the battery selected, tapping shows the second cover instead.
			if(select_i() == "g0405it_batteryb"){
				//電池を置いた！！
				play ("g0000so_item_use2");
				unvis1 ("g0416it_battery");
				del_i ("g0405it_batteryb");
				unvis1 ("g0416it_switch1");
				ev_f[166] = 1;
			}else{
				play ("g0000so_item_use2");
				vis1 ("g0416it_futa2");
			}
		}
		
		//スイッチ2でイベント場所移動！
		if (en.Equals("g0416it_switch2")){
			if(ev_f[166] == 1){
				play ("g0000so_switch");
				play ("g0000so_soujiki_01S");
				wait_stop("g0000so_soujiki_01S",3f);
				unvis1 ("g0416it_switch2");
				// ev_f[60] 2 means the cup is already off, so the pulley route plays instead of
				// the plain animation.
				if(ev_f[60] == 2){
					//もうプーリーは回ってるので先に回す
					disp_scene ("g0418sc_lumbaido");
					fadei(1.2f, 0.7f);
					fadeo(3.2f, 0.5f);
					wait_disp_scene("g0414sc_isuasi",3f);
					//プーリーとライトを動かす
					GameObject.Find ("g0418it_lumbaido").GetComponent<common_object> ().move ("0,8,0,2.5,1");
					GameObject.Find ("g0418it_lumba2").GetComponent<common_object> ().move ("180,-359,0,2.5,1");
				}else{
					disp_scene("g0406sc_lumba");
					go ("g0406it_lumba").GetComponent<Animator> ().Play ("g0406an_lumba_01", 0, 0);
					wait_disp_scene("g0416sc_lumbakakudai",3f);
				}
				wait_vis("g0416it_switch2",1f);
			}
		}
		//戻った場合ふたを復活
		if (en.Equals ("g0416et_yajirusi_d")) {
			vis1 ("g0416it_futa1");
			vis1 ("g0416it_futa2");
		}
		
		//カップ
		if (en.Equals ("g0406it_cup_kakusi_but")) {
			play ("g0000so_highspeed-movement1");
			unvis1 ("g0406it_cup_kakusi");
			unvis1 ("g0406it_cup_kakusi_but");
			ev_f[61] = 1;
		}
		
		if (en.Equals ("g0406it_totte_but")) {
			if(select_i()  == "g0410it_driverb"){
				play ("g0000so_item_use2");
				del_i("g0410it_driverb");
				unvis1 ("g0406it_totte");
				unvis1 ("g0406it_totte_but");
				ev_f[60] = 1;
			}
		}
		
		// The cup lifts only after the handle is removed and the cover hidden (ev_f[60] and
		// ev_f[61] both 1), and it then sets ev_f[60] to 2.
		if (en.Equals ("g0406it_cup")) {
			if(ev_f[60] == 1 && ev_f[61] == 1){
				play ("g0000so_item_use1");
				unvis1 ("g0406it_cup");
				ev_f[60] = 2;
			}
		}
		//中身を取得
		if (en.Equals ("g0406et_yajirusi")) {
			if(ev_f[60] == 2){
				unvis1 ("g0406ch_cup_in");
			}
		}
		//コンセント
		if (en.Equals ("g0403it_konsent1")) {
			// Socket steps in ev_f[30]: connector (1), tape (2), then plugging in, which needs the
			// light touched first (ev_f[31]). Step 3 enables the pump switch.
			if(select_i()  == "g0413it_conectb"){
				play ("g0000so_item_use2");
				chpic("g0403it_konsent1", 1);
				del_i("g0413it_conectb");
				ev_f[30] = 1;
			}else if(select_i()  == "g0416it_tapeb"){
				if(ev_f[30] == 1){
					play ("g0000so_item_use2");
					chpic("g0403it_konsent1", 2);
					del_i("g0416it_tapeb");
					ev_f[30] = 2;
				}
			}else if(ev_f[30] == 2){
				if(ev_f[31] == 1){
					play ("g0000so_item_use2");
					unvis1 ("g0403it_konsent1");
					unvis1 ("g0402it_konsent");
					ev_f[30] = 3;
				}
			}
		}
		if (en.Equals ("g0403it_light")) {
			ev_f[31] = 1;
		}
		//ダイヤル鍵
		for(int i = 1; i < 6; i ++){
			// Five dials cycle 1 to 7, and 1, 6, 5, 2, 4 opens the cover.
			if (en.Equals ("g0407it_button" + i)) {
				ev_f[70 + i] = ev_f[70 + i] +1;
				if(ev_f[70 + i] > 7){
					ev_f[70 + i] = 1;
				}
				play ("g0000so_switch");
				chpic ("g0407it_button" + i , ev_f[70 + i]);
				if(ev_f[71]==1 && ev_f[72]==6 && ev_f[73]==5 && ev_f[74]==2 && ev_f[75]==4){
					play ("g0000so_item_use1");
					unvis1 ("g0407it_futa");
				}
			}
		}
		//送水器
		
		if (en.Equals ("g0408it_switch")) {
			// With the plug in, the pump loops the 4.1–6.1 s section of its sound and sets
			// ev_f[30] to 4. Otherwise the switch just flashes.
			play ("g0000so_switch");
			if(ev_f[30] == 3){
				loop_play ("g0000so_soujiki_01S",4.1f,6.1f);
				unvis1 ("g0408it_switch");
				ev_f[30] = 4;
			}else{
				chpic("g0408it_switch", 1);
				wait_pic("g0408it_switch", 2, 0.2f);
			}
		}
		
		// At 4, leaving plays the suction and moves into the vacuum after 2 s. At other values it
		// only changes the panel.
		if (en.Equals ("g0408et_yajirusi_d")) {
			if(ev_f[30] == 4){
				ev_f[30] = 5;
				//送水機移動！、それまでは行けるけど入れない
				play("g0000so_ochiru");
				
				unvis1 ("g0409et_yajirusi_d");
				unvis1 ("g0409it_kaiga_but");
				unvis1 ("g0409it_soujiki");
				unvis1 ("g0409ch_temae");
				disp_scene ("g0409sc_soujiki");

				go ("g0409ch_suikomi").GetComponent<Animator> ().Play ("g0409an_soujiki_01", 0, 0);
				wait_disp_scene("g0410sc_soujikinaibu",2f);
				wait_stop("g0000so_soujiki_01S",2f);
			}else{
				disp_scene ("g0409sc_soujiki");
			}
		}
		//ドライバー無し版＆電池なし
		if (en.Equals ("g0410it_yami1")) {
			if(select_i() == "g0403it_lightb"){
				play ("g0000so_switch");
				unvis1 ("g0410it_yami1");
				del_i ("g0403it_lightb");
				
			}
		}
		
		if (en.Equals ("g0410it_futa_but")) {
			if(select_i()  == "g0410it_driverb"){
				play ("g0000so_item_use1");
				unvis1 ("g0410it_futa");
				unvis1 ("g0410it_futa_but");
				unvis1 ("g0410it_yami2");
				vis1 ("g0408it_switch");
				vis1 ("g0409et_yajirusi_d");
				vis1 ("g0409it_kaiga_but");
				vis1 ("g0409ch_temae");
			}
		}
		//フィギュア
		if (ev_f[120] == 0) {
			for(int i = 1; i < 5; i ++){
				if (en.Equals ("g0412it_figur" + i)) {//*画像から
					if(ev_f[120 + i] == 0){
						Debug.Log("きた1 " + i);
						for (int j = 1; j < 5; j++) {
							
							if (select_i () == "g0412it_figur_g" + j + "b") {
								Debug.Log("きた２ " + j);
								ev_f [120 + i] = j;
								play ("g0000so_item_use2");
								chpic ("g0412it_figur" + i, j);
								del_i ("g0412it_figur_g" + j + "b");
							}
							
						}
					}else{
						item_get("g0412it_figur_g" + ev_f[120 + i]);
						ev_f[120 + i] = 0;
						chpic("g0412it_figur" + i , 5);
					}
					if (ev_f [121] == 3 && ev_f [122] == 1 && ev_f [123] == 2 && ev_f [124] == 4) {
						play("g0000so_item_use1");
						unvis1 ("g0412it_futa");
						ev_f [120] = 1;
					}//フィギュア全部あると反応
				}
			}
		}
		//ルンバ
		if (en.Equals ("g0414it_lumba_but")) {
			fadei (0f, 1f);
			fadeo (1.4f, 1f);
			wait_disp_scene ("g0406sc_lumba" , 1.2f);
			play ("g0000so_soujiki_01S");
			wait_stop("g0000so_soujiki_01S",3f);
		} //ev4ルンバ
	} //ev4大カワ起動
	
	#endregion

	#region //EVENT5 大宮
	
	/// <summary>
	/// Stage 5 handler.
	/// </summary>
	public void ev5(string en){
		Debug.Log ("イベント5呼ばれた " + en);
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）
		
		// Three counters run 0 to 10 and are shown as text; 5, 10, 7 opens the box.
		for(int i = 1; i < 4; i ++){
			if (en.Equals ("g0510it_button" + i + "_but")) {
				ev_f[100 + i] = ev_f[100 + i] + 1;
				if(ev_f[100 + i] > 10){
					ev_f[100 + i] = 0;
				}
				play("g0000so_switch");
				go ("g0510it_button" + i + "_but").GetComponentInChildren<Text>().text = ev_f[100 + i].ToString();
				if(ev_f[101] == 5 && ev_f[102] == 10 && ev_f[103] == 7){
					play ("g0000so_item_use2");
					unvis1 ("g0510it_futa");
					unvis1 ("g0510it_button1_but");
					unvis1 ("g0510it_button2_but");
					unvis1 ("g0510it_button3_but");
				}
			}
		}//ボタン
		// Four buttons cycle 1 to 4, and 1, 4, 2, 3 opens the cover.
		for(int i = 1; i < 5; i ++){
			if (en.Equals ("g0503it_button_" + i)) {
				ev_f[30 + i] = ev_f[30 + i] + 1;
				if(ev_f[30 + i] > 4){
					ev_f[30 + i] = 1;
				}
				play("g0000so_switch");
				chpic("g0503it_button_" + i, ev_f[30 + i]);
				Debug.Log(ev_f[31] + ev_f[32] + ev_f[33] + ev_f[34]);
				if(ev_f[31] == 1 && ev_f[32] == 4 && ev_f[33] == 2 && ev_f[34] == 3){
					play ("g0000so_item_use1");
					unvis1 ("g0503it_futa");
				}
			}
		}//台の上の鍵
		
		// Light steps in ev_f[50]: opened (1), battery fitted (2), then the score pieces are
		// removed.
		if (en.Equals ("g0505it_futa")) {
			Debug.Log ("fff1");
			if (ev_f [50] == 0) {
				ev_f [50] = 1;
				play ("g0000so_item_use2");
				chpic ("g0505it_futa", 2);
				Debug.Log ("fff2");
			}else if (ev_f [50] == 1 ) {
				if(select_i()  == "g0514it_denchib"){
					ev_f [50] = 2;
					play ("g0000so_item_use2");
					del_i("g0514it_denchib");
					chpic ("g0505it_futa", 3);
				}
			}else if (ev_f [50] == 2 ) {
				play ("g0000so_item_use2");
				unvis1 ("g0505it_futa");
				unvis1 ("g0505it_gosenfu");
				unvis1 ("g0504it_gosenfu");
				unvis1 ("g0506it_gosenfu");
			}
		} //ライトイベント
		//指針に触れた時
		if (en.Equals ("g0505it_memori")) {
			wait_mess (0.3f, " 目盛りは５つある。\n １目盛り分傾いている。" +
			           ", There are 5 marked scales.\n Now you have one scale\n defection." +
			           ", 上面印有5個刻度，\n 現在偏了一個刻度");
		}
		//木琴＆bチェックメンバー
		for(int i = 1; i < 9; i ++){
			if (en.Equals ("g0506it_" + i)) {
				if(select_i()  == "g0506it_batchb"){
					// ev_f[61] locks the xylophone between notes, and wait_flag clears it after
					// 0.3 s.
					if(ev_f[61] == 0){
						Resources.UnloadUnusedAssets();
						ev_f[61] = 1;
						if(ev_f[62] != 0){
							chpic ("g0506ch_" + ev_f[62],1);
						}
						ev_f[62] = i;
						chpic ("g0506ch_" + i , 2);
						wait_pic ("g0506ch_" + i , 3, 0.2f);
						
						wait_flag (61, 0, 0.3f);
						wait_play("g0506so_mokkin" + i, 0.2f);
						
						// ev_f[60] keeps the last six notes as decimal digits. Example: after 1,
						// 4, 7, 3, 5, 7, 2, the value 1473572 is cut by % 1000000 to 473572, which
						// matches.
						ev_f[60] = ev_f[60] * 10 + i;
						if(ev_f[60] > 999999){
							ev_f[60] = ev_f[60] % 1000000;
						}
						Debug.Log("木琴 " + ev_f[60]);
						
						if(ev_f[60] == 473572){
							wait_play("g0000so_item_use1", 0.3f);
							wait_unvis ("g0506it_futa" , 0.3f);
							del_i("g0506it_batchb");
						}
					}
				}
			}
		}
		
		
		if (en.Equals ("g0506it_yajirusi")) {
			
			//最後に触れた番号の表示を戻す
			if(ev_f[62] != 0){
				chpic ("g0506ch_" + ev_f[62],1);
			}
		} //木琴
		
		for(int i = 1; i < 4; i ++){
			if (en.Equals ("g0511it_set_" + i)) {
				// ev_f[110]: 0 idle, 1 to 3 lane chosen while holding the ball, 4 thrown. A second
				// tap throws along the chosen lane and uses up the ball.
				if(ev_f[110] == 0 && item_exit("g0511it_bollb") != -1){
					ev_f[110] = i;
					play ("g0000so_item_use2");
					chpic ("g0511ch_set_" + i , 1);
				}else if(ev_f[110] > 0 && ev_f[110] < 4){
					play ("g0000so_bowling-ball2");
					chpic ("g0511ch_set_" + ev_f[110] , 2);
					//回る
					go("g0511it_nageboll").GetComponent<Animator> ().Play ("g0511an_nageboll_0"+ev_f[110], 0, 0);
					wait_play ("g0000so_bowling-pin1" , 1f);
					
					wait_anm("g0511it_pin_g" , "g0511an_pin" , 1f);
					del_i("g0511it_bollb");
					wait_pic("g0511it_pin" , ev_f[110] , 1f);
					wait_wait(1.5f);
					ev_f[110] = 4;
				} //設置キーだったら
			}//オブジェ押す
		}
		
		// Reset gives the ball back only after a throw.
		if (en.Equals ("g0511it_reset")) {
			unvis1 ("g0511it_reset");
			wait_vis("g0511it_reset", 0.2f);
			chpic ("g0511it_pin" , 4);
			for(int i = 1; i < 4; i ++){
				chpic ("g0511ch_set_" + i , 3);
			}
			if(ev_f[110] == 4){
				vis1("g0511it_boll");
			}
			ev_f[110] = 0;
		}
		if (en.Equals ("g0512it_open")) {
			if(select_i()  == "g0513it_key2b"){
				ev_f[120] = 1;
				play ("g0000so_item_use1");
				unvis1 ("g0512it_open");
				del_i("g0513it_key2b");
			}
		}
		
		// ev_f[120]: 1 unlocked, 2 inside with the door locked, 3 after the switch, when the house
		// can be left and entered again.
		if (en.Equals ("g0513sc_housekey")) {
			if(ev_f[120] == 1){
				ev_f[120] = 2;
				play ("g0000so_door");
				disp_scene ("g0514sc_room2");
				wait_mess (0.3f, " ドアは鍵が掛かってしまった。" +
				           ", The door is locked." +
				           ", 進來之後門就被鎖上了。");
			}else if(ev_f[120] == 3){
				disp_scene ("g0514sc_room2");
				
			}
		}
		
		if (en.Equals ("g0514et_yajirusi_d")) {
			if(ev_f[120] == 3){
				disp_scene ("g0512sc_house");
			}else{
				wait_mess (0f, " 鍵が掛かっていて外に出れない。" +
				           ", The door is locked.\n Cannot go out." +
				           ", 門上鎖了出不去。");
			}
		}
		//スイッチ
		for(int i = 1; i < 5; i ++){
			// Four switches cycle 1 to 9, and 7, 5, 3, 1 opens the fireplace.
			if (en.Equals ("g0516it_switch_" + i)) {
				play("g0000so_switch");
				unvis1("g0516it_switch_" + i);
				wait_vis("g0516it_switch_" + i , 0.2f); 
				ev_f[160 + i] = ev_f[160 + i] + 1;
				if(ev_f[160 + i] > 9){
					ev_f[160 + i] = 1;
				}
				go ("g0516it_text_" + i).GetComponent<Text>().text = ev_f[160 + i].ToString();
				if(ev_f[161] == 7 && ev_f[162] == 5 && ev_f[163] == 3 && ev_f[164] == 1){
					play ("g0000so_item_use1");
					unvis1 ("g0516it_futa");
					unvis1 ("g0514it_danro");
				}
			}
		}
		//積み木の文章が終わったら起動可能
		if (ev_f [190] != 1) {
			// Blocks show sprites 1 to 4, and a value of 4 is stored back as 0, so the stored
			// states run 0 to 3. The combination 2, 0, 3, 0, 0, 1 opens both covers, and ev_f[190]
			// then locks the puzzle.
			for (int i = 1; i < 7; i ++) {
				if (en.Equals ("g0519it_obje_0" + i)) {
					ev_f [190 + i] = ev_f [190 + i] + 1;
					play ("g0000so_switch");
					chpic ("g0519it_obje_0" + i, ev_f [190 + i]);
					if (ev_f [190 + i] == 4) {
						ev_f [190 + i] = 0;
					}
					
					if (ev_f [191] == 2 && ev_f [192] == 0 && ev_f [193] == 3 && ev_f [194] == 0 && ev_f [195] == 0 && ev_f [196] == 1 && ev_f [192] == 0 && ev_f [193] == 3 && ev_f [196] == 1) {
						ev_f [190] = 1;
						play ("g0000so_item_use1");
						Debug.Log ("空いた ");
						unvis1 ("g0515it_futa");
						unvis1 ("g0519it_futa");
						go ("g0519it_obje_02").GetComponentInChildren<Text> ().text = "OK";	
						go ("g0519it_obje_05").GetComponentInChildren<Text> ().text = "OK";		
					}
				}
			}//オブジェ
		}
		
		// ev_f[170] chain: 1 switch, 2 first slingshot part, 3 second part or gum, 4 plane loaded.
		// Launching sets it back to 3 so the plane can be loaded again.
		if (en.Equals ("g0517it_switch")) {
			ev_f [120] = 3;
			ev_f [170] = 1;
			play ("g0000so_item_use2");
			unvis1 ("g0517it_switch");
			unvis1 ("g0512it_switch");
			unvis1 ("g0512it_open");
			vis1 ("g0517ch_switch");
			unvis1 ("g0517ch_entotu");
			wait_play ("g0000so_item_use1", 0.7f);
			wait_vis ("g0517sc_housekey_af", 0.5f);
			wait_unvis ("g0517it_open" ,0.7f);
			wait_unvis ("g0517sc_housekey_af", 1.5f);
		} //スイッチ
		
		if (en.Equals ("g0517it_pachinko")) {
			if(select_i() == "g0503it_pachinkob" && ev_f[170] == 1){
				ev_f[170] = 2;
				play ("g0000so_item_use2");
				unvis1 ("g0517it_pachinko");			
				unvis1 ("g0512it_pachinko");
				unvis1 ("g0517ch_entotu");
				del_i ("g0503it_pachinkob");
			}
			if(select_i() == "g0512it_pachinkob" && ev_f[170] == 1){
				ev_f[170] = 3;
				play ("g0000so_item_use2");
				unvis1 ("g0517it_pachinko2");		
				unvis1 ("g0512it_pachinko2");
				unvis1 ("g0517it_pachinko");			
				unvis1 ("g0512it_pachinko");
				unvis1 ("g0517ch_entotu");
				del_i ("g0512it_pachinkob");
			}
		}
		
		if (en.Equals ("g0517it_pachinko2")) {
			if(select_i() == "g0508it_gumb" && ev_f[170] == 2){
				ev_f[170] = 3;
				play ("g0000so_item_use2");
				unvis1 ("g0517it_pachinko2");		
				unvis1 ("g0512it_pachinko2");
				unvis1 ("g0517ch_entotu");
				del_i ("g0508it_gumb");
			}
		}
		if (en.Equals ("g0517it_hikouki")) {
			if(select_i() == "g0509it_ori10b" && ev_f[170] == 3){
				ev_f[170] = 4;
				play ("g0000so_item_use2");
				unvis1 ("g0517it_hikouki");			
				unvis1 ("g0517ch_entotu");
				unvis1 ("g0517ch_switch");
				vis1 ("g0517ch_hippari");
				del_i ("g0509it_ori10b");
				unvis1("g0517et_yajirusi_d");
			}
		}
		
		// Flight sequence timed from this call. Fade-out and music swap happen at 1 s, the first
		// view and its animations at 1.8 s, and fade-in at 2 s. The second view follows from 7.8 s
		// and the return button at 9 s.
		if (en.Equals ("g0517it_syasitu1")) {
			if(ev_f[170] == 4){
				play ("g0000so_highspeed-movement1");
				unvis1 ("g0517it_syasitu1");
				unvis1 ("g0517ch_hippari");
				
				wait_unvis ("g0517it_syasitu2" , 0.1f);
				
				fadei(1f,0.6f);
				
				ev_f[170] = 3;
				wait_vis ("g0517it_syasitu2" , 2f);
				wait_vis ("g0517it_syasitu1" , 2f);
				
				wait_vis ("g0517it_hikouki" , 2f);
				wait_vis ("g0517et_yajirusi_d" , 2f);
				wait_vis ("g0517ch_entotu" , 2f);
				unvis1 ("g0517ch_hikouki2_but");
				
				//再生
				wait_change_play ("g0000so_BGM" , "g0501so_youseinokuni" , 1f);
				
				wait_vis ("g0517sc_miorosi1" , 1.8f);
				wait_anm ("g0517ch_hikouki21" , "g0517an_hikouki21_01" ,1.8f);
				wait_anm ("g0517ch_hikouki11" , "g0517an_hikouki11_01" ,1.8f);
				fadeo (2f,0.6f);
				wait_unvis ("g0517sc_miorosi1" , 8f);
				wait_vis ("g0517sc_miorosi2" ,7.8f);
				wait_anm ("g0517ch_hikouki12" , "g0517an_hikouki12_01", 7.8f);
				
				wait_vis ("g0517ch_hikouki2_but" , 9f);//以下演出用
			}
		}
		// Return from the flight: fade-out at 1.4 s, music back at 1.8 s, panel change at 2.2 s
		// and fade-in at 2.7 s.
		if (en.Equals ("g0318it_hikouki_but")) {
			vis1 ("g0318sc_miorosi3");
			vis1 ("g0509it_ori10");
			
			fadei(1.4f,0.6f);
			wait_change_play ("g0501so_youseinokuni" , "g0000so_BGM" , 1.8f);
			wait_anm ("g0318ch_hikouki11" , "g0318an_hikouki11_01" ,0f);
			wait_disp_scene ("g0509sc_hikouki" , 2.2f);
			wait_unvis ("g0318sc_miorosi3" , 2.5f);
			fadeo (2.7f, 0.6f);
		}
		
		//折り鶴
		for(int i = 1; i < 11; i ++){
			// ev_f[90] counts folded pieces. Pieces 1 and 2 can go at any time, 3 needs 2, 4 and 5
			// need at least 3, and 6 needs 5. Pieces 7 and 8 need at least 6, 9 needs 8, and piece
			// 10 is taken as an item at 9.
			if(en.Equals("g0509it_ori" + i)){
				play ("g0000so_kami");
				if(i == 1 || i ==2){
					ev_f[90] = ev_f[90] + 1;
					unvis1 ("g0509it_ori" + i);
				}else if (i == 4 || i == 5){
					if(ev_f[90] >=3){
						ev_f[90] = ev_f[90] + 1;
						unvis1 ("g0509it_ori" + i);
					}
				}else if (i == 7 || i == 8){
					if(ev_f[90] >= 6){
						ev_f[90] = ev_f[90] + 1;
						unvis1 ("g0509it_ori" + i);
					}
				}else if (i == 10 ){
					
					if(ev_f[90] == 9){
						item_get ("g0509it_ori10");
						unvis1 ("g0509it_ori" + i);
					}
				}else{
					if(ev_f[90] == i-1){
						ev_f[90] = ev_f[90] + 1;
						unvis1 ("g0509it_ori" + i);
					}
					Debug.Log("折り " + ev_f[90] + " " + i);
				}
				break;
			}
		}
	} //ev5
	#endregion

	#region//EVENT6 エデン

	/// <summary>
	/// Stage 6 handler and ending trigger. Its state lives in the static s6_c, so it survives
	/// reloads.
	/// </summary>
	public void ev6(string en){
		
		Debug.Log ("イベント呼ばれた6 " + en);
		Resources.UnloadUnusedAssets();//メモリ圧迫回避の為、画像の開放（テキストデータにしか使わないから）
		
		// Drinking the bottle stops the music, starts the ending music after 0.5 s and runs the
		// ending.
		if (en.Equals ("g0110it_bin")) {
			play ("g0000so_item_use2");
			stop ("g0000so_BGM");
			wait_play("g0601so_ending", 0.5f);
			ending ();
			Debug.Log ("エンディング！ ");
		}// EV6
		if(en.Equals("g0604it_review_yes")){
			Debug.Log ("レビューYES");
			if(Application.platform == RuntimePlatform.Android){
				Debug.Log ("androidだ ");
				Application.OpenURL ("https://play.google.com/store/apps/details?id=YOUR_PACKAGE_ID");
			}else if(Application.platform == RuntimePlatform.IPhonePlayer){
				Debug.Log ("iphoneだ ");
				Application.OpenURL ("https://itunes.apple.com/app/idYOUR_APP_ID");
			}else{
				Debug.Log ("プラットフォーム不明 ");
			}
		}

		// Each bottle moves s6_c[6] forward: 1 here, 2 for shrinking and 4 for returning to size.
		// Step 3 comes from returning with the cards.
		if (en.Equals ("g0603it_bin1")) {
			s6_c[6] = 1;
			play ("g0000so_item_use1");
			unvis1 ("g0602it_bridge");
			unvis1 ("g0604it_bin1");
			unvis1 ("g0605it_bridge");
			fadei(0.5f , 0.2f);
			wait_vis ("g0603sc_hopebox" , 0.8f);
			fadeo(0.9f, 0.2f);
			wait_play("g0000so_highspeed-movement1",1.6f);
			wait_unvis("g0104it_bridge", 1.6f);
			wait_unvis ("g0603sc_hopebox" , 2.6f);
			wait_vis ("g0603sc_start" , 2.5f);
			wait_play("g0000so_highspeed-movement1",3f);
			wait_unvis ("g0603it_bridge",3f);
			wait_unvis ("g0603sc_start" , 3.8f);
		}
		if (en.Equals ("g0603it_bin2")) {
			wait_mess(0.3f, " もっと小さくなってしまった！" +
			          ", My body becomes even smaller!" +
			          ", 身體又變得更小了！");
			s6_c[6] = 2;
			play ("g0000so_powan");
			unvis1 ("g0604it_bin2");
			vis1 ("g0603ch_chara_s");
			chpic ("g0603ch_chara_s" , 2);
			unvis1 ("g0603ch_chara");
			vis1 ("g0604ch_obje_s");
			unvis1 ("g0604ch_obje");
			vis1 ("g0602ch_start_s");
			unvis1 ("g0602ch_start");
		}
		if (en.Equals ("g0603it_bin4")) {
			s6_c[6] = 4;
			play ("g0000so_powan");
			play ("g0000so_item_use1");
			unvis1 ("g0604it_bin4");
			vis1("g0602it_bridge");
			vis1 ("g0605it_bridge");
			unvis1 ("g0603ch_chara_s");
			vis1 ("g0603ch_chara");
			chpic ("g0603ch_chara" , 2);
			unvis1 ("g0604ch_obje_s");
			vis1 ("g0604ch_obje");
			unvis1 ("g0602ch_start_s");
			vis1 ("g0602ch_start");
		}
		
		// The inner area can be entered only while shrunken (s6_c[6] 2 or 3).
		if(en.Equals ("g0605sc_naibu")){
			if(s6_c[6] == 2 || s6_c[6] == 3 ){
				disp_scene ("g0606sc_switch");
			}else{
				wait_mess(0f, " 穴が小さすぎて中には入れない。" +
				          ", The hole is too small to get into." +
				          ", 這個洞太小了進不去。");
			}
		}
		// Cards tapped in the final area are remembered in s6_c[0..5].
		for(int i = 0; i < 6 ; i ++){
			if (en.Equals ("g0600it_card_" + i)) {
				s6_c[i] = 1;
			}
		}
		if (en.Equals ("g0606it_return")) {
			int pa = 0;
			// Only slots 1 to 4 are checked. When all are set and s6_c[6] is 2, the third bottle
			// appears and s6_c[6] becomes 3.
			for(int i = 1; i < 5 ; i ++){
				if (s6_c [i] == 0) {
					pa = 1;
				}
				Debug.Log ("最終カード " + s6_c [i]);
			}
			if(pa == 0 && s6_c[6] == 2){ //ビンイベント３
				play ("g0000so_item_use1");
				unvis1("g0603it_bin3");
				unvis1("g0604it_bin3");
				wait_mess(0.3f, " 遠くで何か音が聞こえた" +
				          ", I hear a sound from distance." +
				          ", 好像遠遠的聽到了什麼聲音。");
				s6_c[6] = 3;
			}
			
		}
	} // ev6
	//エンディング始まり
	public void ending(){
		IEnumerator coro = ending_co ();
		StartCoroutine (coro);
	}//エンディングいち 変更点
	/// <summary>
	/// Builds the ending script as a list of steps, then runs one step per frame until pr_f reaches
	/// 17.
	/// </summary>
	IEnumerator ending_co(){
		
		// pr_f is reset here and reused as the step index into com_mess. Each ending_task call
		// advances it when its step finishes.
		Debug.Log ("進行フラグpr_f " + pr_f);
		//エンディングポコチ移行処理　ポーズ
		pr_f = 0;
		//エンディングのメッセージを配列に挿入して保持。メッセージカウンタを使って呼び出す。
		List<string> com_mess = new List<string> ();
		
		/* 最終フラグ
		 * FI = フェードイン
		 * FO = フェードアウト
		 * VI = パネル表示
		 * TW = 待機
		 * CS = シーン移動
		 * 
		 * パネル=メッセージ＋,＋表示秒数
		 */
		com_mess.Add ("FI");
		// For each of the three languages the list holds 17 entries. These are two fades, the
		// panel, four story lines, a fade-out, a wait, a fade, six credit lines and CS. The loop
		// therefore stops at pr_f 17.
		com_mess.Add ("FI");
		com_mess.Add ("VI,g0600sc_ending_chara");
		if(lang == 1){
			// Text steps take the form text,seconds, where the number is how long the line stays
			// fully visible.
			com_mess.Add ("ビンの中のクスリを飲んだ！,3");
			com_mess.Add ("とてもまぶしい光に包まれる。,3");
			com_mess.Add ("絵の具が溶けるように\n周囲の風景はぼやけ、下に落ちて行く。,5");
			com_mess.Add ("崖のようだったベッドは、\nしだいに足が床に届くようになった。,5");
		}else if(lang == 2){
			com_mess.Add ("Drink over the liquid in the bottle.,3");
			com_mess.Add ("Dazzling light surrounds the body.,3");
			com_mess.Add ("The scenery is falling down just like\nthe melting colors painted on walls.,5");
			com_mess.Add ("The bed was as high as cliff but gradually\nmy feet can stand on the ground.,5");
		}else if(lang == 3){
			com_mess.Add ("喝掉了瓶子裡的藥水,3");
			com_mess.Add ("炫目的光芒環繞著身體。,3");
			com_mess.Add ("周圍的風景就像塗在牆壁上的\n   顏料融化一般漸漸地向下滑落。,5");
			com_mess.Add ("之前像山崖一樣高的床慢慢的腳可以勾到地面了,5");
		}
		
		com_mess.Add ("FO");
		com_mess.Add ("TW");
		
		com_mess.Add ("FI");
		
		com_mess.Add ("Programming: Lanravan,3");
		com_mess.Add ("3D Modeling: Lanravan,3");
		com_mess.Add ("3D ModelingSupport: Taro Yamada,3");
		com_mess.Add ("Music: TAM Music Factory,3");
		com_mess.Add ("Music: Maoudamashii,3");
		com_mess.Add ("Produced by Lanravan,8");
		
		com_mess.Add ("CS");
		vis1 ("g0100et_ending_mess");
		
		//エンディングステージ順番が決まった
		while (pr_f != 17) {
			// The step decides when to advance pr_f.
			ending_task (com_mess[pr_f]);
			yield return null;
		}
		
	}//エンディング
	//エンディング中のメッセージキャンセル
	public void canc_end(){
		// Called on a tap during the ending. Only text and wait steps act on it.
		on_c = 1;
	}
	public void ending_task(string com_mess1){
		string[] com_messs;//pr_fの値によって
		
		// Elapsed time of the current step, measured from en_s_time.
		float em_t = Time.timeSinceLevelLoad - en_s_time;
		com_messs = com_mess1.Split(',');
		
		//タップキャンセル擬似変数
		if (on_c == 1) {
			// A cancel clears the flag in every case. Fades, the panel and the scene change ignore
			// it. Text and wait steps hide the text and move on at once.
			on_c = 0;	
			if (com_messs [0].Equals ("FI") || com_messs [0].Equals ("FO") || com_messs [0].Equals ("VI") || com_messs [0].Equals ("CS")) {
				Debug.Log ("画面タップキャンセルしない ");
			}else{
				go ("g0100et_ending_mess").GetComponentInChildren<Text>().color = new Color (0f, 0f, 0f, 0f);
				pr_f++;
				en_s_time = Time.timeSinceLevelLoad;
				return;
			}
		}
		
		// Fade steps change the overlay alpha by 0.04 per frame, so a full fade takes 25 frames.
		// The second FI finishes on its first frame because the first one left the alpha at or
		// above 1.
		if(com_messs [0].Equals ("FI")){//黒フェードイン
			float fi_a = go ("g0100et_ending_mess").GetComponent<Image> ().color.a;
			fi_a += 0.04f;
			go ("g0100et_ending_mess").GetComponent<Image> ().color = new Color (1f, 1f, 1f, fi_a);
			if (fi_a >= 1f) {
				pr_f ++;
				en_s_time = Time.timeSinceLevelLoad;
			}
			return;
		}else if(com_messs [0].Equals ("FO")){
			float fo_a = go ("g0100et_ending_mess").GetComponent<Image> ().color.a;
			fo_a -= 0.04f;
			go ("g0100et_ending_mess").GetComponent<Image> ().color = new Color (1f, 1f, 1f, fo_a);
			if (fo_a <= 0f) {
				pr_f ++;
				en_s_time = Time.timeSinceLevelLoad;
			}
			return;
		}else if(com_messs [0].Equals ("VI")){
			vis1(com_messs[1]);
			if(lang == 1){
				go(com_messs[1]).GetComponentInChildren<Text>().text = "元の大きさに戻り\nこの不思議な状況から脱出した。";
			}else if(lang == 2){
				go(com_messs[1]).GetComponentInChildren<Text>().text = "Came back to the original size.\nEscaped from this situation.";
			}else if(lang == 3){
				go(com_messs[1]).GetComponentInChildren<Text>().text = "回到了原來的大小。\n從這樣的狀況逃脫了。";
			}
			//メッセージ内を変更可能
			pr_f ++;
			return;
		}else if(com_messs [0].Equals ("TW")){//メッセージ待機
			// The wait step holds for 8 s from its start.
			if(em_t >= 8.0f){
				pr_f ++;
				en_s_time = Time.timeSinceLevelLoad;
			}
			return;
		}else if(com_messs [0].Equals("FI") || com_messs [0].Equals ("FO") || com_messs [0].Equals ("TW") || com_messs [0].Equals ("VI") || com_messs [0].Equals ("CS")){
			//処理なし
		}else{
			//メッセージ処理　表示　戻し
			go ("g0100et_ending_mess").GetComponentInChildren<Text>().text = com_messs[0];
			float me_a = go ("g0100et_ending_mess").GetComponentInChildren<Text>().color.a;
			
			//フォントを黒表示に。指定秒数待ち。黒から透明に。次の組み込み。
			if(em_t <= 1.5f){//表示
				// A text line fades in at 0.02 alpha per frame during the first 1.5 s. It stays
				// for its seconds, fades out over the next 1.5 s, then advances. Example: a line
				// with 3 stays until 4.5 s and ends after 6 s.
				me_a = me_a + 0.02f;
				if (me_a >= 1) {
					me_a = 1;
				}
			}else if(em_t <= 1.5f + float.Parse(com_messs[1])){
				//待ち時間は表示したまま
			}else if(em_t <= 3f + float.Parse(com_messs[1])){//消える
				me_a = me_a - 0.02f;
				if (me_a <= 0) {
					me_a = 0;
				}
			}else{
				me_a = 0;
				pr_f ++;
				en_s_time = Time.timeSinceLevelLoad;
			}
			go ("g0100et_ending_mess").GetComponentInChildren<Text>().color = new Color (0f, 0f, 0f, me_a);
		}
		
		// The last step moves pr_f to 17, which ends the loop. It also marks the first ending for
		// the review prompt and returns to the title.
		if (com_messs [0].Equals ("CS")) {
			pr_f ++;
			
			if(rev_load()== "0"){
				rev_save("1");
			}
			change_stage("00");
		}
			
	}//エンディングタスク　通常とエンディングとで処理が異なる。
	#endregion
	
	
}
