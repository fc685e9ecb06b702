// Stand-in for the Unity engine's frame loop, the one host-facing class here that is not Unity's API:
// a host registers each scene by name as a method that builds its objects, then runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		class Timer
		{
			public Object owner;
			public double due;
			public Action action;
		}

		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<string> labels = new List<string>();
		static readonly List<Timer> timers = new List<Timer>();
		static double now;
		internal static string pending;

		public static string scene { get; private set; }
		public static bool quitting { get; internal set; }
		public static IReadOnlyList<GameObject> Objects => objects;
		/// <summary>The labels that OnGUI drew in the last frame.</summary>
		public static IReadOnlyList<string> Labels => labels;

		public static void Register(string name, Action build) => scenes[name] = build;

		/// <summary>Runs one frame of the given length in seconds, before the time scale.</summary>
		public static void Frame(float seconds)
		{
			if (pending != null)
			{
				objects.ToList().ForEach(g => g.Remove());
				scene = pending;
				pending = null;
				scenes[scene]();
			}
			Time.deltaTime = seconds * Time.timeScale;
			now += Time.deltaTime;
			foreach (MonoBehaviour b in Live().Where(b => !b.awoken))
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (MonoBehaviour b in Live().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				Call(b, "Start", null);
			}
			labels.Clear();
			foreach (string method in new[] { "FixedUpdate", "Update", "OnGUI" })
				foreach (MonoBehaviour b in Live().Where(b => b.enabled && b.started))
					if (b.gameObject.activeInHierarchy)
						Call(b, method, null);
			foreach (Timer t in timers.Where(t => t.due <= now).OrderBy(t => t.due).ToList())
			{
				timers.Remove(t);
				if (ReferenceEquals(t.owner, null) || t.owner)
					t.action();
			}
		}

		static List<MonoBehaviour> Live() =>
			objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

		internal static void Schedule(Object owner, float seconds, Action action) =>
			timers.Add(new Timer { owner = owner, due = now + seconds, action = action });

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				Schedule(owner, (routine.Current as WaitForSeconds)?.seconds ?? 0f, () => Resume(owner, routine));
		}

		/// <summary>Calls the method by name, private too; false when the behaviour has none.</summary>
		internal static bool Call(MonoBehaviour target, string methodName, object value)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try
			{
				method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (Exception e)
			{
				Debug.LogError((e as TargetInvocationException)?.InnerException ?? e);
			}
			return true;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>The scene is swapped at the start of the next frame.</summary>
		public static void LoadScene(string sceneName) => Engine.pending = sceneName;
	}
}
