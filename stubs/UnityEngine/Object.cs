// Stand-in for the Unity engine (UnityEngine): objects, components, transforms, coroutines and the engine
// loop that a host drives (Engine). Written from what the game's scripts call, not from Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// Only a null reference gives false in this stub, unlike Unity, where a destroyed object also
	/// gives false.
	/// </summary>
	public class Object {
		public virtual string name { get; set; } = string.Empty;

		public static implicit operator bool (Object obj) {
			return !ReferenceEquals (obj, null);
		}

		//読み込み中のレベルのアクティブなGameObject（作られた順）
		public static Object[] FindObjectsOfType (Type type) {
			// Only GameObject instances are searched, so a component type such as a MonoBehaviour
			// subclass gives an empty array here, unlike Unity, which returns the matching
			// components.
			return GameObject.all.Where (o => o.activeInHierarchy && type.IsInstanceOfType (o)).ToArray ();
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject> ();
		private List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public static GameObject Find (string name) {
			return all.FirstOrDefault (o => o.name == name && o.activeInHierarchy);
		}

		//Unityと同じく、非アクティブにしたオブジェクトのコルーチンは止まる
		public void SetActive (bool value) {
			activeSelf = value;
			if (!value) {
				Engine.coroutines.RemoveAll (r => r.owner.gameObject == this);
			}
		}

		/// <summary>
		/// Awake and OnEnable are never called in this stub, unlike Unity, which calls them when a
		/// component is added to an active object; Start and Update come later from Engine.Frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			T c = new T { gameObject = this };
			components.Add (c);
			if (c is MonoBehaviour b) {
				Engine.behaviours.Add (b);
			}
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Inactive children are searched too, unlike Unity's default, which skips components on
		/// inactive objects.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component {
			T c = GetComponent<T> ();
			for (int i = 0; c == null && i < transform.childCount; i++) {
				c = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			}
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component {
		/// <summary>
		/// A plain field here, so moving a parent leaves its children where they are, unlike Unity,
		/// where position is in world space through the hierarchy.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Transform parent { get; private set; }
		private List<Transform> children = new List<Transform> ();

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public void SetParent (Transform p) {
			parent?.children.Remove (this);
			parent = p;
			p?.children.Add (this);
		}

		public void SetSiblingIndex (int index) {
			if (parent != null) {
				parent.children.Remove (this);
				parent.children.Insert (Math.Clamp (index, 0, parent.children.Count), this);
			}
		}
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine (IEnumerator routine) {
			if (!gameObject.activeInHierarchy) {
				Debug.Log ("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return;
			}
			Engine.step (new Engine.Routine { owner = this, routine = routine });
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine (methodName, null);
		}

		public void StartCoroutine (string methodName, object value) {
			MethodInfo m = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine ((IEnumerator) m.Invoke (this, m.GetParameters ().Length == 0 ? null : new [] { value }));
		}
	}

	//ホストが回すエンジンループ
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public int frame;
			public float wake;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<Routine> coroutines = new List<Routine> ();
		private static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		private static int frames;
		internal static string pending;

		//Application.LoadLevelで読み込むレベルのオブジェクトを作る（ホストが設定）
		public static Action<string> loadLevel;

		//今のレベルのオブジェクト（OnDestroyを呼んで）、コルーチン、時間を捨てる
		public static void Reset () {
			foreach (MonoBehaviour b in started) {
				call (b, "OnDestroy");
			}
			GameObject.all.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			started.Clear ();
			Time.timeSinceLevelLoad = 0f;
			pending = null;
		}

		internal static void step (Routine r) {
			if (r.routine.MoveNext () && r.owner.gameObject.activeInHierarchy) {
				WaitForSeconds w = r.routine.Current as WaitForSeconds;
				r.frame = frames;
				r.wake = Time.timeSinceLevelLoad + (w == null ? 0f : w.seconds);
				coroutines.Add (r);
			}
		}

		//1フレーム：Start、Update、待ちの終わったコルーチン、そしてレベルの読み込み
		public static void Frame (float seconds) {
			frames++;
			Time.timeSinceLevelLoad += seconds;
			foreach (MonoBehaviour b in behaviours.ToList ()) {
				if (b.gameObject.activeInHierarchy && started.Add (b)) {
					call (b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours.ToList ()) {
				if (b.gameObject.activeInHierarchy && started.Contains (b)) {
					call (b, "Update");
				}
			}
			foreach (Routine r in coroutines.ToList ()) {
				if (r.frame < frames && Time.timeSinceLevelLoad >= r.wake && coroutines.Remove (r)) {
					step (r);
				}
			}
			if (pending != null) {
				string level = pending;
				Reset ();
				Application.loadedLevelName = level;
				loadLevel (level);
			}
		}

		private static void call (MonoBehaviour b, string method) {
			b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke (b, null);
		}
	}
}
