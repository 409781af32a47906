// Stand-in for the Unity engine and host: a plain object model (objects, components, transforms,
// the life cycle, scenes, values and UI) that lets the game's scripts run without the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return o != null && !o.destroyed;
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		/// <summary>Copies a GameObject with its children and components; references into the original point into the copy.</summary>
		public static Object Instantiate(Object original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			// Only a GameObject can be copied here; the cast throws for a component, which Unity's
			// Instantiate accepts.
			GameObject copy = Copy((GameObject)original, map);
			foreach (Object o in map.Values)
			{
				for (Type t = o.GetType(); t != null; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object v = f.GetValue(o);
						IList list = v as IList;
						if (list != null)
						{
							list = v is Array ? (IList)((Array)v).Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
							for (int i = 0; i < list.Count; i++)
								list[i] = Mapped(list[i], map);
							v = list;
						}
						f.SetValue(o, Mapped(v, map));
					}
				}
			}
			copy.transform.SetParent(null);
			copy.name = original.name + "(Clone)";
			copy.Wake();
			return copy;
		}

		static object Mapped(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			return o != null && map.ContainsKey(o) ? map[o] : v;
		}

		static GameObject Copy(GameObject g, Dictionary<Object, Object> map)
		{
			GameObject c = (GameObject)g.MemberwiseClone();
			map[g] = c;
			SceneManager.objects.Add(c);
			foreach (Component k in g.components)
			{
				Component kc = (Component)k.MemberwiseClone();
				kc.awoken = kc.started = false;
				map[k] = kc;
			}
			foreach (Transform child in g.transform.children)
				Copy(child.gameObject, map);
			return c;
		}

		/// <summary>
		/// Destruction happens at once here, whereas Unity delays Destroy to the end of the current
		/// frame's update.
		/// </summary>
		public static void Destroy(Object o)
		{
			DestroyImmediate(o);
		}

		public static void DestroyImmediate(Object o)
		{
			// Only GameObjects can be destroyed: the cast throws for a component, which Unity can
			// destroy alone.
			GameObject g = (GameObject)o;
			g.transform.SetParent(null);
			g.Kill();
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> found = new List<T>();
			foreach (GameObject g in SceneManager.objects)
				if (g.Live())
					found.AddRange(g.GetComponents<T>());
			return found.ToArray();
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			SceneManager.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		/// <summary>This object's names from the root down, joined by '/'.</summary>
		public string Path()
		{
			return transform.parent == null ? name : transform.parent.gameObject.Path() + "/" + name;
		}

		/// <summary>
		/// Deactivation sends no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = active;
			active = value;
			if (value && !was)
				Wake();
		}

		internal bool Live()
		{
			return !destroyed && active && (transform.parent == null || transform.parent.gameObject.Live());
		}

		internal void Wake()
		{
			foreach (Component c in components.ToArray())
				c.Wake();
			foreach (Transform t in transform.children.ToArray())
				t.gameObject.Wake();
		}

		/// <summary>
		/// No OnDisable or OnDestroy reaches the components, unlike Unity, including when a scene
		/// load kills every object.
		/// </summary>
		internal void Kill()
		{
			destroyed = true;
			SceneManager.objects.Remove(this);
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform t in transform.children)
				t.gameObject.Kill();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			c.Wake();
			return c;
		}

		public T GetComponent<T>()
		{
			T[] all = GetComponents<T>();
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponents<T>()
		{
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T)
					found.Add((T)(object)c);
			return found.ToArray();
		}

		/// <summary>The first active object of the loaded scene with that name, or whose path ends with that 'parent/child' path.</summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject g in SceneManager.objects)
				if (g.Live() && ("/" + g.Path()).EndsWith("/" + name))
					return g;
			return null;
		}

		/// <summary>Calls the method on each component, picking the overload whose parameters take the value.</summary>
		public void SendMessage(string method, object value = null)
		{
			bool found = false;
			foreach (Component c in components.ToArray())
				found |= c.Call(method, value);
			if (!found)
				Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal bool Runs()
		{
			Behaviour b = this as Behaviour;
			return this && gameObject.Live() && (b == null || b.enabled);
		}

		internal void Wake()
		{
			if (SceneManager.building || !gameObject.Live())
				return;
			if (!awoken)
			{
				awoken = true;
				Call("Awake", null);
			}
			Call("OnEnable", null);
		}

		internal bool Call(string method, object value)
		{
			for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != method)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					object[] args = new object[ps.Length];
					bool fits = value == null || (ps.Length > 0 && ps[0].ParameterType.IsInstanceOfType(value));
					for (int i = 0; i < ps.Length; i++)
					{
						bool given = i == 0 && value != null;
						args[i] = given ? value : ps[i].DefaultValue;
						fits &= given || ps[i].IsOptional;
					}
					if (!fits)
						continue;
					try
					{
						m.Invoke(this, args);
					}
					catch (TargetInvocationException e)
					{
						Debug.Log(e.InnerException);
					}
					return true;
				}
			}
			return false;
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: switching it sends no OnEnable or OnDisable, as Unity does; it only gates
		/// Start and Update through Runs.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		/// <summary>
		/// Stored per object, not relative to the parent, so moving a parent leaves its children in
		/// place, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentTransform; } }

		/// <summary>
		/// worldPositionStays is ignored and the position is never adjusted on reparenting.
		/// </summary>
		public void SetParent(Transform t, bool worldPositionStays = true)
		{
			if (parentTransform != null)
				parentTransform.children.Remove(this);
			parentTransform = t;
			if (t != null)
				t.children.Add(this);
		}

		/// <summary>Moves along this transform's own axes.</summary>
		public void Translate(float x, float y, float z)
		{
			position = position + rotation * new Vector3(x, y, z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 anchoredPosition;
		public Vector2 sizeDelta;
	}

	public class ContextMenuAttribute : Attribute
	{
		public string menuItem;

		public ContextMenuAttribute(string itemName)
		{
			menuItem = itemName;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public static Vector3 zero = new Vector3(0, 0, 0);
		public static Vector3 one = new Vector3(1, 1, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity = new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Rotates v: v + 2w(q x v) + 2q x (q x v).</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color white = new Color(1, 1, 1, 1);
		public static Color red = new Color(1, 0, 0, 1);
		public static Color green = new Color(0, 1, 0, 1);
		public static Color blue = new Color(0, 0, 1, 1);
		public static Color gray = new Color(0.5f, 0.5f, 0.5f, 1);

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color operator *(Color c, float f)
		{
			return new Color(c.r * f, c.g * f, c.b * f, c.a * f);
		}

		public override string ToString()
		{
			return "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}

	public class Mathf
	{
		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public class Time
	{
		/// <summary>
		/// A fixed 1/32 second per frame; in Unity it is the measured time of the last frame. At
		/// this rate "wait 1" in the host runs 32 frames.
		/// </summary>
		public static float deltaTime = 1f / 32;
		internal static Action tick;
	}

	public class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public enum KeyCode
	{
		C,
		V
	}

	public class Input
	{
		static List<KeyCode> down = new List<KeyCode>();

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}

		/// <summary>For the host: the key goes down for the next frame.</summary>
		public static void SetKeyDown(KeyCode key)
		{
			down.Add(key);
		}

		internal static void EndFrame()
		{
			down.Clear();
		}
	}

	/// <summary>The art is missing: each load gives a blank placeholder named by its path.</summary>
	public class Resources
	{
		/// <summary>
		/// A load never gives null here; Unity's Resources.Load returns null when no asset is at
		/// that path.
		/// </summary>
		public static Object Load(string path)
		{
			GameObject g = new GameObject(path);
			SceneManager.objects.Remove(g);
			return g;
		}

		public static T Load<T>(string path) where T : Object, new()
		{
			T o = new T();
			o.name = path;
			return o;
		}
	}

	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal string scene;
		internal int frame;
	}

	public class Sprite : Object
	{
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	public class Projector : Behaviour
	{
	}

	public class Collider : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Slider : MonoBehaviour
	{
		public float value;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public class SceneManager
	{
		/// <summary>For the host: the builder of each scene by name.</summary>
		public static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static Scene active;
		static string pending;
		static AsyncOperation loading;
		static int frame;

		public static Scene GetActiveScene()
		{
			return active;
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadScene(string name)
		{
			pending = name;
		}

		public static AsyncOperation LoadSceneAsync(string name)
		{
			loading = new AsyncOperation();
			loading.scene = name;
			loading.frame = frame;
			return loading;
		}

		static void Apply()
		{
			foreach (GameObject g in objects.ToArray())
				g.Kill();
			active.name = pending;
			pending = null;
			Action build;
			building = true;
			if (builders.TryGetValue(active.name, out build))
				build();
			building = false;
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null)
					g.Wake();
		}

		/// <summary>For the host: runs one frame (Start, Update, tweens), then a pending scene load.</summary>
		public static void RunFrame()
		{
			if (loading != null && loading.frame < frame)
			{
				loading.progress = 1;
				loading.isDone = true;
				pending = loading.scene;
				loading = null;
			}
			List<Component> live = new List<Component>();
			foreach (GameObject g in objects)
				if (g.Live())
					live.AddRange(g.components);
			foreach (Component c in live)
			{
				if (!c.started && c.Runs())
				{
					c.started = true;
					c.Call("Start", null);
				}
			}
			foreach (Component c in live)
				if (c.started && c.Runs())
					c.Call("Update", null);
			if (Time.tick != null)
				Time.tick();
			Input.EndFrame();
			frame++;
			if (pending != null)
				Apply();
		}
	}
}
