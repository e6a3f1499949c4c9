/*
 * Keeps one map position per scene and moves the map's first child to the entry at the index
 * main_object.num_scene gives, unless that index is -1.
 */
using UnityEngine;
using System.Collections.Generic;

public class map_object : MonoBehaviour {
	public List<Vector3> c_pos = new List<Vector3>(); //各シーンのマップ上の位置（main_objectのシーン名リストと同じ順）

	//現在地マーカー（最初の子）を表示中のシーンの位置へ（マップに無いシーンならそのまま）
	public void ch_move () {
		int num = GameObject.Find ("g0000et_script_object").GetComponent<main_object> ().num_scene ();
		if (num != -1) {
			this.transform.GetChild (0).position = c_pos [num];
		}
	}
}
