// Stand-in for the rest of the Unity engine that the scripts call: assets, screen, time, input,
// application, saved preferences, random numbers, logging and coroutine waits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class TextAsset : Object
	{
		public string text;
	}

	// Assets/Resources next to the program: .csv or .txt gives a TextAsset, .png a Texture2D.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path);
			foreach (string extension in new[] { ".csv", ".txt" })
			{
				if (File.Exists(file + extension))
					return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file + extension) };
			}
			if (File.Exists(file + ".png"))
				return new Texture2D { name = Path.GetFileName(path) };
			return null;
		}
	}

	public static class Screen
	{
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public enum KeyCode
	{
		Escape,
		M,
		S
	}

	// A key pressed on the console is down during the next frame only.
	public static class Input
	{
		internal static KeyCode? pressed;

		public static bool GetKey(KeyCode key)
		{
			return pressed == key;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed == key;
		}
	}

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			Player.levelToLoad = name;
		}

		public static void Quit()
		{
			Player.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
		}
	}

	// Saved in a text file next to the program, one "key<tab>value" line each, written at each change.
	public static class PlayerPrefs
	{
		static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, string> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]);
		}

		static void Set(string key, string value)
		{
			Dictionary<string, string> prefs = Read();
			prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(pair => pair.Key + "\t" + pair.Value));
		}

		public static string GetString(string key)
		{
			return Read().TryGetValue(key, out string value) ? value : "";
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Read().TryGetValue(key, out string value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return Read().TryGetValue(key, out string value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetString(string key, string value) { Set(key, value); }
		public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			File.WriteAllText(file, "");
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		// The maximum is left out.
		public static int Range(int min, int max)
		{
			return generator.Next(min, max);
		}

		// The maximum can be returned.
		public static float Range(float min, float max)
		{
			return min + (max - min) * generator.Next(0, 16777217) / 16777216f;
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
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
