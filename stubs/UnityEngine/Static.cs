// Stand-in for the Unity engine (not the engine itself): saved settings, the application, input
// (fed by the host's typed commands), time, logging, immediate-mode GUI and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public enum KeyCode { Escape }

	public enum RuntimePlatform { Android }

	/// <summary>Kept in memory and written through to PlayerPrefs.txt in the working folder.</summary>
	public static class PlayerPrefs {
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, int>();
					if (File.Exists(FileName))
						foreach (string line in File.ReadAllLines(FileName)) {
							int i = line.LastIndexOf('=');
							prefs[line.Substring(0, i)] = int.Parse(line.Substring(i + 1));
						}
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) {
			int value;
			return Prefs.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) {
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll() {
			Prefs.Clear();
			Save();
		}

		static void Save() {
			File.WriteAllLines(FileName, Prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		/// <summary>The game's only target.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;

		public static int loadedLevel { get { return Engine.loadedLevel; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.pending = name; }
		public static void LoadLevel(int index) { LoadLevel(Engine.levels[index]); }

		public static void OpenURL(string url) { Console.WriteLine("open " + url); }
	}

	/// <summary>The host sets the key that goes down this frame and the one that comes up.</summary>
	public static class Input {
		public static string down, up;

		public static bool GetKeyDown(string name) { return name == down; }
		public static bool GetKeyDown(KeyCode key) { return GetKeyDown(key.ToString().ToLower()); }
		public static bool GetKeyUp(string name) { return name == up; }
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	/// <summary>A button is pressed when the host pressed its label this frame; the slider returns the value the host set.</summary>
	public static class GUI {
		public static string pressed;
		public static float? slider;

		public static bool Button(Rect position, string text) { return text == pressed; }
		public static void Label(Rect position, string text) { }
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) { return slider ?? value; }
	}

	/// <summary>There is no art: a blank placeholder named after the path, the same one for the same path.</summary>
	public static class Resources {
		static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(GameObject)); }

		public static Object Load(string path, Type systemTypeInstance) {
			Object o;
			string key = systemTypeInstance.Name + ":" + path;
			if (!loaded.TryGetValue(key, out o)) {
				o = systemTypeInstance == typeof(GameObject) ? Engine.Prefab(path) : (Object)Activator.CreateInstance(systemTypeInstance);
				o.name = path;
				loaded[key] = o;
			}
			return o;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class RequireComponent : Attribute {
		public RequireComponent(Type requiredComponent) { }
	}
}
