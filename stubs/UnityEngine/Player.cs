// Stand-in for the Unity player: scenes registered by name, frames, coroutines, clicks and key presses,
// and the console that shows each screen as text and reads the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public static class Player
	{
		class Coroutine
		{
			public IEnumerator routine;
			public int frame;
			public float resumeTime;
		}

		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<GameObject> objects = new List<GameObject>();
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static KeyCode? nextKey;
		static int frame;
		internal static string levelToLoad;
		public static bool quit;
		// The last OnGUI pass, as the console prints it.
		public static string screen = "";

		public static void Register(string sceneName, Action build)
		{
			scenes[sceneName] = build;
		}

		// Unloads the scene, its objects and coroutines, and builds the named one.
		public static void Load(string sceneName)
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			scenes[sceneName]();
		}

		internal static void Add(MonoBehaviour behaviour)
		{
			behaviours.Add(behaviour);
			behaviour.SendMessage("Awake");
		}

		// The button numbered n on the screen returns true in the next pass.
		public static void Click(int button)
		{
			GUILayout.click = button;
		}

		public static void Press(KeyCode key)
		{
			nextKey = key;
		}

		// Runs one frame, the given seconds after the last one.
		public static void Step(float seconds)
		{
			Frame(Time.time + seconds);
		}

		// Start where due, Update, coroutines that are due, OnGUI, then a scene load; true where a scene was loaded.
		static bool Frame(float time)
		{
			Time.time = time;
			frame++;
			Input.pressed = nextKey;
			nextKey = null;
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.SendMessage("Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				behaviour.SendMessage("Update");
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (coroutine.frame < frame && coroutine.resumeTime <= Time.time)
					Resume(coroutine);
			}
			GUILayout.BeginPass();
			foreach (MonoBehaviour behaviour in behaviours.ToArray())
				behaviour.SendMessage("OnGUI");
			screen = GUILayout.EndPass();
			Input.pressed = null;
			if (levelToLoad == null)
				return false;
			string sceneName = levelToLoad;
			levelToLoad = null;
			Load(sceneName);
			return true;
		}

		// Runs the routine at once up to its first yield.
		internal static void StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { routine = routine };
			coroutines.Add(coroutine);
			Resume(coroutine);
		}

		static void Resume(Coroutine coroutine)
		{
			if (!coroutine.routine.MoveNext())
			{
				coroutines.Remove(coroutine);
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.frame = frame;
			coroutine.resumeTime = Time.time + (wait == null ? 0 : wait.seconds);
		}

		// The console: a number clicks that button, a KeyCode name presses that key, an empty line refreshes.
		// After each line, frames run in real time until nothing waits, then the screen is printed;
		// a second frame at least, so that what a click changed is drawn.
		public static void Run(string sceneName)
		{
			Console.OutputEncoding = Encoding.UTF8;
			Stopwatch clock = Stopwatch.StartNew();
			Load(sceneName);
			Frame(0);
			Console.WriteLine(screen + "\n");
			string line = "";
			while (line != null)
			{
				if (int.TryParse(line, out int button))
					Click(button);
				else if (Enum.TryParse(line, true, out KeyCode key))
					Press(key);
				int frames = 0;
				bool loaded;
				do
				{
					Thread.Sleep(20);
					loaded = Frame((float)clock.Elapsed.TotalSeconds);
				}
				while (!quit && (++frames < 2 || loaded || coroutines.Count > 0));
				if (quit)
					return;
				Console.WriteLine(screen + "\n");
				line = Console.ReadLine();
			}
		}
	}
}
