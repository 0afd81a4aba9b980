// The example host, the project's start: it does Unity's part and no more. It registers the scenes,
// opens the splash and reads typed commands, one a line, from standard input until it ends.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
	static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Do(line);
	}

	/// <summary>Registers the scenes in build order and opens the first, the splash.</summary>
	public static void Start()
	{
		Scenes.Register();
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	/// <summary>Runs one command; an action (click, key, touch, trigger, collide) is followed by one frame.</summary>
	public static void Do(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words[0].ToLowerInvariant()) {
			case "":
				return;
			case "wait":
				Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
				return;
			case "show":
				foreach (var go in Engine.Objects)
					if (go.transform.parent == null)
						Show(go.transform, "");
				return;
			case "click":
				var button = Get(words[1]).GetComponent<Button>();
				if (!button) {
					Console.WriteLine(words[1] + " is not a button");
					return;
				}
				Engine.Press(button);
				break;
			case "key" when words[1].ToLowerInvariant() == "escape":
				Engine.Escape();
				break;
			case "touch":
				Engine.Touch();
				break;
			case "trigger":
				Engine.Trigger(Get(words[1]), Get(words[2]));
				break;
			case "collide":
				Engine.Collide(Get(words[1]), Get(words[2]));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
			}
			Engine.Frame();
		}
		catch (KeyNotFoundException e) {
			Console.WriteLine(e.Message);
		}
		catch (Exception) {
			Console.WriteLine("can't do: " + line);
		}
	}

	static GameObject Get(string name) => Engine.Find(name) ?? throw new KeyNotFoundException("no " + name + " here");

	/// <summary>The active objects as a tree, with their texts, slider values and the buttons that can't be pressed.</summary>
	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeSelf)
			return;
		var text = t.GetComponent<Text>();
		var slider = t.GetComponent<Slider>();
		var button = t.GetComponent<Button>();
		Console.WriteLine(indent + t.name + (text ? " \"" + text.text + "\"" : "")
			+ (slider ? " " + slider.value.ToString("0.00", CultureInfo.InvariantCulture) : "")
			+ (button && !button.interactable ? " (can't be pressed)" : ""));
		for (int i = 0; i < t.childCount; i++)
			Show(t.GetChild(i), indent + "  ");
	}
}
