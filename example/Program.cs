using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the host's part for the game's scripts on the stand-in engine. It builds the
/// scenes, reads commands from standard input (scene, wait, press, drag, release, click, toggle,
/// show), feeds them to the game and prints the screen as text.
/// </summary>
public static class Program
{
	const float Step = 1f / 60;

	public static void Main() {
		Scenes.Register();
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			Console.WriteLine("> " + string.Join(" ", words));
			try {
				Run(words);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine("error: " + line.Trim() + ": bad or missing argument");
			}
		}
	}

	static void Run(string[] w) {
		switch (w[0]) {
		case "scene":
			SceneManager.LoadScene(w[1]);
			Engine.Frame(Step);
			break;
		case "wait":
			for (double t = Number(w[1]); t > 1e-4; t -= Step) Engine.Frame(Step);
			break;
		case "press":
			Engine.Press(Number(w[1]), Number(w[2]));
			break;
		case "drag":
			Engine.Drag(Number(w[1]), Number(w[2]));
			break;
		case "release":
			Engine.Release();
			break;
		case "click":
			Button button = Find<Button>(w[1]);
			if (button != null) button.Click();
			Engine.Frame(Step);
			break;
		case "toggle":
			Toggle toggle = Find<Toggle>(w[1]);
			if (toggle != null) toggle.isOn = true;
			Engine.Frame(Step);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("error: unknown command " + w[0]);
			break;
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static T Find<T>(string name) where T : Component {
		foreach (GameObject go in Engine.Objects) {
			T c = go.GetComponent<T>();
			if (go.name == name && c != null) return c;
		}
		Console.WriteLine("error: no " + typeof(T).Name.ToLower() + " named " + name);
		return null;
	}

	// Each active text and button, and how many live objects carry each tag.
	static void Show() {
		SortedDictionary<string, int> tags = new SortedDictionary<string, int>();
		foreach (GameObject go in Engine.Objects) {
			if (!go.activeInHierarchy) continue;
			Text text = go.GetComponent<Text>();
			if (text != null && text.text != "") Console.WriteLine("  " + go.name + ": " + text.text.Trim().Replace("\n", " / "));
			Button button = go.GetComponent<Button>();
			if (button != null) Console.WriteLine("  [" + go.name + "]" + (button.interactable ? "" : " (disabled)"));
			if (go.tag != "Untagged") tags[go.tag] = tags.ContainsKey(go.tag) ? tags[go.tag] + 1 : 1;
		}
		List<string> counts = new List<string>();
		foreach (KeyValuePair<string, int> t in tags) counts.Add(t.Key + " " + t.Value);
		Console.WriteLine("  time " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + "s; " + string.Join(", ", counts));
	}
}
