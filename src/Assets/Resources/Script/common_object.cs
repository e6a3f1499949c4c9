/*
 * Gives each scene object the actions that buttons and scripts call: show and hide, a picture swap
 * done through main_object, and black fades and moves run as coroutines. Fades and moves set a
 * fraction t of elapsed level time over the duration once a frame, then snap to the exact end
 * value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class common_object : MonoBehaviour {
	public int g_num; //表示中の画像番号（0：元の画像）
	public Vector3 s_pos; //アイテムボックス内の位置

	//表示
	public void vis1 () {
		this.gameObject.SetActive (true);
	}

	//非表示
	public void unvis1 () {
		this.gameObject.SetActive (false);
	}

	//画像差し替え（オブジェクト名_番号の画像）
	public void chpic (int num) {
		g_num = num;
		GameObject.Find ("g0000et_script_object").GetComponent<main_object> ().obj_put_pic (this.gameObject, this.name + "_" + num);
	}

	//黒フェードイン（すぐ透明で表示し、w_tim秒後からd_tim秒で暗く）
	public void fadei (float w_tim, float d_tim) {
		vis1 ();
		GetComponent<Image> ().color = new Color (0f, 0f, 0f, 0f);
		StartCoroutine (fade_co (w_tim, d_tim, 0f, 1f));
	}

	//黒フェードアウト（w_tim秒後からd_tim秒で明るく、最後に非表示）
	public void fadeo (float w_tim, float d_tim) {
		StartCoroutine (fade_co (w_tim, d_tim, 1f, 0f));
	}

	/// <summary>
	/// t is taken after each yield, so the last frame drawn is below 1 and the final colour is set
	/// apart. Only a fade ending at alpha 0 hides the object.
	/// </summary>
	IEnumerator fade_co (float w_tim, float d_tim, float a1, float a2) {
		yield return new WaitForSeconds (w_tim);
		float s_tim = Time.timeSinceLevelLoad;
		for (float t = 0f; t < 1f; t = (Time.timeSinceLevelLoad - s_tim) / d_tim) {
			GetComponent<Image> ().color = new Color (0f, 0f, 0f, a1 + (a2 - a1) * t);
			yield return null;
		}
		GetComponent<Image> ().color = new Color (0f, 0f, 0f, a2);
		if (a2 == 0f) {
			unvis1 ();
		}
	}

	//移動（"x,y,z,秒数,戻り"　戻り1なら最後に元の位置へ）
	public void move (string prm) {
		StartCoroutine (move_co (prm.Split (',')));
	}

	/// <summary>
	/// prm must hold five fields; "100,0,0,2,1" slides to (100,0,0) over 2 seconds, then jumps back
	/// to the start.
	/// </summary>
	IEnumerator move_co (string[] prm) {
		Vector3 st_pos = this.transform.position;
		Vector3 en_pos = new Vector3 (float.Parse (prm [0]), float.Parse (prm [1]), float.Parse (prm [2]));
		float m_tim = float.Parse (prm [3]);
		float s_tim = Time.timeSinceLevelLoad;
		for (float t = 0f; t < 1f; t = (Time.timeSinceLevelLoad - s_tim) / m_tim) {
			this.transform.position = Vector3.Lerp (st_pos, en_pos, t);
			yield return null;
		}
		this.transform.position = (prm [4] == "1") ? st_pos : en_pos;
	}
}
