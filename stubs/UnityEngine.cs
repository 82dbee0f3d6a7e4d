// Stand-in for the Unity engine (UnityEngine), Unity 3 behaviour as the scripts rely on it; the
// frame loop that runs the scripts is EngineHost. Android's Java bridge only prints its calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}

		public override string ToString()
		{
			// Prints each part in full, whereas Unity's Vector3.ToString rounds each to one
			// decimal.
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public class Component
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public static Component[] FindObjectsOfType(Type type)
		{
			Component[] found = EngineHost.Objects.Where(o => o.active).SelectMany(o => o.components).Where(type.IsInstanceOfType).ToArray();
			Array result = Array.CreateInstance(type, found.Length);
			found.CopyTo(result, 0);
			return (Component[])result;
		}

		internal MethodInfo Method(string name)
		{
			for (Type t = GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(i => i.Name == name);
				if (m != null)
				{
					return m;
				}
			}
			return null;
		}

		internal void Call(string method, params object[] args)
		{
			MethodInfo m = Method(method);
			m?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
		}
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.gameObject.name == name);
		}
	}

	public class GameObject
	{
		public string name;
		public bool active = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineHost.Objects.Add(this);
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public void SetActiveRecursively(bool state)
		{
			active = state;
			foreach (Transform child in transform.children)
			{
				child.gameObject.SetActiveRecursively(state);
			}
		}

		/// <summary>
		/// A script without the method is skipped silently; Unity's SendMessage logs an error when
		/// no component on the object has the method.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Call(methodName, value);
			}
		}
	}

	public class AudioSource : Component
	{
		public bool mute;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool seenActive, awoken, started;

		public void Invoke(string methodName, float time)
		{
			EngineHost.timers.Add(new EngineHost.Timer { owner = this, method = methodName, due = Time.time + time });
		}

		public void StartCoroutine(string methodName)
		{
			EngineHost.Timer routine = new EngineHost.Timer { owner = this, routine = (IEnumerator)Method(methodName).Invoke(this, null) };
			EngineHost.timers.Add(routine);
			routine.Step();
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
		public static float realtimeSinceStartup;
		internal static float time;
	}

	public static class Input
	{
		internal static readonly HashSet<string> held = new HashSet<string>();

		public static bool GetKey(string name)
		{
			return held.Contains(name);
		}
	}

	/// <summary>
	/// Kept in a text file beside the running program, one "key TAB value" a line.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
					{
						string[] pair = line.Split('\t', 2);
						values[pair[0]] = pair.Length > 1 ? pair[1] : "";
					}
				}
				return values;
			}
		}

		public static string GetString(string key)
		{
			string value;
			return Values.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
			// The file is rewritten on every set, whereas Unity writes prefs to disk on
			// PlayerPrefs.Save or when the application quits.
			File.WriteAllLines(path, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key)
		{
			int value;
			return int.TryParse(GetString(key), out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void DeleteAll()
		{
			Values.Clear();
			File.Delete(path);
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			EngineHost.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			EngineHost.Broadcast("OnApplicationQuit");
			Console.WriteLine("Application.Quit");
			EngineHost.HasQuit = true;
		}
	}

	public class AndroidJavaObject
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			Console.WriteLine("AndroidJavaClass " + className + ".GetStatic " + fieldName);
			// Builds a T from the class and field name instead of reading the Java field, as
			// Unity's bridge does.
			return (T)Activator.CreateInstance(typeof(T), className + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Console.WriteLine("AndroidJavaClass " + className + "." + methodName + " " + string.Join(", ", args));
		}
	}
}
