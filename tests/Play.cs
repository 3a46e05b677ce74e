using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One start of the program: a fresh working directory (its PlayerPrefs.txt and Player.log),
/// every static field of the game, the stand-ins and the host back at its value when the process
/// starts, and the scene loaded through the host. Commands go through the host, and what the
/// program prints is kept.
/// </summary>
public sealed class Play : IDisposable {
	public readonly string directory;
	public Host host;

	/// <summary>
	/// Keeps the working directory for a later start; it is removed otherwise.
	/// </summary>
	public bool keep;
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	/// <summary>
	/// prefs are lines of a saved PlayerPrefs.txt, "type key value"; a directory given is a
	/// later start on the same device.
	/// </summary>
	public Play(bool testCanvas = false, string directory = null, params string[] prefs)
	{
		this.directory = directory ?? Directory.CreateTempSubdirectory("game").FullName;
		Directory.SetCurrentDirectory(this.directory);
		if (prefs.Length > 0)
			File.WriteAllLines("PlayerPrefs.txt", prefs);
		Restart();
		Console.SetOut(output);
		host = Host.Load(testCanvas);
	}

	/// <summary>
	/// Static fields as they were before the first start; fresh collections stand for the
	/// empty ones they held.
	/// </summary>
	static Dictionary<FieldInfo, object> initial;

	static void Restart(Type only = null)
	{
		if (initial == null) {
			initial = new Dictionary<FieldInfo, object>();
			foreach (Assembly assembly in new[] { typeof(GameControllerNew).Assembly, typeof(GameObject).Assembly, typeof(Host).Assembly }) {
				foreach (Type type in assembly.GetTypes()) {
					foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (!field.IsLiteral && !field.IsInitOnly && !type.ContainsGenericParameters)
							initial[field] = field.GetValue(null);
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in initial) {
			if (only != null && field.Key.DeclaringType != only)
				continue;
			object value = field.Value;
			if (value is Array array)
				value = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			else if (value is IEnumerable && !(value is string) || value is System.Random)
				value = Activator.CreateInstance(value.GetType());
			field.Key.SetValue(null, value);
		}
	}

	/// <summary>
	/// Loads the scene again in the same start, as a scene load does: the engine's scene is new,
	/// the game's static fields keep their values.
	/// </summary>
	public void Reload(bool testCanvas = false)
	{
		Restart(typeof(Engine));
		host = Host.Load(testCanvas);
	}

	/// <summary>
	/// Runs the commands and returns what they printed.
	/// </summary>
	public string Run(params string[] commands)
	{
		int start = output.GetStringBuilder().Length;
		foreach (string command in commands)
			host.Execute(command);
		return output.ToString().Substring(start);
	}

	/// <summary>
	/// Everything printed since the start.
	/// </summary>
	public string printed {
		get { return output.ToString(); }
	}

	/// <summary>
	/// The skater while it is active.
	/// </summary>
	public static GameObject Skater()
	{
		return GameObject.Find("FemaleSkaterWithBoardCustom");
	}

	public static GameObject Object(string name)
	{
		foreach (GameObject gameObject in Engine.sceneObjects) {
			if (gameObject.name == name)
				return gameObject;
		}
		return null;
	}

	/// <summary>
	/// Plays the level from the menu to the start of the run.
	/// </summary>
	public void StartRun(int level = 0)
	{
		Run("tap tapToPlayBtnClicked_menu");
		for (int i = 0; i < level; i++)
			Run("tap nextBtnClicked_Level");
		Run("tap playBtnClicked_level", "tap missionInfoPanelhide");
	}

	/// <summary>
	/// Rides level 0 until its goals are met and the complete panel shows.
	/// </summary>
	public void CompleteLevelZero()
	{
		UnityEngine.Random.InitState(3);
		StartRun();
		Ride(90, () => Object("completePanel").activeSelf);
	}

	/// <summary>
	/// The text of the named Text object.
	/// </summary>
	public static string Text(string name)
	{
		return Object(name).GetComponent<UnityEngine.UI.Text>().text;
	}

	/// <summary>
	/// Rides for that long, or until until() holds, with swipes only: out of the lane of a car
	/// or hurdle ahead, or of what is named or tagged dodge; over a low hurdle and under a high
	/// one instead when leap is set; toward the lane of the nearest object ahead named or tagged
	/// seek when that lane is free.
	/// </summary>
	public void Ride(float seconds, Func<bool> until = null, string seek = "USD 1", bool leap = false, string dodge = null)
	{
		List<string> avoid = new List<string> { "trafic", "Cube", dodge };
		avoid.Remove(seek);
		if (leap)
			avoid.Remove("Cube");
		for (float t = 0; t < seconds && (until == null || !until()); t += 0.1f) {
			GameObject skater = Skater();
			string swipe = null;
			if (skater != null && Control.isTouchable) {
				Vector3 at = skater.transform.position;
				int lane = Lane(at.x);
				Func<int, bool> blocked = l => l < 0 || l > 2 || Nearest(at, o => (avoid.Contains(o.name) || avoid.Contains(o.tag)) && Lane(o.transform.position.x) == l, 30) != null;
				GameObject goal = Nearest(at, o => o.name == seek || o.tag == seek, 200);
				GameObject hurdle = Nearest(at, o => o.name == "Cube" && Lane(o.transform.position.x) == lane, 6);
				int toward = goal == null ? lane : lane + Math.Sign(Lane(goal.transform.position.x) - lane);
				if (leap && hurdle != null)
					swipe = hurdle.transform.parent.name.StartsWith("hurdle_Slide") || hurdle.transform.parent.name.StartsWith("hurdle_Jump_Road") && MissionsManager.noOfSlideDone <= MissionsManager.noOfJumpsDone ? "swipe down" : "swipe up";
				else if (blocked(lane) && !blocked(lane - 1))
					swipe = "swipe left";
				else if (blocked(lane) && !blocked(lane + 1))
					swipe = "swipe right";
				else if (toward != lane && !blocked(toward))
					swipe = toward < lane ? "swipe left" : "swipe right";
			}
			Run(swipe ?? "wait 0", "wait 0.1");
		}
	}

	/// <summary>
	/// Rides until the skater is gone: crashed, or hidden at the end of a level.
	/// </summary>
	public void RideUntilGone(float seconds, string seek = "USD 1")
	{
		Ride(seconds, () => Skater() == null, seek);
	}

	static int Lane(float x)
	{
		return x < -2.8f ? 0 : x < -1.5f ? 1 : 2;
	}

	/// <summary>
	/// The nearest active object ahead, within that distance, that matches.
	/// </summary>
	static GameObject Nearest(Vector3 at, Func<GameObject, bool> match, float distance)
	{
		GameObject nearest = null;
		foreach (GameObject gameObject in Engine.sceneObjects) {
			float z = gameObject.transform.position.z;
			if (z > at.z - 3 && z < at.z + distance && (nearest == null || z < nearest.transform.position.z) && gameObject.activeInHierarchy && match(gameObject))
				nearest = gameObject;
		}
		return nearest;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		string log = File.Exists("Player.log") ? File.ReadAllText("Player.log") : "";
		Directory.SetCurrentDirectory(Path.GetTempPath());
		if (!keep)
			Directory.Delete(directory, true);
		Assert.DoesNotContain("Exception", log);
	}
}
