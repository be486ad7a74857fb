// Stand-in for the Unity 4 engine (UnityEngine): objects, components and the messages that the
// scripts send. No rendering, physics or audio; the host (example/) drives it through Player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's objects as plain C# objects kept in Player's lists, and accepts a
	/// GameObject in several places where Unity also takes a component.
	/// </summary>
	public class Object
	{
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Done at the end of the frame, or t scaled seconds later.
		/// </summary>
		public static void Destroy(Object obj, float t = 0)
		{
			// A component passed here fails the cast, while Unity destroys just that component.
			Player.destroy_at.Add(((GameObject)obj, Time.time + t));
		}

		public static Object Instantiate(Object original)
		{
			// The original must be a GameObject here, while Unity also clones a component with its
			// GameObject and returns the cloned component.
			Transform from = ((GameObject)original).transform;
			return Instantiate(original, from.position, from.rotation);
		}

		/// <summary>
		/// Copies the object with its children and components; references inside the copy point at
		/// the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<object, object>();
			GameObject copy = ((GameObject)original).copy(map);
			foreach (object o in map.Values)
			{
				remap(o, map);
			}
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			var made = map.Values.OfType<GameObject>().ToList();
			Player.objects.AddRange(made);
			foreach (GameObject go in made.Where(go => go.activeInHierarchy))
			{
				Player.awake(go);
			}
			return copy;
		}

		static void remap(object o, Dictionary<object, object> map)
		{
			for (Type t = o.GetType(); t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(o);
					if (v is Object && map.ContainsKey(v))
					{
						f.SetValue(o, map[v]);
					}
					else if (v is Object[] list)
					{
						var copy = (Object[])list.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							if (copy[i] != null && map.ContainsKey(copy[i]))
								copy[i] = (Object)map[copy[i]];
						}
						f.SetValue(o, copy);
					}
				}
			}
		}

		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target).keep = true;
		}

		/// <summary>
		/// The components of that type on active objects, in an array of that type.
		/// </summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are searched, so asking for GameObject gives an empty array, while
			// Unity returns the GameObjects.
			var found = Player.objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components).Where(type.IsInstanceOfType).ToArray();
			var result = (Object[])Array.CreateInstance(type, found.Length);
			Array.Copy(found, result, found.Length);
			return result;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active_self = true;
		internal bool asset;
		internal bool keep;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active_self; } }
		public bool activeInHierarchy { get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active_self = value;
			if (was != activeInHierarchy && !asset && !Player.loading)
				Player.activated(this, value);
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour mb)
			{
				Player.placeholders(mb);
				if (!Player.loading && !asset && activeInHierarchy)
					Player.awake(mb);
			}
			return c;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null in this stub, while Unity throws.
			return Player.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			send(methodName, new object[0], options);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			send(methodName, new[] { value }, options);
		}

		/// <summary>
		/// Calls the method on every script of an active object, whatever its access; without
		/// DontRequireReceiver a missing receiver is logged as an error.
		/// </summary>
		void send(string methodName, object[] args, SendMessageOptions options)
		{
			bool found = false;
			if (activeInHierarchy)
			{
				foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
					found |= Player.call(mb, methodName, args);
			}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		internal GameObject copy(Dictionary<object, object> map)
		{
			var go = (GameObject)MemberwiseClone();
			go.asset = false;
			go.keep = false;
			map[this] = go;
			go.components = components.Select(c => c.copy(go, map)).ToList();
			go.transform.children = transform.children.Select(child => child.gameObject.copy(map).transform).ToList();
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			gameObject.SendMessage(methodName, options);
		}

		internal Component copy(GameObject go, Dictionary<object, object> map)
		{
			var c = (Component)MemberwiseClone();
			c.gameObject = go;
			map[this] = c;
			if (c is MonoBehaviour mb)
			{
				mb.awoken = false;
				mb.started = false;
			}
			return c;
		}
	}

	/// <summary>
	/// Positions are world positions: a parent only decides whether its children are active.
	/// </summary>
	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		Transform parent_transform;
		internal List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return parent_transform; }
			set
			{
				if (parent_transform != null)
					parent_transform.children.Remove(this);
				parent_transform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 eulerAngles { set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Player.invokes.Add((this, methodName, Time.time + time));
		}

		/// <summary>
		/// Runs to the first yield now, then once a frame after Update (an AsyncOperation waits
		/// until it is done).
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			// Nothing is returned here, while Unity's StartCoroutine returns a Coroutine that
			// another coroutine can yield on.
			if (routine.MoveNext())
				Player.coroutines.Add((this, routine));
		}
	}
}
