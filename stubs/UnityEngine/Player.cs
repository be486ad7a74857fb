// Stand-in for the Unity 4 engine player: the frame loop and the scene loads, driven by the host
// (example/), which registers what each scene holds (there are no scene files) and sets the input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Player
	{
		public const float step = 0.02f;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool loading;
		internal static int level_to_load = -1;
		internal static int async_level = -1;
		internal static AsyncOperation load_operation;
		internal static List<(GameObject obj, float at)> destroy_at = new List<(GameObject, float)>();
		internal static List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		internal static List<(MonoBehaviour owner, IEnumerator routine)> coroutines = new List<(MonoBehaviour, IEnumerator)>();
		static Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static Dictionary<string, int> scene_names = new Dictionary<string, int>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void scene(int index, string name, Action build)
		{
			scenes[index] = build;
			scene_names[name] = index;
		}

		internal static int scene_index(string name)
		{
			return scene_names[name];
		}

		/// <summary>
		/// Takes an object out of the scene: a prefab that only Instantiate brings in.
		/// </summary>
		public static void prefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				prefab(child.gameObject);
		}

		/// <summary>
		/// Removes what DontDestroyOnLoad did not keep, builds the scene, wakes its active scripts
		/// and sends OnLevelWasLoaded to the objects that survived.
		/// </summary>
		public static void load(int index)
		{
			foreach (GameObject go in objects.Where(go => !root(go).keep).ToList())
				remove(go);
			var kept = objects.ToList();
			Application.loadedLevel = index;
			loading = true;
			scenes[index]();
			loading = false;
			foreach (GameObject go in objects.Except(kept).Where(go => go.activeInHierarchy).ToList())
				awake(go);
			foreach (GameObject go in kept)
				go.SendMessage("OnLevelWasLoaded", index, SendMessageOptions.DontRequireReceiver);
			if (load_operation != null)
				load_operation.isDone = true;
			load_operation = null;
			destroy_due();
		}

		/// <summary>
		/// One frame: Start, FixedUpdate (not while timeScale is 0), Update, Invokes, coroutines,
		/// OnGUI, then the destroys and the level load that fell due.
		/// </summary>
		public static void frame()
		{
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			GUI.begin();
			foreach (MonoBehaviour mb in live())
			{
				if (!mb.started && alive(mb))
				{
					mb.started = true;
					call(mb, "Start");
				}
			}
			if (Time.timeScale > 0)
				each("FixedUpdate");
			each("Update");
			foreach (var invoke in invokes.Where(i => i.at <= Time.time).ToList())
			{
				invokes.Remove(invoke);
				if (!invoke.owner.gameObject.destroyed)
					call(invoke.owner, invoke.method);
			}
			coroutines.RemoveAll(c => c.owner.gameObject.destroyed);
			foreach (var c in coroutines.ToList())
			{
				if (c.routine.Current is AsyncOperation op && !op.isDone)
					continue;
				if (!c.routine.MoveNext())
					coroutines.Remove(c);
			}
			each("OnGUI");
			destroy_due();
			// An async load takes one more frame, in which the scene that asked for it still draws.
			int level = level_to_load;
			level_to_load = async_level;
			async_level = -1;
			if (level >= 0)
				load(level);
		}

		static List<MonoBehaviour> live()
		{
			return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool alive(MonoBehaviour mb)
		{
			return mb.enabled && !mb.gameObject.destroyed && mb.gameObject.activeInHierarchy;
		}

		static void each(string message)
		{
			foreach (MonoBehaviour mb in live())
			{
				if (mb.started && alive(mb))
					call(mb, message);
			}
		}

		static GameObject root(GameObject go)
		{
			return go.transform.parent == null ? go : root(go.transform.parent.gameObject);
		}

		static void remove(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
				remove(child.gameObject);
		}

		static void destroy_due()
		{
			foreach (var d in destroy_at.Where(d => d.at <= Time.time).ToList())
			{
				destroy_at.Remove(d);
				remove(d.obj);
			}
		}

		internal static void awake(GameObject go)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				awake(mb);
		}

		/// <summary>
		/// Awake once, then OnEnable when the script is enabled.
		/// </summary>
		internal static void awake(MonoBehaviour mb)
		{
			if (mb.awoken)
				return;
			mb.awoken = true;
			call(mb, "Awake");
			if (mb.enabled)
				call(mb, "OnEnable");
		}

		/// <summary>
		/// An object and the children that are on by themselves were turned on or off.
		/// </summary>
		internal static void activated(GameObject go, bool on)
		{
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
			{
				if (on && !mb.awoken)
					awake(mb);
				else if (mb.enabled)
					call(mb, on ? "OnEnable" : "OnDisable");
			}
			foreach (Transform child in go.transform.children.ToList())
			{
				if (child.gameObject.active_self)
					activated(child.gameObject, on);
			}
		}

		/// <summary>
		/// Calls a script's method by name, whatever its access, with the argument where it takes
		/// one; an exception is logged and the frame goes on.
		/// </summary>
		internal static bool call(MonoBehaviour mb, string name, params object[] args)
		{
			var key = (mb.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				method = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= args.Length);
				methods[key] = method;
			}
			if (method == null)
				return false;
			try
			{
				method.Invoke(mb, method.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
			}
			return true;
		}

		/// <summary>
		/// As Unity's loader does, a public GUIStyle or Texture2D left null gets a blank one named
		/// after the field.
		/// </summary>
		internal static void placeholders(MonoBehaviour mb)
		{
			foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(mb) == null)
					f.SetValue(mb, new GUIStyle(f.Name));
				if (f.FieldType == typeof(Texture2D) && f.GetValue(mb) == null)
					f.SetValue(mb, new Texture2D(f.Name));
			}
		}
	}
}
