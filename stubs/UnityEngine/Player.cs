// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Scenes, quitting and the browser. The project ships no scene files: the scene called name is a
	/// GameObject called name carrying the component called name.
	/// </summary>
	public static class Application
	{
		/// <summary>
		/// Carried out at the end of the frame by FrameLoop.
		/// </summary>
		public static void LoadLevel(string _name) {
			FrameLoop.sPendingLevel = _name;
		}

		public static void Quit() {
			System.Console.WriteLine("Quit");
			FrameLoop.quit = true;
		}

		public static void OpenURL(string _url) {
			System.Console.WriteLine("OpenURL " + _url);
		}
	}

	/// <summary>
	/// Game time: each frame lasts exactly 1/60 s.
	/// </summary>
	public static class Time
	{
		public static float time {
			get { return (float)FrameLoop.Seconds(); }
		}

		public static float deltaTime {
			get { return 1 / 60f; }
		}
	}

	public static class Screen
	{
		public static int width {
			get { return 1280; }
		}

		public static int height {
			get { return 720; }
		}

		public static bool showCursor = true;
	}

	/// <summary>
	/// Draws no cursor; keeps the arguments of the last SetCursor.
	/// </summary>
	public static class Cursor
	{
		public static Texture2D texture { get; private set; }
		public static Vector2 hotspot { get; private set; }
		public static CursorMode cursorMode { get; private set; }

		public static void SetCursor(Texture2D _texture, Vector2 _hotspot, CursorMode _cursorMode) {
			texture = _texture;
			hotspot = _hotspot;
			cursorMode = _cursorMode;
		}

		internal static void Clear() {
			texture = null;
			hotspot = Vector2.zero;
			cursorMode = CursorMode.Auto;
		}
	}

	/// <summary>
	/// Saved settings, kept in memory. Where the environment variable PLAYERPREFS names a file, the
	/// values are read from it first (lines key=value) and Save writes them all to it.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> sValues;

		static Dictionary<string, int> Values() {
			if(sValues == null) Reload();
			return sValues;
		}

		public static int GetInt(string _key) {
			return GetInt(_key, 0);
		}

		public static int GetInt(string _key, int _defaultValue) {
			int value;
			return Values().TryGetValue(_key, out value) ? value : _defaultValue;
		}

		public static void SetInt(string _key, int _value) {
			Values()[_key] = _value;
		}

		public static bool HasKey(string _key) {
			return Values().ContainsKey(_key);
		}

		public static void Save() {
			string path = FilePath();
			if(path == null) return;
			List<string> keys = new List<string>(Values().Keys);
			keys.Sort(System.StringComparer.Ordinal);
			List<string> lines = new List<string>();
			foreach(string key in keys) lines.Add(key + "=" + sValues[key].ToString(CultureInfo.InvariantCulture));
			File.WriteAllLines(path, lines);
		}

		/// <summary>
		/// Empties the values and reads the file again where there is one.
		/// </summary>
		internal static void Reload() {
			sValues = new Dictionary<string, int>();
			string path = FilePath();
			if(path == null || !File.Exists(path)) return;
			foreach(string line in File.ReadAllLines(path)) {
				int equals = line.LastIndexOf('=');
				if(equals <= 0) continue;
				int value;
				if(int.TryParse(line.Substring(equals + 1).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value)) {
					sValues[line.Substring(0, equals)] = value;
				}
			}
		}

		static string FilePath() {
			string path = System.Environment.GetEnvironmentVariable("PLAYERPREFS");
			return string.IsNullOrEmpty(path) ? null : path;
		}
	}
}
