// Stand-in for the Unity player loop, for the host only: it registers and loads levels, runs frames on
// simulated time, holds keys, sends the app to the background and back, and tells when the app quit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;

			public void Step()
			{
				if (!routine.MoveNext())
				{
					timers.Remove(this);
					return;
				}
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				due = Time.time + (wait == null ? 0 : wait.seconds);
			}
		}

		/// <summary>
		/// Every frame advances exactly 1/64 s, so "wait 1" is 64 frames, whereas Unity's frame
		/// time follows the real clock.
		/// </summary>
		public const float FrameTime = 1f / 64;
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static bool HasQuit;
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static string pendingLevel;
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

		public static void RegisterLevel(string name, Action builder)
		{
			levels[name] = builder;
		}

		/// <summary>
		/// Starts the program anew on the level: time, keys and the ad stand-in start over, PlayerPrefs stay.
		/// </summary>
		public static void Launch(string level)
		{
			Time.timeScale = 1;
			Time.time = Time.realtimeSinceStartup = Time.deltaTime = 0;
			Input.held.Clear();
			HasQuit = false;
			AdMobAndroid.interstitialReady = false;
			Load(level);
		}

		static void Load(string level)
		{
			pendingLevel = null;
			Objects.Clear();
			timers.Clear();
			levels[level]();
			Lifecycle();
		}

		public static void HoldKey(string name)
		{
			Input.held.Add(name);
		}

		/// <summary>
		/// The first object with a script that has the method, or null.
		/// </summary>
		public static GameObject Receiver(string method)
		{
			return Objects.FirstOrDefault(o => o.components.OfType<MonoBehaviour>().Any(s => s.Method(method) != null));
		}

		public static void Background(bool pause)
		{
			Broadcast("OnApplicationPause", pause);
		}

		internal static void Broadcast(string method, object value = null)
		{
			foreach (GameObject o in Objects.ToList())
			{
				o.SendMessage(method, value);
			}
		}

		public static void Run(float seconds)
		{
			for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0 && !HasQuit; frames--)
			{
				Frame();
			}
		}

		public static void Frame()
		{
			Time.realtimeSinceStartup += FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Lifecycle();
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.started && script.gameObject.active)
				{
					script.Call("Update");
				}
			}
			foreach (Timer timer in timers.Where(t => t.due <= Time.time).ToList())
			{
				if (timer.routine != null)
				{
					timer.Step();
				}
				else
				{
					timers.Remove(timer);
					timer.owner.Call(timer.method);
				}
			}
			// A held key lasts one frame here; in Unity, Input.GetKey stays true for as long as
			// the key is down.
			Input.held.Clear();
			if (pendingLevel != null)
			{
				Load(pendingLevel);
			}
		}

		static List<MonoBehaviour> Scripts()
		{
			return Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		static void Lifecycle()
		{
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.gameObject.active && !script.seenActive)
				{
					script.seenActive = true;
					if (!script.awoken)
					{
						script.awoken = true;
						script.Call("Awake");
					}
					script.Call("OnEnable");
				}
				else if (!script.gameObject.active && script.seenActive)
				{
					script.seenActive = false;
					timers.RemoveAll(t => t.owner == script && t.routine != null);
					script.Call("OnDisable");
				}
			}
			foreach (MonoBehaviour script in Scripts())
			{
				if (script.seenActive && script.gameObject.active && !script.started)
				{
					script.started = true;
					script.Call("Start");
				}
			}
		}
	}
}
