// Stand-in for the Unity host's player loop and its static services (Time, Application, Screen,
// PlayerPrefs, Debug, WaitForSeconds). Engine is the host's side: it holds the scene's objects,
// runs a frame (Start, Update, coroutines, animations, then a pending scene load) and calls the
// scripts' methods by name, as the engine does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		static List<Routine> routines = new List<Routine>();
		static double now;
		internal static string pendingLevel;

		// the host builds the scene of the name it is given
		public static Action<string> build;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double wake;
		}

		public static GameObject[] Objects
		{
			get { return objects.ToArray(); }
		}

		public static IDictionary<string, object> Prefs
		{
			get { return PlayerPrefs.saved; }
		}

		// an object outside the scene, such as a prefab that scripts copy
		public static GameObject Prefab(string name)
		{
			GameObject prefab = new GameObject(name);
			objects.Remove(prefab);
			return prefab;
		}

		public static void Load(string level)
		{
			foreach (GameObject go in Objects)
			{
				go.Remove();
			}
			routines.Clear();
			pendingLevel = null;
			Application.loadedLevelName = level;
			Console.WriteLine("scene " + level);
			build(level);
		}

		public static void Frame(float deltaTime)
		{
			now += deltaTime;
			Time.time = (float)now;
			Time.deltaTime = deltaTime;
			List<MonoBehaviour> behaviours = Behaviours();
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Running(behaviour) && !behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (Running(behaviour) && behaviour.started)
				{
					Call(behaviour, "Update", null);
				}
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (now >= routine.wake - 0.000001)
				{
					routines.Remove(routine);
					Step(routine);
				}
			}
			foreach (GameObject go in Objects)
			{
				Animation animation = go.GetComponent<Animation>();
				if (go.activeInHierarchy && animation)
				{
					animation.Advance(deltaTime);
				}
			}
			if (pendingLevel != null)
			{
				Load(pendingLevel);
			}
		}

		// OnApplicationQuit, to every script in the scene
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				Call(behaviour, "OnApplicationQuit", null);
			}
		}

		// every script in the scene, in the order of its objects
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject go in Objects)
			{
				go.components.ForEach(component => { if (component is MonoBehaviour) behaviours.Add((MonoBehaviour)component); });
			}
			return behaviours;
		}

		static bool Running(MonoBehaviour behaviour)
		{
			return behaviour && behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		internal static bool Call(MonoBehaviour behaviour, string method, object[] args)
		{
			MethodInfo info = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null)
			{
				return false;
			}
			try
			{
				object result = info.Invoke(behaviour, info.GetParameters().Length == 0 ? null : args);
				if (result is IEnumerator)
				{
					StartCoroutine(behaviour, (IEnumerator)result);
				}
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
			return true;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			Step(routine);
		}

		// runs a coroutine to its next yield; it ends with its object
		static void Step(Routine routine)
		{
			try
			{
				if (!routine.owner || !routine.body.MoveNext())
				{
					return;
				}
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wake = now + (wait != null ? wait.seconds : 0.001);
			routines.Add(routine);
		}

		static void Report(Exception e)
		{
			Console.WriteLine(e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		// the scene goes at the end of the frame
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		// there is no browser: the address is printed
		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class Screen
	{
		public static int width = 1280;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// kept in memory for the process; a key never written reads 0
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, object> saved = new SortedDictionary<string, object>();

		public static int GetInt(string key)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static float GetFloat(string key)
		{
			object value;
			return saved.TryGetValue(key, out value) && value is float ? (float)value : 0f;
		}

		public static void SetFloat(string key, float value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
