// Stand-in for Unity's static services: Time, Input, PlayerPrefs, Application, Screen,
// RenderSettings, GUI, Resources and Debug, with the attributes and yield instruction the
// scripts use.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;

		/// <summary>
		/// Scaled seconds since the start.
		/// </summary>
		public static float time { get; internal set; }

		/// <summary>
		/// 1/60 x timeScale in a frame; the fixed step, 0.02, inside FixedUpdate.
		/// </summary>
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase {
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public enum KeyCode {
		Escape
	}

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// Touches and keys last one frame; the host gives them with Press and Touch.
	/// </summary>
	public static class Input {
		internal static List<KeyCode> keys = new List<KeyCode>();

		public static Touch[] touches { get; internal set; } = new Touch[0];

		public static int touchCount {
			get { return touches.Length; }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		public static void Touch(TouchPhase phase, Vector2 position)
		{
			touches = new Touch[] { new Touch { phase = phase, position = position } };
		}
	}

	/// <summary>
	/// Kept in PlayerPrefs.txt in the working directory, one "type key value" a line; read at
	/// first use, written by Save.
	/// </summary>
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values()
		{
			if (values != null)
				return values;
			values = new Dictionary<string, object>();
			if (File.Exists(file)) {
				foreach (string line in File.ReadAllLines(file)) {
					string[] parts = line.Split(' ');
					if (parts[0] == "int")
						values[parts[1]] = int.Parse(parts[2], CultureInfo.InvariantCulture);
					else
						values[parts[1]] = float.Parse(parts[2], CultureInfo.InvariantCulture);
				}
			}
			return values;
		}

		public static int GetInt(string key)
		{
			return Values().TryGetValue(key, out object value) && value is int i ? i : 0;
		}

		public static float GetFloat(string key)
		{
			return Values().TryGetValue(key, out object value) && value is float f ? f : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			Values()[key] = value;
		}

		public static bool HasKey(string key)
		{
			return Values().ContainsKey(key);
		}

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> pair in Values())
				lines.Add((pair.Value is int ? "int " : "float ") + pair.Key + " " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
	}

	public static class Application {
		public static bool isPlaying {
			get { return !Engine.editMode; }
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class RenderSettings {
		public static Material skybox;
		public static bool fog;
	}

	/// <summary>
	/// Draws nothing; it keeps the depth and color that OnGUI sets.
	/// </summary>
	public static class GUI {
		public static int depth;
		public static Color color = Color.white;

		public static void DrawTexture(Rect position, Texture image)
		{
		}
	}

	/// <summary>
	/// Loads from the Resources folder beside the program; a .mat file gives a Material.
	/// </summary>
	public static class Resources {
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".mat");
			return File.Exists(file) ? new Material { name = path } : null;
		}
	}

	/// <summary>
	/// Appends to Player.log in the working directory, as a device's player log.
	/// </summary>
	public static class Debug {
		public static void Log(object message)
		{
			File.AppendAllText("Player.log", message + Environment.NewLine);
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute {
	}
}
