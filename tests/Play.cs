using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start program does: its scenes, frames of 1/60 s, touches and taps.
/// </summary>
public static class Play
{
	public const float Step = 1f / 60;
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

	static Play() {
		Console.SetError(TextWriter.Null);
		foreach (FieldInfo f in typeof(G_V_C).GetFields()) start[f] = f.GetValue(null);
		Scenes.Register();
	}

	// The globals as the game starts, no saved values, a fixed roll of the dice; then the scene.
	public static void Load(string scene) {
		foreach (KeyValuePair<FieldInfo, object> f in start) f.Key.SetValue(null, f.Value);
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		Time.timeScale = 1;
		SceneManager.LoadScene(scene);
		Frame();
	}

	public static void Frame() { Engine.Frame(Step); }

	public static void Run(float seconds) {
		for (double t = seconds; t > 1e-4; t -= Step) Frame();
	}

	public static GameObject Find(string name) {
		GameObject found = Engine.Objects.Find(go => go.name == name);
		Assert.True(found != null, "no object named " + name);
		return found;
	}

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<Text>(name).text; }

	public static void Click(string name) { Get<Button>(name).Click(); }

	public static int Count(string tag) { return Engine.Objects.FindAll(go => go.tag == tag && go.activeInHierarchy).Count; }

	public static GameObject Ship { get { return G_V_C.gameObjCharacter; } }
}
