using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a level from clean saved settings as the example does, and reads its objects.</summary>
static class Game {
	public const float Frame = 1f / 30;
	public static StringWriter Log;

	/// <summary>Level 0, or mission n as the level select loads it, after its first frame; before runs on the clean settings.</summary>
	public static void Load(int level, Action before = null) {
		Log = new StringWriter();
		Console.SetOut(Log);
		PlayerPrefs.DeleteAll();
		PlayerPref.IsComeFromMenu = true;
		Scenes.Boot();
		before?.Invoke();
		if (level > 0)
			Scenes.SelectLevel(level);
		Engine.Frame(Frame);
	}

	public static GP_manager Manager { get { return Get<GP_manager>("GP_Manager"); } }

	/// <summary>An object by name, or by a path of names from it, e.g. "Gamecompleted/TxtCash".</summary>
	public static GameObject Find(string path) {
		string[] names = path.Split('/');
		Transform t = Engine.Objects.First(o => o.name == names[0]).transform;
		foreach (string child in names.Skip(1))
			t = t.Find(child);
		return t.gameObject;
	}

	public static T Get<T>(string path) { return Find(path).GetComponent<T>(); }
	public static bool Active(string path) { return Find(path).activeInHierarchy; }
	public static string Text(string path) { return Get<Text>(path).text; }
	public static int Saved(string key) { return PlayerPrefs.GetInt(key); }
}
