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
	public readonly Host host;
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

	static void Restart()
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
			object value = field.Value;
			if (value is Array array)
				value = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
			else if (value is IEnumerable && !(value is string) || value is System.Random)
				value = Activator.CreateInstance(value.GetType());
			field.Key.SetValue(null, value);
		}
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

	public static GameObject Object(string name)
	{
		foreach (GameObject gameObject in Engine.sceneObjects) {
			if (gameObject.name == name)
				return gameObject;
		}
		return null;
	}

	/// <summary>
	/// Plays level 0 from the menu to the start of the run.
	/// </summary>
	public void StartRun()
	{
		Run("tap tapToPlayBtnClicked_menu", "tap playBtnClicked_level", "tap missionInfoPanelhide");
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.DoesNotContain("Exception", File.Exists("Player.log") ? File.ReadAllText("Player.log") : "");
	}
}
