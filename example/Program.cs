using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: builds the scenes, loads the menu and plays frames of 1/60 s from the commands read
/// on standard input, one a line.
/// </summary>
public static class Program {
	public static void Main() {
		Scenes.Register();
		Application.LoadLevel(0);
		Frames(1);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null && Run(line)) {
		}
	}

	/// <summary>
	/// Runs one command; false once it is quit.
	/// </summary>
	public static bool Run(string line) {
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1] : "";
		Console.WriteLine("> " + line);
		try {
			return Command(words[0], argument);
		} catch (FormatException) {
		} catch (ArgumentException) {
		}
		Console.WriteLine("commands: tap NAME, key NAME, drag DY, wait N, show, quit");
		return true;
	}

	static bool Command(string command, string argument) {
		switch (command) {
		case "tap":
			Tap(argument);
			break;
		case "key":
			Key((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
			break;
		case "drag":
			Drag(float.Parse(argument));
			break;
		case "wait":
			Frames(int.Parse(argument));
			break;
		case "show":
			foreach (GameObject go in Engine.Roots().ToArray()) {
				Show(go.transform, "");
			}
			break;
		case "quit":
			return false;
		default:
			throw new ArgumentException(command);
		}
		return true;
	}

	/// <summary>
	/// A click on the active object of that name, then one frame.
	/// </summary>
	public static void Tap(string name) {
		GameObject go = Engine.Find(name);
		if (go == null) {
			Console.WriteLine("no active object " + name);
			return;
		}
		Engine.SendMessage(go, "OnMouseDown");
		Frames(1);
	}

	public static void Key(KeyCode key) {
		Engine.keyDown = key;
		Frames(1);
		Engine.keyDown = KeyCode.None;
	}

	/// <summary>
	/// A touch that begins mid-screen and moves dy pixels over half a second, then lifts; a
	/// negative dy drags down, which moves the view up.
	/// </summary>
	public static void Drag(float dy) {
		for (int step = 0; step <= 31; step++) {
			TouchPhase phase = step == 0 ? TouchPhase.Began : step == 31 ? TouchPhase.Ended : TouchPhase.Moved;
			Engine.touches = new[] { new Touch { position = new Vector2(Screen.width / 2f, Screen.height / 2f + dy * Math.Min(step, 30) / 30), phase = phase } };
			Frames(1);
		}
		Engine.touches = new Touch[0];
	}

	public static void Frames(int count) {
		for (int i = 0; i < count && !Engine.quit; i++) {
			Engine.Frame();
		}
	}

	static void Show(Transform transform, string indent) {
		if (transform.gameObject.activeSelf) {
			Console.WriteLine(indent + transform.name + " " + transform.position);
			for (int i = 0; i < transform.childCount; i++) {
				Show(transform.GetChild(i), indent + "  ");
			}
		}
	}
}
