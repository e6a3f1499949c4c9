/*
 * Keeps an inventory of scene objects shown in numbered slots, merges pairs of them into new items
 * from a fixed table, and turns five collected cards into a key item. Inventory entries in i_name
 * are object names that are looked up with GameObject.Find. item_disp moves each listed object
 * onto the slot object with the same index and stores that spot in s_pos, and every change to
 * i_name is followed by a call to it. Items taken off the board are moved to (-400,600,0).
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class itembox_object : MonoBehaviour {
	private float ta_s_time;
	/// <summary>
	/// Card objects found in Start, indexed by c_num.
	/// </summary>
	private List<GameObject> c_object = new List<GameObject>();
	private int bi_f = 1;
	public string i_select = string.Empty;
	public string i_select2 = string.Empty;
	public string i_select_w = string.Empty;
	public List<string> i_name = new List<string>();
	/// <summary>
	/// Index of the last card shown; -1 means no card is shown yet.
	/// </summary>
	public int c_num = -1;
	/// <summary>
	/// Each entry is "first,second,result"; the order of the first two names does not matter when
	/// matching.
	/// </summary>
	private List<string> i_comb = new List<string>();

	void Start () {
		Debug.Log ("****************itembox start ");
		make_data ();
		Debug.Log ("初回　");
		// Finds five card objects and hides them, so c_num can run from 0 to 4.
		for (int a=0;a<5;a++) {
			c_object.Add (GameObject.Find ("g0000et_card_" + a));
			if (bi_f == 1) {
				GameObject.Find ("g0000et_script_object").GetComponent<main_object> ().obj_put_pic (c_object [a], "g0000et_card");
			}
			c_object [a].GetComponent<common_object> ().unvis1 ();
		}
	}
	
	void Update () {
	
	}

	public void icon_push(string name){
		i_select2 = name;
		Debug.Log ("セレクト　" + name);
		Vector3 vec = GameObject.Find (i_select2).transform.position;
		GameObject.Find ("g0000et_item_cursor").transform.position = vec;
		item_comb ();
		// i_select is updated only after item_comb, so the match compares the previous pick with
		// the new one.
		i_select = i_select2;
	}

	public void icon_w_push(){
		// Counts as a double tap only when it comes within 0.5 s of the last tap on the same
		// selection; clearing i_select_w afterwards stops a third tap from counting again.
		if (Time.timeSinceLevelLoad-ta_s_time<0.5f&&i_select_w==i_select) {
			int sib = this.transform.childCount;
			GameObject.Find(i_select).transform.SetSiblingIndex(sib-2);
			Vector3 vec = GameObject.Find (i_select).transform.position;
			// Clamps the enlarged item, so x = -250 becomes -175, x = 250 becomes 175 and y = 500
			// becomes 383.
			if(vec.x<-199){
				vec.x=-175;
			}
			if(vec.x>199){
				vec.x=175;
			}
			if(vec.y>414){
				vec.y=383;
			}
			GameObject.Find (i_select).transform.position = vec;
			GameObject.Find(i_select).transform.localScale=new Vector3(2,2,1);
			GameObject.Find("g0000et_itemscale_but").transform.position=new Vector3(0,0,0);
			Debug.Log ("ダブルタップOK　"+i_select+" "+ta_s_time+" "+Time.timeSinceLevelLoad);
			i_select_w = string.Empty;
		}else{
			i_select_w = i_select;
		}
		ta_s_time = Time.timeSinceLevelLoad;
	}

	/// <summary>
	/// Undoes the enlargement by restoring scale 1 and the slot position that item_disp stored in
	/// s_pos.
	/// </summary>
	public void icon_reposi(){
		GameObject.Find(i_select2).transform.localScale = new Vector3(1,1,1);
		GameObject.Find (i_select2).transform.position=GameObject.Find(i_select2).GetComponent<common_object>().s_pos;
		GameObject.Find("g0000et_itemscale_but").transform.position=new Vector3(540,960,0);
	}

	public void item_comb(){
		for (int a=0;a<i_comb.Count;a++) {
			string[] vs = i_comb[a].Split (',');
			if((i_select==vs[0]&&i_select2==vs[1])||(i_select==vs[1]&&i_select2==vs[0])){
				play("g0000so_get3");
				// For example, with i_name [A,B,C] and the pair A then B mapped to R, del_i gives
				// [B,C] and item_cha gives [R,C], so R takes slot 0.
				del_i(i_select);
				item_cha(i_select2,vs[2]);
				i_select2 = vs[2];
				item_eff(vs[2]);
				return;
			}
		}
	}

	public void del_i(string name){
		GameObject.Find (name).transform.position = new Vector3(-400,600,0);
		GameObject.Find ("g0000et_item_cursor").transform.position = new Vector3(-400,600,0);
		i_name.Remove (name);
		i_select = string.Empty;
		item_disp ();
	}

	public void item_get(string name){
		play("g0000so_get3");
		// Inventory names are the given name with "b" appended.
		i_name.Add(name+"b");
		item_disp ();
		item_eff(name+"b");
	}

	public void item_get_ne(string name){
		i_name.Add(name+"b");
		item_disp ();
	}

	/// <summary>
	/// Returns the index of the last match, or -1 if the name is absent.
	/// </summary>
	public int item_exit(string name){
		int r = -1;
		for (int a=0;a<i_name.Count;a++) {
			if(i_name[a]==name){
				r=a;
			}
		}
		return r;
	}

	public void play(string name){
		Debug.Log ("サウンド再生２"+name);
		GameObject.Find (name).GetComponent<AudioSource>().Play ();
	}

	public void item_cha(string name1,string name2){
		GameObject.Find (name1).transform.position = new Vector3(-400,600,0);
		i_name [i_name.IndexOf (name1)] = name2;
		i_select = name2;
		item_disp ();
		item_eff(name2);
	}

	public void item_eff(string name){
		StartCoroutine("get_eff",name);

	}

	/// <summary>
	/// Flashes the effect object at the item's position four times (a = 0 to 3), 0.02 s visible and
	/// 0.02 s hidden each time.
	/// </summary>
	private IEnumerator get_eff(string name){
		Vector3 s_pos=GameObject.Find (name).transform.position;
		for (int a=0;a<=3;a++) {
			GameObject.Find("g0000et_item_ef01").transform.position=s_pos;
			yield return new WaitForSeconds(0.02f);
			GameObject.Find("g0000et_item_ef01").transform.position=new Vector3(-400,600,0);
			yield return new WaitForSeconds(0.02f);
		}
	}

	public void card_get(){
		Debug.Log ("カードゲット");
		play ("g0000so_get1");
		card_add ();
		// c_num reaches 4 after the fifth card.
		if (c_num == 4) {
			StartCoroutine("card_comp");
			GameObject.Find("g0000et_script_object").GetComponent<main_object>().pr_f++;
		}

	}

	public void card_add(){
		c_num++;
		c_object [c_num].GetComponent<common_object> ().vis1 ();
	}

	private IEnumerator card_comp(){
		yield return new WaitForSeconds(1);
		// Hides the cards from last to first, 0.15 s apart, then resets the count.
		for (int a=0;a<=c_num;a++) {
			play ("g0000so_card_change");
			GameObject.Find ("g0000et_card_" + (c_num-a)).GetComponent<common_object> ().unvis1 ();
			c_object[c_num-a].GetComponent<common_object>().unvis1 ();
			yield return new WaitForSeconds(0.15f);
		}
		c_num = -1;
		play ("g0000so_kagi_get");
		item_get ("g0000it_key");
		item_eff ("g0000it_keyb");
		GameObject.Find ("g0000et_key_telop").GetComponent<common_object> ().move ("-570,60,0,3,1");
	}

	public void item_disp(){
		for (int a=0;a<i_name.Count;a++) {
			// Slot objects are named by index, so the list order decides placement.
			Vector3 vec=GameObject.Find("g0000et_item_"+a).transform.position;
			Debug.Log("アイテムボックスアイテム名　"+i_name[a]);
			GameObject.Find(i_name[a]).transform.position=vec;
			GameObject.Find(i_name[a]).GetComponent<common_object>().s_pos=vec;
		}
	}

	public void make_data(){
		i_comb.Add ("g0110it_driver_ab,g0111it_driver_bb,g0102it_driver_cb");
		i_comb.Add ("g0212it_fue_ab,g0209it_fue_bb,g0209it_fue_halfb");
		// A result can feed a later row, so the half item made above combines again into the full
		// one.
		i_comb.Add ("g0209it_fue_halfb,g0214it_fue_cb,g0216it_fue_fullb");
		i_comb.Add ("g0308it_hasamib,g0302it_strowb,g0302it_strow2b");
		i_comb.Add ("g0309it_mejyab,g0304it_senb,g0310it_mejya2b");
		i_comb.Add ("g0308it_gomb,g0302it_strow2b,g0303it_blunkob");
		i_comb.Add ("g0402it_brushab,g0405it_brushbb,g0405it_brushabb");
		i_comb.Add ("g0502it_nipperb,g0507it_keyb,g0513it_key2b");
		i_comb.Add ("g0503it_boub,g0504it_batchb,g0506it_batchb");
		i_comb.Add ("g0503it_pachinkob,g0508it_gumb,g0512it_pachinkob");
		
	}

}
