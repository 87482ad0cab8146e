using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a fresh game through Play for each test, with no saved prefs, and keeps what it prints.
/// </summary>
public abstract class Game
{
	readonly StringWriter output = new StringWriter();

	protected Game()
	{
		Engine.Out = output;
		// A won mission leaves its static unlock flag set for the rest of the process.
		foreach (Type t in typeof(Shoot).Assembly.GetTypes())
			t.GetField("LevelIsDone")?.SetValue(null, false);
		Play.Start(null);
	}

	// Runs Play's commands and returns the lines they printed.
	protected string[] Run(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
			Play.Run(command);
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Scene
	{
		get { return Application.loadedLevelName; }
	}

	protected static string Label(string start)
	{
		return GUI.labels.Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith(start));
	}
}
