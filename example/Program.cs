using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It loads the main menu, runs one frame, then turns each typed
/// command into touches, keys or messages and runs the frames that it needs.
/// </summary>
public static class Program {

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			Run(line);
		}
	}

	public static void Start()
	{
		Scenes.Register();
		Engine.Boot();
		Step();
	}

	public static void Run(string command)
	{
		string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		float x = words.Length > 1 ? Number(words[1]) : 0;
		float y = words.Length > 2 ? Number(words[2]) : 0;
		switch (words[0]) {
		case "tap":
			Touch(TouchPhase.Began, x, y);
			Touch(TouchPhase.Ended, x, y);
			break;
		case "press":
			Touch(TouchPhase.Began, x, y);
			break;
		case "move":
			Touch(TouchPhase.Moved, x, y);
			break;
		case "release":
			Touch(TouchPhase.Ended, x, y);
			break;
		case "key":
			Engine.key = KeyCode.Escape;
			Step();
			Engine.key = null;
			break;
		case "wait":
			for (int i = (int)Math.Round(x * 10); i > 0; i--) {
				Step();
			}
			break;
		case "send":
			foreach (GameObject go in Engine.objects.ToArray()) {
				if (go.name == words[1] && Shows(go.transform)) {
					for (Transform parent = go.transform.parent; parent != null; parent = parent.parent) {
						parent.gameObject.SendMessage("On_ButtonUp", words[1]);
					}
				}
			}
			Step();
			break;
		case "kill":
			GameManager.enemyCount--;
			EnemySpawner.currentEnemys--;
			Step();
			break;
		case "hurt":
			Find<FPSPlayer>().hitPoints -= x;
			Step();
			break;
		case "load":
			int index;
			if (int.TryParse(words[1], out index)) {
				Application.LoadLevel(index);
			} else {
				Application.LoadLevel(words[1]);
			}
			Step();
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + command);
			break;
		}
	}

	static float Number(string word)
	{
		float value;
		float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
		return value;
	}

	// runs a frame, and the first frame of a level that was loaded at its end
	static void Step()
	{
		if (Engine.Frame()) {
			Engine.Frame();
		}
	}

	// one frame with the finger in this phase at X,Y (top-left); a finger not lifted stays held,
	// and a lifted one is followed by a frame that draws what the tap did
	static void Touch(TouchPhase phase, float x, float y)
	{
		Vector2 position = new Vector2(x, Screen.height - y);
		Engine.touches.Clear();
		Engine.touches.Add(new Touch { phase = phase, position = position });
		Step();
		Engine.touches.Clear();
		if (phase != TouchPhase.Ended) {
			Engine.touches.Add(new Touch { phase = TouchPhase.Stationary, position = position });
		} else {
			Step();
		}
	}

	// an object shows when it and every parent are active
	static bool Shows(Transform transform)
	{
		return transform == null || transform.gameObject.activeSelf && Shows(transform.parent);
	}

	// the first component of this type in the scene
	public static T Find<T>() where T : Component
	{
		foreach (GameObject go in Engine.objects) {
			if (go.GetComponent<T>() != null) {
				return go.GetComponent<T>();
			}
		}
		return null;
	}

	static void Show()
	{
		Console.WriteLine("scene " + Scenes.names[Application.loadedLevel]);
		foreach (string drawn in Engine.drawn) {
			Console.WriteLine("  " + drawn);
		}
		FPSPlayer player = Find<FPSPlayer>();
		if (player != null) {
			string flags = string.Empty;
			foreach (FieldInfo field in typeof(InputControl).GetFields()) {
				if ((bool)field.GetValue(player.GetComponent<InputControl>())) {
					flags += " " + field.Name;
				}
			}
			Console.WriteLine("  hit points " + player.hitPoints + ", input:" + flags);
		}
	}
}
