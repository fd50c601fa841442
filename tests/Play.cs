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
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

	static Play() {
		foreach (FieldInfo f in typeof(G_V_C).GetFields()) start[f] = f.GetValue(null);
		Scenes.Register();
	}

	// The globals as the game starts, no saved values, a fixed roll of the dice; then the scene.
	public static void Load(string scene) {
		Console.SetError(TextWriter.Null);
		foreach (KeyValuePair<FieldInfo, object> f in start) f.Key.SetValue(null, f.Value);
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(7);
		Time.timeScale = 1;
		Engine.Release();
		SceneManager.LoadScene(scene);
		Frame();
	}

	// The battle after the ship's entry flight, with or without the enemy waves.
	public static GameController Battle(bool waves) {
		Load("EterFighter");
		if (!waves) Find("spawner").SetActive(false);
		Run(2);
		return Get<GameController>("gameController");
	}

	public static void Frame() { Engine.Frame(1f / 60); }

	public static void Run(float seconds) {
		for (double t = seconds; t > 1e-4; t -= 1f / 60) Frame();
	}

	// Runs frames until the condition holds, for at most the given seconds.
	public static bool Until(Func<bool> done, float seconds) {
		for (double t = seconds; !done() && t > 1e-4; t -= 1f / 60) Frame();
		return done();
	}

	public static StringWriter Log() {
		StringWriter log = new StringWriter();
		Console.SetError(log);
		return log;
	}

	public static GameObject Find(string name) {
		GameObject found = Engine.Objects.FindLast(go => go.name == name);
		Assert.True(found != null, "no object named " + name);
		return found;
	}

	public static bool Exists(string name) { return Engine.Objects.Exists(go => go.name == name); }

	public static T Get<T>(string name) { return Find(name).GetComponent<T>(); }

	public static string Text(string name) { return Get<Text>(name).text; }

	public static void Click(string name) { Get<Button>(name).Click(); }

	public static List<GameObject> Tagged(string tag) { return Engine.Objects.FindAll(go => go.tag == tag && go.activeInHierarchy); }

	public static int Count(string tag) { return Tagged(tag).Count; }

	public static GameObject Ship { get { return G_V_C.gameObjCharacter; } }

	public static Shuaguai Spawner { get { return Get<Shuaguai>("spawner"); } }

	public static GameObject Spawn(GameObject prefab, Vector3 at) { return UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity); }

	// A fighter that stands still and holds its fire.
	public static UnitStateProperty Target(float x, float y) {
		GameObject e = Spawn(Spawner.enemySmall[0], new Vector3(x, y, 0));
		e.GetComponent<EmenyMoveDown>().enabled = false;
		foreach (DestroyCreat gun in e.GetComponentsInChildren<DestroyCreat>()) gun.enabled = false;
		return e.GetComponent<UnitStateProperty>();
	}

	public static GameObject Drop(int n) { return Spawner.enemySmall[0].GetComponent<UnitStateProperty>().dropItemsId[n]; }

	public static GameObject EnemyShot { get { return Spawner.enemySmall[0].GetComponentsInChildren<DestroyCreat>()[0].creatGameObj; } }
}
