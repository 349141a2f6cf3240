// The start: plays the engine's part. Builds the scenes, then runs one frame of 1/30 s after each
// command read from standard input (see README.md for the commands).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	/// <summary>
	/// Each input line, even an empty or failing one, is followed by exactly one frame of this
	/// length, because Main calls Engine.Frame after every line it reads.
	/// </summary>
	const float FrameSeconds = 1f / 30;

	static void Main() {
		Scenes.Boot();
		string line;
		while ((line = Console.ReadLine()) != null) {
			// Splits the line into words: a run in double quotes becomes one word without its
			// quotes, and any other run of non-space characters becomes one word. For example, set
			// MissionTask "Hold the bridge" gives three words, and "" gives an empty word.
			string[] words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
			try {
				if (words.Length > 0)
					Run(words);
			} catch (Exception e) {
				// Commands that reach code through reflection get its exceptions wrapped in an
				// outer one, so the inner message is printed when there is one. The loop then goes
				// on to the frame as usual.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
			Engine.Frame(FrameSeconds);
		}
	}

	static object Parse(string text, Type type) {
		// The word null gives null for any type. Anything else is converted with the invariant
		// culture, so 1.5 always needs a dot as its decimal separator.
		return text == "null" ? null : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}

	static float Number(string text) {
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static void Run(string[] w) {
		switch (w[0]) {
		case "set":
			// GetField with no flags finds only public fields, so set reaches only the public
			// static fields of PlayerPref.
			FieldInfo field = typeof(PlayerPref).GetField(w[1]);
			if (field == null)
				Console.WriteLine("no PlayerPref field " + w[1]);
			else
				field.SetValue(null, Parse(w[2], field.FieldType));
			return;
		case "save":
			// The saved type is chosen by the text: save Lives 3 calls SetInt, while save Volume
			// 0.5 calls SetFloat.
			if (w[2].Contains('.'))
				PlayerPrefs.SetFloat(w[1], Number(w[2]));
			else
				PlayerPrefs.SetInt(w[1], int.Parse(w[2]));
			return;
		case "key":
			// The key is only queued here; Engine.Frame moves it into the released set, so
			// Input.GetKeyUp sees it during the very next frame only.
			Engine.KeyUp(Enum.Parse<KeyCode>(w[1]));
			return;
		case "wait":
			// Runs frames until the given seconds have passed. With 1/30 s frames, wait 2 runs 60
			// frames, and then the loop in Main runs one more. The small tolerance in Engine.Run
			// stops float rounding from adding a 61st frame.
			Engine.Run(Number(w[1]), FrameSeconds);
			return;
		case "load":
			Scenes.SelectLevel(int.Parse(w[1]));
			return;
		case "show":
			// With no object name, lists the text of every active Text, adding its colour only
			// when that colour is not white.
			if (w.Length == 1)
				foreach (Text t in Engine.Objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Text>()).Where(t => t != null))
					Console.WriteLine(t.name + ": " + t.text + (t.color == Color.white ? "" : " [" + t.color + "]"));
			else if (Find(w[1]) is GameObject shown)
				Show(shown);
			return;
		case "move":
			if (Find(w[1]) is GameObject moved)
				moved.transform.position = new Vector3(Number(w[2]), Number(w[3]), Number(w[4]));
			return;
		}
		// Any command not matched above is read as an object name, a method name and that method's
		// arguments.
		if (w.Length < 2) {
			Console.WriteLine("unknown command " + w[0]);
			return;
		}
		GameObject target = Find(w[0]);
		if (target == null)
			return;
		foreach (Component c in target.GetComponents<Component>()) {
			// Components are searched in the order they were attached, Transform first. The first
			// public method with that name and exactly as many parameters as there are words left
			// is called, with each word converted by Parse to its parameter's type.
			MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == w[1] && x.GetParameters().Length == w.Length - 2);
			if (m != null) {
				m.Invoke(c, m.GetParameters().Select((p, i) => Parse(w[i + 2], p.ParameterType)).ToArray());
				return;
			}
		}
		Console.WriteLine("no method " + w[1] + " with " + (w.Length - 2) + " arguments on " + w[0]);
	}

	static GameObject Find(string name) {
		// Unlike GameObject.Find, this lookup also finds inactive objects, and when names repeat,
		// the first object created wins.
		GameObject go = Engine.Objects.FirstOrDefault(o => o.name == name);
		if (go == null)
			Console.WriteLine("no object " + name);
		return go;
	}

	static void Show(GameObject go) {
		string line = go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + ", layer " + go.layer;
		if (go.GetComponent<Image>() is Image image)
			line += ", fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture) + (image.enabled ? "" : ", image off");
		if (go.GetComponent<Slider>() is Slider slider)
			line += ", value " + slider.value;
		if (go.GetComponent<Camera>() is Camera camera)
			line += ", field of view " + camera.fieldOfView;
		if (go.GetComponent<Renderer>() is Renderer renderer)
			line += ", glow " + renderer.material.GetFloat("_InnerColorPower").ToString("0.00", CultureInfo.InvariantCulture);
		Console.WriteLine(line + ", at " + go.transform.position + ", turned " + go.transform.eulerAngles);
	}
}
