// Stand-in for the Unity engine, not the engine: the application, saved preferences, time, screen,
// keys and touches, as a console host feeds them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class Application {
		static string dataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "arcade-game");

		/// <summary>
		/// The host may point it elsewhere; the folder is made when it is asked for.
		/// </summary>
		public static string persistentDataPath {
			get {
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
			set { dataPath = value; }
		}

		public static RuntimePlatform platform {
			get { return RuntimePlatform.LinuxPlayer; }
		}

		public static void OpenURL(string url) {
			Console.WriteLine("[url] " + url + " (no browser here)");
		}

		public static void Quit() {
			Engine.quit = true;
		}

		/// <summary>
		/// The scene that the host registered under this index is built at the end of the frame.
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.levelToLoad = index;
		}
	}

	public enum RuntimePlatform {
		IPhonePlayer,
		Android,
		LinuxPlayer
	}

	/// <summary>
	/// Kept in prefs.txt under persistentDataPath, one key and value a line with a tab between, and
	/// written on every change.
	/// </summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;
		static string file;

		static Dictionary<string, string> Prefs {
			get {
				string path = Path.Combine(Application.persistentDataPath, "prefs.txt");
				if (path != file) {
					file = path;
					prefs = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static void SetString(string key, string value) {
			Prefs[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
		}

		public static string GetString(string key) {
			string value;
			return Prefs.TryGetValue(key, out value) ? value : string.Empty;
		}

		public static bool HasKey(string key) {
			return Prefs.ContainsKey(key);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Screen {
		public static int width = 480, height = 800;
	}

	/// <summary>
	/// What the host feeds for the coming frame.
	/// </summary>
	public static class Input {
		public static bool GetKeyDown(KeyCode key) {
			return key != KeyCode.None && key == Engine.keyDown;
		}

		public static int touchCount {
			get { return Engine.touches.Length; }
		}

		public static Touch GetTouch(int index) {
			return Engine.touches[index];
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode {
		None = 0,
		Return = 13,
		Escape = 27,
		Space = 32,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
	}
}
