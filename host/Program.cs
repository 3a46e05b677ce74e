// The start: `dotnet run --project host` loads the game scene and reads commands, one a line;
// `-- test` adds the test canvas.
using System;
using UnityEngine;

public static class Program {
	public static void Main(string[] args)
	{
		Host host = Host.Load(Array.IndexOf(args, "test") >= 0);
		string line;
		while ((line = Console.ReadLine()) != null && host.Execute(line)) {
		}
		PlayerPrefs.Save();
	}
}
