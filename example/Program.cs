using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part. Builds the scene, then plays one input line at a time from
/// standard input (see the README), and prints the scene's texts at the end.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Scene.Build();
		Host.Load();
		// The first frame runs as soon as the scene is loaded, before any input.
		Host.Frame();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) Play(words);
		}
		Show();
		Host.Quit();
	}

	static void Play(string[] words)
	{
		switch (words[0])
		{
			case "down":
			case "up":
				Host.Touch(words[0] == "down", float.Parse(words[1]));
				break;
			case "wait":
				Host.Run(float.Parse(words[1]));
				break;
			case "focus":
				Host.Focus(words[1] == "on");
				break;
			case "send":
				GameObject target = GameObject.Find(words[1]);
				object[] args = words.Skip(3).Select(w => (object)int.Parse(w)).ToArray();
				if (target == null || !target.SendMessage(words[2], args)) Debug.LogError("No active " + words[1] + " with " + words[2]);
				break;
			case "hit":
				Host.Trigger(GameObject.Find("Disc"), GameObject.Find(string.Join(" ", words.Skip(1))));
				break;
			case "show":
				Show();
				break;
			default:
				Debug.LogError("Unknown input: " + string.Join(" ", words));
				break;
		}
	}

	static void Show()
	{
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			string path = text.name;
			for (Transform t = text.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
			Console.WriteLine(path + ": " + text.text);
		}
	}
}
