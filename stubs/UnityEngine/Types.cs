// Stand-in for the Unity engine (UnityEngine): values, assets, sound, animation, time, the application and
// PlayerPrefs. Written from what the game's scripts call, not from Unity's code. No sound or picture is shown.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2 (0f, 0f); } }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			t = Math.Clamp (t, 0f, 1f);
			return new Vector3 (a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class Texture2D : Object {
		public int width { get; private set; }
		public int height { get; private set; }
		public Texture2D (int width, int height) { this.width = width; this.height = height; }

		//PNGならその大きさを読む（絵は描かない）。空のプレースホルダーはfalse
		public bool LoadImage (byte[] data) {
			if (data.Length < 24 || data [1] != 'P' || data [2] != 'N' || data [3] != 'G') {
				return false;
			}
			width = data [16] << 24 | data [17] << 16 | data [18] << 8 | data [19];
			height = data [20] << 24 | data [21] << 16 | data [22] << 8 | data [23];
			return true;
		}
	}

	public class Sprite : Object {
		/// <summary>
		/// Ignores its arguments and returns an empty Sprite, unlike Unity, which builds a sprite
		/// from the given part of the texture.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite ();
		}
	}

	public class TextAsset : Object {
		public byte[] bytes { get; internal set; }
	}

	public static class Resources {
		//プログラムの横の Assets/Resources/<path>.bytes（無ければnull）
		public static Object Load (string path) {
			string file = Path.Combine (AppContext.BaseDirectory, "Assets", "Resources", path + ".bytes");
			return File.Exists (file) ? new TextAsset { name = Path.GetFileName (path), bytes = File.ReadAllBytes (file) } : null;
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which frees assets nothing refers to.
		/// </summary>
		public static void UnloadUnusedAssets () {
		}
	}

	public class AudioSource : Component {
		public float time;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play only sets the flag here; no sound is played, and unlike Unity, isPlaying stays true
		/// until Stop is called, even after the clip would have ended.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Component {
		public string state { get; private set; }
		/// <summary>
		/// Only records the state name here, unlike Unity, which plays that animation state.
		/// </summary>
		public void Play (string stateName, int layer, float normalizedTime) { state = stateName; }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Time {
		//レベル読み込みからの模擬秒数（エンジンループが進める）
		public static float timeSinceLevelLoad { get; internal set; }
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android, IPhonePlayer }

	public enum SystemLanguage { Chinese, English, Japanese, ChineseSimplified, ChineseTraditional, Unknown }

	public static class Application {
		public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows () ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS () ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
		public static bool isShowingSplashScreen { get { return false; } }
		public static string loadedLevelName { get; internal set; } = string.Empty;
		public static string openedURL { get; private set; }

		public static SystemLanguage systemLanguage {
			get {
				string c = CultureInfo.CurrentUICulture.Name.ToLowerInvariant ();
				if (c.StartsWith ("ja")) return SystemLanguage.Japanese;
				if (c.StartsWith ("zh")) return c.Contains ("hant") || c.EndsWith ("-tw") || c.EndsWith ("-hk") || c.EndsWith ("-mo") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
				if (c.StartsWith ("en")) return SystemLanguage.English;
				return SystemLanguage.Unknown;
			}
		}

		//ブラウザは無いので、アドレスを出して覚えておく
		public static void OpenURL (string url) {
			openedURL = url;
			Console.WriteLine ("open " + url);
		}

		//フレームの終わりに今のレベルを捨てて、ホストに作らせる
		public static void LoadLevel (string name) {
			Engine.pending = name;
		}
	}

	public static class PlayerPrefs {
		private static string file = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.json");
		private static Dictionary<string, string> prefs;

		//保存先のファイル（設定すると次の読み出しでそこから読む）
		public static string path { get { return file; } set { file = value; prefs = null; } }

		private static Dictionary<string, string> data {
			get { return prefs ??= File.Exists (file) ? JsonSerializer.Deserialize<Dictionary<string, string>> (File.ReadAllText (file)) : new Dictionary<string, string> (); }
		}

		public static bool HasKey (string key) { return data.ContainsKey (key); }
		public static string GetString (string key) { return data.TryGetValue (key, out string v) ? v : string.Empty; }
		public static void SetString (string key, string value) { data [key] = value; }
		public static void DeleteKey (string key) { data.Remove (key); }
		public static void Save () { File.WriteAllText (file, JsonSerializer.Serialize (data)); }
	}
}
