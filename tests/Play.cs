using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// the game keeps static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does, each time with a PlayerPrefs file of its own, and types its commands.
/// </summary>
static class Play {
	/// <summary>
	/// A new file for every start, so saved level, ammo and weapons never carry over from an
	/// earlier test.
	/// </summary>
	public static void Start()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"));
		Program.Start();
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands) {
			Program.Run(command);
		}
	}

	// one frame with these fingers on the screen: phase, then X,Y with a top-left origin
	public static void Fingers(params object[] fingers)
	{
		Engine.touches.Clear();
		for (int i = 0; i < fingers.Length; i += 3) {
			// Unity counts touch Y from the bottom, so the top-left Y is flipped against the
			// screen height.
			Engine.touches.Add(new Touch { phase = (TouchPhase)fingers[i], position = new Vector2((int)fingers[i + 1], Screen.height - (int)fingers[i + 2]) });
		}
		Engine.Frame();
		// Cleared again so later frames see no fingers.
		Engine.touches.Clear();
	}

	public static bool Drawn(string start)
	{
		return Engine.drawn.Exists(d => d.StartsWith(start));
	}

	public static bool Printed(string line)
	{
		return Engine.printed.Contains(line);
	}

	public static List<GameObject> Enemies()
	{
		return Engine.objects.FindAll(go => go.name.EndsWith("(Clone)"));
	}
}
