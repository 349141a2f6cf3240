// Stand-in for the Unity engine's value types and services (not Unity's code): maths, time, input,
// the application, saved settings, audio, cameras, animators and renderers, with no rendering.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		/// <summary>
		/// Prints the names red and white, unlike Unity, which always prints the RGBA values.
		/// </summary>
		public override string ToString() { return this == red ? "red" : this == white ? "white" : string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public static class Mathf {
		public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Floor(float f) { return (float)Math.Floor(f); }
		public static float Round(float f) { return (float)Math.Round(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyUp(KeyCode key) { return Engine.keysUp.Contains(key); }
	}

	public enum RuntimePlatform { LinuxEditor, Android }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.LinuxEditor;
		public static NetworkReachability internetReachability = NetworkReachability.NotReachable;
		public static int loadedLevel { get; internal set; }
		/// <summary>
		/// Gives the level number as text rather than a scene name as Unity does, and LoadLevel by
		/// name likewise needs a number.
		/// </summary>
		public static string loadedLevelName { get { return loadedLevel.ToString(); } }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		public static void LoadLevel(int index) { Engine.LoadLevel(index); }
		public static void LoadLevel(string name) { Engine.LoadLevel(int.Parse(name)); }
	}

	/// <summary>Saved settings, kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		static Dictionary<string, float> floats = new Dictionary<string, float>();
		public static int GetInt(string key) { return ints.TryGetValue(key, out int v) ? v : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static float GetFloat(string key) { return floats.TryGetValue(key, out float v) ? v : 0; }
		public static void SetFloat(string key, float value) { floats[key] = value; }
		public static void DeleteAll() { ints.Clear(); floats.Clear(); }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = true; }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
		public static Camera main {
			get { return Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public struct AnimatorStateInfo {
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour {
		string state = "";
		public void Play(string stateName) { state = stateName; Debug.Log(name + " plays " + stateName); }
		/// <summary>
		/// Ignored here, unlike Unity, which sets the layer's blend weight.
		/// </summary>
		public void SetLayerWeight(int layerIndex, float weight) { }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public class Material {
		Dictionary<string, float> values = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { values[name] = value; }
		public float GetFloat(string name) { return values.TryGetValue(name, out float v) ? v : 0; }
	}

	public class Renderer : Component {
		/// <summary>
		/// A plain shared field, unlike Unity, where reading renderer.material gives the renderer
		/// its own copy.
		/// </summary>
		public Material material = new Material();
	}
}
