// Stand-in for the Unity engine (UnityEngine): time, scenes, input, logging and PlayerPrefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		// The fixed step, in FixedUpdate and Update alike.
		public static float deltaTime { get { return Engine.step; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		// The loaded scene gives way to the named one at the end of the frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
		public static void Quit() { Console.WriteLine("Quit"); Engine.quit = true; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		internal static readonly Dictionary<KeyCode, int> down = new Dictionary<KeyCode, int>();
		internal static readonly Dictionary<KeyCode, int> up = new Dictionary<KeyCode, int>();
		public static bool GetKeyDown(KeyCode key) { return down.TryGetValue(key, out int f) && f == Time.frameCount; }
		public static bool GetKeyUp(KeyCode key) { return up.TryGetValue(key, out int f) && f == Time.frameCount; }
	}

	// Kept as key=value lines in the file that PLAYERPREFS_FILE names (PlayerPrefs.txt in the working
	// folder when unset), so a profile lives on between runs.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string Path { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt"; } }

		static Dictionary<string, string> Values
		{
			get {
				if (loadedFrom != Path) {
					loadedFrom = Path;
					values = new Dictionary<string, string>();
					if (File.Exists(Path)) {
						foreach (string line in File.ReadAllLines(Path)) {
							int eq = line.IndexOf('=');
							if (eq > 0) {
								values[line.Substring(0, eq)] = line.Substring(eq + 1);
							}
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static string GetString(string key, string defaultValue)
		{
			return Values.TryGetValue(key, out string v) ? v : defaultValue;
		}
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) {
				lines.Add(kv.Key + "=" + kv.Value);
			}
			File.WriteAllLines(Path, lines);
		}
	}

	// No network here: the request is done at once and its texture is a blank placeholder.
	public class WWW : IDisposable
	{
		public WWW(string url) { texture = new Texture2D(1, 1, TextureFormat.DXT1, false); }
		public Texture2D texture { get; }
		public void LoadImageIntoTexture(Texture2D tex) { }
		public void Dispose() { }
	}
}
