// Stand-in for the part of Unity's engine that the game calls: the frame loop that Unity's player runs.
// A table of scenes by name, each a method that builds the scene's objects, and one frame step:
// Start (once), Update, the coroutines that are due, the animators, then OnGUI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		class Routine
		{
			public IEnumerator steps;
			public double wake;
		}

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static string scene;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> errors = new List<string>();
		public static string levelToLoad;
		public static bool quit;
		static List<Routine> routines = new List<Routine>();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static double time;

		// The old scene's objects and coroutines go; the named scene is built.
		public static void Load(string name)
		{
			objects = new List<GameObject>();
			routines.Clear();
			started.Clear();
			levelToLoad = null;
			scene = name;
			scenes[name]();
		}

		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			GUI.drawn.Clear();
			List<MonoBehaviour> behaviours = Components<MonoBehaviour>();
			foreach (MonoBehaviour behaviour in behaviours)
				if (started.Add(behaviour))
					Call(behaviour, "Start");
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Update");
			foreach (Routine routine in routines.ToArray())
				if (time >= routine.wake)
					Resume(routine);
			foreach (Animator animator in Components<Animator>())
				animator.Update();
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "OnGUI");
			if (levelToLoad != null)
				Load(levelToLoad);
		}

		// Runs the coroutine at once up to its first yield.
		internal static void StartCoroutine(IEnumerator steps)
		{
			Resume(new Routine { steps = steps });
		}

		static void Resume(Routine routine)
		{
			routines.Remove(routine);
			try
			{
				if (!routine.steps.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Report(e);
				return;
			}
			WaitForSeconds wait = routine.steps.Current as WaitForSeconds;
			routine.wake = time + (wait == null ? 0 : wait.seconds);
			routines.Add(routine);
		}

		static List<T> Components<T>()
		{
			return objects.SelectMany(o => o.components).OfType<T>().ToList();
		}

		// Unity finds Start, Update and OnGUI by name: the scripts declare them without a base method.
		static void Call(MonoBehaviour behaviour, string method)
		{
			MethodInfo found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				if (found != null)
					found.Invoke(behaviour, null);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		static void Report(Exception e)
		{
			errors.Add(e.GetType().Name + ": " + e.Message + " (" + e.TargetSite?.DeclaringType?.Name + "." + e.TargetSite?.Name + ")");
		}
	}
}
